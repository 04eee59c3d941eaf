/*
 * Exercises the reporting connector's query handling with no service behind it. TextQueryInfo
 * splits a command into its select, from, where, order by and with options parts, and QueryInfo
 * finds and substitutes {Name} parameters. StoredProcedureQueryInfo parses a name with an object
 * id and options, and both query types compose the request sent to the service.
 * TextQueryDataReader is fed result XML directly, and a Connection is used only for parameter and
 * schema analysis and the certificate check.
 */
using System.Linq;
using System.Net.Security;
using Microsoft.ReportingServices.DataProcessing;
using Selvano.Reporting.WSConnector;
using Xunit;

namespace Selvano.Tests
{
    public class ReportingQueryTests
    {
        [Fact]
        public void TextQueryKeywordsInAnyOrderAndCaseWithCrlf()
        {
            // The keywords come out of order, in mixed case and with CRLF line ends. The from part
            // absorbs its continuation line, joined by one space, giving "[PO] .ForwardCrawl()".
            var info = new TextQueryInfo("ORDER BY name\r\nWith Options EnumAsNumber=1\r\nfrom [PO]\r\n.ForwardCrawl()\r\nSELECT id, name\r\nwhere type=\"Process\"");
            Assert.Equal(QueryParseResult.Ok, info.ParseCommand());
            Assert.Equal("[PO] .ForwardCrawl()", info.Query);
            Assert.Equal("id, name", info.ResultFields);
            Assert.Equal("type=\"Process\"", info.Filters);
            Assert.Equal("name", info.SortBy);
            Assert.Equal("EnumAsNumber=1", info.Options);
            Assert.Equal(new[] { "id", "name" }, Enumerable.Range(0, info.FieldCount).Select(info.GetFieldName));
        }

        [Fact]
        public void TextQueryFailsWithoutFromOrWithEmptyFrom()
        {
            var missing = new TextQueryInfo("select id");
            Assert.Equal(QueryParseResult.FailedQueryPartNotFound, missing.ParseCommand());
            // A failed parse sets no field names.
            Assert.Equal(0, missing.FieldCount);
            // A from line with nothing after it counts as not found rather than as an empty query.
            Assert.Equal(QueryParseResult.FailedQueryPartNotFound, new TextQueryInfo("select id\nfrom\nwhere a=\"b\"").ParseCommand());
        }

        [Fact]
        public void TextQueryFieldsDefaultAndKeepCommasInsideParentheses()
        {
            var plain = new TextQueryInfo("from [PO]");
            plain.ParseCommand();
            // Without select, the fields default to id, name and type.
            Assert.Equal(new[] { "id", "name", "type" }, Enumerable.Range(0, plain.FieldCount).Select(plain.GetFieldName));

            // Splitting the select list ignores commas inside parentheses, so fields that take
            // several arguments stay whole.
            var info = new TextQueryInfo("select portalurl(viewname=\"details\", as=\"url\"), id, relatedcount(a, b)\nfrom [PO]");
            info.ParseCommand();
            Assert.Equal(new[] { "portalurl(viewname=\"details\", as=\"url\")", "id", "relatedcount(a, b)" },
                Enumerable.Range(0, info.FieldCount).Select(info.GetFieldName));
        }

        [Fact]
        public void ParametersAreParsedAndReplaced()
        {
            var info = new QueryInfo("  from [{Id}] where a=\"{ Name }\" {Id}  ");
            // ParseParameters returns every occurrence in text order, duplicates included, with
            // spaces inside the braces trimmed. The collection keeps one entry per name, so Id,
            // Name, Id becomes a count of 2.
            Assert.Equal(new[] { "Id", "Name", "Id" }, info.ParseParameters());
            var parameters = new DataParameterCollection(info.ParseParameters());
            Assert.Equal(2, parameters.Count);
            parameters[0].Value = "PO";
            parameters[1].Value = "x";
            // Substitution works on the text passed in, and {Id} and { Id } both match the Id
            // parameter.
            Assert.Equal("[PO] a=\"x\" PO", info.ApplyParameters("[{Id}] a=\"{ Name }\" { Id }", parameters));
            Assert.Equal(string.Empty, info.ApplyParameters(null, parameters));
            parameters[1].Value = null;
            // A parameter whose value is null is replaced by empty text.
            Assert.Equal("a=\"\"", info.ApplyParameters("a=\"{Name}\"", parameters));
        }

        [Fact]
        public void StoredProcedureNameObjectAndQuotedOptions()
        {
            // Spaces around the name, parentheses and arguments are trimmed. The options argument
            // loses its quotes but keeps its inner commas, and the unquoted {Id} stays as the
            // object id.
            var info = new StoredProcedureQueryInfo(" GetGraph ( {Id}, \"width=10,height=20\" ) ");
            Assert.Equal(QueryParseResult.Ok, info.ParseCommand());
            Assert.Equal("GetGraph", info.Name);
            Assert.Equal("{Id}", info.ObjectId);
            Assert.Equal("width=10,height=20", info.Options);

            // The lower-case name still parses, and a quoted object id has its quotes removed.
            var quoted = new StoredProcedureQueryInfo("getgraph(\"{Id}\", \"width=10\")");
            Assert.Equal(QueryParseResult.Ok, quoted.ParseCommand());
            Assert.Equal("{Id}", quoted.ObjectId);
            Assert.Equal("width=10", quoted.Options);
        }

