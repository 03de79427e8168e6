/*
 * Loads, holds and saves the current operator's mapping preferences, and answers permission
 * questions about that operator. setOperatorSettings reads the operator's settings row from
 * ClientData and writes each value into AppDomain data slots, using defaults for empty columns or
 * a missing row. The static properties read those slots. setOperatorSettings must run before
 * ToolTipInterval or CloseAlert is read, because those getters unbox directly. HasPrivilege and
 * IsPluginRegistered check the menu permissions and authorized plugins of
 * ClientData.CurrentOperator. The native imports wrap password checking and encryption in external
 * libraries.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.Mapping.Facade
{
    public class OperatorFacade : IDisposable
    {
        [DllImport("caPassword.dll")] public static extern int _OperatorValid(string Server, string Database, 
			string ScrName, string OperPwd, int Len1, int Len2, int Len3, int Len4); 
        [DllImport("caPassword.dll")] public static extern string _DVRDecrypt(string Pwd, int Len1); 

        [DllImport("caEncrypt.dll")] public static extern string _DVREncrypt(string Pwd, int Len1); 

        public static string DVRDecrypt(string pPwd)
        {
            // The string length is passed alongside the text; a null pPwd throws
            // NullReferenceException before the native call.
            return _DVRDecrypt(pPwd, pPwd.Length);
        }

        public static string DVREncrypt(string pPwd)
        {
            return _DVREncrypt(pPwd, pPwd.Length);
        }
        /// <summary>
        /// Get operator's settings for mapping.
        /// </summary>
        public static void setOperatorSettings()
        {
            // Needs ClientData.CurrentOperator to be set already, as ValidateUser does before
            // calling this.
            DataSet ds = ClientData.GetMapSettingsOperator(ClientData.CurrentOperator.OperatorId);

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Parsing through getIntervalValue means an empty or malformed column still yields
                // a valid span, falling back to five seconds.
                ToolTipInterval =  getIntervalValue(ds.Tables[0].Rows[0]["MapToolTipInterval"].ToString());

                if (!String.IsNullOrEmpty(ds.Tables[0].Rows[0]["MapManualControlDblClick"].ToString()))
                    ManualControlDblClick = Convert.ToBoolean(ds.Tables[0].Rows[0]["MapManualControlDblClick"]);
                else
                    ManualControlDblClick = false;

                if (!String.IsNullOrEmpty(ds.Tables[0].Rows[0]["MapCloseAlert"].ToString()))
                    CloseAlert = Convert.ToBoolean(ds.Tables[0].Rows[0]["MapCloseAlert"]);
                else
                    CloseAlert = true;

                if (!String.IsNullOrEmpty(ds.Tables[0].Rows[0]["MapTheme"].ToString()))
                    Theme = ds.Tables[0].Rows[0]["MapTheme"].ToString();
                else
                    Theme = "Aero Normal";

                // The cast needs the column to hold a boxed int. A DBNull value turns into an
                // empty string, so null is stored instead.
                if (!String.IsNullOrEmpty(ds.Tables[0].Rows[0]["StatusUpdateInterval"].ToString()))
                    StatusUpdateInterval = (int)ds.Tables[0].Rows[0]["StatusUpdateInterval"];
                else
                    StatusUpdateInterval = null;
            }
            else
            {
                // With no settings row, the defaults match the per-column fallbacks above.
                ToolTipInterval = getIntervalValue("0:0:5");
                ManualControlDblClick = false;
                CloseAlert = true;
                Theme = "Aero Normal";
                StatusUpdateInterval = null;
            }
        }

        /// <summary>
        /// Gets interval value from string
        /// </summary>
        /// <param name="timestamp">String containing hours, minutes and seconds</param>
        static public TimeSpan getIntervalValue(String timestamp)
        {
            // Seconds start at 5, so input without exactly three colon-separated parts, or with an
            // empty seconds part, still gives five seconds. For example, "0:2:30" gives 2 min 30
            // s, "0:1:" gives 1 min 5 s, and "10" gives 5 s. A non-numeric part throws
            // FormatException.
            int hour = 0;
            int minute = 0;
            int seconds = 5;

            String[] split = null;
            if (!String.IsNullOrEmpty(timestamp))
                split = timestamp.Split(new char[] { ':' });

            if (split != null && split.Length == 3)
            {
                if (!String.IsNullOrEmpty(split[0]))
                    hour = Convert.ToInt32(split[0]);

                if (!String.IsNullOrEmpty(split[1]))
                    minute = Convert.ToInt32(split[1]);

                if (!String.IsNullOrEmpty(split[2]))
                    seconds = Convert.ToInt32(split[2]);
            }

            // TimeSpan normalizes out-of-range parts, so "0:0:90" becomes one minute thirty
            // seconds.
            return new TimeSpan(hour, minute, seconds);
        }

        /// <summary>
        /// gets/sets tool tip interval
        /// </summary>
        static public TimeSpan ToolTipInterval
        {
            get
            {
                // Unboxes directly, so reading before a value is stored throws
                // NullReferenceException; CloseAlert does the same. The other getters fall back to
                // false, an empty string or null instead.
                return (TimeSpan)AppDomain.CurrentDomain.GetData("ToolTipInterval");
            }
            set
            {
                AppDomain.CurrentDomain.SetData("ToolTipInterval", value);
            }
        }

        /// <summary>
        /// gets/sets CloseAlert
        /// </summary>
        static public bool CloseAlert
        {
            get
            {
                return (bool)AppDomain.CurrentDomain.GetData("CloseAlert");
            }
            set
            {
                AppDomain.CurrentDomain.SetData("CloseAlert", value);
            }
        }

        /// <summary>
        /// gets/sets ManualControlDblClick
        /// </summary>
        static public bool ManualControlDblClick
        {
            get
            {
                return Convert.ToBoolean(AppDomain.CurrentDomain.GetData("ManualControlDblClick"));
            }
            set
            {
                AppDomain.CurrentDomain.SetData("ManualControlDblClick", value);
            }
        }

        /// <summary>
        /// gets/sets Theme
        /// </summary>
        static public String Theme
        {
            get
            {
                return Convert.ToString(AppDomain.CurrentDomain.GetData("Theme"));
            }
            set
            {
                AppDomain.CurrentDomain.SetData("Theme", value);
            }
        }

        /// <summary>
        /// gets/sets StatusUpdateInterval
        /// </summary>
        static public int? StatusUpdateInterval
        {
            get
            {
                // An unset slot, or one set from a null int?, reports null.
                if (AppDomain.CurrentDomain.GetData("StatusUpdateInterval") != null)
                    return (int)AppDomain.CurrentDomain.GetData("StatusUpdateInterval");
                else
                    return null;
            }
            set
            {
                AppDomain.CurrentDomain.SetData("StatusUpdateInterval", value);
            }
        }

        /// <param name="pPasswrd">password</param>
        /// <param name="pScrName">screen name</param>
        public static void  SaveOpt(string pPasswrd, string pScrName)
        {
            
        }
        public static void SaveOpetatorSetting(ref String errString, TimeSpan toolTipInterval, bool manualControlDblClick, bool closeAlert,
            String theme, int? statusUpdateInterval)
        {
            ClientData.UpdateMapSettinsOpetator(ref  errString, ClientData.CompanyNumber, toolTipInterval, manualControlDblClick, closeAlert, theme, statusUpdateInterval, ClientData.CurrentOperator.OperatorId);
        }

        public static DataSet GetOperatorMenuPrivileges(ref String errString) 
        {
            QueryParamList parmList = new QueryParamList();
            // Permissions are looked up by the operator's role for the screen named Menus, so
            // HasPrivilege answers only for menu objects.
            parmList.AddParam("roleId", DbType.Guid, ClientData.CurrentOperator.RoleId);
            parmList.AddParam("screenName", DbType.String, "Menus");
            DataSet menuPrivileges = new DataSet();
            errString = String.Empty;
            menuPrivileges = ClientData.GetResultSet("OperatorScreenPermissions", parmList, ref errString);
            return menuPrivileges;
        }

        public static bool HasPrivilege(String deviceName, String errorString)
        {
            // The query's error text goes into the local errorString and only decides whether rows
            // are examined. The first row whose ObjectName matches deviceName, ignoring case,
            // decides the result: level 1 or 2 grants and 0 denies. No match or a failed query
            // gives false.
            DataSet menuPrivileges = GetOperatorMenuPrivileges(ref errorString);
            if (String.IsNullOrEmpty(errorString)
                && Telratix.Common.MiscUtils.GotData(menuPrivileges))
            {
                foreach (DataRow dr in menuPrivileges.Tables[0].Rows)
                {
                    int sLevel = Telratix.Common.MiscUtils.CheckIntNull("SecurityLevel", dr); //0 no access, 1 read only, 2, Full access
                    String sName = Telratix.Common.MiscUtils.CheckNull("ObjectName", dr);// Name
                    if (String.Compare(sName.ToUpper(), deviceName.ToUpper(), true) == 0)
                    {
                        return (sLevel > 0);
                    }
                }
            }
            return false;
        }

        public static bool IsPluginRegistered(String nameOfplugIn)
        {
            System.Collections.Generic.List<string> pluginslist = new System.Collections.Generic.List<string>(ClientData.CurrentOperator.AuthorizedPlugins);
            // Matches by substring, ignoring case, so a plugin named "MapViewer" is found by "map"
            // or "VIEW". A null AuthorizedPlugins makes the List constructor throw.
            return pluginslist.Exists(p => p.ToUpper().IndexOf(nameOfplugIn.ToUpper()) != -1);
        }
        public void Dispose()
        {
           
        }

    }

}
