namespace Selvano.Reporting.WSConnector
{
    using System;
    using Selvano.Reporting.WSConnector.ServiceReference;
    using Microsoft.ReportingServices.DataProcessing;
    using System.Runtime.InteropServices;
    using Microsoft.ReportingServices.Interfaces;
    using System.Security.Permissions;
    using System.Security.Cryptography.X509Certificates;
    using System.Net.Security;
    using System.Net;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;

    /// <summary>
    /// Implementation of the Connection object for the SELVANO Web Services data extension
    /// </summary>
    [LocalizedName("SELVANO WS Connector")]
    [Guid("4951D511-289E-4DA6-95D0-5312A6BF3AD6")]
    public class Connection : IDbConnectionExtension
    {
        /// <summary>
        /// Reported to the host through ConnectionTimeout. Both constructors apply it before
        /// anything else is set.
        /// </summary>
        const int DefaultConnectionTimeoutSeconds = 20;

        /// <summary>
        /// SELVANO Session ID
        /// </summary>
        private string sessionId;

        /// <summary>
        /// SELVANO Web Services' URL
        /// </summary>
        private string connectionString;

        /// <summary>
        /// Time in seconds to wait before timing out while communicating with the Web Services
        /// </summary>
        private int connectionTimeout;

        /// <summary>
        /// Impersonate settings string, which can contain either server user (for integrated security)
        /// or explicit username and password values.
        /// </summary>
        private string impersonate;

        /// <summary>
        /// Login username
        /// </summary>
        private string userName;

        /// <summary>
        /// Login password
        /// </summary>
        private string password;

        /// <summary>
        /// Indicates whether integrated security is used when connecting to the Web Services
        /// </summary>
        private bool integratedSecurity;

        /// <summary>
        /// Initializes a new instance of the Connection class
        /// </summary>
        public Connection()
        {
            this.ConnectionTimeout = DefaultConnectionTimeoutSeconds;
        }

        /// <summary>
        /// Initializes a new instance of the Connection class specifying the connection string
        /// </summary>
        /// <param name="connectionString">Connection string.</param>
        public Connection(string connectionString)
        {
            this.ConnectionTimeout = DefaultConnectionTimeoutSeconds;
            this.ConnectionString = connectionString;
        }

