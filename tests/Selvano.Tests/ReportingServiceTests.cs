/*
 * Drives Connection against the web service at the fixture's URL: it logs on as admin, runs text
 * and stored-procedure commands with one parameter each, and checks closing and log-on failures.
 * Open applies an empty configuration, then sets the URL and credentials before opening.
 * CreateCommand builds a command of the given type and attaches a single named parameter.
 */
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using Microsoft.ReportingServices.DataProcessing;
using Selvano.Reporting.WSConnector;
using Selvano.Reporting.WSConnector.ServiceReference;
using Xunit;

namespace Selvano.Tests
{
    [Collection("service")]
    public class ReportingServiceTests
    {
        private readonly ServiceFixture fixture;

        public ReportingServiceTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        private Connection Open(string password = "admin123")
        {
            var connection = new Connection();
            connection.SetConfiguration(string.Empty);
            connection.ConnectionString = fixture.Url;
            connection.UserName = "admin";
            connection.Password = password;
            connection.Open();
            return connection;
        }

        private static IDbCommand CreateCommand(Connection connection, CommandType type, string text, string name, object value)
        {
            IDbCommand command = connection.CreateCommand();
            command.CommandType = type;
            command.CommandText = text;
            IDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
            return command;
        }

        [Fact]
        public void TextQueryWithParameterCriteriaSortAndOptions()
        {
            using (Connection connection = Open())
            {
                IDbCommand command = CreateCommand(connection, CommandType.Text,
                    "select id, name, accesslevel\nfrom [PO,{Root}].ForwardCrawl()\nwhere typename=\"Process\"\norder by name\nwith options EnumAsNumber=1",
                    "Root", "P1");
                IDataReader reader = command.ExecuteReader(CommandBehavior.SingleResult);
                // accesslevel is the third selected field, so its ordinal is 2. With
                // EnumAsNumber=1 its value comes back as the text "2".
                Assert.Equal(2, reader.GetOrdinal("accesslevel"));
                Assert.True(reader.Read());
                // Rows are sorted by name, so Invoicing (P2) comes before Order handling.
                Assert.Equal(new object[] { "P2", "Invoicing", "2" }, Enumerable.Range(0, 3).Select(reader.GetValue));
                Assert.True(reader.Read());
                Assert.Equal("Order handling", reader.GetValue(reader.GetOrdinal("name")));
                Assert.False(reader.Read());
            }
        }

        [Fact]
        public void GetGraphGivesTheImage()
        {
            using (Connection connection = Open())
            {
                IDataReader reader = CreateCommand(connection, CommandType.StoredProcedure, "getgraph({Id})", "Id", "P1")
                    .ExecuteReader(CommandBehavior.SingleResult);
                Assert.Equal("Graph", reader.GetName(0));
                Assert.True(reader.Read());
                // Only the first four bytes, the PNG signature start, are compared to show that
                // image data came back.
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, ((byte[])reader.GetValue(0)).Take(4));
                Assert.False(reader.Read());
            }
        }

        [Fact]
        public void OpenNeedsAWellFormedConnectionString()
        {
            // An empty connection string is an invalid operation, while a non-URL string fails in
            // Uri parsing.
            Assert.Throws<InvalidOperationException>(() => new Connection(string.Empty).Open());
            Assert.Throws<UriFormatException>(() => new Connection("not a url").Open());
        }

        [Fact]
        public void CloseLogsTheSessionOff()
        {
            Connection connection = Open();
            CreateCommand(connection, CommandType.Text, "from [{Id}]", "Id", "PO").ExecuteReader(CommandBehavior.SingleResult);
            // The session id is read through reflection so it can be tried again once Close has
            // run.
            string sessionId = (string)typeof(Connection).GetField("sessionId", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(connection);
            connection.Close();
            // A command still runs after Close. Across both runs, only one
            // ValidateServerCertificate callback may be registered, and a second Close must not
            // fail.
            CreateCommand(connection, CommandType.Text, "from [{Id}]", "Id", "PO").ExecuteReader(CommandBehavior.SingleResult);
            Assert.Single(ServicePointManager.ServerCertificateValidationCallback.GetInvocationList(), d => d.Method.Name == "ValidateServerCertificate");
            connection.Close();

            using (var client = new ServiceClient(new WSHttpBinding(SecurityMode.None), new EndpointAddress(fixture.Url)))
            {
                // A raw client logging off the first session again gets a fault, showing that
                // Close had already logged it off.
                Assert.Throws<FaultException<SelvanoException>>(() => client.LogOff(sessionId));
            }
        }

        [Fact]
        public void WrongPasswordFailsTheQuery()
        {
            using (Connection connection = Open("wrong"))
            {
                // Opening with the wrong password doesn't throw; the log-on failure only surfaces
                // at the first query, as a fault with Error severity.
                var exception = Assert.Throws<FaultException<SelvanoException>>(() =>
                    CreateCommand(connection, CommandType.Text, "from [{Id}]", "Id", "PO").ExecuteReader(CommandBehavior.SingleResult));
                Assert.Equal(ExceptionSeverity.Error, exception.Detail.Severity);
            }
        }
    }
}
