/*
 * Turns toolbar item clicks into a Preview_Click event for the hosting page, choosing by the
 * clicked item's Key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.NavigationControls;

public partial class ReportLayer_UserControls_RLToolBar : System.Web.UI.UserControl
{
    public event EventHandler Preview_Click;
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void utbReport_ButtonClicked(object sender, DataMenuItemEventArgs be)
    {
        switch (be.Item.Key)
        {
            case "btnPreview":
                // The event is raised only when a handler is attached. The toolbar is passed as
                // sender and the menu event args as e, so handlers receive DataMenuItemEventArgs.
                if (Preview_Click != null)
                    Preview_Click(sender, be);
                break;
            case "btnClose":
                break;
            default:
                break;
        }
    }
}
