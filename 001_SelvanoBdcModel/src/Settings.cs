/*
 * Reads a named property from Business Data Connectivity metadata, either from the farm-wide
 * LobSystem or from a given LobSystemInstance, and returns the value as a string. Both lookups
 * return an empty string when the property is absent, so callers see no difference between a
 * missing property and one whose value is empty.
 */
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.BusinessData.SharedService;
using Microsoft.SharePoint;
using System;
using System.Web;
using Microsoft.SharePoint.BusinessData.MetadataModel;
using Microsoft.BusinessData.MetadataModel;

namespace Selvano.BdcModel
{
    internal static class Settings
    {
        internal static string GetLobSystemPropertyValue(string propertyName)
        {
            // Get service instance
            var bdcService = SPFarm.Local.Services.GetValue<BdcService>();

            // The catalog is taken from the current service context.
            var metadataCatalog = bdcService.GetDatabaseBackedMetadataCatalog(SPServiceContext.Current);
            // Always reads the system named Selvano.Model, whatever instance the caller uses;
            // per-instance settings come from the overload below.
            var selvanoSys = metadataCatalog.GetLobSystem("Selvano.Model");
            object ret;
            if (selvanoSys.GetProperties().TryGetValue(propertyName, out ret) == false)
            {
                return "";
            }
            else
            {
                // Any stored value is converted with ToString, so an int 30 comes back as "30".
                return ret.ToString();
            }
        }

        internal static string GetLobSystemInstancePropertyValue(ILobSystemInstance lobSystemInstance, string propertyName)
        {
            if (lobSystemInstance == null)
            {
                // A null instance is rejected before any property lookup is attempted.
                throw new System.ArgumentException("LobSystemInstance == null");
            }
            
            object ret;
            if (lobSystemInstance.GetProperties().TryGetValue(propertyName, out ret) == false)
            {
                return "";
            }
            else
            {
                return ret.ToString();
            }
        }

    }
}
