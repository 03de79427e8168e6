/*
 * Binds a DataTable to a WebDropDown for the user controls derived from this class. It sets the
 * display and value columns, binds the data, and then makes the drop-down list as wide as the
 * control.
 */
using System.Data;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using System.Drawing.Imaging;
using System.Web.UI;

using Telratix.Common;
using System.Data.SqlClient;
using Infragistics.Web.UI.ListControls;

public class BaseUserControl : System.Web.UI.UserControl
{
    public BaseUserControl()
    {
    }
    
    protected static void DoComboEditor(DataTable tbl, string displaycolumn, string valuecolumn, System.Web.UI.Control c)
    {
        // Any other control type, or a null table, leaves the control untouched. Subclasses of
        // WebDropDown also pass this type check.
        if (typeof(WebDropDown).IsAssignableFrom(c.GetType()) && tbl != null)
        {
            //the control is of type WebDropDown
            (c as WebDropDown).DataSource = tbl;
            (c as WebDropDown).TextField = displaycolumn;
            (c as WebDropDown).ValueField = valuecolumn;
            WebDropDown combo = c as WebDropDown;
            combo.DataBind();
            combo.DropDownContainerWidth = combo.Width;
        }
    }

}
