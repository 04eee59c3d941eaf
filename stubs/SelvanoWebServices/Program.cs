// Stand-in for the SELVANO web services: the console program that hosts them.
// SelvanoWebServices.exe [URL] [DATAFILE]
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;

namespace SelvanoWebServices
{
    public static class Program
    {
        public const string DefaultUrl = "http://127.0.0.1:8733/SelvanoWebServices/";

        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : DefaultUrl;
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "repository.xml");
            ServiceHost host = StartHost(url, dataFile);
            Console.WriteLine("SELVANO web services stand-in on {0} with {1}; stop it with Ctrl+C.", url, dataFile);
            Thread.Sleep(Timeout.Infinite);
            host.Close();
        }

        /// <summary>Opens the service on the URL with the objects and users of the data file.</summary>
        public static ServiceHost StartHost(string url, string dataFile)
        {
            var host = new ServiceHost(new SelvanoService(Repository.Load(dataFile), url), new Uri(url));
            var binding = new WSHttpBinding(SecurityMode.None) { MaxReceivedMessageSize = 65536000L };
            host.AddServiceEndpoint(typeof(IService), binding, string.Empty);
            host.Open();
            return host;
        }
    }
}