        /// <summary>
        /// The connection string for the data extension
        /// </summary>
        public string ConnectionString
        {
            // Every public member carries the same LinkDemand. Only callers strong-named with this
            // public key can link to it, so a new public member needs the identical attribute to
            // keep that rule.
            [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8")]
            get { return this.connectionString; }
            [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8")]
            set { this.connectionString = value; }
        }

        /// <summary>
        /// Time in seconds to wait before timing out while communicating with the Web Services
        /// </summary>
        public int ConnectionTimeout
        {
            [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8")]
            get { return this.connectionTimeout; }
            // The setter is private, so the timeout is only ever set by the constructors, to
            // DefaultConnectionTimeoutSeconds.
            private set { this.connectionTimeout = value; }
        }

        /// <summary>
        /// Impersonate settings string, which can contain either server user (for integrated security)
        /// or explicit username and password values.
        /// </summary>
        public string Impersonate
        {
            // The getter is private: the host can write the impersonation settings but cannot read
            // them back through this property.
            private get { return this.impersonate; }
            [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8")]
            set { this.impersonate = value; }
        }

        /// <summary>
        /// Login username
        /// </summary>
        public string UserName
        {
            private get { return this.userName; }
            [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8")]
            set { this.userName = value; }
        }

        /// <summary>
        /// Login password
        /// </summary>
        public string Password
        {
            // The host can set the password but cannot read it back. OpenSession reads the field
            // directly, and only the user name is ever written to the log.
            private get { return this.password; }
            [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8")]
            set { this.password = value; }
        }

        /// <summary>
        /// Indicates whether integrated security is used when connecting to the Web Services
        /// </summary>
        public bool IntegratedSecurity
        {
            [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8")]
            get { return this.integratedSecurity; }
            [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8")]
            set { this.integratedSecurity = value; }
        }

        /// <summary>
        /// Gets the name of the extension to be displayed to users in the Add Connection User Interface.
        /// </summary>
        public string LocalizedName
        {
            [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8")]
            get { return "SELVANO WS Connector"; }
        }

        /// <summary>
        /// Implements dispose
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) calls Close, which may call LogOff over the network. Dispose can
            // therefore throw a service or communication exception.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sets the configuration for the extension. This is called before any other methods.
        /// </summary>
        /// <param name="configuration">Complete Configuration Information.</param>
        [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8")]
        public void SetConfiguration(string configuration)
        {
            //set static vars from config file, which are available to all instances
            ConnectorConfiguration.UpdateConfiguration(configuration);
        }

        /// <summary>
        /// Open sets up the connection for future queries to be made.
        /// </summary>
        [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8")]
        public void Open()
        {
            // Open makes no network call; it only checks that the connection string is present and
            // is an absolute, well-formed URI.
            if (string.IsNullOrEmpty(this.ConnectionString))
            {
                throw new System.InvalidOperationException("Connection string is empty");
            }
            // A relative or malformed string makes the Uri constructor throw UriFormatException
            // here, before the well-formedness check. Callers of Open can therefore see either
            // exception type.
            Uri url = new Uri(this.ConnectionString, UriKind.Absolute);
            if (!url.IsWellFormedOriginalString())
            {
                throw new System.InvalidOperationException("Connection string is not valid");
            }
        }

        /// <summary>
        /// Closes connections, release any resources that you may have locked.
        /// </summary>
        [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8")]
        public void Close()
        {
            // Close is a no-op when no session was opened. This makes repeated Close calls, and
            // Dispose after Close, harmless.
            if (string.IsNullOrEmpty(this.sessionId))
            {
                return;
            }

            // A new client is created for every service call, as in the other methods. No client
            // outlives the using block.
            using (ServiceClient serviceClient = this.InitClient())
            {
                serviceClient.LogOff(this.sessionId);
                // The id is cleared only after LogOff returns. If LogOff throws, the id is kept,
                // so a later Close or Dispose tries again.
                this.sessionId = string.Empty;
            }
        }

        /// <summary>
        ///  Creates a data command on demand.
        /// </summary>
        /// <returns>Command object with CurrentConnection initialized</returns>
        [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8")]
        public IDbCommand CreateCommand()
        {
            // Each command keeps a reference to this connection, so it uses this connection's
            // address, credentials and session id.
            return new Command { CurrentConnection = this };
        }

        /// <summary>
        /// Tells a connection extension to start a new transaction.
        /// 
        /// BeginTransaction should be interpreted by the connection extension as a request to start a new transaction 
        /// using the database specified by the data source. In the scope of BeginTransaction, the connection extension
        /// may open a physical connection, initiate a database transaction, or conduct other, database-specific operations.
        /// The ResourceManager class instantiates an instance of an extension's ResourceManager class for the duration 
        /// of the report run only when a report specifies two or more data sources using the same connection extension 
        /// and each data source is marked UseTransactions=True.
        /// 
        /// Report designers, not connection extension developers, are responsible for constructing data sources that provide
        /// the correct degree of transaction isolation.
        /// </summary>
        [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8")]
        public IDbTransaction BeginTransaction()
        {
            // The transaction is created without contacting the service and holds no reference to
            // this connection.
            return new Transaction();
        }

        /// <summary>
        /// Executes the query and returns XML as a string containing 1 or more rows of data
        /// </summary>
        /// <param name="queryInfo">Stored procedure to call OR XML with parameters</param>
        /// <param name="queryParameters">Query parameters</param>
        /// <returns>1 or more rows of data</returns>
        internal string ExecuteQuery(TextQueryInfo queryInfo, IDataParameterCollection queryParameters)
        {
            // Check session id
            if (string.IsNullOrEmpty(this.sessionId))
            {
                // The session is opened lazily on the first query, because Open only validates the
                // address. Later calls reuse the stored id until Close clears it.
                this.OpenSession();
            }
            string objectId;
            string resultFields;
            string sortBy;
            string filters;
            string options;
            string results;
            using (ServiceClient serviceClient = this.InitClient())
            {
                // Parameters are substituted into every part before the trace log. The logged text
                // is therefore exactly what is sent, including parameter values.
                objectId = queryInfo.ApplyParameters(queryInfo.Query, queryParameters);
                resultFields = queryInfo.ApplyParameters(queryInfo.ResultFields, queryParameters);
                sortBy = queryInfo.ApplyParameters(queryInfo.SortBy, queryParameters);
                filters = queryInfo.ApplyParameters(queryInfo.Filters, queryParameters);
                options = queryInfo.ApplyParameters(queryInfo.Options, queryParameters);
                // Trace level only. The same text is logged again at Error level if the call
                // fails.
                Logger.WriteLog("Query: " + objectId + "; ResultFields: " + resultFields + ", OrderBy: " + sortBy + "; Options: " + options + "; Filters: " + filters, Logger.Level.Trace);
                // Catch order matters because FaultException derives from CommunicationException,
                // which derives from Exception. A broader catch placed first would swallow the
                // narrower ones. Each handler logs the query and rethrows with "throw;" so the
                // original stack trace is kept.
                try
                {
                    // The service expects filters, sortBy and resultFields in this order, which
                    // differs from the order they are built above. Keep the call matching the
                    // service signature when reordering.
                    results = serviceClient.QueryObjectsAsXml(this.sessionId, objectId, filters, sortBy, resultFields, options);
                }
                catch (System.ServiceModel.FaultException exception)
                {
                    Logger.WriteLog("Server-side error while ExecuteQuery: " + exception.Message + " " + exception.InnerException, Logger.Level.Error);
                    Logger.WriteLog("Query: " + objectId + "; ResultFields: " + resultFields + ", OrderBy: " + sortBy + "; Options: " + options + "; Filters: " + filters, Logger.Level.Error);
                    throw;
                }
                catch (System.ServiceModel.CommunicationException exception)
                {
                    Logger.WriteLog("Communication error while ExecuteQuery: " + exception.Message + " " + exception.InnerException, Logger.Level.Error);
                    Logger.WriteLog("Query: " + objectId + "; ResultFields: " + resultFields + ", OrderBy: " + sortBy + "; Options: " + options + "; Filters: " + filters, Logger.Level.Error);
                    throw;
                }
                catch (Exception exception)
                {
                    Logger.WriteLog("Exception with query: " + exception.Message + " " + exception.InnerException, Logger.Level.Error);
                    Logger.WriteLog("Query: " + objectId + "; ResultFields: " + resultFields + ", OrderBy: " + sortBy + "; Options: " + options + "; Filters: " + filters, Logger.Level.Error);
                    throw;
                }
            }
            return results;
        }

        /// <summary>
        /// Gets graph image as a byte array
        /// </summary>
        /// <param name="queryInfo">Stored procedure to call OR XML with parameters</param>
        /// <param name="queryParameters">Query parameters</param>
        /// <returns>Image content</returns>
        internal byte[] GetGraph(StoredProcedureQueryInfo queryInfo, IDataParameterCollection queryParameters)
        {
            // Check session id
            if (string.IsNullOrEmpty(this.sessionId))
            {
                this.OpenSession();
            }
            byte[] retVal;
            using (ServiceClient serviceClient = this.InitClient())
            {
                string objectId = queryInfo.ApplyParameters(queryInfo.ObjectId, queryParameters);
                string options = queryInfo.ApplyParameters(queryInfo.Options, queryParameters);
                Logger.WriteLog("objectid: " + objectId + ", options:" + options, Logger.Level.Trace);
                try
                {
                    // Only the Content bytes of the service result are returned; the rest of the
                    // reply is discarded.
                    retVal = serviceClient.GetGraph(this.sessionId, objectId, options).Content;
                }
                catch (System.ServiceModel.FaultException exception)
                {
                    Logger.WriteLog("Server-side error while GetGraph: " + exception.Message + " " + exception.InnerException, Logger.Level.Error);
                    Logger.WriteLog("objectid: " + objectId + ", options:" + options, Logger.Level.Error);
                    throw;
                }
                catch (System.ServiceModel.CommunicationException exception)
                {
                    Logger.WriteLog("Communication error while GetGraph: " + exception.Message + " " + exception.InnerException, Logger.Level.Error);
                    Logger.WriteLog("objectid: " + objectId + ", options:" + options, Logger.Level.Error);
                    throw;
                }
                catch (Exception exception)
                {
                    Logger.WriteLog("GetGraph failed: " + exception.Message + " " + exception.InnerException, Logger.Level.Error);
                    Logger.WriteLog("objectid: " + objectId + ", options:" + options, Logger.Level.Error);
                    throw;
                }
            }
            return retVal;
        }
        #region Private helpers
        /// <summary>
        /// Dispose resources
        /// </summary>
        /// <param name="disposeManaged">Dispose flag</param>
        protected virtual void Dispose(bool disposeManaged)
        {
            // There is no finalizer, so Close runs only on an explicit Dispose. A false flag
            // releases nothing.
            if (disposeManaged)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Initialize Service client
        /// </summary>
        /// <returns>A service client instance</returns>
        private ServiceClient InitClient()
        {
            ServiceClient serviceClient;
            try
            {
                // EndpointAddress rejects a null or relative address. The catch below logs that
                // failure and rethrows it unchanged.
                EndpointAddress endpointAddress = new System.ServiceModel.EndpointAddress(this.ConnectionString);
                Logger.WriteLog("endpointAddress:" + endpointAddress.ToString(), Logger.Level.Trace);

                Logger.WriteLog("IWA:" + this.IntegratedSecurity, Logger.Level.Trace);

                // When the XML client configuration flag is set, the binding comes entirely from
                // the "wsHttp" endpoint in the client configuration file. Otherwise the security
                // mode is chosen in order: integrated security gives Message security with Windows
                // credentials; an https address gives Transport security with no client
                // credential; anything else gives no security.
                if (ConnectorConfiguration.UseXMLServiceClientConfiguration)
                {
                    //Use configuration in client configuration file
                    serviceClient = new ServiceClient("wsHttp", endpointAddress);
                }
                else
                {
                    //Use configuration generated from connection string
                    WSHttpBinding binding = new WSHttpBinding(this.IntegratedSecurity ? SecurityMode.Message : endpointAddress.Uri.Scheme == Uri.UriSchemeHttps ? SecurityMode.Transport : SecurityMode.None)
                                                {
                                                    AllowCookies = true, 
                                                    HostNameComparisonMode = HostNameComparisonMode.WeakWildcard,
                                                    BypassProxyOnLocal = false, 
                                                    CloseTimeout = new TimeSpan(0, 0, 10, 0), 
                                                    OpenTimeout = new TimeSpan(0, 0, 10, 0), 
                                                    ReceiveTimeout = new TimeSpan(0, 0, 10, 0), 
                                                    SendTimeout = new TimeSpan(0, 0, 10, 0), 
                                                    MaxBufferPoolSize = 65536000L, 
                                                    MaxReceivedMessageSize = 65536000L, 
                                                    ReaderQuotas = 
                                                        { 
                                                            MaxStringContentLength = 65536000, 
                                                            MaxArrayLength = 65536000, 
                                                            MaxBytesPerRead = 65536000, 
                                                            MaxDepth = 20 
                                                        }, 
                                                        Security = 
                                                        { 
                                                            Transport = { ClientCredentialType = this.IntegratedSecurity ? HttpClientCredentialType.Windows : HttpClientCredentialType.None }, 
                                                            Message = { ClientCredentialType = this.IntegratedSecurity ? MessageCredentialType.Windows : MessageCredentialType.None } 
                                                        } 
                                                    };
          

                    // The client owns the binding built above. Each call site disposes the client
                    // through its using block.
                    serviceClient = new ServiceClient(binding, endpointAddress);

                    // Only the binding built in code gets the raised MaxItemsInObjectGraph here.
                    // The configuration-file branch has to set that limit in its own
                    // configuration.
                    ConfigureBehaviors(serviceClient.Endpoint);
                }
            }
            catch (Exception exception)
            {
                Logger.WriteLog("Error while instantiating ServiceClient" + exception.Message + " " + exception.InnerException, Logger.Level.Error);
                throw;
            }

            return serviceClient;
        }

        /// <summary>
        /// Clients endpoint configuration
        /// </summary>
        /// <param name="endpoint">Client endpoint</param>
        private static void ConfigureBehaviors(ServiceEndpoint endpoint)
        {
            foreach (OperationDescription opDesc in endpoint.Contract.Operations)
            {
                DataContractSerializerOperationBehavior dataContractBehavior =
                    opDesc.Behaviors.Find<DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new DataContractSerializerOperationBehavior(opDesc);
                    opDesc.Behaviors.Add(dataContractBehavior);
                }
                // Every operation gets the same limit as MaxReceivedMessageSize: 65536000 items,
                // which is 62.5 × 1048576. A behavior is created when none exists, so no operation
                // keeps the serializer default.
                dataContractBehavior.MaxItemsInObjectGraph = 65536000;
            }
        }

        /// <summary>
        /// Opens a session with the SELVANO Web Services
        /// </summary>
        private void OpenSession()
        {
            try
            {
                using (ServiceClient serviceClient = this.InitClient())
                {
                    // ServerCertificateValidationCallback is a static, process-wide delegate.
                    // Removing the handler before adding it keeps exactly one registration of it,
                    // however many times OpenSession runs. Without the removal, each new session
                    // would add another copy.
                    ServicePointManager.ServerCertificateValidationCallback -= ValidateServerCertificate;
                    ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;

                    if (this.IntegratedSecurity)
                    {
                        // With integrated security no Authenticate call is made and the session id
                        // stays empty. ExecuteQuery and GetGraph therefore re-enter OpenSession on
                        // every call, Close returns without calling LogOff, and the empty string
                        // is the id sent with each request.
                        sessionId = string.Empty; 
                    }
                    else
                    {
                        // Only the user name is logged, never the password.
                        Logger.WriteLog("OpenSession for user:" + userName, Logger.Level.Trace);
                        sessionId = serviceClient.Authenticate(this.userName, this.password);
                    }
                }
            }
            catch (System.ServiceModel.FaultException<SelvanoException> exception)
            {
                // This catch must stay ahead of the plain FaultException catch, because
                // FaultException<SelvanoException> derives from it. Faults with Error severity log
                // only the user name; other severities also log the message and inner exception.
                // Both paths rethrow.
                if (exception.Detail.Severity == ExceptionSeverity.Error)
                {
                    Logger.WriteLog("Failed to open session for :" + this.userName, Logger.Level.Error);
                    throw;
                }
                Logger.WriteLog(
                    "Server-side Error while opening session for :" + this.userName +
                    " Message:" + exception.Message + " InnerException:" + exception.InnerException,
                    Logger.Level.Error);
                throw;
            }
            catch (System.ServiceModel.FaultException exception)
            {
                Logger.WriteLog(
                    "Server-side Error while opening session for :" + this.userName +
                    " Message:" + exception.Message + " InnerException:" + exception.InnerException,
                    Logger.Level.Error);
                throw;
            }
            catch (System.ServiceModel.ProtocolException exception)
            {
                Logger.WriteLog(
                    "Protocol exception while opening session for :" + this.userName +
                    " Message:" + exception.Message + " InnerException:" + exception.InnerException,
                    Logger.Level.Error);
                throw;
            }
            catch (System.ServiceModel.CommunicationException exception)
            {
                Logger.WriteLog(
                    "Communication error while opening session for :" + this.userName +
                    " Message:" + exception.Message + " InnerException:" + exception.InnerException,
                    Logger.Level.Error);
                throw;
            }
            catch (System.Net.WebException exception)
            {
                // WebException does not derive from CommunicationException, so it needs its own
                // catch. Exceptions of other types, such as those from InitClient, pass through
                // without this logging.
                Logger.WriteLog("OpenSession failed. There was no response from the server hosting the resource." + exception.Message + " " + exception.InnerException, Logger.Level.Error);
                throw;
            }
        }

        /// <summary>
        /// Server certificate validation callback
        /// </summary>
        public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Once registered, this callback decides certificate acceptance for every HTTPS
            // request in the process, not only calls to these Web Services. A certificate passes
            // if the chain had no policy errors, or if the configuration allows invalid server
            // certificates.
            if (sslPolicyErrors == SslPolicyErrors.None || ConnectorConfiguration.IsInvalidServerCertificateAllowed)
            {
                return true;
            }

            return false;
        }
        #endregion Private helpers
    }
}
