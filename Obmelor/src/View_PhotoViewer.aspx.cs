/*
 * Shows the photo viewer on the first load. When badgeNo and facNo are both in the query string,
 * it parses them as a 64-bit badge id and a 32-bit facility id. It passes them with the
 * baddging_image element to the base page's ShowBadgingImage.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class View_PhotoViewer : BasePage
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl baddging_image;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request.QueryString["badgeNo"] != null && Request.QueryString["facNo"] != null)
        {
            // Parsed as Int64, so badge numbers beyond the int range are accepted.
            Int64 badgeId = (Request.QueryString["badgeNo"] == null) ? 0 : Convert.ToInt64(Request.QueryString["badgeNo"].ToString());
            int facilityId = (Request.QueryString["facNo"] == null ? 0 : Convert.ToInt32(Request.QueryString["facNo"].ToString()));

            ShowBadgingImage(badgeId, facilityId, baddging_image);
        }
    }
}
