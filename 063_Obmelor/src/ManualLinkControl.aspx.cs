/*
 * Lets an operator choose links from a checklist and send one manual action to each selected link.
 * On the first request the page does several things in order. OnInit builds the field security.
 * Page_Load fills the partition drop-down, reads the panel number, device number and single-item
 * flag from the query string, and loads the checklist. Later requests only respond to three
 * controls: a partition change, the alphabetical sort toggle and the execute button. Each
 * checklist item carries a "panel,link" key built in LoadLinkChecks, and the sort and execute
 * handlers split that key back into two numbers. The three private fields last for one request
 * only.
 */
using System;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using Infragistics.Web.UI.ListControls;
using Obmelor.Web.Controllers;
using Infragistics.WebUI.WebDataInput;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Infragistics.WebUI.Misc;
using System.Web.Profile;
using System.Web;
using ASP;

public partial class ManualControl_ManualLinkControl : BasePage
{
    /// <summary>
    /// Set from the query string on the first request only. As plain fields they return to false
    /// and 0 on every postback, so a partition change always takes the partition query path.
    /// </summary>
    private bool _IsSingleItem;
    private int _PnlRef;
    private int _LnkNo;
	protected System.Web.UI.WebControls.Label lblNote;
    protected  WebImageButton btnExecuteLinkAction;
    protected WebGroupBox btnGroup1;
    protected RadioButtonList rdoLinkAction;
    protected WebGroupBox gbLinkAction;
    protected Label lblPartitions;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboPartitons;
    protected HtmlTable Table1;
    protected WebGroupBox WebGroupBox2;
    protected CheckBox chkAlphaSort;
    protected CheckBoxList clbLink;
    protected WebGroupBox pnlChkLstLinks;
    protected Table Table2;
    protected WebGroupBox grpLinks;
    protected WebImageButton btnSelectAll;
    protected WebImageButton btnClearAll;
    protected WebGroupBox btnGroup;
    protected Table tblLink;
    protected WebGroupBox WebGroupBox1;
    protected UpdatePanel WebAsyncRefreshPanel1;
    
    #region Process Events

    public void SetupData()
    {
        // Guid.Empty selects the query over all partitions when the page is not in single-item
        // mode.
        LoadLinkChecks(Guid.Empty);
        // Runs after loading, so the button states reflect the items just bound and, in
        // single-item mode, already checked.
        ExecuteButtonEnabler();
    }

    private void SetLanguageResource()
    {
        //--> Section change for [ PreloadLanguage ]
        //=================================================================
        btnExecuteLinkAction.Text = LanguageLoader.GetText("ManualLinkView_ExecuteLinkAction");
        // Items are addressed by position, so these indexes must match the order the click handler
        // maps to link actions.
        rdoLinkAction.Items[0].Text = LanguageLoader.GetText("String_Activate");
        rdoLinkAction.Items[1].Text = LanguageLoader.GetText("String_Deactivate");
        rdoLinkAction.Items[2].Text = LanguageLoader.GetText("ManualLinkView_SetToNormal");
        gbLinkAction.Text = LanguageLoader.GetText("String_LinkAction");
        chkAlphaSort.Text = LanguageLoader.GetText("String_AlphaSort");
        btnSelectAll.Text = LanguageLoader.GetText("String_SelectAll");
        btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");
        lblNote.Text = LanguageLoader.GetText("Web_ManualLinkNote");
        lblPartitions.Text = LanguageLoader.GetText("String_Partitions");
        //=================================================================
    }