        [Fact]
        public void CommandsComposeJsonAndUrlWithParameterValues()
        {
            var text = new TextQueryInfo("select id, {Field}\nfrom [{Id}]\nwhere name=\"{Name}\"\norder by {Field}\nwith options Root={Id}");
            Assert.Equal(QueryParseResult.Ok, text.ParseCommand());
            var parameters = new DataParameterCollection(text.ParseParameters());
            // Parameters are numbered by first appearance: Field from the select line, then Id,
            // then Name.
            parameters[0].Value = "name";
            parameters[1].Value = "PO";
            parameters[2].Value = "a b";
            // Each JSON part carries substituted values, and the quotes in the criteria are
            // escaped with backslashes.
            Assert.Equal("{ \"sessionId\":\"s1\", \"query\":\"[PO]\",\"criteria\":\"name=\\\"a b\\\"\",\"sortBy\":\"name\",\"attributes\":\"id, name\",\"options\":\"Root=PO\" }",
                text.GetCommandAsJson(parameters, "s1"));

            var graph = new StoredProcedureQueryInfo("getgraph({Id}, \"width=10,root={Id}\")");
            graph.ParseCommand();
            var graphParameters = new DataParameterCollection(graph.ParseParameters());
            graphParameters[0].Value = "P1";
            // The URL form puts quotes around the object id and the options, and P1 replaces {Id}
            // in both.
            Assert.Equal("GetGraphAsStream?sessionid=s1&objectid=\"P1\"&options=\"width=10,root=P1\"", graph.GetCommandAsUrl(graphParameters, "s1"));
        }

        [Fact]
        public void TextReaderMapsResultHierarchy()
        {
            var info = new TextQueryInfo("select id, name\nfrom [PO,PG]");
            info.ParseCommand();
            var reader = new TextQueryDataReader(info);
            // Each object element of the hierarchy is one row, and its attributes are read by
            // field name.
            reader.SetResultXml("<ResultSetHierarchy><object id=\"PO\" name=\"Processes\"/><object id=\"PG\" name=\"Groups\"/></ResultSetHierarchy>");
            Assert.Equal(2, reader.FieldCount);
            Assert.Equal("name", reader.GetName(1));
            // A name with a type suffix in parentheses still resolves. A field outside the select
            // list gives -1 instead of throwing.
            Assert.Equal(1, reader.GetOrdinal("name (text)"));
            Assert.Equal(-1, reader.GetOrdinal("symbol"));
            Assert.True(reader.Read());
            Assert.Equal("Processes", reader.GetValue(1));
            Assert.True(reader.Read());
            Assert.Equal("PG", reader.GetValue(0));
            Assert.False(reader.Read());

            var empty = new TextQueryDataReader(info);
            empty.SetResultXml("<ResultSetHierarchy/>");
            Assert.False(empty.Read());
        }

        [Fact]
        public void CommandGivesParametersAndSchemaWithoutService()
        {
            // Port 1 on loopback means no service is reached. Parameter analysis and SchemaOnly
            // execution both have to work from the command text alone.
            var command = new Connection("http://127.0.0.1:1/").CreateCommand();
            command.CommandText = "select id, name\nfrom [{Id}]\nwhere name=\"{Name}\"";
            command.CommandType = CommandType.Text;
            Assert.Equal(new[] { "Id", "Name" }, ((IDbCommandAnalysis)command).GetParameters()
                .Cast<IDataParameter>().Select(p => p.ParameterName));

            var reader = command.ExecuteReader(CommandBehavior.SchemaOnly);
            Assert.Equal(new[] { "id", "name" }, Enumerable.Range(0, reader.FieldCount).Select(reader.GetName));
            Assert.False(reader.Read());

            command.CommandText = "select id";
            // Text without a from part fails to parse, and execution then throws
            // ArgumentException.
            Assert.Throws<System.ArgumentException>(() => command.ExecuteReader(CommandBehavior.SchemaOnly));
        }

        [Fact]
        public void InvalidCertificateIsAllowedOnlyWhenConfigured()
        {
            var connection = new Connection();
            // ValidateServerCertificate is static, so the last SetConfiguration call governs it.
            // An empty configuration turns the allowance off again, and a certificate with no
            // policy errors still passes.
            connection.SetConfiguration("<IsInvalidServerCertificateAllowed>true</IsInvalidServerCertificateAllowed>");
            Assert.True(Connection.ValidateServerCertificate(null, null, null, SslPolicyErrors.RemoteCertificateNameMismatch));
            connection.SetConfiguration("");
            Assert.False(Connection.ValidateServerCertificate(null, null, null, SslPolicyErrors.RemoteCertificateNameMismatch));
            Assert.True(Connection.ValidateServerCertificate(null, null, null, SslPolicyErrors.None));
        }
    }
}
