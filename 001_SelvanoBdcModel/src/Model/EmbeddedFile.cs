using System;

namespace Selvano.BdcModel.Model
{
    /// <summary>
    /// A file embedded in a SELVANO object; its id is "objectId/attribute".
    /// </summary>
    public class EmbeddedFile
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string MimeType { get; set; }
        public string Extension { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string DetailsUrl { get; set; }
        public string Context { get; set; }
    }

    /// <summary>A Word document embedded in an object.</summary>
    public class EmbeddedFileDocx : EmbeddedFile
    {
    }

    /// <summary>An Excel workbook embedded in an object.</summary>
    public class EmbeddedFileXlsx : EmbeddedFile
    {
    }

    /// <summary>A PowerPoint presentation embedded in an object.</summary>
    public class EmbeddedFilePptx : EmbeddedFile
    {
    }

    /// <summary>A PDF document embedded in an object.</summary>
    public class EmbeddedFilePdf : EmbeddedFile
    {
    }
}
