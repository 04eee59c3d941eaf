#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Microsoft.ReportingServices.DataProcessing;

#endregion

namespace Selvano.Reporting.WSConnector
{
    /// <summary>
    /// Class for stored procedure query -type commands
    /// </summary>
    public class StoredProcedureQueryInfo : QueryInfo
    {
        public StoredProcedureQueryInfo(string commandText) : base(commandText)
        {
        }

        public string Name { get; private set; }

        public string ObjectId { get; private set; }

        public string Options { get; private set; }

        /// <summary>
        /// Parses StoredProcedure command
        /// </summary>
        public QueryParseResult ParseCommand()
        {
            char[] charsToTrim = { '(', ')', ' ' };

            // The command must contain "(": IndexOf returns -1 otherwise, and Substring throws.
            this.Name = this.originalCommand.Substring(0, this.originalCommand.IndexOf("(", StringComparison.InvariantCulture)).Trim();
            var parameterText = this.originalCommand.Substring(this.originalCommand.IndexOf("(", StringComparison.InvariantCulture)).Trim(charsToTrim);
            // Splitting on double quotes lets quoted pieces keep their commas, while the other
            // pieces are split on commas. Empty pieces are kept, so the quoted pieces are always the
            // odd ones. For example, proc(id, "a,b") and proc("id", "a,b") yield id and a,b.
            var commandParams = parameterText.Split(new[] { '"' }, StringSplitOptions.None)
                .Select(p => p.Trim())
                .SelectMany((element, index) =>
                {
                    if (index % 2 != 0) //is quoted part
                    {
                        return new List<string> { element.Trim() };
                    }

                    var strings = element.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    return strings.Select(p => p.Trim());
                }).ToList();

            // The first value is the object id and the second the options. Any further values are
            // ignored.
            if (commandParams.Count >= 1)
            {
                this.ObjectId = commandParams[0];
            }

            if (commandParams.Count >= 2)
            {
                this.Options = commandParams[1];
            }

            // Ok when either the name or the object id is non-empty.
            return !string.IsNullOrEmpty(this.Name) || !string.IsNullOrEmpty(this.ObjectId) ? QueryParseResult.Ok : QueryParseResult.FailedQueryPartNotFound;
        }

        /// <summary>
        /// Composes a URL string that can be used in WS function call 'getGraphAsStream'
        /// </summary>
        public string GetCommandAsUrl(IDataParameterCollection queryParameters, string sessionId)
        {
            // Missing values become empty, so the URL gets empty quoted fields.
            var objectId = this.ObjectId ?? string.Empty;
            var options = this.Options ?? string.Empty;

            if (queryParameters != null)
            {
                foreach (IDataParameter queryParameter in queryParameters)
                {
                    objectId = ReplaceParameters(queryParameter, objectId);
                    options = ReplaceParameters(queryParameter, options);
                }
            }

            // Values go in as they are, inside double quotes and without URL encoding. For
            // example, session s1, object 7 and no options give
            // GetGraphAsStream?sessionid=s1&objectid="7"&options="".
            return string.Format(CultureInfo.InvariantCulture, "GetGraphAsStream?sessionid={0}&objectid=\"{1}\"&options=\"{2}\"", sessionId, objectId, options);
        }
    }
}
