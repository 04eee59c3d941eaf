#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Permissions;
using System.Xml;
using System.Xml.XPath;

using Microsoft.ReportingServices.DataProcessing;

#endregion

namespace Selvano.Reporting.WSConnector
{
    /// <summary>
    /// Report-server data reader over the service's XML result. Every field is reported as a
    /// string, and rows come from the "object" table of the cached DataSet.
    /// </summary>
    public class TextQueryDataReader: Microsoft.ReportingServices.DataProcessing.IDataReader
    {
        /// <summary>
        /// Used by the LinkDemand attributes: each immediate caller must have a strong-name
        /// identity with this public key.
        /// </summary>
        private const string StrongNamePublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8";

        private readonly TextQueryInfo textQueryInfo;

        /// <summary>
        /// Maps attribute name to ordinal, taken from the attributes of the first row element only,
        /// in document order. Names missing there get ordinal -1.
        /// </summary>
        private Dictionary<string, int> reportedAttributes = new Dictionary<string, int>();

        private DataSet dataCache;

        private int currentRowIndex;

        internal TextQueryDataReader(TextQueryInfo info)
        {
            textQueryInfo = info;
            // Starts before the first row, so the first Read moves to row 0.
            currentRowIndex = -1;
        }

        public int FieldCount
        {
            [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = StrongNamePublicKey)]
            get
            {
                return this.textQueryInfo.FieldCount;
            }
        }

        /// <summary>
        /// Disposes the resources held by the data reader.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Gets a field name at the specified index.
        /// </summary>
        /// <param name="fieldIndex">The index whose name is to be returned.</param>
        /// <returns>The field name.</returns>
        [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = StrongNamePublicKey)]
        public string GetName(int fieldIndex)
        {
            Logger.WriteLog("GetName(): For field index: " + fieldIndex, Logger.Level.Trace);
            return this.textQueryInfo.GetFieldName(fieldIndex);
        }

        /// <summary>
        /// Gets an ordinal corresponding to a field name.
        /// </summary>
        /// <param name="fieldName">The field name whose ordinal is to be returned.</param>
        /// <returns>The ordinal.</returns>
        [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = StrongNamePublicKey)]
        public int GetOrdinal(string fieldName)
        {
            // A field name such as "Name (text)" is looked up as "Name": everything from the first
            // "(" on is dropped.
            if (fieldName.Contains("("))
            {
                fieldName = fieldName.Substring(0, fieldName.IndexOf("(")).Trim();
            }

            // Unknown names yield -1 instead of throwing, and GetValue returns null for -1.
            var ordinal = this.reportedAttributes.ContainsKey(fieldName) ? this.reportedAttributes[fieldName] : -1;
            Logger.WriteLog("GetOrdinal():" + fieldName + ":" + ordinal, Logger.Level.Trace);
            return ordinal;
        }

        /// <summary>
        /// Moves to the next result in the result set.
        /// </summary>
        /// <returns>A value indicating if there are more results to read.</returns>
        [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = StrongNamePublicKey)]
        public bool Read()
        {
            Logger.WriteLog("Read", Logger.Level.Trace);
            // With no declared fields there are no rows, and the cache is not consulted.
            if (this.FieldCount == 0)
            {
                return false;
            }

            var dataTable = this.GetDataTable();
            // Null until SetResultXml has loaded a result that contains an "object" table, and
            // again after Dispose.
            if (dataTable == null)
            {
                return false;
            }

            // The index advances on every call, so once this returns false it keeps returning
            // false.
            this.currentRowIndex++;
            Logger.WriteLog("Read end: " + (this.currentRowIndex < dataTable.Rows.Count), Logger.Level.Trace);
            return (this.currentRowIndex < dataTable.Rows.Count);
        }

        /// <summary>
        /// Gets a value indicating the data type of the field at the specified index.
        /// </summary>
        /// <param name="fieldIndex">The index whose field type is to be returned.</param>
        /// <returns>The type.</returns>
        [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = StrongNamePublicKey)]
        public Type GetFieldType(int fieldIndex)
        {
            return typeof(string);
        }

        /// <summary>
        /// Gets a value from the data reader.
        /// </summary>
        /// <param name="fieldIndex">The index of the field whose value is to be retrieved.</param>
        /// <returns>The value.</returns>
        [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = StrongNamePublicKey)]
        public object GetValue(int fieldIndex)
        {
            Logger.WriteLog("GetValue(): For field index: " + fieldIndex, Logger.Level.Trace);
            object value = null;

            var dataTable = this.GetDataTable();
            // Returns null instead of throwing for field -1, a missing or empty table, or a
            // position past the last row.
            if (fieldIndex != -1 && dataTable != null && dataTable.Rows.Count > 0 && this.currentRowIndex < dataTable.Rows.Count)
            {
                var dataRow = dataTable.Rows[this.currentRowIndex];

                value = dataRow[fieldIndex];
            }

            Logger.WriteLog("GetValue(): Found value: " + value, Logger.Level.Trace);
            return value;
        }

        internal void SetResultXml(string resultXml)
        {
            Logger.WriteLog("DataReader(): Initialized, xml=" + resultXml, Logger.Level.Trace);
            // Invariant culture keeps comparisons inside the DataSet independent of the server
            // locale.
            this.dataCache = new DataSet("WS Result") { Locale = CultureInfo.InvariantCulture };

            // A null resolver stops LoadXml from fetching external DTDs or entities.
            var resultDocument = new XmlDocument { XmlResolver = null };
            XmlNode rowNode;
            try
            {
                resultDocument.LoadXml(resultXml);
                // The query is relative to the document, so ResultSetHierarchy must be the root
                // element.
                rowNode = resultDocument.SelectSingleNode("ResultSetHierarchy");
            }
            catch (XmlException e)
            {
                Logger.WriteLog("LoadXml failed" + e.Message + " " + e.InnerException, Logger.Level.Error);
                // Failures are logged and rethrown unchanged, so the report server sees the
                // original exception.
                throw;
            }
            catch (XPathException e)
            {
                Logger.WriteLog("ResultSetHierarchy node is missing in xml response" + e.Message + " " + e.InnerException, Logger.Level.Error);
                throw;
            }

            // A missing root or a root without rows leaves the DataSet empty, so Read returns
            // false.
            if (rowNode != null && rowNode.HasChildNodes)
            {
                // Call once per reader: the map is not cleared, and Add throws on a name already
                // present.
                var attrs = rowNode.FirstChild.Attributes;
                if (attrs != null)
                {
                    for (var i = 0; i < attrs.Count; i++)
                    {
                        this.reportedAttributes.Add(attrs.Item(i).Name, i);
                    }
                }

                using (var stream = new StringReader(resultXml))
                {
                    // The DataSet infers its tables from the XML, and the row elements must
                    // produce a table named "object" for Read to see them.
                    this.dataCache.ReadXml(stream);
                }
            }

            Logger.WriteLog("DataReader(): Finished, xml=" + this.dataCache.GetXml(), Logger.Level.Trace);
        }

        /// <summary>
        /// Disposes the resources held by this class.
        /// </summary>
        /// <param name="disposeManaged">Should be true.</param>
        protected virtual void Dispose(bool disposeManaged)
        {
            // A second Dispose finds the cache null and does nothing.
            if (disposeManaged && this.dataCache != null)
            {
                this.dataCache.Dispose();
                this.dataCache = null;
            }
        }

        private DataTable GetDataTable()
        {
            if (this.dataCache == null || !this.dataCache.Tables.Contains("object"))
            {
                return null;
            }

            return this.dataCache.Tables["object"];
        }
    }
}
