using System.Collections.Generic;
using System.Xml.XPath;

namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// Base class for XML based event log mapper.
    /// </summary>
    public abstract class EventLogPageElementHelperMapper : EventLogPageElementMapper
    {
        /// <summary>
        /// Gets the Event Log Entry List
        /// </summary>
        /// <value>Event Log Entry list</value>
        public abstract EventLogEntry[] EventLogEntryList { get; }

        /// <summary>
        /// Gets the Maximum Number of Entries
        /// </summary>
        /// <value>Returns the maximum number of entries of event log</value>
        public abstract int MaximumNumberOfEntries { get; }

        /// <summary>
        /// Gets the number of entries in use event log
        /// </summary>
        /// <value>number of entries in use event log</value>
        public abstract int NumberEntriesInUse { get; }

        /// <summary>
        /// Initializes a new instance of the EventLogPageElementHelperMapper class.
        /// </summary>
        /// <param name="xmlObjManager">XML object manager</param>
        protected EventLogPageElementHelperMapper(XmlObjectManager xmlObjManager)
        {
        }
    }
}
