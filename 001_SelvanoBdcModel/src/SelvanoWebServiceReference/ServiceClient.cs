namespace Selvano.BdcModel.SelvanoWebServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ServiceClient : System.ServiceModel.ClientBase<Selvano.BdcModel.SelvanoWebServiceReference.IService>, Selvano.BdcModel.SelvanoWebServiceReference.IService {
        
        public ServiceClient() {
        }
        
        public ServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int PowerPointGetSlideAmount(string sessionId, string slideshowId) {
            return base.Channel.PowerPointGetSlideAmount(sessionId, slideshowId);
        }
        
        public System.IO.Stream PowerPointGetPreviewImageAsStream(string sessionId, string slideshowId, int slideIndex) {
            return base.Channel.PowerPointGetPreviewImageAsStream(sessionId, slideshowId, slideIndex);
        }
        
        public void PowerPointEmptySlideshow(string sessionId, string slideshowId) {
            base.Channel.PowerPointEmptySlideshow(sessionId, slideshowId);
        }
        
        public void PowerPointRemoveSlides(string sessionId, string slideshowId, int[] slideList) {
            base.Channel.PowerPointRemoveSlides(sessionId, slideshowId, slideList);
        }
        
        public void PowerPointMoveSlides(string sessionId, string slideshowId, int[] slideList, int targetIdx) {
            base.Channel.PowerPointMoveSlides(sessionId, slideshowId, slideList, targetIdx);
        }
        
        public void PowerPointAppendSlideshows(string sessionId, string toSlideshowId, string fromSlideshowId) {
            base.Channel.PowerPointAppendSlideshows(sessionId, toSlideshowId, fromSlideshowId);
        }
        
        public void GenerateWordReport(string sessionId, string templateId) {
            base.Channel.GenerateWordReport(sessionId, templateId);
        }
        
        public string Authenticate(string logOnName, string password) {
            return base.Channel.Authenticate(logOnName, password);
        }
        
        public string AuthenticateAndCheckLicense(string logOnName, string password, int productBitIndex) {
            return base.Channel.AuthenticateAndCheckLicense(logOnName, password, productBitIndex);
        }
        
        public void LogOff(string sessionId) {
            base.Channel.LogOff(sessionId);
        }
        
        public string QueryObjectsAsXml(string sessionId, string query, string criteria, string sortBy, string attributes, string options) {
            return base.Channel.QueryObjectsAsXml(sessionId, query, criteria, sortBy, attributes, options);
        }
        
        public Selvano.BdcModel.SelvanoWebServiceReference.ResultSet QueryObjects(string sessionId, string query, string criteria, string sortBy, string attributes, string options) {
            return base.Channel.QueryObjects(sessionId, query, criteria, sortBy, attributes, options);
        }
        
        public string[] QueryObjectIds(string sessionId, string query, string criteria, string sortBy, string options) {
            return base.Channel.QueryObjectIds(sessionId, query, criteria, sortBy, options);
        }
        
        public string GetAttributeAsString(string sessionId, string objectId, string attribute, string options) {
            return base.Channel.GetAttributeAsString(sessionId, objectId, attribute, options);
        }
        
        public string PerformObjectOperation(string sessionId, string objectId, string operation, string options) {
            return base.Channel.PerformObjectOperation(sessionId, objectId, operation, options);
        }
        
        public System.Collections.Generic.KeyValuePair<string, string>[] GetAttributesAsStringDictionary(string sessionId, string objectId, string attributes, string options) {
            return base.Channel.GetAttributesAsStringDictionary(sessionId, objectId, attributes, options);
        }
        
        public string GetPortalUrl(string sessionId, string objectId, string viewName, string options) {
            return base.Channel.GetPortalUrl(sessionId, objectId, viewName, options);
        }
        
        public string CreateObject(string sessionId, string namespaceId, string objectTypeName, string name, string parentIds, string[][] attributes, string options) {
            return base.Channel.CreateObject(sessionId, namespaceId, objectTypeName, name, parentIds, attributes, options);
        }
        
        public string CreateCopy(string sessionId, string objectIds, string parentIds, string[][] attributes, string options) {
            return base.Channel.CreateCopy(sessionId, objectIds, parentIds, attributes, options);
        }
        
        public string CreateWorkflowTicket(string sessionId, string targetId, string workflowId, string options) {
            return base.Channel.CreateWorkflowTicket(sessionId, targetId, workflowId, options);
        }
        
        public void DeleteObject(string sessionId, string objectIds, string options) {
            base.Channel.DeleteObject(sessionId, objectIds, options);
        }
        
        public void AddReference(string sessionId, string objectIds, string referenceAttribute, string targetObjectIds, string options) {
            base.Channel.AddReference(sessionId, objectIds, referenceAttribute, targetObjectIds, options);
        }
        
        public void RemoveReference(string sessionId, string objectIds, string referenceAttribute, string targetObjectIds, string options) {
            base.Channel.RemoveReference(sessionId, objectIds, referenceAttribute, targetObjectIds, options);
        }
        
        public void SetAttribute(string sessionId, string objectIds, string attribute, string value, string options) {
            base.Channel.SetAttribute(sessionId, objectIds, attribute, value, options);
        }
        
        public void SetAttributes(string sessionId, string objectIds, string[][] attributes, string options) {
            base.Channel.SetAttributes(sessionId, objectIds, attributes, options);
        }
        
        public void SetSCMeasureValuesForModel(string sessionId, string model, string[][] values, string options) {
            base.Channel.SetSCMeasureValuesForModel(sessionId, model, values, options);
        }
        
        public void SetSCMeasureValuesForMeasure(string sessionId, string measureId, string[][] values, string options) {
            base.Channel.SetSCMeasureValuesForMeasure(sessionId, measureId, values, options);
        }
        
        public void SetAccessLevel(string sessionId, string objectIds, string userIds, Selvano.BdcModel.SelvanoWebServiceReference.AccessLevel accessLevel, bool removeAccess, string options) {
            base.Channel.SetAccessLevel(sessionId, objectIds, userIds, accessLevel, removeAccess, options);
        }
        
        public void SetBinaryData(string sessionId, string objectIds, string attribute, Selvano.BdcModel.SelvanoWebServiceReference.BinaryData value, string options) {
            base.Channel.SetBinaryData(sessionId, objectIds, attribute, value, options);
        }
        
        public string SetBinaryDataAsStream(System.IO.Stream stream) {
            return base.Channel.SetBinaryDataAsStream(stream);
        }
        
        public Selvano.BdcModel.SelvanoWebServiceReference.BinaryData GetBinaryData(string sessionId, string objectId, string attribute, string options) {
            return base.Channel.GetBinaryData(sessionId, objectId, attribute, options);
        }
        
        public System.IO.Stream GetBinaryDataAsStream(string sessionId, string objectId, string attribute, string options) {
            return base.Channel.GetBinaryDataAsStream(sessionId, objectId, attribute, options);
        }
        
        public Selvano.BdcModel.SelvanoWebServiceReference.BinaryData GetGraph(string sessionId, string objectId, string options) {
            return base.Channel.GetGraph(sessionId, objectId, options);
        }
        
        public System.IO.Stream GetGraphAsStream(string sessionId, string objectId, string options) {
            return base.Channel.GetGraphAsStream(sessionId, objectId, options);
        }
        
        public string[] PowerPointGetObjectIds(string sessionId) {
            return base.Channel.PowerPointGetObjectIds(sessionId);
        }
        
        public void PowerPointAddSlides(string sessionId, string slideshowId, string templateId, string[] objects, string[] types, string[] options) {
            base.Channel.PowerPointAddSlides(sessionId, slideshowId, templateId, objects, types, options);
        }
        
        public System.IO.Stream PowerPointGetSlideshowAsStream(string sessionId, string slideshowId) {
            return base.Channel.PowerPointGetSlideshowAsStream(sessionId, slideshowId);
        }
        
        public bool PowerPointIsBinaryValidFile(string sessionId, string slideshowId) {
            return base.Channel.PowerPointIsBinaryValidFile(sessionId, slideshowId);
        }
    }
}
