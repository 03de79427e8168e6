/*
 * Carries the result of a license check: a pass flag and a message. Both are settable
 * auto-properties that start as false and null.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Web.UI.Code;
using VelriRex.Languages;
using CardAccess.Settings;

public class LicenseCheckResponse
{
    public bool IsValid
    {
        get;
        set;
    }
    public string LicenseCheckMsg
    {
        get;
        set;
    }
}
