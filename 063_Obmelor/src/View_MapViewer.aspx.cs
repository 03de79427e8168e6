/*
 * On the first request, if the query string carries cat, pnlNo and deviceNo, it converts them to
 * integers and shows the facility map with that device in map_cell_image.
 */
using System;
using System.Web.UI.WebControls;
using VelriRex.Zenmezo.Remoting;

using VelriRex.KnownObjects;
using VelriRex.Settings;
using VelriRex.Languages;
using VelriRex.Languages;
using System.Web.Script.Serialization;
using System.Data.SqlClient;

public partial class View_MapViewer : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["cat"] != null && Request.QueryString["pnlNo"] != null && Request.QueryString["deviceNo"] != null)
            {
                // Convert.ToInt32 throws FormatException on non-numeric text.
                int cat= Convert.ToInt32(Request.QueryString["cat"].ToString());
                int panelNo=Convert.ToInt32(Request.QueryString["pnlNo"].ToString());
                int deviceNo=Convert.ToInt32(Request.QueryString["deviceNo"].ToString());
                // A cat of 0 is passed on as 5; any other value, such as 3, passes unchanged.
                ShowFacilityMapImageWithDevice(cat==0?5:cat,panelNo,deviceNo,map_cell_image);
            }

        }
    }


}
