/*
 * Maps numeric security levels to menu display states and reads screen permissions and per-button
 * security levels through the ClientData data layer. It also defines the event arguments that
 * carry a new page number. Every helper method is static and stands alone, so no call order is
 * needed.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VelriRex.BL.ClientDataHandler;
using System.Data;
using Telratix.Common;
using VelriRex.KnownObjects;
using Obmelor.Web.Enums;

namespace VelriRex.WebApp.UI
{
    public class ToolbarHelper
    {
        public ToolbarHelper()
        {
        }

        /// <summary>
        /// Levels pair up: 0 and 3 both enable, and 1 and 4 both give read-only. Any level outside
        /// 0 to 8, including the -1 that GetCustomButtonSecurity returns on a failed lookup, falls
        /// to Enabled.
        /// </summary>
        public static MenuItemDisplayState GetMenuItemDisplayState(int securityLevel)
        {
            switch (securityLevel)
            {
                case 0:
                case 3:
                    return MenuItemDisplayState.Enabled;
                case 1:
                case 4:
                    return MenuItemDisplayState.ReadOnly;
                case 2:
                    return MenuItemDisplayState.Hidden;
                case 5:
                    return MenuItemDisplayState.CreateOnly;
                case 6:
                    return MenuItemDisplayState.EditOnly;
                case 7:
                    return MenuItemDisplayState.CreateEditOnly;
                case 8:
                    return MenuItemDisplayState.Disabled;
                default:
                    return MenuItemDisplayState.Enabled;
            }
        }
        
        /// <summary>
        /// Gets all permissions for a screen
        /// </summary>
        public static DataSet GetOperatorScreenPermissions(Guid roleId)
        {
            QueryParamList queryParamList = new QueryParamList();
            queryParamList.AddParam("roleId", System.Data.DbType.Guid, roleId);
            // The screen name is sent as DBNull and the object ID as 0, so the role ID is the only
            // concrete filter value passed.
            queryParamList.AddParam("screenName", System.Data.DbType.String, DBNull.Value);
            queryParamList.AddParam("ScreenObjectID", System.Data.DbType.String, 0);
            string errorMessage = string.Empty;
            // Any error text written back into errorMessage is dropped, so callers see only the
            // returned DataSet.
            return ClientData.GetResultSet("OperatorScreenPermissions", queryParamList, ref errorMessage);
        }
        
        /// <summary>
        /// For getting custom commandbutton security
        /// </summary>
        public static int GetCustomButtonSecurity(string objectlabel, string securityscreenname)
        {
            // -1 is returned whenever the lookup reports an error, returns no data or has no row
            // for the label.
            int securitylevel = -1;

            string errmessage = string.Empty;

            DataSet dssecurity = VelriRex.BL.ClientDataHandler.ClientData.GetSecurityLevel(securityscreenname, ref errmessage);

            if (string.IsNullOrEmpty(errmessage) && MiscUtils.GotData(dssecurity))
            {
                // Single quotes are doubled so the label can sit inside the DataTable.Select
                // filter literal; a label of Door's becomes ObjectLabel = 'Door''s'. A null label
                // matches only an empty ObjectLabel.
                DataRow[] drs = dssecurity.Tables[0].Select("ObjectLabel = '" + (objectlabel ?? string.Empty).Replace("'", "''") + "'");

                // If several rows share the label, only the first one decides the level.
                if (drs != null && drs.Length > 0)
                    return securitylevel = MiscUtils.CheckIntNull("SecurityLevel", drs[0]);
            }
            return securitylevel;
        }
    }

    #region Paging EventArgs

    /// <summary>
    /// Carries the page number that paging handlers read through PageNumber.
    /// </summary>
    public class PageChangedEventArgs : EventArgs
    {
        private int _pageNumber;
        public PageChangedEventArgs(int pageNumber)
        {
            _pageNumber = pageNumber;
        }

        public int PageNumber { get { return _pageNumber; } }
    }

    #endregion

}
