/*
 * Client-side data contracts that DataContractSerializer matches to the service's contracts by
 * name and namespace, not by CLR type. Elements the service sends for members not declared here
 * are skipped on reading, so each class needs to carry only the members the extension reads.
 */
namespace Selvano.Reporting.WSConnector.ServiceReference
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Data contracts of the SELVANO web services that this extension's IService names; the same
    /// names and namespace as the service's, members only where the extension reads them.
    /// </summary>
    [DataContract(Name = "ResultSet", Namespace = "http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    public class ResultSet
    {
    }

    [DataContract(Name = "BinaryData", Namespace = "http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    public class BinaryData
    {
        /// <summary>
        /// Stays null when the message has no Content element.
        /// </summary>
        [DataMember]
        public byte[] Content { get; set; }
    }

    [DataContract(Name = "SelvanoException", Namespace = "http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    public class SelvanoException
    {
        /// <summary>
        /// Read by member name, so a severity name not listed in ExceptionSeverity makes reading
        /// the fault detail fail.
        /// </summary>
        [DataMember]
        public ExceptionSeverity Severity { get; set; }
    }

    [DataContract(Name = "ExceptionSeverity", Namespace = "http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    public enum ExceptionSeverity
    {
        [EnumMember]
        FatalError = 0,

        [EnumMember]
        Error = 1,
    }

    /// <summary>
    /// Values travel as member names; the numbers matter only where code casts the value to int.
    /// </summary>
    [DataContract(Name = "AccessLevel", Namespace = "http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    public enum AccessLevel
    {
        [EnumMember]
        ModelAdministrator = -3,

        [EnumMember]
        ModelUser = -2,

        [EnumMember]
        None = -1,

        [EnumMember]
        View = 0,

        [EnumMember]
        Update = 1,

        [EnumMember]
        Full = 2,
    }

    [DataContract(Name = "ConstantFeatureLicense", Namespace = "http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    public enum ConstantFeatureLicense
    {
    }
}
