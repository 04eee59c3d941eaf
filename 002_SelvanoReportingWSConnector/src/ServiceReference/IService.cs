namespace Selvano.Reporting.WSConnector.ServiceReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.selvano.com/ns/", ConfigurationName="ServiceReference.IService")]
    public interface IService {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/QueryObjectsAsXml", ReplyAction="http://www.selvano.com/ns/IService/QueryObjectsAsXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/QueryObjectsAsXmlSelvanoExceptionFault", Name="SelvanoException")]
        string QueryObjectsAsXml(string sessionId, string query, string criteria, string sortBy, string attributes, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/QueryObjects", ReplyAction="http://www.selvano.com/ns/IService/QueryObjectsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/QueryObjectsSelvanoExceptionFault", Name="SelvanoException")]
        Selvano.Reporting.WSConnector.ServiceReference.ResultSet QueryObjects(string sessionId, string query, string criteria, string sortBy, string attributes, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/QueryObjectIds", ReplyAction="http://www.selvano.com/ns/IService/QueryObjectIdsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/QueryObjectIdsSelvanoExceptionFault", Name="SelvanoException")]
        string[] QueryObjectIds(string sessionId, string query, string criteria, string sortBy, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/GetAttributeAsString", ReplyAction="http://www.selvano.com/ns/IService/GetAttributeAsStringResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/GetAttributeAsStringSelvanoExceptionFault", Name="SelvanoException")]
        string GetAttributeAsString(string sessionId, string objectId, string attribute, string options);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/PerformObjectOperation", ReplyAction="http://www.selvano.com/ns/IService/PerformObjectOperationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/PerformObjectOperationSelvanoExceptionFault", Name="SelvanoException")]
        string PerformObjectOperation(string sessionId, string objectId, string operation, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/GetAttributesAsStringDictionary", ReplyAction="http://www.selvano.com/ns/IService/GetAttributesAsStringDictionaryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/GetAttributesAsStringDictionarySelvanoExceptionFault", Name="SelvanoException")]
        System.Collections.Generic.KeyValuePair<string, string>[] GetAttributesAsStringDictionary(string sessionId, string objectId, string attributes, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/GetPortalUrl", ReplyAction="http://www.selvano.com/ns/IService/GetPortalUrlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/GetPortalUrlSelvanoExceptionFault", Name="SelvanoException")]
        string GetPortalUrl(string sessionId, string objectId, string viewName, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/CreateObject", ReplyAction="http://www.selvano.com/ns/IService/CreateObjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/CreateObjectSelvanoExceptionFault", Name="SelvanoException")]
        string CreateObject(string sessionId, string namespaceId, string objectTypeName, string name, string parentIds, string[][] attributes, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/CreateCopy", ReplyAction="http://www.selvano.com/ns/IService/CreateCopyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/CreateCopySelvanoExceptionFault", Name="SelvanoException")]
        string CreateCopy(string sessionId, string objectIds, string parentIds, string[][] attributes, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/CreateWorkflowTicket", ReplyAction="http://www.selvano.com/ns/IService/CreateWorkflowTicketResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/CreateWorkflowTicketSelvanoExceptionFault", Name="SelvanoException")]
        string CreateWorkflowTicket(string sessionId, string targetId, string workflowId, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/DeleteObject", ReplyAction="http://www.selvano.com/ns/IService/DeleteObjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/DeleteObjectSelvanoExceptionFault", Name="SelvanoException")]
        void DeleteObject(string sessionId, string objectIds, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/AddReference", ReplyAction="http://www.selvano.com/ns/IService/AddReferenceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/AddReferenceSelvanoExceptionFault", Name="SelvanoException")]
        void AddReference(string sessionId, string objectIds, string referenceAttribute, string targetObjectIds, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/RemoveReference", ReplyAction="http://www.selvano.com/ns/IService/RemoveReferenceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/RemoveReferenceSelvanoExceptionFault", Name="SelvanoException")]
        void RemoveReference(string sessionId, string objectIds, string referenceAttribute, string targetObjectIds, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/SetAttribute", ReplyAction="http://www.selvano.com/ns/IService/SetAttributeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/SetAttributeSelvanoExceptionFault", Name="SelvanoException")]
        void SetAttribute(string sessionId, string objectIds, string attribute, string value, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/SetAttributes", ReplyAction="http://www.selvano.com/ns/IService/SetAttributesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/SetAttributesSelvanoExceptionFault", Name="SelvanoException")]
        void SetAttributes(string sessionId, string objectIds, string[][] attributes, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/SetSCMeasureValuesForModel", ReplyAction="http://www.selvano.com/ns/IService/SetSCMeasureValuesForModelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/SetSCMeasureValuesForModelSelvanoExceptionFault", Name="SelvanoException")]
        void SetSCMeasureValuesForModel(string sessionId, string model, string[][] values, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/SetSCMeasureValuesForMeasure", ReplyAction="http://www.selvano.com/ns/IService/SetSCMeasureValuesForMeasureResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/SetSCMeasureValuesForMeasureSelvanoExceptionFault", Name="SelvanoException")]
        void SetSCMeasureValuesForMeasure(string sessionId, string measureId, string[][] values, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/SetAccessLevel", ReplyAction="http://www.selvano.com/ns/IService/SetAccessLevelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/SetAccessLevelSelvanoExceptionFault", Name="SelvanoException")]
        void SetAccessLevel(string sessionId, string objectIds, string userIds, Selvano.Reporting.WSConnector.ServiceReference.AccessLevel accessLevel, bool removeAccess, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/SetBinaryData", ReplyAction="http://www.selvano.com/ns/IService/SetBinaryDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/SetBinaryDataSelvanoExceptionFault", Name="SelvanoException")]
        void SetBinaryData(string sessionId, string objectIds, string attribute, Selvano.Reporting.WSConnector.ServiceReference.BinaryData value, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/SetBinaryDataAsStream", ReplyAction="http://www.selvano.com/ns/IService/SetBinaryDataAsStreamResponse")]
        string SetBinaryDataAsStream(System.IO.Stream stream);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/GetBinaryData", ReplyAction="http://www.selvano.com/ns/IService/GetBinaryDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/GetBinaryDataSelvanoExceptionFault", Name="SelvanoException")]
        Selvano.Reporting.WSConnector.ServiceReference.BinaryData GetBinaryData(string sessionId, string objectId, string attribute, string options);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/GetBinaryDataAsStream", ReplyAction="http://www.selvano.com/ns/IService/GetBinaryDataAsStreamResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/GetBinaryDataAsStreamSelvanoExceptionFault", Name="SelvanoException")]
        System.IO.Stream GetBinaryDataAsStream(string sessionId, string objectId, string attribute, string options);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/GetGraph", ReplyAction="http://www.selvano.com/ns/IService/GetGraphResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/GetGraphSelvanoExceptionFault", Name="SelvanoException")]
        Selvano.Reporting.WSConnector.ServiceReference.BinaryData GetGraph(string sessionId, string objectId, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/GetGraphAsStream", ReplyAction="http://www.selvano.com/ns/IService/GetGraphAsStreamResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/GetGraphAsStreamSelvanoExceptionFault", Name="SelvanoException")]
        System.IO.Stream GetGraphAsStream(string sessionId, string objectId, string options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/PowerPointGetObjectIds", ReplyAction="http://www.selvano.com/ns/IService/PowerPointGetObjectIdsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/PowerPointGetObjectIdsSelvanoExceptionFault", Name="SelvanoException")]
        string[] PowerPointGetObjectIds(string sessionId);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/PowerPointAddSlides", ReplyAction="http://www.selvano.com/ns/IService/PowerPointAddSlidesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/PowerPointAddSlidesSelvanoExceptionFault", Name="SelvanoException")]
        void PowerPointAddSlides(string sessionId, string slideshowId, string templateId, string[] objects, string[] types, string[] options);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/PowerPointGetSlideshowAsStream", ReplyAction="http://www.selvano.com/ns/IService/PowerPointGetSlideshowAsStreamResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/PowerPointGetSlideshowAsStreamSelvanoExceptionFault", Name="SelvanoException")]
        System.IO.Stream PowerPointGetSlideshowAsStream(string sessionId, string slideshowId, string cultureInfo);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/PowerPointIsBinaryValidFile", ReplyAction="http://www.selvano.com/ns/IService/PowerPointIsBinaryValidFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/PowerPointIsBinaryValidFileSelvanoExceptionFault", Name="SelvanoException")]
        bool PowerPointIsBinaryValidFile(string sessionId, string slideshowId);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/PowerPointGetSlideAmount", ReplyAction="http://www.selvano.com/ns/IService/PowerPointGetSlideAmountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/PowerPointGetSlideAmountSelvanoExceptionFault", Name="SelvanoException")]
        int PowerPointGetSlideAmount(string sessionId, string slideshowId);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/PowerPointGetPreviewImageAsStream", ReplyAction="http://www.selvano.com/ns/IService/PowerPointGetPreviewImageAsStreamResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/PowerPointGetPreviewImageAsStreamSelvanoExceptionFault", Name="SelvanoException")]
        System.IO.Stream PowerPointGetPreviewImageAsStream(string sessionId, string slideshowId, int slideIndex);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/PowerPointEmptySlideshow", ReplyAction="http://www.selvano.com/ns/IService/PowerPointEmptySlideshowResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/PowerPointEmptySlideshowSelvanoExceptionFault", Name="SelvanoException")]
        void PowerPointEmptySlideshow(string sessionId, string slideshowId);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/PowerPointRemoveSlides", ReplyAction="http://www.selvano.com/ns/IService/PowerPointRemoveSlidesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/PowerPointRemoveSlidesSelvanoExceptionFault", Name="SelvanoException")]
        void PowerPointRemoveSlides(string sessionId, string slideshowId, int[] slideList);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/PowerPointMoveSlides", ReplyAction="http://www.selvano.com/ns/IService/PowerPointMoveSlidesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/PowerPointMoveSlidesSelvanoExceptionFault", Name="SelvanoException")]
        void PowerPointMoveSlides(string sessionId, string slideshowId, int[] slideList, int targetIdx);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/PowerPointAppendSlideshows", ReplyAction="http://www.selvano.com/ns/IService/PowerPointAppendSlideshowsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/PowerPointAppendSlideshowsSelvanoExceptionFault", Name="SelvanoException")]
        void PowerPointAppendSlideshows(string sessionId, string toSlideshowId, string fromSlideshowId);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/GenerateWordReport", ReplyAction="http://www.selvano.com/ns/IService/GenerateWordReportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/GenerateWordReportSelvanoExceptionFault", Name="SelvanoException")]
        void GenerateWordReport(string sessionId, string templateId, int reportingFileType);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/Authenticate", ReplyAction="http://www.selvano.com/ns/IService/AuthenticateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/AuthenticateSelvanoExceptionFault", Name="SelvanoException")]
        string Authenticate(string logOnName, string password);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/AuthenticateAndCheckLicense", ReplyAction="http://www.selvano.com/ns/IService/AuthenticateAndCheckLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/AuthenticateAndCheckLicenseSelvanoExceptionFault", Name="SelvanoException")]
        string AuthenticateAndCheckLicense(string logOnName, string password, int productBitIndex);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/CheckLicense", ReplyAction="http://www.selvano.com/ns/IService/CheckLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/CheckLicenseSelvanoExceptionFault", Name="SelvanoException")]
        bool CheckLicense(Selvano.Reporting.WSConnector.ServiceReference.ConstantFeatureLicense productIndex);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/LocalizeText", ReplyAction="http://www.selvano.com/ns/IService/LocalizeTextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/LocalizeTextSelvanoExceptionFault", Name="SelvanoException")]
        string LocalizeText(string sessionId, string text, string cultureInfo);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selvano.com/ns/IService/LogOff", ReplyAction="http://www.selvano.com/ns/IService/LogOffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Selvano.Reporting.WSConnector.ServiceReference.SelvanoException), Action="http://www.selvano.com/ns/IService/LogOffSelvanoExceptionFault", Name="SelvanoException")]
        void LogOff(string sessionId);
    }
}
