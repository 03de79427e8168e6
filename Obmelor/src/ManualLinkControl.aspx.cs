/*
 * A web page where an operator ticks links in a checkbox list and sends an activate, deactivate or
 * set-to-normal command for each ticked link through ManualLinkController. On the first request it
 * fills the partition drop-down and reads an optional panel/device/single-item query string. It
 * then loads the links the operator may use and applies the field security that OnInit stored in
 * ViewState. Each list item's value is a "panel,link" key built in LoadLinkChecks, and both the
 * execute handler and the sort handler split that key back into numbers. Choosing a partition
 * reloads the list for that partition, and the sort checkbox reorders the current items while
 * keeping their ticks.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.WebUI.WebDataInput;
using Infragistics.WebUI.Misc;
using VelriRex.Paging;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.GridControls;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Obmelor.Web.Controllers;

// Adding a helper reference to assist with translations
using VelriRex.Languages;

public partial class ManualControl_ManualLinkControl : BasePage
{
    #region Members

    /// <summary>
    /// Set only from the query string on a first request; when true, LoadLinkChecks queries one
    /// link and pre-selects every row it returns.
    /// </summary>
    private bool _IsSingleItem;
    /// <summary>
    /// Panel number from pnlNo, passed as PnlRef to the single-link lookup.
    /// </summary>
    private int _PnlRef;
    /// <summary>
    /// Link number from deviceNo, passed as ProgNo to the single-link lookup.
    /// </summary>
    private int _LnkNo;

    #endregion

    #region Setup and language resources

    /// <summary>
    /// Passes Guid.Empty, which LoadLinkChecks treats as "all partitions", then sets the button
    /// states from the freshly bound list.
    /// </summary>
    public void SetupData()
    {
        LoadLinkChecks(Guid.Empty);
        ExecuteButtonEnabler();
    }

    /// <summary>
    /// The radio labels are set by index, so rdoLinkAction must hold at least three items in the
    /// Activate, Deactivate, SetToNormal order that the click handler relies on.
    /// </summary>
    private void SetLanguageResource()
    {
        this.btnExecuteLinkAction.Text = LanguageLoader.GetText("ManualLinkView_ExecuteLinkAction"); //Execute Link Action
        this.rdoLinkAction.Items[0].Text = LanguageLoader.GetText("String_Activate");
        this.rdoLinkAction.Items[1].Text = LanguageLoader.GetText("String_Deactivate");
        this.rdoLinkAction.Items[2].Text = LanguageLoader.GetText("ManualLinkView_SetToNormal"); //"Delockdown"
        this.gbLinkAction.Text = LanguageLoader.GetText("String_LinkAction");
        this.chkAlphaSort.Text = LanguageLoader.GetText("String_AlphaSort");
        this.btnSelectAll.Text = LanguageLoader.GetText("String_SelectAll");
        this.btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");
        this.lblNote.Text = LanguageLoader.GetText("Web_ManualLinkNote");
        this.lblPartitions.Text = LanguageLoader.GetText("String_Partitions");
    }


    #endregion

    #region Page_PreRender sets language resources

    /// <summary>
    /// Runs only on the first request; on postbacks the labels come from the state kept from that
    /// first render.
    /// </summary>
    protected void Page_PreRender(object sender, System.EventArgs e)
    {
        if (!IsPostBack)
        {
            SetLanguageResource();
        }
    }

    #endregion

    #region Page_Load Events

    protected void Page_Load(object sender, System.EventArgs e)
    {

        ((MasterPage)Master).PageName.Text = this.Title = LanguageLoader.GetText("ManualLinkView_ManualLinkControl");
        ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Link.ico");
        // All three query values must be present; otherwise the page stays in all-links mode.
        if (!IsPostBack)
        {
            //Populate the partition Combo box
            LoadPartitionToCombo();

            //Check if a single item was clicked from within the map viewer
            if (Request.QueryString["pnlNo"] != null && Request.QueryString["deviceNo"] != null && Request.QueryString["isSingleItem"] != null)
            {
                // Convert.ToInt32 and Convert.ToBoolean throw on malformed text, for example "abc"
                // in pnlNo, so the query must hold valid numbers and "true" or "false".
                _PnlRef = Convert.ToInt32(Request.QueryString["pnlNo"].ToString());
                _LnkNo = Convert.ToInt32(Request.QueryString["deviceNo"].ToString());
                _IsSingleItem = Convert.ToBoolean(Request.QueryString["isSingleItem"].ToString());
            }

            // Must run after the fields above are set, because LoadLinkChecks reads _IsSingleItem
            // to choose its query.
            SetupData();
            // SetSecurityKeys stores this object during OnInit, which runs before Page_Load, so it
            // is available here on the first request.
            FieldSecurity fs = ViewState["fieldSecurity"] as FieldSecurity;
            if (fs != null)
            {
                fs.ApplySecurity();
            }
        }
    }

    #endregion

    #region OnInit

    protected override void OnInit(System.EventArgs e)
    {
        base.OnInit(e);
        if (!IsPostBack)
        {
            SetSecurityKeys();
        }
    }

    #endregion OnInit

    #region btnExecuteLinkAction_Click

    /// <summary>
    /// Sends the ticked items in list order and stops at the first non-empty result. For example,
    /// with three ticked items where the second returns a message, only the first two are
    /// attempted.
    /// </summary>
    protected void btnExecuteLinkAction_Click(object sender, System.EventArgs e)
    {
        string result = null;
        for (int i = 0; i < clbLink.Items.Count; i++)
        {
            if (clbLink.Items[i].Selected)
            {
                int pnlNo = 0;
                int LinkNo = 0;
                // The value is the key from LoadLinkChecks, so "3,12" gives panel 3 and link 12.
                String[] values = clbLink.Items[i].Value.Split(new char[] { ',' }); //split on the combined field of keys

                // TryParse leaves 0 on unparseable text instead of throwing.
                int.TryParse(values[0], out pnlNo);
                int.TryParse(values[1], out LinkNo);
                // Stays at the enum's zero value if no radio item is selected.
                ManualLinkControlType linkAction = 0;
                if (rdoLinkAction.Items[0].Selected)
                {
                    // The radio items map in order to Activate, Deactivate and SetToNormal; the
                    // order must match the items labelled in SetLanguageResource.
                    linkAction = ManualLinkControlType.Activate;
                }
                else if (rdoLinkAction.Items[1].Selected)
                {
                    linkAction = ManualLinkControlType.Deactivate;
                }
                else if (rdoLinkAction.Items[2].Selected)
                {
                    linkAction = ManualLinkControlType.SetToNormal;
                }
                // The item text is passed along with the numbers; a null or empty return counts as
                // success.
                result = ManualLinkController.ManualLinkControl(pnlNo, LinkNo, linkAction, clbLink.Items[i].Text);
                if (!string.IsNullOrEmpty(result))
                    break;
            }
        }
        // if this fails to operate (ie system offline let the user know
        //get the value from the trigger and tell them
        ToggleLinkItems(false);
        ExecuteButtonEnabler();
        // A controller message takes priority; the generic text below appears only when every call
        // returned empty.
        if (!string.IsNullOrEmpty(result))
        {
            ShowMessage(result, this.WebAsyncRefreshPanel1);
            return;
        }

        ShowMessage(LanguageLoader.GetText("ManualLinkView_ManualLink"), this.WebAsyncRefreshPanel1);
    }

    #endregion

    #region cboPartitons_SelectedRowChanged

    protected void cboPartitons_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        // Guid.Parse throws if the selected value is not a GUID; the values are the PartitionID
        // column bound in LoadPartitionToCombo.
        Guid partIdValue = Guid.Parse(cboPartitons.SelectedValue);


        //Refresh the LinkObjects if they have any link items checked
        LoadLinkChecks(partIdValue);
        // The rebound list starts with no ticks outside single-item mode, so there is nothing to
        // execute yet.
        this.btnExecuteLinkAction.Enabled = false;
    }

    #endregion

    #region Load Partitions

    private void LoadPartitionToCombo()
    {
        DataTable allParts = GetPartitionsList("Link", 5);
        
            cboPartitons.DataSource = allParts.DefaultView;
            cboPartitons.TextField = "PartitionName";
            cboPartitons.ValueField = "PartitionID";
            cboPartitons.DataBind();
        
    }

    #endregion

    /// <summary>
    /// Rebuilds the list from its current items without querying again, so the set of links stays
    /// the same and only their order changes.
    /// </summary>
    protected void chkAlphaSort_CheckedChange(object sender, EventArgs e)
    {
        // Keyed by item value; Add throws if two items share a key.
        Dictionary<string, bool> tempItemSelectionStates = new Dictionary<string, bool>();


        // With zero or one item there is nothing to reorder.
        if (clbLink.Items.Count > 1)
        {
            DataTable tempChkList = new DataTable();
            tempChkList.Columns.Add("Key");
            tempChkList.Columns.Add("Description");
            tempChkList.Columns.Add("PnlNo", typeof(int));
            tempChkList.Columns.Add("LinkNo", typeof(int));

            foreach (ListItem item in clbLink.Items)
            {
                DataRow tempRow = tempChkList.NewRow();
                tempRow["Key"] = item.Value;
                tempRow["Description"] = item.Text;
                // The key is split back into numbers so the default order is numeric. For example,
                // "10,1" sorts after "2,5" by panel and then link, which a text sort of the key
                // would not give.
                string[] keyParts = item.Value.Split(',');
                tempRow["PnlNo"] = Convert.ToInt32(keyParts[0]);
                tempRow["LinkNo"] = Convert.ToInt32(keyParts[1]);
                tempChkList.Rows.Add(tempRow);
                tempItemSelectionStates.Add(item.Value.ToString(), item.Selected);
            }

            DataView dv = tempChkList.DefaultView;
            // Checked sorts by description text; unchecked restores the panel-then-link numeric
            // order.
            if (chkAlphaSort.Checked)
                dv.Sort = ("Description");
            else
                dv.Sort = "PnlNo, LinkNo";

            clbLink.DataSource = dv;
            clbLink.DataTextField = "Description";
            clbLink.DataValueField = "Key";
            clbLink.DataBind();

            // Restores each tick by key, because the items' positions changed when the list was
            // rebound.
            foreach (ListItem item in clbLink.Items)
            {
                item.Selected = tempItemSelectionStates[item.Value.ToString()];
            }
        }

    }

    #region LoadCheckList

    /// <summary>
    /// Chooses one of three lookups. Single-item mode ignores partitionId. Otherwise Guid.Empty
    /// selects the all-partitions lookup, and any other GUID adds a PartitionID parameter.
    /// </summary>
    private void LoadLinkChecks(Guid partitionId)
    {
        DataSet ds;
        if (_IsSingleItem)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.Add(new QueryParamObj("PnlRef", _PnlRef));
            parameters.Add(new QueryParamObj("ProgNo", _LnkNo));
            parameters.AddParam("OperatorId", DbType.Guid, VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId);
            ds = BaseController.GetResultSet("singlelinkenabledlookup", parameters);
        }
        else
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("OperatorId", DbType.Guid, VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId);
            if (partitionId.Equals(Guid.Empty))
            {
                ds = BaseController.GetResultSet("linkprivenabledlookup", parameters);
            }
            else
            {
                parameters.AddParam("PartitionID", DbType.Guid, partitionId);
                ds = BaseController.GetResultSet("linkprivpartitionenabledlookup", parameters);
            }
        }

        // A null result, no tables or no rows all take the else branch, which clears the list and
        // disables Select All and Clear All.
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            DataTable dtLinks = ds.Tables[0];
            //add a key column by combining PanelNo and DeviceNo
            if (dtLinks.Rows.Count > 0)
            {
                DataColumn newCol = new DataColumn("Key");
                // The link number is read from progno when the table has that column, and from
                // deviceno otherwise; either way the key has the form "PnlRef,number".
                if (dtLinks.Columns.Contains("progno"))
                {
                    newCol.Expression = "PnlRef + ',' + progno";
                }
                else
                {
                    newCol.Expression = "PnlRef + ',' + deviceno";
                }
                dtLinks.Columns.Add(newCol);
                clbLink.DataSource = dtLinks;
                clbLink.DataTextField = "Description";
                clbLink.DataValueField = "Key";
                clbLink.DataBind();
                // The text starts with the item count, so four rows show "4 " followed by the
                // available-links text.
                pnlChkLstLinks.Text = string.Format("{0} " + LanguageLoader.GetText("Web_LinksAvailableMessage"), clbLink.Items.Count);
                btnSelectAll.Enabled = true;
                btnClearAll.Enabled = true;

                // Pre-selecting the rows lets ExecuteButtonEnabler enable the execute button
                // straight away for the item passed in the query string.
                if (_IsSingleItem)
                {
                    foreach (ListItem _Item in clbLink.Items)
                    {
                        _Item.Selected = true;
                    }
                }
            }
        }
        else
        {
            clbLink.Items.Clear();
            pnlChkLstLinks.Text = LanguageLoader.GetText("PersonnelView_No") + " " + LanguageLoader.GetText("Web_LinksAvailableMessage");
            btnSelectAll.Enabled = false;
            btnClearAll.Enabled = false;
        }
    }

    #endregion

    #region ExecuteButtonEnabler

    /// <summary>
    /// Select All and Clear All follow whether the list has any items; the execute button needs at
    /// least one tick, since SelectedIndex is -1 when nothing is ticked.
    /// </summary>
    private void ExecuteButtonEnabler()
    {
        btnSelectAll.Enabled = (clbLink.Items.Count > 0);
        btnClearAll.Enabled = (clbLink.Items.Count > 0);
        btnExecuteLinkAction.Enabled = (clbLink.SelectedIndex > -1);
    }

    #endregion

    #region ToggleLink

    /// <summary>
    /// Sets every item to the given state: true ticks all, false clears all.
    /// </summary>
    private void ToggleLinkItems(bool YesNo)
    {
        for (int i = 0; i < clbLink.Items.Count; i++)
        {
            clbLink.Items[i].Selected = YesNo;
        }
    }

    #endregion

    #region Security Methods

    private static string SecreenName
    {
        get { return "Manual Link Control"; }
    }

    /// <summary>
    /// btnGroup1 and btnExecuteLinkAction share one key, as do pnlChkLstLinks and clbLink, so each
    /// pair is governed together. The object is kept in ViewState for Page_Load to apply.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = ManualControl_ManualLinkControl.SecreenName;
        fieldSecurity.SetSecurityKey(btnGroup1, "Execute Link Action");
        fieldSecurity.SetSecurityKey(btnExecuteLinkAction, "Execute Link Action");
        fieldSecurity.SetSecurityKey(gbLinkAction, "Link Action Group");
        fieldSecurity.SetSecurityKey(chkAlphaSort, "Alpha Sort");
        fieldSecurity.SetSecurityKey(pnlChkLstLinks, "Links");
        fieldSecurity.SetSecurityKey(clbLink, "Links");
        fieldSecurity.SetSecurityKey(btnSelectAll, "Select All");
        fieldSecurity.SetSecurityKey(btnClearAll, "Clear All");
        ViewState["fieldSecurity"] = fieldSecurity;
    }

    #endregion Security Methods
}
