using System.Xml.XPath;

using com.hp.hpl.loggerv2;

namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// Mapper to represent the access to the Color Usage Log.
    /// </summary>
    public interface ColorUsageLogElementMapper
    {
        string ProductName {get;}
		string ProductSerialNumber {get;}
		/// <summary>
		/// The totals below describe the whole log and are read separately from the entry list.
		/// </summary>
		ColorUsageJobLogEntry[] ColorUsageJobLogList {get;}
		int LogTotalEntries {get;}
		int LogTotalMonoSides {get;}
		int LogTotalColorSides {get;}
		int LogTotalSides {get;}

        /// <summary>
        /// Empties the job log; the totals are expected to change afterwards.
        /// </summary>
        void ClearColorUsageJobLog();
    }
}
