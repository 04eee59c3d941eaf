#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;

using Microsoft.ReportingServices.DataProcessing;

using Selvano.Reporting.WSConnector.ServiceReference;

#endregion

namespace Selvano.Reporting.WSConnector.ServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ServiceClient : System.ServiceModel.ClientBase<IService>, IService
    {
        public ServiceClient()
        {
        }

        public ServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public ServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        #region Service implementation

        public string QueryObjectsAsXml(string sessionId, string query, string criteria, string sortBy, string attributes, string options)
        {
            return this.Channel.QueryObjectsAsXml(sessionId, query, criteria, sortBy, attributes, options);
        }

        public ResultSet QueryObjects(string sessionId, string query, string criteria, string sortBy, string attributes, string options)
        {
            return this.Channel.QueryObjects(sessionId, query, criteria, sortBy, attributes, options);
        }

        public string[] QueryObjectIds(string sessionId, string query, string criteria, string sortBy, string options)
        {
            return this.Channel.QueryObjectIds(sessionId, query, criteria, sortBy, options);
        }

        public string GetAttributeAsString(string sessionId, string objectId, string attribute, string options)
        {
            return this.Channel.GetAttributeAsString(sessionId, objectId, attribute, options);
        }

        public string PerformObjectOperation(string sessionId, string objectId, string operation, string options)
        {
            return this.Channel.PerformObjectOperation(sessionId, objectId, operation, options);
        }

        public System.Collections.Generic.KeyValuePair<string, string>[] GetAttributesAsStringDictionary(string sessionId, string objectId, string attributes, string options)
        {
            return this.Channel.GetAttributesAsStringDictionary(sessionId, objectId, attributes, options);
        }

        public string GetPortalUrl(string sessionId, string objectId, string viewName, string options)
        {
            return this.Channel.GetPortalUrl(sessionId, objectId, viewName, options);
        }

        public string CreateObject(string sessionId, string namespaceId, string objectTypeName, string name, string parentIds, string[][] attributes, string options)
        {
            return this.Channel.CreateObject(sessionId, namespaceId, objectTypeName, name, parentIds, attributes, options);
        }

        public string CreateCopy(string sessionId, string objectIds, string parentIds, string[][] attributes, string options)
        {
            return this.Channel.CreateCopy(sessionId, objectIds, parentIds, attributes, options);
        }

        public string CreateWorkflowTicket(string sessionId, string targetId, string workflowId, string options)
        {
            return this.Channel.CreateWorkflowTicket(sessionId, targetId, workflowId, options);
        }

        public void DeleteObject(string sessionId, string objectIds, string options)
        {
            this.Channel.DeleteObject(sessionId, objectIds, options);
        }

        public void AddReference(string sessionId, string objectIds, string referenceAttribute, string targetObjectIds, string options)
        {
            this.Channel.AddReference(sessionId, objectIds, referenceAttribute, targetObjectIds, options);
        }

        public void RemoveReference(string sessionId, string objectIds, string referenceAttribute, string targetObjectIds, string options)
        {
            this.Channel.RemoveReference(sessionId, objectIds, referenceAttribute, targetObjectIds, options);
        }

        public void SetAttribute(string sessionId, string objectIds, string attribute, string value, string options)
        {
            this.Channel.SetAttribute(sessionId, objectIds, attribute, value, options);
        }

        public void SetAttributes(string sessionId, string objectIds, string[][] attributes, string options)
        {
            this.Channel.SetAttributes(sessionId, objectIds, attributes, options);
        }

        public void SetSCMeasureValuesForModel(string sessionId, string model, string[][] values, string options)
        {
            this.Channel.SetSCMeasureValuesForModel(sessionId, model, values, options);
        }

        public void SetSCMeasureValuesForMeasure(string sessionId, string measureId, string[][] values, string options)
        {
            this.Channel.SetSCMeasureValuesForMeasure(sessionId, measureId, values, options);
        }

        public void SetAccessLevel(string sessionId, string objectIds, string userIds, AccessLevel accessLevel, bool removeAccess, string options)
        {
            this.Channel.SetAccessLevel(sessionId, objectIds, userIds, accessLevel, removeAccess, options);
        }

        public void SetBinaryData(string sessionId, string objectIds, string attribute, BinaryData value, string options)
        {
            this.Channel.SetBinaryData(sessionId, objectIds, attribute, value, options);
        }

        public string SetBinaryDataAsStream(System.IO.Stream stream)
        {
            return this.Channel.SetBinaryDataAsStream(stream);
        }

        public BinaryData GetBinaryData(string sessionId, string objectId, string attribute, string options)
        {
            return this.Channel.GetBinaryData(sessionId, objectId, attribute, options);
        }

        public System.IO.Stream GetBinaryDataAsStream(string sessionId, string objectId, string attribute, string options)
        {
            return this.Channel.GetBinaryDataAsStream(sessionId, objectId, attribute, options);
        }

        public BinaryData GetGraph(string sessionId, string objectId, string options)
        {
            return this.Channel.GetGraph(sessionId, objectId, options);
        }

        public System.IO.Stream GetGraphAsStream(string sessionId, string objectId, string options)
        {
            return this.Channel.GetGraphAsStream(sessionId, objectId, options);
        }

        public string[] PowerPointGetObjectIds(string sessionId)
        {
            return this.Channel.PowerPointGetObjectIds(sessionId);
        }

        public void PowerPointAddSlides(string sessionId, string slideshowId, string templateId, string[] objects, string[] types, string[] options)
        {
            this.Channel.PowerPointAddSlides(sessionId, slideshowId, templateId, objects, types, options);
        }

        public System.IO.Stream PowerPointGetSlideshowAsStream(string sessionId, string slideshowId, string cultureInfo)
        {
            return this.Channel.PowerPointGetSlideshowAsStream(sessionId, slideshowId, cultureInfo);
        }

        public bool PowerPointIsBinaryValidFile(string sessionId, string slideshowId)
        {
            return this.Channel.PowerPointIsBinaryValidFile(sessionId, slideshowId);
        }

        public int PowerPointGetSlideAmount(string sessionId, string slideshowId)
        {
            return this.Channel.PowerPointGetSlideAmount(sessionId, slideshowId);
        }

        public System.IO.Stream PowerPointGetPreviewImageAsStream(string sessionId, string slideshowId, int slideIndex)
        {
            return this.Channel.PowerPointGetPreviewImageAsStream(sessionId, slideshowId, slideIndex);
        }

        public void PowerPointEmptySlideshow(string sessionId, string slideshowId)
        {
            this.Channel.PowerPointEmptySlideshow(sessionId, slideshowId);
        }

        public void PowerPointRemoveSlides(string sessionId, string slideshowId, int[] slideList)
        {
            this.Channel.PowerPointRemoveSlides(sessionId, slideshowId, slideList);
        }

        public void PowerPointMoveSlides(string sessionId, string slideshowId, int[] slideList, int targetIdx)
        {
            this.Channel.PowerPointMoveSlides(sessionId, slideshowId, slideList, targetIdx);
        }

        public void PowerPointAppendSlideshows(string sessionId, string toSlideshowId, string fromSlideshowId)
        {
            this.Channel.PowerPointAppendSlideshows(sessionId, toSlideshowId, fromSlideshowId);
        }

        public void GenerateWordReport(string sessionId, string templateId, Int32 reportingFileType)
        {
            this.Channel.GenerateWordReport(sessionId, templateId, reportingFileType);
        }

        public string Authenticate(string logOnName, string password)
        {
            return this.Channel.Authenticate(logOnName, password);
        }

        public string AuthenticateAndCheckLicense(string logOnName, string password, int productBitIndex)
        {
            return this.Channel.AuthenticateAndCheckLicense(logOnName, password, productBitIndex);
        }

        public bool CheckLicense(ConstantFeatureLicense productIndex)
        {
            return this.Channel.CheckLicense(productIndex);
        }

        public string LocalizeText(string sessionId, string text, string cultureInfo)
        {
            return this.Channel.LocalizeText(sessionId, text, cultureInfo);
        }

        public void LogOff(string sessionId)
        {
            this.Channel.LogOff(sessionId);
        }

        #endregion
    }
}
