// Stand-in for the outside logging library Com.HP.App.LogTools: a small logger that writes one
// line a call to standard output while logging is on.
using System;

namespace Com.HP.App.LogTools
{
    /// <summary>
    /// How much a message tells: an overview of the steps, or their details.
    /// </summary>
    public enum LogMessageType
    {
        Overview,
        Detailed
    }

    /// <summary>
    /// Writes info and error lines to standard output while logging is on; nothing while it is off.
    /// </summary>
    public class HPLogger
    {
        private bool _initiateLogging;

        public HPLogger(bool initiateLogging)
        {
            _initiateLogging = initiateLogging;
        }

        /// <summary>
        /// Turns logging on or off.
        /// </summary>
        public bool InitiateLogging
        {
            set { _initiateLogging = value; }
        }

        public void LogInfo(string message, LogMessageType messageType)
        {
            Write("INFO", messageType, null, message);
        }

        public void LogError(string message, LogMessageType messageType)
        {
            Write("ERROR", messageType, null, message);
        }

        public void LogThreadID(string message, int threadId, LogMessageType messageType)
        {
            Write("INFO", messageType, threadId, message);
        }

        private void Write(string level, LogMessageType messageType, int? threadId, string message)
        {
            if (_initiateLogging)
            {
                string thread = threadId.HasValue ? " [thread " + threadId.Value + "]" : string.Empty;
                Console.WriteLine(level + " " + messageType + thread + ": " + message);
            }
        }
    }
}
