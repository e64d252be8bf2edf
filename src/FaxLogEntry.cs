using System;

using Com.HP.HPXML;

namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// Class to access a fax log entry.  This class is implemented
    /// by product family specific fax log classes
    /// </summary>
    [Serializable]
    public abstract class FaxLogEntry : UiElementMapper
    {
        #region Property
        /// <summary>
        /// Get the entry ID
        /// </summary>
        ///
        /// <returns>
        /// int entry ID
        /// </returns>
        public abstract int EntryID { get; }

        /// <summary>
        /// Gets whether the SW version of the Fax Log Entry ID is supported
        /// </summary>
        public virtual bool SWFaxLogEntryIDSupported
        {
            // Defaults to false; subclasses that carry a software log entry ID override this and
            // SWFaxLogEntryID together.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the value of the Fax Log Entry ID 
        /// </summary>
        public virtual int SWFaxLogEntryID
        {
            get
            {
                // Returns -1 by default, meaning no ID is available; read it only when
                // SWFaxLogEntryIDSupported is true.
                return -1;
            }
        }

        /// <summary>
        /// Gets the session type of a fax.  This is written:
        /// - Olymus: Rx or Tx
        /// - Argent: "receive",
        ///   "send - halftone",
        ///   "send - graph.",
        ///   "send - text",
        ///   "send - photo",
        ///   "send - fine",
        ///   "photo-sharing fax receive"
        ///</summary>
        ///
        /// <returns>
        /// string session type
        /// </returns>
        public abstract string SessionType { get; }

        /// <summary>
        /// Gets formatted time/date string of when a fax was sent
        /// </summary>
        ///
        /// <returns>
        /// string time date
        /// </returns>
        public abstract string TimeDate { get; }

        /// <summary>
        /// Get the number of pages sent.
        /// </summary>
        /// <returns>
        ///  int number of pages
        /// </returns>
        public abstract int NumPages { get; }

        /// <summary>
        /// Gets fax number
        /// </summary>
        ///
        /// <returns>
        /// string fax number
        /// </returns>
        public abstract string FaxNumber { get; }

        /// <summary>
        /// Gets whether the CA or CB job number is displayed
        /// </summary>
        public virtual bool DisplayJobNumber
        {
            get
            {
                // Defaults to false, so the job number is hidden unless a subclass enables it.
                return false;
            }
        }

        /// <summary>
        /// Gets the result code
        ///
        /// Argent: result string, e.g. "sent", "received - but not printed",
        /// "receiving", "sending", "aborted", "blocked", "forwarded", "color",
        /// "sending - redial", "received - poll not printed",
        ///</summary>
        public abstract string ResultCode { get; }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the FaxLogEntry class using the XML object manager.
        /// </summary>
        /// <param name="xmlObjManager">XML object manager</param>
        protected FaxLogEntry(XmlObjectManager xmlObjManager)
            : base(xmlObjManager)
        {
        }
        #endregion
    }
}
