/*
 * Carries out report queries for a Reporting Services data extension, turning command text into a
 * parsed query and a data reader. Callers set CommandText, CommandType and Parameters, and the
 * internal CurrentConnection must be assigned before ExecuteReader runs. Text commands are parsed
 * into a query whose result XML comes back from the connection and is loaded into a text reader.
 * Stored-procedure commands are parsed the same way and dispatched by name; getgraph returns image
 * bytes wrapped in a graph reader. Most public members carry a link demand that checks the
 * immediate caller's strong name against one public key.
 */
using System;
using System.Diagnostics;
using System.Security.Permissions;
using Microsoft.ReportingServices.DataProcessing;
using CommandType = Microsoft.ReportingServices.DataProcessing.CommandType;

namespace Selvano.Reporting.WSConnector
{
    public class Command : IDbCommand, IDbCommandAnalysis
    {
        /// <summary>
        /// Public key that each StrongNameIdentityPermission link demand in this class checks the
        /// immediate caller's strong-name signature against; a caller signed with another key fails
        /// when its call is linked.
        /// </summary>
        private const string MSPublicKey =
            "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8";

        /// <summary>
        /// The parsed forms of the command are rebuilt on every ExecuteReader call, not when
        /// CommandText is set, so later edits to the text take effect on the next execution.
        /// </summary>
        private TextQueryInfo textQueryInfo;
        private StoredProcedureQueryInfo storedProcedureQueryInfo;
        private string commandText;
        private int commandTimeout;
        private CommandType commandType;
        private IDataParameterCollection parameterCollection;

        private IDbTransaction transaction;

        /// <summary>
        /// Each constructor first creates an empty parameter collection, so Parameters is not null
        /// after construction.
        /// </summary>
        public Command()
        {
            Parameters = new DataParameterCollection();
        }

        public Command(string commandText)
        {
            Parameters = new DataParameterCollection();
            CommandText = commandText;
        }

        public Command(string commandText, Transaction transaction)
        {
            Parameters = new DataParameterCollection();
            CommandText = commandText;
            Transaction = transaction;
        }

        public string CommandText
        {
            [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = MSPublicKey)]
            get { return commandText; }

            [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = MSPublicKey)]
            set { commandText = value; }
        }

        public int CommandTimeout
        {
            [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = MSPublicKey)]
            get { return commandTimeout; }

            [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = MSPublicKey)]
            set { commandTimeout = value; }
        }

        public CommandType CommandType
        {
            [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = MSPublicKey)]
            get { return commandType; }

            [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = MSPublicKey)]
            set { commandType = value; }
        }

        public IDataParameterCollection Parameters
        {
            [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = MSPublicKey)]
            get { return parameterCollection; }
            // The setter is private, so the collection instance is fixed by the constructor;
            // callers add parameters to it rather than replacing it.
            private set { parameterCollection = value; }
        }

        /// <summary>
        /// ExecuteReader dereferences this connection for any behavior other than SchemaOnly, so it
        /// must be assigned before such a call.
        /// </summary>
        internal Connection CurrentConnection { get; set; }

        //IDbCommand Members

        public IDbTransaction Transaction
        {
            [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = MSPublicKey)]
            get { return transaction; }
            [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = MSPublicKey)]
            set { transaction = value; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = MSPublicKey)]
        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            Logger.WriteLog("ExecuteReader called with behavior " + behavior, Logger.Level.Trace);
            Logger.WriteLog("ExecuteReader called for commandtype " + CommandType, Logger.Level.Trace);

            // A text command is parsed, a reader is built whose columns come from the parsed
            // query, and then it is filled with the XML the connection returns.
            if (CommandType == CommandType.Text)
            {
                textQueryInfo = new TextQueryInfo(CommandText);
                // Any parse result other than Ok becomes an ArgumentException, so no reader is
                // built for a query that does not parse.
                if (textQueryInfo.ParseCommand() != QueryParseResult.Ok)
                {
                    throw new ArgumentException("Failed to parse query. Check that \"Select\" part is present and non-empty.");
                }

                Logger.WriteLog("this.queryInfo.ResultFields: " + textQueryInfo.ResultFields, Logger.Level.Trace);
                foreach (IDataParameter p in Parameters)
                {
                    Logger.WriteLog("parameter: " + p.ParameterName + " " + p.Value, Logger.Level.Trace);
                }

                var res = new TextQueryDataReader(textQueryInfo);

                // With SchemaOnly no query is sent; the reader carries only the field layout taken
                // from the parsed query.
                if (behavior != CommandBehavior.SchemaOnly)
                {
                    string xml = CurrentConnection.ExecuteQuery(textQueryInfo, Parameters);

                    Logger.WriteLog("Got result: " + Environment.NewLine + xml, Logger.Level.Debug);
                    res.SetResultXml(xml);
                }
                return res;
            }

            if (CommandType == CommandType.StoredProcedure)
            {
                storedProcedureQueryInfo = new StoredProcedureQueryInfo(CommandText);
                if (storedProcedureQueryInfo.ParseCommand() != QueryParseResult.Ok)
                {
                    throw new ArgumentException(
                        "Failed to parse Stored Procedure. Check that you use correct name and proper parameters set");
                }

                // The procedure name is lowercased before matching, so GetGraph and GETGRAPH both
                // select the getgraph case.
                switch (storedProcedureQueryInfo.Name.ToLower())
                {
                    case "getgraph":
                        {
                            var res = new GetGraphProcedureDataReader();

                            if (behavior != CommandBehavior.SchemaOnly)
                            {
                                // The connection returns the graph as raw bytes, which become the
                                // single result of the graph reader.
                                byte[] img = CurrentConnection.GetGraph(storedProcedureQueryInfo, Parameters);

                                Logger.WriteLog("Got result 'getgraph': " + Environment.NewLine + img.Length,
                                                Logger.Level.Debug);
                                res.SetResultImage(img);
                            }

                            return res;
                        }
                    default:
                        break;
                }
            }

            // A command type other than Text or StoredProcedure, or a procedure name other than
            // getgraph, returns null instead of a reader.
            return null;
        }


        [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = MSPublicKey)]
        public IDataParameter CreateParameter()
        {
            return new DataParameter();
        }


        [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = MSPublicKey)]
        public void Cancel()
        {
        }

        [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = MSPublicKey)]
        public IDataParameterCollection GetParameters()
        {
            // The result comes from parsing the current CommandText with a new QueryInfo, not from
            // the Parameters collection the caller filled.
            return new DataParameterCollection(new QueryInfo(CommandText).ParseParameters());
        }

        /// <summary>
        /// Dispose() calls this with true before suppressing finalization; a subclass can override
        /// it to release what it holds.
        /// </summary>
        protected virtual void Dispose(bool disposeManaged)
        {
        }
    }
}
