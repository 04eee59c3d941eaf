namespace Selvano.Reporting.WSConnector
{
    /// <summary>
    /// Outcome of parsing a command text.
    /// </summary>
    public enum QueryParseResult
    {
        Ok = 0,
        FailedQueryPartNotFound
    }
}
