/*
 * Pools authenticated service clients per web services URL so that repeated calls skip the log-on.
 * GetConnectionCache hands out one shared cache per URL string. CallService runs a caller's
 * delegate on a connection taken from that cache's idle stack or, when the stack is empty, on a
 * new Connection whose constructor opens a session with the user name and password from Settings.
 * A connection goes back on the stack only when the delegate returns normally; on any exception it
 * is aborted and dropped.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Selvano.BdcModel.SelvanoWebServiceReference;

namespace Selvano.BdcModel
{
    /// <summary>
    /// Pool of open, authenticated connections to one SELVANO web services URL. A connection is
    /// reused after a call that succeeded and dropped after one that failed.
    /// </summary>
    public class ConnectionCache
    {
        /// <summary>
        /// Keyed by the exact URL string, so URLs that differ only in case or a trailing slash get
        /// separate pools; no member here removes an entry.
        /// </summary>
        private static readonly Dictionary<string, ConnectionCache> caches = new Dictionary<string, ConnectionCache>();

        private readonly string webServicesUrl;
        /// <summary>
        /// Last in, first out: the most recently returned connection is reused first. It can grow
        /// to the largest number of calls that ran at once, and no member of this class closes the
        /// connections it holds.
        /// </summary>
        private readonly Stack<Connection> idleConnections = new Stack<Connection>();

        private ConnectionCache(string webServicesUrl)
        {
            this.webServicesUrl = webServicesUrl;
        }

        /// <summary>
        /// A service client with the session it has opened.
        /// </summary>
        public class Connection
        {
            internal Connection(string webServicesUrl)
            {
                // Files travel inside the messages, so the quotas are large.
                var binding = new WSHttpBinding(SecurityMode.None)
                {
                    MaxBufferPoolSize = 65536000L,
                    MaxReceivedMessageSize = 65536000L,
                    ReaderQuotas =
                    {
                        MaxStringContentLength = 65536000,
                        MaxArrayLength = 65536000,
                        MaxBytesPerRead = 65536000,
                        MaxDepth = 20
                    }
                };
                Client = new ServiceClient(binding, new EndpointAddress(webServicesUrl));
                try
                {
                    SessionId = Client.Authenticate(
                        Settings.GetLobSystemPropertyValue("SELVANOUserName"),
                        Settings.GetLobSystemPropertyValue("SELVANOPassword"));
                }
                catch
                {
                    // Aborting frees the channel of a failed log-on. The exception then reaches
                    // CallService's caller, and nothing is pooled.
                    Client.Abort();
                    throw;
                }
            }

            public ServiceClient Client { get; private set; }

            public string SessionId { get; private set; }
        }

        public static ConnectionCache GetConnectionCache(string webServicesUrl)
        {
            lock (caches)
            {
                ConnectionCache cache;
                if (!caches.TryGetValue(webServicesUrl, out cache))
                {
                    cache = new ConnectionCache(webServicesUrl);
                    caches.Add(webServicesUrl, cache);
                }

                return cache;
            }
        }

        public static T CallService<T>(ConnectionCache cache, Func<Connection, T> call)
        {
            Connection connection = null;
            // Only the pop is locked, so creating a connection, a network log-on, runs outside the
            // lock. Two callers that both find the stack empty each open their own connection.
            lock (cache.idleConnections)
            {
                if (cache.idleConnections.Count > 0)
                {
                    connection = cache.idleConnections.Pop();
                }
            }

            connection = connection ?? new Connection(cache.webServicesUrl);

            T result;
            try
            {
                result = call(connection);
            }
            catch
            {
                // Any exception from the delegate, whether a service fault or a local error,
                // discards this connection. The next call uses another idle one or logs on anew.
                connection.Client.Abort();
                throw;
            }

            lock (cache.idleConnections)
            {
                // Reached only after the delegate returned, so the pool holds only connections
                // whose last call succeeded.
                cache.idleConnections.Push(connection);
            }

            return result;
        }
    }
}
