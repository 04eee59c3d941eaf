/*
 * Starts the web service on a free loopback port with repository.xml from the test output folder,
 * then registers a BDC service whose catalog holds Model under Selvano.Model. The credentials are
 * kept in Model's properties.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.BusinessData.MetadataModel;
using Microsoft.SharePoint.BusinessData.SharedService;
using Xunit;

namespace Selvano.Tests
{
    /// <summary>
    /// The web-service stand-in on a free loopback port with the shipped data file, and the
    /// LobSystem Selvano.Model in the SharePoint stand-in, as SharePoint holds it.
    /// </summary>
    public sealed class ServiceFixture : IDisposable
    {
        private readonly ServiceHost host;

        public ServiceFixture()
        {
            // Binding to port 0 lets the operating system pick a free port. The listener is
            // stopped so the host can bind that same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + Port + "/SelvanoWebServices/";
            host = SelvanoWebServices.Program.StartHost(Url, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "repository.xml"));

            var bdcService = new BdcService();
            bdcService.Catalog.LobSystems["Selvano.Model"] = Model;
            SPFarm.Local.Services.Add(bdcService);
            // These are the default credentials until a test calls SetUser.
            SetUser("admin", "admin123");
        }

        public int Port { get; private set; }

        public string Url { get; private set; }

        public LobSystem Model { get; } = new LobSystem();

        public void SetUser(string userName, string password)
        {
            Model.Properties["SELVANOUserName"] = userName;
            Model.Properties["SELVANOPassword"] = password;
        }

        public void Dispose()
        {
            host.Close();
        }
    }

    /// <summary>
    /// Test classes marked [Collection("service")] share one ServiceFixture, so a SetUser call
    /// carries over to later tests in those classes.
    /// </summary>
    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
