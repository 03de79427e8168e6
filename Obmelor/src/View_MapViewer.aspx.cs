/*
 * Shows the map viewer on the first load. When the cat, pnlNo and deviceNo query values are all
 * present, it converts them to integers. It passes them with the map_cell_image element to the
 * base page's ShowFacilityMapImageWithDevice.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class View_MapViewer : BasePage
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl map_cell_image;
  
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if(Request.QueryString["cat"] != null && Request.QueryString["pnlNo"] != null && Request.QueryString["deviceNo"] != null)
            {
                int facilityId = Convert.ToInt32(Request.QueryString["cat"].ToString());
                int panelId = Convert.ToInt32(Request.QueryString["pnlNo"].ToString());
                int deviceId = Convert.ToInt32(Request.QueryString["deviceNo"].ToString());

                // A facility id of 0 is replaced by 5 before the call; any other value passes
                // unchanged.
                ShowFacilityMapImageWithDevice((facilityId == 0 ? 5 : facilityId), panelId, deviceId, map_cell_image);
            }
        }
    }
}
