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
}