	protected override void OnInit(EventArgs e)
	{
		base.OnInit(e);
		// Security keys are built on the first request only. Page_Load reads the same ViewState
		// entry later in that request and applies it.
		if (IsPostBack) return;
		SetSecurityKeys();
	}

    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!IsPostBack)
            SetLanguageResource();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Master.PageName.Text = Title = LanguageLoader.GetText("ManualLinkView_ManualLinkControl");
        Master.ImagePageName.ImageUrl = ResolveClientUrl("Images/Link.ico");
        if (!IsPostBack)
        {
			LoadPartitionToCombo();

            // All three parameters must be present. If any is missing, the fields keep their
            // defaults and the unfiltered link list loads. Convert throws on a value that is not a
            // number or a boolean.
            if (Request.QueryString["pnlNo"] != null && Request.QueryString["deviceNo"] != null && Request.QueryString["isSingleItem"] != null)
            {
                _PnlRef = Convert.ToInt32(Request.QueryString["pnlNo"].ToString());
                _LnkNo = Convert.ToInt32(Request.QueryString["deviceNo"].ToString());
                _IsSingleItem = Convert.ToBoolean(Request.QueryString["isSingleItem"].ToString());
            }
            SetupData();

			// Null when OnInit stored no FieldSecurity, in which case no field security is
			// applied.
			var fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
			if (fieldSecurity != null) { fieldSecurity.ApplySecurity(); }
        }
    }

    protected void btnExecuteLinkAction_Click(object sender, EventArgs e)
    {
        String msg = null;
        for (int i = 0; i < clbLink.Items.Count; i++)
        {
            if (clbLink.Items[i].Selected)
            {
                int pRef = 0;
                int lNo = 0;
                // A value such as "3,12" gives panel 3 and link 12. TryParse leaves 0 for a part
                // that is not a number, and a value without a comma has no second part and throws.
                var pref = clbLink.Items[i].Value.Split(',');

				int.TryParse(pref[0], out pRef);
				int.TryParse(pref[1], out lNo);
               
                // Pulse is used when no radio item is selected. Items 0, 1 and 2 map to Normal,
                // Shunt and Normal_Reset.
                ManualLinkControlType linkActionType = ManualLinkControlType.Pulse;
                if (rdoLinkAction.Items[0].Selected) linkActionType = ManualLinkControlType.Normal;
                else if (rdoLinkAction.Items[1].Selected) linkActionType = ManualLinkControlType.Shunt;
                else if (rdoLinkAction.Items[2].Selected) linkActionType = ManualLinkControlType.Normal_Reset;

               msg = ManualLinkController.ManualLinkControl(pRef, lNo, linkActionType, clbLink.Items[i].Text);

                // A non-empty message from the controller stops the loop, so selected links
                // further down get no action.
                if (!string.IsNullOrEmpty(msg))
                    break;
            }
        }

        // All selections are cleared before ExecuteButtonEnabler runs, which leaves the execute
        // button disabled.
        ToggleLinkItems(false);
        ExecuteButtonEnabler();

        if (!string.IsNullOrEmpty(msg))
        {
            ShowMessage(msg, WebAsyncRefreshPanel1);
        }
        else
        {
            // Shown when every selected link returned an empty message, or when nothing was
            // selected.
            ShowMessage(LanguageLoader.GetText("ManualLinkView_ManualLink"), WebAsyncRefreshPanel1);
        }
    }

    protected void cboPartitons_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        // Guid.Parse throws if the selected value is not in GUID form.
        var partitionId = Guid.Parse(cboPartitons.SelectedValue);
        LoadLinkChecks(partitionId);
        // The rebound list starts with no selection, so execution is switched off.
        btnExecuteLinkAction.Enabled = false;
    }

	private void LoadPartitionToCombo()
	{
		var table = GetPartitionsList("Link", 5);
		cboPartitons.DataSource = table.DefaultView;
		cboPartitons.TextField = "PartitionName";
		cboPartitons.ValueField = "PartitionID";
		cboPartitons.DataBind();		
	}

    protected void chkAlphaSort_CheckedChange(object sender, EventArgs e)
    {
        Dictionary<string, bool> linkDictionary = new Dictionary<string, bool>();

        // Links exists
        if (clbLink.Items.Count > 1)
        {
            // Save selected
            var table = new DataTable();
            // The checklist holds only text and key, so the table is rebuilt from the items. The
            // key is split into typed integers so that it can be sorted numerically.
            table.Columns.Add("Key");
            table.Columns.Add("Description");
            table.Columns.Add("PnlNo", typeof(int));
            table.Columns.Add("LinkNo", typeof(int));
            foreach (ListItem item in clbLink.Items)
            {
                var row = table.NewRow();
                row["Key"] = item.Value;
                row["Description"] = item.Text;
                string[] keyParts = item.Value.Split(',');
                row["PnlNo"] = Convert.ToInt32(keyParts[0]);
                row["LinkNo"] = Convert.ToInt32(keyParts[1]);
                table.Rows.Add(row);
                // Selection is remembered by key, because the rebind below would drop every check
                // mark. Dictionary.Add throws if two items share a key.
                linkDictionary.Add(item.Value.ToString(), item.Selected);
            }

            var view = table.DefaultView;
            // Description sorts as text. The fallback sorts by integers, so key "1,9" comes before
            // "1,10", which a text sort would reverse.
            if (chkAlphaSort.Checked)
                view.Sort = "Description";
            else view.Sort = "PnlNo, LinkNo";

            clbLink.DataSource = view;
            clbLink.DataTextField = "Description";
            clbLink.DataValueField = "Key";
            clbLink.DataBind();

            // Each rebound item gets back the check state it had under the same key.
            foreach (ListItem item in clbLink.Items)
                item.Selected = linkDictionary[item.Value.ToString()];
        }

    }

    #endregion

    #region Data Handling
	private void LoadLinkChecks(Guid partitionId)
	{
        QueryParamList queryparam;
        DataSet linkData;
	    // Single-item mode asks for one link by panel and program number. Otherwise the operator's
	    // enabled links load for all partitions, or for one partition when an id is given.
	    if (_IsSingleItem)
	    {
            queryparam = new QueryParamList();
            queryparam.Add(new QueryParamObj("PnlRef", _PnlRef));
            queryparam.Add(new QueryParamObj("ProgNo", _LnkNo));
            queryparam.AddParam("OperatorId", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
	        linkData = BaseController.GetResultSet("singlelinkenabledlookup",queryparam);
	    }else
        {
            queryparam = new QueryParamList();
            queryparam.AddParam("OperatorId", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
            if (partitionId.Equals(Guid.Empty))
                linkData = BaseController.GetResultSet("linkprivenabledlookup", queryparam);
            else
	    {
                queryparam.AddParam("PartitionID", System.Data.DbType.Guid, partitionId);
                linkData = BaseController.GetResultSet("linkprivpartitionenabledlookup", queryparam);
            }
	    }
        // A null set, a missing table or an empty first table each clear the list and disable the
        // select and clear buttons.
        if (linkData != null && linkData.Tables.Count > 0 && linkData.Tables[0].Rows.Count > 0)
        {
            DataTable tblLinks = linkData.Tables[0];

            if (tblLinks.Rows.Count > 0)
            {
                var column = new DataColumn("Key");
                // Key is a computed column: PnlRef 3 with progno 12 gives "3,12". The column uses
                // progno when the result has it and deviceno otherwise.
                if (tblLinks.Columns.Contains("progno"))
                    column.Expression = "PnlRef + ',' + progno";
                else column.Expression = "PnlRef + ',' + deviceno";

                tblLinks.Columns.Add(column);


                clbLink.DataSource = tblLinks;
                clbLink.DataTextField = "Description";
                clbLink.DataValueField = "Key";
                clbLink.DataBind();

                // The item count is placed ahead of the localized text, for example "7 " followed
                // by the message when seven links load.
                pnlChkLstLinks.Text = string.Format("{0} " + LanguageLoader.GetText("Web_LinksAvailableMessage"), clbLink.Items.Count);

                btnSelectAll.Enabled = true;
                btnClearAll.Enabled = true;

				// In single-item mode every returned link starts checked, so ExecuteButtonEnabler
				// enables execution straight after SetupData.
				if (_IsSingleItem)
				{
					foreach (ListItem item in clbLink.Items)
						item.Selected = true;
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

    #region Helper Methods

    private void ExecuteButtonEnabler()
    {
        btnSelectAll.Enabled = clbLink.Items.Count > 0;
        btnClearAll.Enabled = clbLink.Items.Count > 0;

		// SelectedIndex is -1 only when no item is checked, so a single check mark enables
		// execution.
		btnExecuteLinkAction.Enabled = clbLink.SelectedIndex > -1;
    }

    /// <summary>
    /// Sets every item to the given state. The click handler passes false to clear the list after
    /// acting.
    /// </summary>
    private void ToggleLinkItems(bool YesNo)
    {
        for (int i = 0; i < clbLink.Items.Count; i++)
            clbLink.Items[i].Selected = YesNo;
    }

    private static string SecreenName { get { return "Manual Link Control"; } }

	private void SetSecurityKeys()
	{
		var fieldSecurity = new FieldSecurity();
		
		fieldSecurity.ScreenKey = SecreenName;
	
		// The button and its group share one key, and the list and its panel share another, so
		// each pair is governed by one setting.
		fieldSecurity.SetSecurityKey(btnGroup1, "Execute Link Action");
		fieldSecurity.SetSecurityKey(btnExecuteLinkAction, "Execute Link Action");
		fieldSecurity.SetSecurityKey(gbLinkAction, "Link Action Group");
		fieldSecurity.SetSecurityKey(chkAlphaSort, "Alpha Sort");
		fieldSecurity.SetSecurityKey(pnlChkLstLinks, "Links");
		fieldSecurity.SetSecurityKey(clbLink, "Links");
        fieldSecurity.SetSecurityKey(btnSelectAll, "Select All");
		fieldSecurity.SetSecurityKey(btnClearAll, "Clear All");

		// Kept in ViewState so Page_Load can read it back and apply it.
		ViewState["fieldSecurity"] = fieldSecurity;
	}

    #endregion
}
