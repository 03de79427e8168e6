/*
 * Shows a badge photo: on the first request, when both badgeNo and facNo are in the query string,
 * converts them to numbers and passes them with the baddging_image control to ShowBadgingImage.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VelriRex.Logging;

public partial class View_PhotoViewer : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request.QueryString["badgeNo"] != null && Request.QueryString["facNo"] != null)
        {
            // Convert.ToInt64 and Convert.ToInt32 throw FormatException on non-numeric text and
            // OverflowException on out-of-range values.
            Int64 CN = (Request.QueryString["badgeNo"] == null) ? 0 : Convert.ToInt64(Request.QueryString["badgeNo"].ToString());
            Int32 FC = (Request.QueryString["facNo"] == null) ? 0 : Convert.ToInt32(Request.QueryString["facNo"].ToString());

            ShowBadgingImage(CN, FC, baddging_image);
        }
    }
}
