// Example: does what SharePoint's BDC runtime does for the SELVANO BDC model, and no more.
// BdcHost.exe [--root-set IDS] URL USER PASSWORD METHOD [ARGUMENT]
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.BusinessData.MetadataModel;
using Microsoft.SharePoint.BusinessData.SharedService;
using Selvano.BdcModel.Model;

namespace BdcHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // A list copy, so the optional leading pair can be removed before the positional
            // arguments are read.
            var arguments = args.ToList();
            string rootSet = null;
            // The option counts only as the first argument and only with a value after it. For
            // example, --root-set A,B URL USER PASSWORD METHOD leaves rootSet as A,B and four
            // positional arguments.
            if (arguments.Count > 1 && arguments[0] == "--root-set")
            {
                rootSet = arguments[1];
                arguments.RemoveRange(0, 2);
            }

            // URL, USER, PASSWORD and METHOD are required; exit code 2 marks a usage error here
            // and below.
            if (arguments.Count < 4)
            {
                Console.Error.WriteLine("usage: BdcHost.exe [--root-set IDS] URL USER PASSWORD METHOD [ARGUMENT]");
                return 2;
            }

            // The model's log goes where SharePoint's log would be read: standard error.
            Trace.Listeners.Add(new ConsoleTraceListener(true));

            // The LobSystem Selvano.Model with its model-wide properties, in the farm's BDC service.
            var model = new LobSystem();
            // Stored under the names that ConnectionCache.Connection passes to
            // Settings.GetLobSystemPropertyValue when it logs on.
            model.Properties["SELVANOUserName"] = arguments[1];
            model.Properties["SELVANOPassword"] = arguments[2];
            var bdcService = new BdcService();
            bdcService.Catalog.LobSystems["Selvano.Model"] = model;
            SPFarm.Local.Services.Add(bdcService);

            // The LobSystemInstance that the runtime hands to the entity service.
            var instance = new LobSystemInstance();
            // The service URL always, and the crawl root set only when the option was given.
            instance.Properties["SELVANOWebServicesUrl"] = arguments[0];
            if (rootSet != null)
            {
                instance.Properties["CrawlRootSet"] = rootSet;
            }

            var service = new SelvanoEntityService { LobSystemInstance = instance };
            // Exact, case-sensitive name match on public methods, skipping generic ones. When
            // there are overloads, the first one GetMethods returns is taken.
            var method = typeof(SelvanoEntityService).GetMethods().FirstOrDefault(m => m.Name == arguments[3] && !m.IsGenericMethod);
            if (method == null)
            {
                Console.Error.WriteLine("No public method named " + arguments[3]);
                return 2;
            }

            var parameters = method.GetParameters();
            string text = arguments.Count > 4 ? arguments[4] : null;
            // Only the first parameter is filled. A string[] parameter gets ARGUMENT split on
            // commas, so a,b becomes two elements; otherwise the text itself is passed, or null
            // when ARGUMENT is absent.
            object[] values = parameters.Length == 0 ? new object[0]
                : new[] { parameters[0].ParameterType == typeof(string[]) ? (object)text.Split(',') : text };

            // Exceptions thrown by the called method arrive wrapped in TargetInvocationException.
            Print(method.Invoke(service, values));
            return 0;
        }

        /// <summary>
        /// The checks run in order, with Stream and long[] ahead of the general IEnumerable test.
        /// Without the long[] case, each element would be printed as an object, and Int64 has no
        /// properties to list, so only blank lines would appear.
        /// </summary>
        private static void Print(object result)
        {
            if (result == null)
            {
                Console.WriteLine("null");
            }
            else if (result is Stream)
            {
                Console.WriteLine("{0} bytes", ((Stream)result).Length);
            }
            else if (result is long[])
            {
                foreach (long value in (long[])result)
                {
                    Console.WriteLine(value);
                }
            }
            else if (result is IEnumerable)
            {
                foreach (object item in (IEnumerable)result)
                {
                    Print(item);
                }
            }
            else
            {
                // Any other object prints one Name: value line per public property, then a blank
                // line to separate items.
                foreach (var property in result.GetType().GetProperties())
                {
                    Console.WriteLine("{0}: {1}", property.Name, property.GetValue(result));
                }

                Console.WriteLine();
            }
        }
    }
}
