/*
 * Thin static front for LogWriter.Instance.Write. The exception variant appends ": " and the
 * exception's string form, stack trace included, to the message.
 */
using System;

namespace Selvano.BdcModel
{
    /// <summary>
    /// Writes the model's log entries through LogWriter.
    /// </summary>
    public static class Log
    {
        public static void WriteLogEntry(string source, string message, ErrorCode errorCode)
        {
            LogWriter.Instance.Write(source, message, errorCode);
        }

        public static void WriteLogEntryForException(string source, string message, Exception exception, ErrorCode errorCode)
        {
            LogWriter.Instance.Write(source, message + ": " + exception, errorCode);
        }
    }
}
