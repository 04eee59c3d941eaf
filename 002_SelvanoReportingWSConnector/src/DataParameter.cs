using Microsoft.ReportingServices.DataProcessing;

namespace Selvano.Reporting.WSConnector
{
    /// <summary>
    /// A report parameter: its name in the command text ("{Name}") and its value.
    /// </summary>
    public class DataParameter : IDataParameter
    {
        public string ParameterName { get; set; }

        public object Value { get; set; }
    }
}
