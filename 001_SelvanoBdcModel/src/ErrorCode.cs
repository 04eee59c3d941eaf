namespace Selvano.BdcModel
{
    /// <summary>
    /// Severity levels for log entries.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>Success</summary>
        Success = 0,

        /// <summary>Fatal error</summary>
        FatalError = -1,

        /// <summary>Error</summary>
        Error = -2,

        /// <summary>Warning</summary>
        Warning = -3,

        /// <summary>Notification</summary>
        Notification = -4,

        /// <summary>Information</summary>
        Information = -5,
    };
}
