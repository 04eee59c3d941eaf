/*
 * Keeps a trimmed query command, lists the {Name} placeholders it contains, and puts parameter
 * values into command text. ParseParameters reads only the command stored by the constructor,
 * while ApplyParameters works on whatever text it is given. ApplyParameters calls
 * ReplaceParameters once per parameter, so each parameter sees the text as the earlier ones left
 * it.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

using Microsoft.ReportingServices.DataProcessing;

#endregion

namespace Selvano.Reporting.WSConnector
{
    public class QueryInfo
    {
        public readonly string originalCommand;

        public QueryInfo(string commandText)
        {
            this.originalCommand = commandText;
            // A null or empty command is stored unchanged, because Trim on null would throw.
            if (!string.IsNullOrEmpty(this.originalCommand))
            {
                this.originalCommand = this.originalCommand.Trim();
            }
        }

        public string ApplyParameters(string commandText, IDataParameterCollection queryParameters)
        {
            commandText = commandText ?? string.Empty;

            if (queryParameters != null)
            {
                foreach (IDataParameter queryParameter in queryParameters)
                {
                    commandText = ReplaceParameters(queryParameter, commandText);
                }
            }

            return commandText;
        }

        public ReadOnlyCollection<string> ParseParameters()
        {
            /* {Name}, { Name }*/
            var capturesList = new List<string>();
            // Matches a run of word characters in braces with optional inner spaces, e.g. "get({
            // Id },{Id})" yields Id twice, in order of appearance, with no removal of duplicates.
            MatchCollection matchCollection = Regex.Matches(this.originalCommand ?? string.Empty, @"\{\s*(\w+)\s*\}");
            foreach (Match match in matchCollection)
            {
                if (match.Groups.Count > 1)
                {
                    var group = match.Groups[1];
                    if (group.Success)
                    {
                        foreach (Capture capture in group.Captures)
                        {
                            capturesList.Add(capture.Value.Trim());
                        }
                    }
                }
            }

            return capturesList.AsReadOnly();
        }

        public static string ReplaceParameters(IDataParameter queryParameter, string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                // The match evaluator inserts the value literally, so a $ in the value is not read
                // as a substitution; e.g. Id=5 turns "get({ Id })" into "get(5)", and a null value
                // becomes an empty string.
                return System.Text.RegularExpressions.Regex.Replace(input, @"\{\s*" + queryParameter.ParameterName + @"\s*\}", match => Convert.ToString(queryParameter.Value));
            }

            return input;
        }
    }
}
