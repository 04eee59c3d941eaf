/*
 * Routes the extension's messages to System.Diagnostics.Trace. Error goes out as a trace error;
 * Trace and Debug go out as plain lines whose category names the level.
 */
namespace Selvano.Reporting.WSConnector
{
    /// <summary>
    /// Writes the data extension's log entries through System.Diagnostics.Trace.
    /// </summary>
    public static class Logger
    {
        public enum Level
        {
            Trace,
            Debug,
            Error
        }

        public static void WriteLog(string message, Level level)
        {
            if (level == Level.Error)
            {
                System.Diagnostics.Trace.TraceError(message);
            }
            else
            {
                // For example, level Debug writes under the category SELVANO WS Connector Debug.
                System.Diagnostics.Trace.WriteLine(message, "SELVANO WS Connector " + level);
            }
        }
    }
}
