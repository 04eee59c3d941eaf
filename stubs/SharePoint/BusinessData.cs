// Stand-in for the Business Data Connectivity runtime API that SharePoint hands to a BDC model:
// only the types and members that 001_SelvanoBdcModel uses. SharePoint's BDC runtime is the host
// that fills these in; an example or a test fills them here.
using System.Collections.Generic;
using Microsoft.BusinessData.MetadataModel;
using Microsoft.BusinessData.Runtime;

namespace Microsoft.BusinessData.MetadataModel
{
    public interface IMethodInstance
    {
    }

    public interface ILobSystem
    {
        IDictionary<string, object> GetProperties();
    }

    public interface ILobSystemInstance
    {
        IDictionary<string, object> GetProperties();
    }
}

namespace Microsoft.BusinessData.Runtime
{
    public interface IExecutionContext
    {
    }
}

namespace Microsoft.BusinessData.SystemSpecific
{
    public interface IContextProperty
    {
        IMethodInstance MethodInstance { get; set; }
        ILobSystemInstance LobSystemInstance { get; set; }
        IExecutionContext ExecutionContext { get; set; }
    }
}
