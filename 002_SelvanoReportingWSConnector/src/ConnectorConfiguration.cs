/*
 * Parses the Configuration fragment into two process-wide flags. Each call to UpdateConfiguration
 * replaces both flags, so the last configuration loaded applies to every connection.
 */
using System.Xml;

namespace Selvano.Reporting.WSConnector
{
    /// <summary>
    /// Settings that Report Server passes to the extension (the inside of its Configuration
    /// element), shared by all connections.
    /// </summary>
    public static class ConnectorConfiguration
    {
        public static bool UseXMLServiceClientConfiguration { get; private set; }

        public static bool IsInvalidServerCertificateAllowed { get; private set; }

        public static void UpdateConfiguration(string configuration)
        {
            var document = new XmlDocument { XmlResolver = null };
            // Wrapping lets the fragment be empty or hold several elements. Malformed XML throws
            // here, before either flag changes.
            document.LoadXml("<Configuration>" + configuration + "</Configuration>");
            UseXMLServiceClientConfiguration = ReadFlag(document, "UseXMLServiceClientConfiguration");
            IsInvalidServerCertificateAllowed = ReadFlag(document, "IsInvalidServerCertificateAllowed");
        }

        private static bool ReadFlag(XmlDocument document, string name)
        {
            bool value;
            XmlNode node = document.DocumentElement.SelectSingleNode(name);
            // Only a direct child element with that name counts, and only text that bool.TryParse
            // reads as true after trimming. True or true gives true; a missing element, empty
            // text, 1 or yes gives false.
            return node != null && bool.TryParse(node.InnerText.Trim(), out value) && value;
        }
    }
}
