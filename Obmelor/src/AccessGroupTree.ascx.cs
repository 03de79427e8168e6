/*
 * Renders a collapsible tree of panels and their readers into pnlTreeContainer, with a drop-down
 * of time zones, bound from the supplied table, beside each reader. Each reader's selection
 * defaults to its own TimeZoneID, unless previousValues holds an entry for that panel and reader
 * pair. Each drop-down calls the client script StoreTimeZoneOnChange with its panel and reader IDs
 * when changed. Page_Load does nothing, so the tree appears only when a caller invokes
 * PopulateAgTree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Specialized;

public partial class Controls_AccessGroupTree : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Nothing is cleared first, so each call appends another full set of panel nodes to the
    /// container.
    /// </summary>
    public void PopulateAgTree(List<CAPanel> panels, string previousValues, DataTable timeZoneTable)
    {
        pnlTreeContainer.Visible = true;
        // previousValues is split on '|' between pairs and ':' between key and value; keys are
        // panel ID and reader ID with a ',' between them.
        StringDictionary preValuesCollection = CAUtilityHelper.GetKeyValuePair(previousValues, '|', ':');
        foreach (var _CAPanel in panels)
        {
            HtmlGenericControl panelNode = new HtmlGenericControl("div");
            //Panel Node
            panelNode.InnerHtml = "<img src='../../images/minusbottom.gif' onclick='toggleNode(this);' style='cursor:pointer' />" + "<strong>" + HttpUtility.HtmlEncode(_CAPanel.Name) + "</strong>";
            // Name and ID are joined with no separator, e.g. name "Main" with ID 12 gives
            // "Main12".
            panelNode.ID = _CAPanel.Name + _CAPanel.ID;

            foreach (CAReader _CAReader in _CAPanel.Readers)
            {
                HtmlGenericControl readerNode = new HtmlGenericControl("div");
                readerNode.Style.Add("width", "300px");

                // Starts as the reader's own time zone and is replaced below only when
                // previousValues has a matching entry.
                string readerValue = _CAReader.TimeZoneID.ToString();
                readerNode.InnerHtml = "<img src='../../images/joinbottom.gif'>" + "<span style='margin-left:10px;width:150px;text-align:left;'>" + HttpUtility.HtmlEncode(_CAReader.Name) + "</span>";
                readerNode.ID = _CAReader.Name + _CAReader.ID;

                DropDownList ddl = new DropDownList();
                // Panel 3 with reader 7 gives "drpDown3:7".
                ddl.ID = "drpDown" + _CAPanel.ID + ":" + _CAReader.ID;
                ddl.Style.Add("width", "120px");
                ddl.Style.Add("margin-left", "6px");
                ddl.Style.Add("font-family", "tahoma");
                // The IDs are written unquoted into the script call, e.g.
                // StoreTimeZoneOnChange(this,3,7);.
                ddl.Attributes.Add("onchange", "StoreTimeZoneOnChange(this," + _CAPanel.ID + "," + _CAReader.ID + ");");
                ddl.DataSource = timeZoneTable.DefaultView;
                ddl.DataTextField = "DisplayMember";
                ddl.DataValueField = "ValueMember";
                ddl.DataBind();

                // For panel 3 and reader 7 the lookup key is "3,7".
                if (preValuesCollection.ContainsKey(_CAPanel.ID.ToString() + "," + _CAReader.ID.ToString()))
                {
                    readerValue = preValuesCollection[_CAPanel.ID.ToString() + "," + _CAReader.ID.ToString()];
                }
                // When no item has this value, FindByValue gives null and IndexOf(null) gives -1
                // for the selected index.
                ListItem itemToSelect = ddl.Items.FindByValue(readerValue);
                ddl.SelectedIndex = ddl.Items.IndexOf(itemToSelect);


                try
                {
                    readerNode.Controls.Add(ddl);
                    panelNode.Controls.Add(readerNode);
                }
                catch (Exception)
                {
                    throw;
                }
            }

            pnlTreeContainer.Controls.Add(panelNode);
        }
    }

}
