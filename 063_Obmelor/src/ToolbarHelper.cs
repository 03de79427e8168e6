/*
 * Turns numeric security levels into menu display states, and reads operator screen permissions
 * and custom-button security levels through ClientData result-set calls. The static methods share
 * no state and need no call order.
 */
using System;
using VelriRex.BL.ClientDataHandler;
using Telratix.Common;
using VelriRex.KnownObjects;
using System.Data;
/// <summary>
/// Description of ToolbarHelper.
/// </summary>
public class ToolbarHelper
{
    public ToolbarHelper()
    {
    }

    public static Obmelor.Web.Enums.MenuItemDisplayState GetMenuItemDisplayState(int securityLevel)
    {
        // Levels pair up, with 0 and 3 giving Enabled and 1 and 4 giving ReadOnly; any unlisted
        // value, including the -1 that GetCustomButtonSecurity returns, falls to default and gives
        // Enabled.
        switch (securityLevel)
        {
            case 0:
            case 3:
                return Obmelor.Web.Enums.MenuItemDisplayState.Enabled;
            case 1:
            case 4:
                return Obmelor.Web.Enums.MenuItemDisplayState.ReadOnly;
            case 2:
                return Obmelor.Web.Enums.MenuItemDisplayState.Hidden;
            case 5:
                return Obmelor.Web.Enums.MenuItemDisplayState.CreateOnly;
            case 6:
                return Obmelor.Web.Enums.MenuItemDisplayState.EditOnly;
            case 7:
                return Obmelor.Web.Enums.MenuItemDisplayState.CreateEditOnly;
            case 8:
                return Obmelor.Web.Enums.MenuItemDisplayState.Disabled;
            default:
                return Obmelor.Web.Enums.MenuItemDisplayState.Enabled;
        }
    }

    /// <summary>
    /// Get Operators Screen with Levels
    /// </summary>
    public static DataSet GetOperatorScreenPermissions(System.Guid roleId)
    {
        var spParams = new QueryParamList();
        spParams.AddParam("roleId", DbType.Guid, roleId);
        spParams.AddParam("screenName", DbType.String, DBNull.Value);
        spParams.AddParam("ScreenObjectID", DbType.String, 0);
        string errMessage = string.Empty;
        // Any error text written to errMessage is dropped, so callers see only the returned
        // DataSet.
        return ClientData.GetResultSet("OperatorScreenPermissions", spParams, ref errMessage);
    }

    /// <summary>
    /// Get Access Group Custom Button Secuirty Level
    /// </summary>
    /// <param name="objectlabel">button objectlabel</param>
    /// <param name="securityscreenname">button screen name/securityscreen</param>
    public static int GetCustomButtonSecurity(string objectlabel, string securityscreenname)
    {
        // Stays -1 when an error message comes back, the DataSet has no data, or no row matches
        // the label.
        int Secuirty = -1;
        string responseError = string.Empty;
        DataSet dataSet = ClientData.GetSecurityLevel(securityscreenname, ref responseError);
        if (String.IsNullOrEmpty(responseError) && MiscUtils.GotData(dataSet))
        {
            // Single quotes are doubled so the label stays a literal in the Select filter, so
            // O'Neil becomes 'O''Neil'. A null label matches an empty ObjectLabel, and only the
            // first matching row is read.
            DataRow[] dr = dataSet.Tables[0].Select("ObjectLabel = '" + (objectlabel ?? string.Empty).Replace("'", "''") + "'");
            if (dr != null && dr.Length > 0)
                return Secuirty = MiscUtils.CheckIntNull("SecurityLevel", dr[0]);
        }
        return Secuirty;
    }
}
