using VelriRex.BL.ClientDataHandler;
#if !MOBILE_WEB
using VelriRex.Zenmezo.Remoting.Controllers;
#endif
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Web;
using Infragistics.Web.UI.ListControls;
using Infragistics.WebUI.WebDataInput;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Profile;

/// <summary>
/// Page for Activity Link
/// </summary>
public partial class ManualControl_ManualActivityLinkControl : BasePage
{
    private bool _IsSingleItem = false;
    private int _PnlRef = 0;
    private int _LnkNo = 0;
    
    /// <summary>
    /// Handle Page_PreRender
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!IsPostBack)
            SetLanguageResource();
    }

    /// <summary>
    /// Handle Page_Load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        //Set Page Name
        ((MasterPage)Master).PageName.Text = Title = LanguageLoader.GetText("ManualActivityLinkView_ManualActivityLinkControl");
        
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/activitylinks.ico");
        
        // Page loaded fresh
        if (!IsPostBack)
        {
            // Load the Partition drop-down
            LoadPartitionToCombo();

            if ((Request.QueryString["pnlNo"] != null) && (Request.QueryString["deviceNo"] != null)  && (Request.QueryString["isSingleItem"] != null))
            {
                _PnlRef = Convert.ToInt32(Request.QueryString["pnlNo"].ToString());
                _LnkNo = Convert.ToInt32(Request.QueryString["deviceNo"].ToString());
                _IsSingleItem = Convert.ToBoolean(Request.QueryString["isSingleItem"].ToString());
            }

            SetupData();

            // Check all the controlls whether have views for operator selection
            FieldSecurity fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
            if (fieldSecurity != null) fieldSecurity.ApplySecurity();
        }
    }
    /// <summary>
    /// Raises the <see cref="E:System.Web.UI.Control.Init" /> event.
    /// Set page security keys
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs" /> object that contains the event data.</param>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (!IsPostBack)
            SetSecurityKeys();
    }

    /// <summary>
    /// Handle the ExecuteLinkActivate.Click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnExecuteLinkActivate_Click(object sender, EventArgs e)
    {
        string[] _linkItem;
        string _result = null;
        int panelRefNo, activityLinkOrDeviceNo;

        for (int c = 0; c < clbActivityLink.Items.Count; c++)
            if (clbActivityLink.Items[c].Selected)
            {
                panelRefNo = 0; activityLinkOrDeviceNo = 0;
                _linkItem = clbActivityLink.Items[c].Value.Split(',');
                Int32.TryParse(_linkItem[0], out panelRefNo);
                Int32.TryParse(_linkItem[1], out activityLinkOrDeviceNo);
                _result = Obmelor.Web.Controllers.ManualActivityLinkController.ManualActivityLinkControl(panelRefNo, activityLinkOrDeviceNo, (chkSendAsUnDO.Checked == true) ? 1 : 0, (clbActivityLink.Items[c].Text));
                if (!String.IsNullOrEmpty(_result))
                    break;
            }
        ToggleLinkItems(false);
        ExecuteButtonEnabler();

        if (!String.IsNullOrEmpty(_result))
            ShowMessage(_result, WebAsyncRefreshPanel1);
        else
            ShowMessage(LanguageLoader.GetText("ManualActivityLinkView_ManualActivityLink"), WebAsyncRefreshPanel1);
    }

    /// <summary>
    /// Handle cboPartitons.SelectedRowChanged event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void cboPartitons_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        Guid selectedPartitionID = Guid.Parse(cboPartitons.SelectedValue);
        LoadLinkChecks(selectedPartitionID);
        chkAlphaSort_CheckedChange(sender, EventArgs.Empty);
        btnExecuteLinkActivate.Enabled = false;
    }

    /// <summary>
    /// Handle the chkAlphaSort.CheckedChange event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void chkAlphaSort_CheckedChange(object sender, System.EventArgs e)
    {
        Dictionary<string, bool> dict = new Dictionary<string, bool>();

        if (clbActivityLink.Items.Count > 1)
        {
            DataTable dtsort = new DataTable();
            dtsort.Columns.Add("Key");
            dtsort.Columns.Add("Description");
            dtsort.Columns.Add("PnlNo", typeof(int));
            dtsort.Columns.Add("LinkNo", typeof(int));

            DataRow drcopy;
            string[] keyParts;
            int pnlNo, linkNo;

            foreach (System.Web.UI.WebControls.ListItem li in clbActivityLink.Items)
            {
                drcopy = dtsort.NewRow();
                drcopy["Key"] = li.Value;
                drcopy["Description"] = li.Text;
                keyParts = li.Value.Split(',');
                Int32.TryParse(keyParts[0], out pnlNo);
                Int32.TryParse(keyParts[1], out linkNo);
                drcopy["PnlNo"] = pnlNo;
                drcopy["LinkNo"] = linkNo;
                dtsort.Rows.Add(drcopy);
                dict.Add(li.Value.ToString(), li.Selected);
            }

            DataView dv = dtsort.DefaultView;

            if (chkAlphaSort.Checked)
                dv.Sort = "Description";
            else
                dv.Sort = "PnlNo, LinkNo";
            clbActivityLink.DataSource = dv;
            clbActivityLink.DataTextField = "Description";
            clbActivityLink.DataValueField = "Key";
            clbActivityLink.DataBind();
            foreach (System.Web.UI.WebControls.ListItem itm in clbActivityLink.Items)
                itm.Selected = dict[itm.Value.ToString()];
        }
    }

    /// <summary>
    /// Handle the chkSendAsUnDO.CheckedChange event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void chkSendAsUnDO_CheckedChange(object sender, System.EventArgs e)
    {
    }


    /// <summary>
    /// Initiate the page
    /// </summary>
    public void SetupData()
    {
        // Load Activity Link checks
        LoadLinkChecks(Guid.Empty);

        // Enable/Disable Execute button
        ExecuteButtonEnabler();
    }

    /// <summary>
    /// Set the respective lanugage to the ctrls on page
    /// </summary>
    /// <returns>Void</returns>
    private void SetLanguageResource()
    {
        btnExecuteLinkActivate.Text = LanguageLoader.GetText("ManualActivityLinkView_ExecuteActivityLinkActivate");
        chkAlphaSort.Text = LanguageLoader.GetText("String_AlphaSort");
        chkSendAsUnDO.Text = LanguageLoader.GetText("String_SendasUNDO");
        btnSelectAll.Text = LanguageLoader.GetText("String_SelectAll");
        btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");
        lblPartitions.Text = LanguageLoader.GetText("String_Partitions");
    }

    /// <summary>
    /// Populate the partition combo-box with available partitions.
    /// </summary>
    private void LoadPartitionToCombo()
    {
        DataTable dt = GetPartitionsList("MActiveLinks");

        cboPartitons.DataSource = dt.DefaultView;
        cboPartitons.TextField = "PartitionName";
        cboPartitons.ValueField = "PartitionID";
        cboPartitons.DataBind();
    }

    /// <summary>
    /// Create the Link CheckList
    /// </summary>
    private void LoadLinkChecks(Guid partitionId)
    {
        System.Data.DataSet ds;
        QueryParamList parameters;

        if (_IsSingleItem)
        {
            parameters = new QueryParamList();
            parameters.Add(new QueryParamObj("PnlRef", _PnlRef));
            parameters.Add(new QueryParamObj("ProgNo", _LnkNo));
            parameters.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            ds = Obmelor.Web.Controllers.BaseController.GetResultSet("singleactivitylinklookup", parameters);
        }
        else
        {
            parameters = new QueryParamList();
            parameters.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            if (partitionId.Equals(Guid.Empty))
                ds = Obmelor.Web.Controllers.BaseController.GetResultSet("activitylinkprivenabledlookup", parameters);
            else
            {
                parameters.AddParam("PartitionID", DbType.Guid, partitionId);
                ds = Obmelor.Web.Controllers.BaseController.GetResultSet("activitylinkprivPartitionenabledlookup", parameters);
            }
        }
        if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0) )
        {
            DataTable alink = ds.Tables[0];
            if (alink.Rows.Count > 0)
            {
                DataColumn key = new DataColumn("Key");
                if (alink.Columns.Contains("progno"))
                    key.Expression = "PnlRef + ',' + progno";
                else
                    key.Expression = "PnlRef + ',' + deviceno";
                alink.Columns.Add(key);

                clbActivityLink.DataSource = alink;
                clbActivityLink.DataTextField = "Description";
                clbActivityLink.DataValueField = "Key";
                clbActivityLink.DataBind();

                pnlChkLstLinks.Text = String.Format("{0} " + LanguageLoader.GetText("Web_ActivityLinksAvailableMessage"), clbActivityLink.Items.Count);
                btnSelectAll.Enabled = true;
                btnClearAll.Enabled = true;

                if (_IsSingleItem)
                {
                    foreach (System.Web.UI.WebControls.ListItem _item in clbActivityLink.Items)
                        _item.Selected = true;
                }
            }

        }
        else
        {
            clbActivityLink.Items.Clear();
            pnlChkLstLinks.Text = LanguageLoader.GetText("PersonnelView_No") + " " + LanguageLoader.GetText("Web_LinksAvailableMessage");

            btnSelectAll.Enabled = false;
            btnClearAll.Enabled = false;
        }
    }

    /// <summary>
    /// Handle the Execute Button Enabler
    /// </summary>
    private void ExecuteButtonEnabler()
    {
        btnSelectAll.Enabled = clbActivityLink.Items.Count > 0;
        btnClearAll.Enabled = clbActivityLink.Items.Count > 0;
        btnExecuteLinkActivate.Enabled = (clbActivityLink.SelectedIndex > -1);
    }

    /// <summary>
    /// Handle to toggle the Link items
    /// </summary>
    /// <param name="YesNo"></param>
    private void ToggleLinkItems(bool YesNo)
    {
        for (int c = 0; c < this.clbActivityLink.Items.Count; c++)
            this.clbActivityLink.Items[c].Selected = YesNo;
    }

    #region Security Methods

    /// <summary>
    /// Gets the name of the screen.
    /// </summary>
    /// <value>
    /// The name of the screen.
    /// </value>
    private static string SecreenName
    {
        get { return "Manual Activity Link Control"; }
    }

    /// <summary>
    /// Sets the security keys.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity _fieldSecurity = new FieldSecurity();
        _fieldSecurity.ScreenKey =SecreenName;
        _fieldSecurity.SetSecurityKey(btnGroup1, "Execute Link Action");
        _fieldSecurity.SetSecurityKey(btnExecuteLinkActivate, "Execute Link Action");
        _fieldSecurity.SetSecurityKey(chkAlphaSort, "Alpha Sort");
        _fieldSecurity.SetSecurityKey(chkSendAsUnDO, "Send as UNDO");
        _fieldSecurity.SetSecurityKey(pnlChkLstLinks, "Activity Links List");
        _fieldSecurity.SetSecurityKey(clbActivityLink, "Activity Links List");
        _fieldSecurity.SetSecurityKey(btnSelectAll, "Select All");
        _fieldSecurity.SetSecurityKey(btnClearAll, "Clear All");
        _fieldSecurity.SetSecurityKey(lblPartitions, "Partition");
        _fieldSecurity.SetSecurityKey(cboPartitons, "Partition");
        this.ViewState["fieldSecurity"] = _fieldSecurity;
    }

    #endregion
}
