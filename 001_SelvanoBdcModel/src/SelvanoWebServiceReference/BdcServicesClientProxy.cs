namespace Selvano.BdcModel.SelvanoWebServiceReference {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccessLevel", Namespace="http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    public enum AccessLevel : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModelAdministrator = -3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModelUser = -2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        View = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Update = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Full = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExceptionModule", Namespace="http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    public enum ExceptionModule : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WsCore = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WasCoreDll = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExceptionSeverity", Namespace="http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    public enum ExceptionSeverity : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FatalError = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 1,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GenericElement", Namespace="http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResultSet))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResultObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValueElement))]
    public class GenericElement {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GenericElement[] ChildElements { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultSet", Namespace="http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    public class ResultSet : GenericElement {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalResultsReturned { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultObject", Namespace="http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    public class ResultObject : GenericElement {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ValueElement", Namespace="http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    public class ValueElement : GenericElement {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="BinaryData", Namespace="http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    public class BinaryData {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MimeType { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Content { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SelvanoException", Namespace="http://schemas.datacontract.org/2004/07/Selvano.WebServices.BaseInterface")]
    public class SelvanoException {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ExceptionSeverity Severity { get; set; }
    }
}
