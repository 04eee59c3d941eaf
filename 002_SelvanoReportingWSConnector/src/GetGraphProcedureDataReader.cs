using System;
using Microsoft.ReportingServices.DataProcessing;

namespace Selvano.Reporting.WSConnector
{
    /// <summary>
    /// Report-server data reader over the one image of the getgraph procedure: a single field
    /// holding the image bytes, and one row once an image has been set.
    /// </summary>
    public class GetGraphProcedureDataReader : IDataReader
    {
        private const string FieldName = "Graph";

        private byte[] image;

        private bool rowRead;

        public int FieldCount
        {
            get { return 1; }
        }

        internal void SetResultImage(byte[] resultImage)
        {
            image = resultImage;
        }

        public string GetName(int fieldIndex)
        {
            return fieldIndex == 0 ? FieldName : string.Empty;
        }

        public int GetOrdinal(string fieldName)
        {
            return string.Equals(fieldName, FieldName, StringComparison.OrdinalIgnoreCase) ? 0 : -1;
        }

        public bool Read()
        {
            if (image == null || rowRead)
            {
                return false;
            }

            rowRead = true;
            return true;
        }

        public Type GetFieldType(int fieldIndex)
        {
            return typeof(byte[]);
        }

        public object GetValue(int fieldIndex)
        {
            return fieldIndex == 0 && rowRead ? image : null;
        }

        public void Dispose()
        {
            image = null;
        }
    }
}
