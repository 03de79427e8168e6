/*
 * Holds static helpers shared across requests. One fills the access module array on ClientData
 * once, one splits delimited text into key/value pairs, and one exposes an application-wide list
 * of users marked for forced logout.
 */
using System;
using System.Web;
using VelriRex.BL.ClientDataHandler;
using System.Collections.Generic;
using Obmelor.Web.Controllers;
using Infragistics.Web.UI;

public class CAUtilityHelper
{
    private static string licGuid = "00000000-0000-0000-0000-000000000000";
    private static string licCAModuleName = "CardAccess.Web.UI"; 

    public static string WebImageFolder { get; set; }

    public static void FillAccessModule()
    {
        // The body runs only while ClientData.AccessModule is unset, so later calls change neither
        // it nor WebImageFolder. The MapPath call needs a current HTTP request.
        if (ClientData.AccessModule == null)
        {
            CAUtilityHelper.WebImageFolder = HttpContext.Current.Server.MapPath("~/Images");
            ClientData.AccessModule = new string[]
		        {
                    CAUtilityHelper.licCAModuleName,
                    CAUtilityHelper.licGuid,
  
			        string.Empty,string.Empty,string.Empty
		        };
        }
    }

    public static System.Collections.Specialized.StringDictionary GetKeyValuePair(string strValue, char seperator1, char seperator2)
    {
        System.Collections.Specialized.StringDictionary kvPair = new System.Collections.Specialized.StringDictionary();
        if (!string.IsNullOrEmpty(strValue))
        {
            // For example, "a=1;b=2" split on ';' and then on '=' gives a→1 and b→2.
            // StringDictionary keys are case-insensitive, so Add throws when a key repeats, for
            // example "A" and "a".
            string[] strTemplateKeys = strValue.Split(seperator1);
            foreach (string kv in strTemplateKeys)
            {
                string[] x = kv.Split(seperator2);
                kvPair.Add(x[0], x[1]);
            }
        }
        return kvPair ;
    }

    private static Dictionary<string, string> _forciblyLogoutUsersList = new Dictionary<string, string>();
    public static Dictionary<string, string> ForciblyLogoutUsersList
    {
        get {
            return CAUtilityHelper._forciblyLogoutUsersList;
        }
        set {
            CAUtilityHelper._forciblyLogoutUsersList = value;
        }
    }
}
