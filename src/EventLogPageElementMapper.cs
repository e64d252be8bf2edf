using System.Xml.XPath;

using com.hp.hpl.loggerv2;

namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// Mapper for the EventLog object.
    /// </summary>
    public interface EventLogPageElementMapper
    {
        /// <summary>
        /// The number of entries in use is not above MaximumNumberOfEntries; the entry list holds
        /// the entries in use.
        /// </summary>
        int NumberEntriesInUse { get; }
        int MaximumNumberOfEntries { get; }
        EventLogEntry[] EventLogEntryList { get; }
    }
}
