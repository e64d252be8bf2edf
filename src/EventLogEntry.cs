using System.Xml.XPath;

namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// Class to hold a particular event log entry.
    /// </summary>
    public abstract class EventLogEntry
    {
        /// <summary>
        /// Gets the event ID
        /// </summary>
        /// <value>Event id</value>
        public abstract int Id { get; }

        /// <summary>
        /// Gets the event code
        /// </summary>
        /// <value>Event code</value>
        public abstract string Code { get; }

        /// <summary>
        /// Gets a count of the pages printed
        /// </summary>
        /// <value>Page count</value>
        public abstract int PageCount { get; }
    }
}
