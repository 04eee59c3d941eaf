/*
 * Singleton that turns log entries into System.Diagnostics.Trace calls. Report, the
 * IReportSelvanoError entry point, goes through Log.WriteLogEntryForException and back into Write
 * with source Selvano.BdcModel and level Error. Every path therefore ends in Write's formatting
 * and choice of trace level.
 */
using System;
using System.Diagnostics;

namespace Selvano.BdcModel
{
    /// <summary>
    /// The model's one log writer: entries go to System.Diagnostics.Trace, errors and warnings at
    /// their own level.
    /// </summary>
    public sealed class LogWriter : IReportSelvanoError
    {
        private static readonly LogWriter instance = new LogWriter();

        private LogWriter()
        {
        }

        public static LogWriter Instance
        {
            get { return instance; }
        }

        public void Report(string msg, Exception e)
        {
            Log.WriteLogEntryForException("Selvano.BdcModel", msg, e, ErrorCode.Error);
        }

        internal void Write(string source, string message, ErrorCode errorCode)
        {
            // For example, source Selvano.BdcModel, level Warning and message Timeout give
            // Selvano.BdcModel [Warning]: Timeout.
            string entry = string.Format("{0} [{1}]: {2}", source, errorCode, message);
            switch (errorCode)
            {
                case ErrorCode.FatalError:
                case ErrorCode.Error:
                    Trace.TraceError(entry);
                    break;
                case ErrorCode.Warning:
                    Trace.TraceWarning(entry);
                    break;
                // Any other ErrorCode value is written as information.
                default:
                    Trace.TraceInformation(entry);
                    break;
            }
        }
    }
}
