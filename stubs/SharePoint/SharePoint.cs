// Stand-in for the SharePoint farm objects through which a BDC model reads its settings: the
// farm's BDC service, its metadata catalog and the LobSystems and LobSystemInstances there, with
// their properties. Only what 001_SelvanoBdcModel uses, plus plain settable members so that an
// example or a test can put the settings where SharePoint would hold them.
using System.Collections.Generic;
using System.Linq;
using Microsoft.BusinessData.MetadataModel;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.BusinessData.MetadataModel;

namespace Microsoft.SharePoint
{
    public class SPServiceContext
    {
        public static SPServiceContext Current { get; set; }
    }
}

namespace Microsoft.SharePoint.Administration
{
    public class SPFarm
    {
        public static SPFarm Local { get; set; } = new SPFarm();

        public SPServiceCollection Services { get; } = new SPServiceCollection();
    }

    /// <summary>The farm's services; GetValue gives the first of the asked type, or null.</summary>
    public class SPServiceCollection : List<object>
    {
        public T GetValue<T>() where T : class
        {
            return this.OfType<T>().FirstOrDefault();
        }
    }
}

namespace Microsoft.SharePoint.BusinessData.SharedService
{
    public class BdcService
    {
        public DatabaseBackedMetadataCatalog Catalog { get; set; } = new DatabaseBackedMetadataCatalog();

        public DatabaseBackedMetadataCatalog GetDatabaseBackedMetadataCatalog(SPServiceContext context)
        {
            return Catalog;
        }
    }
}

namespace Microsoft.SharePoint.BusinessData.MetadataModel
{
    public class DatabaseBackedMetadataCatalog
    {
        public Dictionary<string, ILobSystem> LobSystems { get; } = new Dictionary<string, ILobSystem>();

        public ILobSystem GetLobSystem(string name)
        {
            return LobSystems[name];
        }
    }

    public class LobSystem : ILobSystem
    {
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        public IDictionary<string, object> GetProperties()
        {
            return Properties;
        }
    }

    public class LobSystemInstance : ILobSystemInstance
    {
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        public IDictionary<string, object> GetProperties()
        {
            return Properties;
        }
    }
}
