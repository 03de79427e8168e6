/*
 * Lets an operator pick activity links from a checkbox list and run each checked one through
 * ManualActivityLinkController, optionally as an undo. On the first request OnInit stores
 * field-security keys in ViewState, Page_Load fills the partition combo, reads an optional
 * single-link target from the query string and loads the list, and Page_PreRender sets the
 * localized texts. Each list item's value is a "panel,link" key such as "3,12". LoadLinkChecks
 * builds it and the execute and sort handlers split it again, so all three must keep the same
 * format. Choosing a partition reloads the list and reapplies the current sort order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Infragistics.Web.UI.ListControls;
using Infragistics.WebUI.Misc;
using Infragistics.WebUI.WebDataInput;
using ListItem = System.Web.UI.WebControls.ListItem;

public partial class ManualControl_ManualActivityLinkControl : BasePage
{
    #region Events

    /// <summary>
    /// Localized texts are assigned only on the first request, after Page_Load has bound the list.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Set your language custom resources
            SetLanguageResource();
        }
    }

    /// <summary>
    /// Sets the master page's title label, the browser title and the page icon on every request,
    /// and the cast requires the master to be MasterPage; everything else here runs only on the
    /// first request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Add your page title
        ((MasterPage)Master).PageName.Text =
            Title = LanguageLoader.GetText("ManualActivityLinkView_ManualActivityLinkControl");
        ((MasterPage) Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/activitylinks.ico");

        //common task initial loading sets
        if (!IsPostBack)
        {
            // The partition combo is filled first, and SetupData then loads the list without a
            // partition filter.
            LoadPartitionToCombo();
            // Single-link mode needs all three values, and Convert throws on text that is not a
            // number or not "true"/"false"; for example pnlNo=3&deviceNo=12&isSingleItem=true
            // targets key "3,12".
            if (Request.QueryString["pnlNo"] != null &&
                Request.QueryString["deviceNo"] != null && Request.QueryString["isSingleItem"] != null)
            {
                _PnlRef = Convert.ToInt32(Request.QueryString["pnlNo"].ToString());
                _LnkNo = Convert.ToInt32(Request.QueryString["deviceNo"].ToString());
                _IsSingleItem = Convert.ToBoolean(Request.QueryString["isSingleItem"].ToString());
            }
            SetupData();
            // Reads the FieldSecurity that SetSecurityKeys stored during OnInit earlier in this
            // request and applies it after the controls have been bound.
            FieldSecurity fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
            if (fieldSecurity != null)
                fieldSecurity.ApplySecurity();
        }
    }

    /// <summary>
    /// Security keys are built only on the first request, before Page_Load reads them.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (!IsPostBack)
            SetSecurityKeys();
    }
    

    /// <summary>
    /// Set from the query string only on the first request; a postback creates a new page object,
    /// so postback handlers see false here and 0 in _PnlRef and _LnkNo.
    /// </summary>
    private bool _IsSingleItem;

    /// <summary>
    /// Calls the controller once per checked item, in list order, passing the item's panel and link
    /// numbers, the undo flag as 1 or 0, and the item's text.
    /// </summary>
    protected void btnExecuteLinkActivate_Click(object sender, EventArgs e)
    {
        string errorMessage = null;

        for (int loopIndex = 0; loopIndex < clbActivityLink.Items.Count; loopIndex++)
        {
            if (clbActivityLink.Items[loopIndex].Selected == true)
            {
                int first = 0;
                int second = 0;
                string[] keyValue = clbActivityLink.Items[loopIndex].Value.Split(',');
                // TryParse leaves 0 when a part is not a number; key "3,12" gives first 3 and
                // second 12.
                int.TryParse(keyValue[0], out first);
                int.TryParse(keyValue[1], out second);
                errorMessage = ManualActivityLinkController.ManualActivityLinkControl(first,
                                                                                      second,
                                                                                      chkSendAsUnDO.Checked
                                                                                          ? 1
                                                                                          : 0,
                                                                                      clbActivityLink.Items[loopIndex].Text);
                // Stops at the first call that returns a message, so checked items after it are
                // not run.
                if (!string.IsNullOrEmpty(errorMessage))
                    break;
            }
        }
        
        // Afterwards every item is unchecked, which makes ExecuteButtonEnabler disable the execute
        // button.
        ToggleLinkItems(false);
        ExecuteButtonEnabler();

        // An error message from the controller is shown in the update panel, and otherwise a
        // localized success text is shown.
        if (!string.IsNullOrEmpty(errorMessage))
            ShowMessage(errorMessage, WebAsyncRefreshPanel1);
        else
            ShowMessage(LanguageLoader.GetText("ManualActivityLinkView_ManualActivityLink"), WebAsyncRefreshPanel1);
    }

    private int _PnlRef;
    private int _LnkNo;

    #endregion

    #region Partition based load data

    protected void cboPartitons_SelectedRowChanged(object sender,
                                                   DropDownSelectionChangedEventArgs e)
    {
        // Guid.Parse throws if the selected value is not a GUID; after the reload the sort handler
        // is called directly so the new list follows the current alpha-sort setting.
        Guid partitionId = Guid.Parse(cboPartitons.SelectedValue);
        LoadLinkChecks(partitionId);
        chkAlphaSort_CheckedChange(sender, EventArgs.Empty);
        // Execute stays disabled until an item is checked again.
        btnExecuteLinkActivate.Enabled = false;
    }

    #endregion

    #region CheckBoxes events

    /// <summary>
    /// Rebuilds the list in the chosen order while keeping each item's checked state; with zero or
    /// one item it does nothing.
    /// </summary>
    protected void chkAlphaSort_CheckedChange(object sender, EventArgs e)
    {
        Dictionary<string, bool> dict = new Dictionary<string, bool>();
        if (clbActivityLink.Items.Count > 1)
        {
            // Create a table to store the items of the link list.
            DataTable dtTable = new DataTable();
            dtTable.Columns.Add(new DataColumn("Key"));
            dtTable.Columns.Add(new DataColumn("Description"));
            dtTable.Columns.Add(new DataColumn("PnlNo", typeof(int)));
            dtTable.Columns.Add(new DataColumn("LinkNo", typeof(int)));

            foreach (ListItem tempItem in clbActivityLink.Items)
            {
                DataRow tableRow = dtTable.NewRow();
                tableRow["Key"] = tempItem.Value;
                tableRow["Description"] = tempItem.Text;
                // Convert.ToInt32 throws on a key whose parts are not numbers, unlike the TryParse
                // in the execute handler.
                string[] keyParts = tempItem.Value.Split(',');
                tableRow["PnlNo"] = Convert.ToInt32(keyParts[0]);
                tableRow["LinkNo"] = Convert.ToInt32(keyParts[1]);
                dtTable.Rows.Add(tableRow);
                // Checked states are keyed by item value, so a duplicate key would make Add throw.
                dict.Add(tempItem.Value, tempItem.Selected);
            }

            // Create a DataView using the DataTable.
            DataView dataView = dtTable.DefaultView;

            // Bind the link list to the sorted DataView.
            if (chkAlphaSort.Checked)
            {
                dataView.Sort = "Description";
            }
            else
            {
                // The panel and link numbers sort as numbers, so "2,1" comes before "10,2".
                dataView.Sort = "PnlNo, LinkNo";
            }

            // Rebinding replaces every item and drops its checked state, and the loop below
            // restores the states by key because the rebound items carry the same keys.
            clbActivityLink.DataSource = dataView;
            clbActivityLink.DataTextField = "Description";
            clbActivityLink.DataValueField = "Key";
            clbActivityLink.DataBind();

            foreach (ListItem tempItem in clbActivityLink.Items)
            {
                tempItem.Selected = dict[tempItem.Value.ToString()];
            }
        }
    }

    protected void chkSendAsUnDO_CheckedChange(object sender, EventArgs e)
    {
    }

    #endregion

    #region Non-Page Method

    /// <summary>
    /// Loads the links with Guid.Empty, which means no partition filter unless single-link mode
    /// applies, and then sets the button states.
    /// </summary>
    public void SetupData()
    {
        LoadLinkChecks(Guid.Empty);
        ExecuteButtonEnabler();
    }

    #endregion

    #region Helper Methods

    private void SetLanguageResource()
    {
        btnExecuteLinkActivate.Text =
            LanguageLoader.GetText("ManualActivityLinkView_ExecuteActivityLinkActivate");
        chkAlphaSort.Text = LanguageLoader.GetText("String_AlphaSort");
        chkSendAsUnDO.Text = LanguageLoader.GetText("String_SendasUNDO");
        btnSelectAll.Text = LanguageLoader.GetText("String_SelectAll");
        btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");
        lblPartitions.Text = LanguageLoader.GetText("String_Partitions");
    }

    private void LoadPartitionToCombo()
    {
        DataTable dt = GetPartitionsList("MActiveLinks", 6);
        cboPartitons.DataSource = dt.DefaultView;
        cboPartitons.TextField = "PartitionName";
        cboPartitons.ValueField = "PartitionID";
        cboPartitons.DataBind();
    }

    /// <summary>
    /// Chooses one of three lookups: single-link mode queries one panel and program number and
    /// ignores partitionId; otherwise Guid.Empty gets all enabled links for the operator, and any
    /// other value adds a PartitionID filter.
    /// </summary>
    private void LoadLinkChecks(Guid partitionId)
    {
        DataSet testDs;
        if (_IsSingleItem)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.Add(new QueryParamObj("PnlRef", _PnlRef));
            paramList.Add(new QueryParamObj("ProgNo", _LnkNo));
            paramList.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            testDs = BaseController.GetResultSet("singleactivitylinklookup", paramList);
        }
        else
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            if (partitionId.Equals(Guid.Empty))
            {
                testDs = BaseController.GetResultSet("activitylinkprivenabledlookup", paramList);
            }
            else
            {
                paramList.AddParam("PartitionID", DbType.Guid, partitionId);
                testDs = BaseController.GetResultSet("activitylinkprivPartitionenabledlookup", paramList);
            }
        }
        // A null result, a result with no tables or an empty first table clears the list and
        // disables Select All and Clear All.
        if (testDs != null && testDs.Tables.Count > 0 && testDs.Tables[0].Rows.Count > 0)
        {
            var dtSource = testDs.Tables[0];
            if (dtSource.Rows.Count > 0)
            {
                // Adds a computed string Key column that joins PnlRef with progno, or with
                // deviceno when there is no progno column, so PnlRef 3 and progno 12 give "3,12".
                DataColumn keyColumn = new DataColumn("Key");
                if (dtSource.Columns.Contains("progno"))
                    keyColumn.Expression = "PnlRef + ',' + progno";
                else
                    keyColumn.Expression = "PnlRef + ',' + deviceno";

                dtSource.Columns.Add(keyColumn);
                clbActivityLink.DataSource = dtSource;
                clbActivityLink.DataTextField = "Description";
                clbActivityLink.DataValueField = "Key";
                clbActivityLink.DataBind();
                // The number of bound items is put in front of the localized message.
                pnlChkLstLinks.Text = string.Format("{0} " + LanguageLoader.GetText("Web_ActivityLinksAvailableMessage"),
                                                    clbActivityLink.Items.Count);
                btnSelectAll.Enabled = true;
                btnClearAll.Enabled = true;
                // In single-link mode every returned item starts checked.
                if (_IsSingleItem)
                {
                    foreach (ListItem item in clbActivityLink.Items)
                    {
                        item.Selected = true;
                    }
                }
            }
        }
        else
        {
            clbActivityLink.Items.Clear();

            pnlChkLstLinks.Text = LanguageLoader.GetText("PersonnelView_No") + " " +
                                  LanguageLoader.GetText("Web_LinksAvailableMessage");
            btnSelectAll.Enabled = false;
            btnClearAll.Enabled = false;
        }
    }

    /// <summary>
    /// control the enabaled and disabled state of the 
    /// Execute and Select All and deselect all buttons 
    /// </summary>
    private void ExecuteButtonEnabler()
    {
        // Select All and Clear All need at least one item, and Execute needs at least one checked
        // item because SelectedIndex is -1 when none is checked.
        btnSelectAll.Enabled = clbActivityLink.Items.Count > 0;
        btnClearAll.Enabled = clbActivityLink.Items.Count > 0;
        btnExecuteLinkActivate.Enabled = clbActivityLink.SelectedIndex > -1;
    }

    ///<summary>
    /// Toggle all the Link items 
    ///</summary> 
    private void ToggleLinkItems(bool YesNo)
    {
        // Sets every item's checked state to YesNo, and the execute handler calls it with false.
        for (int i = 0; i < clbActivityLink.Items.Count; i++)
        {
            clbActivityLink.Items[i].Selected = YesNo;
        }
    }

    #endregion

    #region Field Security

    ///<summary>
    /// gets the screen description for field security
    ///</summary> 
    private static string SecreenName
    {
        get { return "Manual Activity Link Control"; }
    }

    ///<summary>
    /// Sets up the security keys for the fields
    ///</summary> 
    private void SetSecurityKeys()
    {
        // Maps controls to named security keys under the screen key, and paired controls such as
        // the button group and its execute button share one key; the object is kept in ViewState
        // for Page_Load to apply.
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;
        fieldSecurity.SetSecurityKey(btnGroup1, "Execute Link Action");
        fieldSecurity.SetSecurityKey(btnExecuteLinkActivate, "Execute Link Action");
        fieldSecurity.SetSecurityKey(chkAlphaSort, "Alpha Sort");
        fieldSecurity.SetSecurityKey(chkSendAsUnDO, "Send as UNDO");
        fieldSecurity.SetSecurityKey(pnlChkLstLinks, "Activity Links List");
        fieldSecurity.SetSecurityKey(clbActivityLink, "Activity Links List");
        fieldSecurity.SetSecurityKey(btnSelectAll, "Select All");
        fieldSecurity.SetSecurityKey(btnClearAll, "Clear All");
        fieldSecurity.SetSecurityKey(lblPartitions, "Partition");
        fieldSecurity.SetSecurityKey(cboPartitons, "Partition");
        ViewState["fieldSecurity"] = fieldSecurity;
    }

    #endregion
}
