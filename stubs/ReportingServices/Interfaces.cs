// Stand-in for Report Server's extension API (Microsoft.ReportingServices.Interfaces): only the
// types and members that the data extension in 002_SelvanoReportingWSConnector uses.
using System;

namespace Microsoft.ReportingServices.Interfaces
{
    public interface IExtension
    {
        string LocalizedName { get; }
        void SetConfiguration(string configuration);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class LocalizedNameAttribute : Attribute
    {
        public LocalizedNameAttribute(string name)
        {
        }
    }
}
