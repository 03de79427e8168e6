using System;
using System.Collections.Generic;

using System.Collections.Specialized;
using System.Web;

using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.BL.ClientObjects;
using VelriRex.Languages;

public class CAUtilityHelper
{
    /// <summary>
    /// Written with licCAModuleName into the AccessModule array filled below.
    /// </summary>
    private static string licGuid = "00000000-0000-0000-0000-000000000000";
    // NOTE:the name MUST MATCH  WITH WEB.CONFIG NAME FOR CLIENTDATA.USER FUNCTION WILL NOT WORK IF NOT!
    private static string licCAModuleName = "VelriRex.Web.UI";
    public static string WebImageFolder { get; set; }

    public static void FillAccessModule()
    {
        // Runs only once per process; later calls keep the first image folder and module array.
        if (ClientData.AccessModule == null)
        {

            // Needs a live HttpContext, so the first call must happen during a request.
            WebImageFolder = System.Web.HttpContext.Current.Server.MapPath("~/Images");

            ClientData.AccessModule = new string[5] { licCAModuleName, licGuid, "", "", "" };
        }
    }

    /// <summary>
    /// Separator1 for dividing the params string and separator2 for key and value seperation
    /// eg: "Param1=True&param2=false"
    /// </summary>
    /// <param name="strValue"></param>
    /// <param name="seperator1"></param>
    /// <param name="seperator2"></param>
    /// <returns></returns>
    public static StringDictionary GetKeyValuePair(string strValue, char seperator1, char seperator2)
    {
        StringDictionary dict = new StringDictionary();
        if (!string.IsNullOrEmpty(strValue))
        {
            // Every segment needs a seperator2; a segment without one makes Values[1] throw
            // IndexOutOfRangeException, and a repeated key makes Add throw. E.g. "a=1&b=2" with
            // '&','=' gives a→1, b→2.
            foreach (string val in strValue.Split(seperator1))
            {
                string[] Values = val.Split(seperator2);
                dict.Add(Values[0], Values[1]);
            }
        }
        return dict;
    }

    /// <summary>
    /// Shared by all sessions and requests; a Dictionary without locking is not safe for concurrent
    /// writes.
    /// </summary>
    static Dictionary<string, string> _forciblyLogoutUsersList = new Dictionary<string, string>();

    public static Dictionary<string, string> ForciblyLogoutUsersList
    {
        get { return CAUtilityHelper._forciblyLogoutUsersList; }
        set { CAUtilityHelper._forciblyLogoutUsersList = value; }
    }


}
