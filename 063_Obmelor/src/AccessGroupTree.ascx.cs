/*
 * Builds a two-level panel and reader tree inside pnlTreeContainer, giving each reader row a
 * time-zone drop-down bound to the supplied table. PopulateAgTree parses previousValues once. For
 * each panel it then builds an outer div, and for each reader an inner div holding a DropDownList.
 * The selected value comes from the earlier choice when one exists, otherwise from the reader's
 * own time zone. The generated markup calls the client functions toggleNode and
 * StoreTimeZoneOnChange.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using VelriRex.BL.ClientDataHandler;
#endregion
public class Controls_AccessGroupTree : UserControl
{
    protected ScriptManagerProxy ScriptManagerProxy1;
    protected Panel pnlTreeContainer;

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    public void PopulateAgTree(List<CAPanel> panels, string previousValues, DataTable timeZoneTable)
    {

        pnlTreeContainer.Visible = true;
        // previousValues is split with '|' and ':' as separators, giving keys that are matched
        // against the panel and reader IDs below.
        StringDictionary selectedPanelReaders = CAUtilityHelper.GetKeyValuePair(previousValues, '|', ':');
        foreach (CAPanel cPanel in panels)
        {
            HtmlGenericControl strucOuter = new HtmlGenericControl("div"); ;
            strucOuter.InnerHtml = "<img src='../../images/minusbottom.gif' onclick='toggleNode(this);' style='cursor:pointer' />" + "<strong>" + HttpUtility.HtmlEncode(cPanel.Name) + "</strong>";
            strucOuter.ID = cPanel.Name + cPanel.ID;
            foreach (CAReader obj in cPanel.Readers)
            {
                // The reader's own time zone is the default selection, used unless an earlier
                // choice overrides it.
                string tzId = obj.TimeZoneID.ToString();
                HtmlGenericControl strucInner = new HtmlGenericControl("div");
                strucInner.Style.Add(HtmlTextWriterStyle.Width, "300px");

                strucInner.InnerHtml = "<img src='../../images/joinbottom.gif'>" + "<span style='margin-left:10px;width:150px;text-align:left;'>" + HttpUtility.HtmlEncode(obj.Name) + "</span>";
                strucInner.ID = obj.Name + obj.ID;
                DropDownList drpdown1 = new DropDownList();                
                // The ID joins both IDs so each drop-down is distinct. For example, panel 4 with
                // reader 17 gives "drpDown4:17", and the onchange call receives the same 4 and 17.
                drpdown1.ID = "drpDown" + cPanel.ID + ":" + obj.ID;
                drpdown1.Style.Add(HtmlTextWriterStyle.Width, "120px");
                drpdown1.Style.Add(HtmlTextWriterStyle.MarginLeft, "6px");
                drpdown1.Style.Add(HtmlTextWriterStyle.FontFamily, "tahoma");
                drpdown1.Attributes.Add("onchange", "StoreTimeZoneOnChange(this," + cPanel.ID + "," + obj.ID + ");");
                // timeZoneTable must provide DisplayMember and ValueMember columns, and each
                // drop-down binds to it separately.
                drpdown1.DataSource = timeZoneTable.DefaultView;
                drpdown1.DataTextField = "DisplayMember";
                drpdown1.DataValueField = "ValueMember";
                drpdown1.DataBind();
                // Earlier choices are looked up by the panel ID, a comma and the reader ID, so the
                // keys in previousValues must use that same form.
                // For example, panel 4 with reader 17 is looked up as "4,17".
                if (selectedPanelReaders.ContainsKey(cPanel.ID.ToString() + "," + obj.ID.ToString()))
                {
                    tzId = selectedPanelReaders[cPanel.ID.ToString() + "," + obj.ID.ToString()];
                }
                // When no item has the value tzId, FindByValue returns null and IndexOf gives -1,
                // so no item is selected.
                ListItem listItem = drpdown1.Items.FindByValue(tzId);
                drpdown1.SelectedIndex = drpdown1.Items.IndexOf(listItem);

                try
                {
                    strucInner.Controls.Add(drpdown1);
                    strucOuter.Controls.Add(strucInner);
                }
                catch (Exception)
                { }
            }
            // The panel div is attached only after all its reader rows are built.
            pnlTreeContainer.Controls.Add(strucOuter);
        }
    }
}
