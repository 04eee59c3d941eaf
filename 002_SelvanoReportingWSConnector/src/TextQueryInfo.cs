/*
 * Turns a line-based text command into the parts of a query request and then into a JSON payload.
 * ParseCommand must run first: it scans the lines for clauses beginning with select, from, where,
 * order by or with options, and fills the matching properties and the field list. FieldCount,
 * GetFieldName and GetFieldIndex only see fields after that. GetCommandAsJson then substitutes
 * report parameters into each part and escapes them into one JSON object.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

namespace Selvano.Reporting.WSConnector
{
    public class TextQueryInfo : QueryInfo
    {
        /// <summary>
        /// Used as ResultFields when the command has no select line, giving three fields.
        /// </summary>
        private const string DefaultResultFields = "id,name,type";
        /// <summary>
        /// Keywords are matched case-insensitively at the start of a trimmed line, and the two-word
        /// ones need exactly one space between their words.
        /// </summary>
        private const string ResultFieldsKeyWord = "select";
        private const string QueryKeyWord = "from";
        private const string FilterKeyWord = "where";
        private const string SortByKeyWord = "order by";
        private const string OptionsKeyWord = "with options";
        /// <summary>
        /// Stays null until ParseCommand gets past its from check, so FieldCount is 0 before
        /// parsing or after a parse with no from line.
        /// </summary>
        private string[] fields;

        public TextQueryInfo(string commandText): base(commandText)
        {
            ResultFields = DefaultResultFields;
        }

        public string Query { get; private set;}
        public string ResultFields { get; private set; }
        public string SortBy { get; private set; }
        public string Filters { get; private set; }
        public string Options { get; private set; }

        public int FieldCount
        {
            get
            {
                if (fields != null)
                    return fields.Length;
                return 0;
            }
        }

        public QueryParseResult ParseCommand()
        {
            string[] lines = originalCommand.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int fieldsIndex = -1;
            int fromIndex = -1;
            int whereIndex = -1;
            int orderIndex = -1;
            int optionsIndex = -1;
            for (int i = 0; i < lines.Length; i++)
            {
                // Trim removes a trailing carriage return and Replace removes any left inside the
                // line; storing the result back lets GetQuery join the cleaned lines.
                string line = lines[i].Trim().Replace("\r", string.Empty);
                lines[i] = line;
                // Only the first line starting with each keyword counts, and every clause except
                // from keeps just the rest of its own line.
                if (fieldsIndex < 0 && line.StartsWith(ResultFieldsKeyWord, StringComparison.OrdinalIgnoreCase))
                {
                    fieldsIndex = i;
                    ResultFields = line.Substring(ResultFieldsKeyWord.Length).Trim();
                }
                if ( fromIndex < 0 && line.StartsWith(QueryKeyWord, StringComparison.OrdinalIgnoreCase))
                {
                    fromIndex = i;
                }
                if (whereIndex < 0 && line.StartsWith(FilterKeyWord, StringComparison.OrdinalIgnoreCase))
                {
                    whereIndex = i;
                    Filters = line.Substring(FilterKeyWord.Length).Trim();
                }
                if (orderIndex < 0 && line.StartsWith(SortByKeyWord, StringComparison.OrdinalIgnoreCase))
                {
                    orderIndex = i;
                    SortBy = line.Substring(SortByKeyWord.Length).Trim();
                }
                if (optionsIndex < 0 && line.StartsWith(OptionsKeyWord, StringComparison.OrdinalIgnoreCase))
                {
                    optionsIndex = i;
                    Options = line.Substring(OptionsKeyWord.Length).Trim();
                }
            }
            if (fromIndex < 0)
            {
                return QueryParseResult.FailedQueryPartNotFound;
            }
            // An empty select line leaves ResultFields empty, which splits into a single empty
            // field name.
            fields = GetFields(ResultFields);
            Query = GetQuery(lines, fieldsIndex, whereIndex, orderIndex, optionsIndex, fromIndex);
            // A from line with nothing after it yields an empty Query, so the parse fails.
            if (!string.IsNullOrEmpty(Query))
                return QueryParseResult.Ok;

            return QueryParseResult.FailedQueryPartNotFound;
        }

        public string GetFieldName(int fieldIndex)
        {
            if (fields == null || fieldIndex < 0 || fieldIndex >= fields.Length)
                return string.Empty;
            return fields[fieldIndex];
        }

        public int GetFieldIndex(string fieldName)
        {
            if (fields != null && !string.IsNullOrEmpty(fieldName))
            {
                // A name that appears twice resolves to its first position.
                int index = Array.FindIndex<string>(fields, s => string.Equals(fieldName, s, StringComparison.OrdinalIgnoreCase));
                Logger.WriteLog("GetFieldIndex : fieldName: " + fieldName + ", returned value: " + index, Logger.Level.Trace);
                return index;
            }
            return -1;
        }

        public string GetCommandAsJson(Microsoft.ReportingServices.DataProcessing.IDataParameterCollection queryParameters, string sessionId)
        {
            // Null parts become empty strings so substitution and escaping always get a value. In
            // the JSON, Filters is sent as criteria and ResultFields as attributes.
            string queryText = Query ?? String.Empty;
            string fieldsText = ResultFields ?? String.Empty;
            string orderText = SortBy ?? String.Empty;
            string filters = Filters ?? String.Empty;
            string options = Options ?? String.Empty;


            // Each parameter is applied in turn to all five parts, but sessionId gets no
            // substitution.
            if (queryParameters != null)
            {

                foreach (Microsoft.ReportingServices.DataProcessing.IDataParameter param in queryParameters)
                {
                    queryText = QueryInfo.ReplaceParameters(param, queryText);
                    fieldsText = QueryInfo.ReplaceParameters(param, fieldsText);
                    orderText = QueryInfo.ReplaceParameters(param, orderText);
                    options = QueryInfo.ReplaceParameters(param, options);
                    filters = QueryInfo.ReplaceParameters(param, filters);
                }
            }
            // The braces are doubled because string.Format would read single braces as
            // placeholders. Each value is escaped as a JSON string.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{{ \"sessionId\":\"{0}\", \"query\":\"{1}\",\"criteria\":\"{2}\",\"sortBy\":\"{3}\",\"attributes\":\"{4}\",\"options\":\"{5}\" }}",
                                Array.ConvertAll(new[] { sessionId, queryText, filters, orderText, fieldsText, options }, HttpUtility.JavaScriptStringEncode));
        }
        private static string[] GetFields(string allFields)
        {
            // Split on commas, except a comma inside parentheses, so "max(a,b),id,name" gives
            // "max(a,b)", "id" and "name".
            string[] parts =
            Regex.Split(allFields, @",(?![^(]*\))");
            for( int i =0; i < parts.Length; i++)
            {
                parts[i] = parts[i].Trim();
            }
            return parts;
        }

        private static string GetQuery(string[] lines, int fieldsIndex, int whereIndex, int orderIndex, int optionsIndex, int fromIndex)
        {
            List<int> indexes = new List<int> { fieldsIndex,whereIndex,orderIndex,optionsIndex};
            indexes.Sort();            
            // Sorting puts the -1 markers for missing clauses first, so removing from the front
            // drops all of them.
            while (indexes.Count > 0 && indexes[0] < 0)
            {
                indexes.RemoveAt(0);
            }

            int queryEnd = lines.Length - 1;
            if (indexes.Count > 0)
            {
                for (int i = 0; i < indexes.Count; i++)
                {
                    if (indexes[i] > fromIndex)
                    {
                        queryEnd = indexes[i] - 1;
                        break;
                    }
                }
            }
            // The Substring drops the leading from keyword, whatever its case.
            string query = string.Join(" ", lines, fromIndex, queryEnd - fromIndex + 1).Substring(QueryKeyWord.Length);           
            return query.Trim();
        }
    }
}
