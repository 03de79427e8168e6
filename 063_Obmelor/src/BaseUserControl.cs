/*
 * Binds a DataTable to a WebDropDown for pages built on this control, setting its text and value
 * columns and making the drop-down list as wide as the control. Any other control type, or a null
 * table, is ignored.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.ListControls;

public class BaseUserControl : UserControl
{
    public BaseUserControl()
    {
    }

    protected static void DoComboEditor(DataTable tbl, string displaycolumn, string valuecolumn, Control c)
    {
        if (typeof(WebDropDown).IsAssignableFrom(c.GetType()) && tbl != null)
        {
            WebDropDown wdd = c as WebDropDown;
            wdd.DataSource = tbl;
            wdd.TextField = displaycolumn;
            wdd.ValueField = valuecolumn;
            wdd.DataBind();
            wdd.DropDownContainerWidth = wdd.Width;
        }
    }
}
