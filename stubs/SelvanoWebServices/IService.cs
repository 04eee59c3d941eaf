// Stand-in for the SELVANO web services: the service contract, holding only the operations that
// the BDC model and the report connector call, with the same names, actions and parameters.
using System.ServiceModel;
using Selvano.BdcModel.SelvanoWebServiceReference;

namespace SelvanoWebServices
{
    [ServiceContract(Name = "IService", Namespace = "http://www.selvano.com/ns/")]
    public interface IService
    {
        [OperationContract]
        [FaultContract(typeof(SelvanoException))]
        string Authenticate(string logOnName, string password);

        [OperationContract]
        [FaultContract(typeof(SelvanoException))]
        void LogOff(string sessionId);

        [OperationContract]
        [FaultContract(typeof(SelvanoException))]
        ResultSet QueryObjects(string sessionId, string query, string criteria, string sortBy, string attributes, string options);

        [OperationContract]
        [FaultContract(typeof(SelvanoException))]
        string QueryObjectsAsXml(string sessionId, string query, string criteria, string sortBy, string attributes, string options);

        [OperationContract]
        [FaultContract(typeof(SelvanoException))]
        BinaryData GetBinaryData(string sessionId, string objectId, string attribute, string options);

        [OperationContract]
        [FaultContract(typeof(SelvanoException))]
        BinaryData GetGraph(string sessionId, string objectId, string options);
    }
}
