/*
 * Edits or creates one access group. On first load it builds a controller and keeps it in Session
 * for later postbacks. It then either loads the group named by caObjectID and AGNo in the query
 * string, or creates a new group and binds the controls. Field security keys are registered in
 * OnInit and applied during binding, and the operator's level can disable Save and Cancel. Panel
 * data, time zones and the save go through static page methods that build their own controllers;
 * they share state with the page only through Session keys. A client callback checks whether an
 * access group number exists.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Infragistics.Web.UI.EditorControls;
using Obmelor.Web.Controllers;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using Telratix.Common;
using Infragistics.Web.UI.ListControls;
using System.Linq;
using VelriRex.BL.ClientDataHandler;
using Newtonsoft.Json;
using System.Web.Services;

public partial class Access_AccessGroups_AccessGroupsInsertUpdate : BasePage, ICallbackEventHandler
{
    /// <summary>
    /// Taken from Session on postbacks and created on first load, so the loaded data carries across
    /// requests.
    /// </summary>
    private AccessGroupsController _controller;

    /// <summary>
    /// Localized texts for client script, set only when the page first renders.
    /// </summary>
    public string Panel { get; set; }
    public string Reader { get; set; }
    public string TimeSchedule { get; set; }
    public string Save { get; set; }
    public string Cancel { get; set; }
    public string AGNameRequired { get; set; }
    public string AccessGroupExists { get; set; }

    public AccessGroupsController Controller
    {
        get { return _controller; }
    }

    private DataTable GetAccessGroupDetailsDataSet
    {
        get
        {
            return _controller.bc.StaticData.Data.Tables["accessgroupdetailsgrid1"];
        }
    }

    private DataTable GetAccessGroupDetail
    {
        get
        {
            return _controller.bc.WriteData.Data.Tables["AccGrp"];
        }
    }

    public string Back
    {
        get
        {
            return LanguageLoader.GetText("String_Back");
        }
    }
    public string First
    {
        get
        {
            return LanguageLoader.GetText("String_First");
        }
    }
    public string Prev
    {
        get
        {
            return LanguageLoader.GetText("String_Prev");
        }
    }
    public string Next
    {
        get
        {
            return LanguageLoader.GetText("String_Next");
        }
    }
    public string Last
    {
        get
        {
            return LanguageLoader.GetText("String_Last");
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }

    /// <summary>
    /// Drops the cached controller and panel data, then reloads the same URL as a fresh request, so
    /// SetUpData starts over with a new controller.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        clearSessions();
        Response.Redirect(Page.Request.Url.ToString());
    }

    /// <summary>
    /// Security keys are registered before Page_Load so that SetDataBindings can apply them from
    /// ViewState.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        if (!IsPostBack)
        {
            SetSecurityKeys();
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Must run first, because every later step uses _controller.
        SetUpData();
        ((MasterPage)Master).PageName.Text = Title = LanguageLoader.GetText("String_Access_Groups_Insert_Update");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/accgrp.ico");
        ScreenDeviceType = 8;

        if (!IsPostBack)
        {
            // Null when no FieldSecurity has been stored in ViewState.
            var state = ViewState["fieldSecurity"] as FieldSecurity;                                                

            // Edit mode needs both caObjectID and AGNo; if either is missing, a new group is
            // created.
            if ((Request.QueryString["caObjectID"] != null) && (Request.QueryString["AGNo"] != null))
            {
                CurrentObjectId = Controller.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                _controller.AccessGroupNo = int.Parse(Request.QueryString["AGNo"].ToString());
                
                // Unlike the new-group branch, this branch does not call SetDataBindings directly;
                // the controller can reach it through the setDataBindings event wired in
                // SetUpData.
                _controller.LoadObjectFromId(CurrentObjectId);                

                if (state != null)
                {
                    state.AddingNew = false;
                }
            }
            else
            {
                if (state != null)
                {
                    state.AddingNew = true;
                }

                AddingNew = true;

                // The new group's id becomes the current id for both the page and the controller.
                CurrentObjectId = Controller.CurrentObjectId = Controller.CreateNewDevice();

                                
                SetDataBindings();
            }
        }

        // The returned reference is not used; the call registers the page for client callbacks
        // handled below.
        Page.ClientScript.GetCallbackEventReference(this, "Client", "ClientCallback", "null");

        var oSecLevel = GetSecurityLevel(CurrentObjectId.ToString(), ScreenDeviceType);

        // Levels 4 and 99 always lock Save and Cancel, while level 5 locks them only when editing.
        // The CSS blocks clicks in the browser, and the links are also disabled on the server.
        if (oSecLevel == 4 || oSecLevel == 99 || (!AddingNew && oSecLevel == 5))
        {
            lnkSave.Attributes.CssStyle.Add("pointer-events", "none");
            lnkSave.Attributes.CssStyle.Add("cursor", "default");
            lnkCancel.Attributes.CssStyle.Add("pointer-events", "none");
            lnkCancel.Attributes.CssStyle.Add("cursor", "default");

            lnkSave.Enabled = lnkCancel.Enabled = false;
        }
    }

    protected void lnkCancel_OnClick(object sender, EventArgs e)
    {
        this.editorToolbar_OnCancel(sender, e);
    }

    #region Utility Methods

    /// <summary>
    /// Copies the number, the name and the UTC offset into the first row of the write data's main
    /// table. Returns false, after showing the error message, if a write fails.
    /// </summary>
    private Boolean BindDataFromControls(BusinessLayerDataClass writeData)
    {
        var oProceed = true;
        if (_controller.bc == null)
        {
            oProceed = false;
        }

        // When the write data has no tables, nothing is copied.
        if (_controller.bc.WriteData.Data.Tables.Count > 0)
        {
            try
            {
                var key = "aGrpNo";
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0][key] = neAGNo.Value;

                key = "Description";
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0][key] = txtAGName.Text;

                key = "UTCOffset";
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0][key] = MiscUtils.GetUTCOffset;
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                oProceed = false;
            }
        }

     
        return oProceed;
    }

    //Reload LoadData when clicking Cancel
    private void clearSessions()
    {
        // Both values are rebuilt later: the controller on the next first load, and the panel data
        // on the next GetPanelsData call.
        Session["Controller"] = null;
        HttpContext.Current.Session["PANELS_DATA"] = null;
    }

    private void SetLanguageResource()
    {
   
        tbAccessGroups.Tabs[0].Text = LanguageLoader.GetText("String_General");
        Save = LanguageLoader.GetText("String_Toolbar_Save");
        Cancel = LanguageLoader.GetText("String_Toolbar_Cancel");
        AGNameRequired = LanguageLoader.GetText("AccessGroupsView_BlankName");
        AccessGroupExists = LanguageLoader.GetText("String_AccessGroupExists");

        chkNoPanelUpdate.Text = LanguageLoader.GetText("AccessGroupsView_NoPanelUpdate");
        lblGetTemplate.Text = LanguageLoader.GetText("String_GetTemplate");
        lblAGNo.Text = LanguageLoader.GetText("AccessGroupsView_AccessGroupNo");
        lblAGName.Text = LanguageLoader.GetText("AccessGroupsView_AccessGroupName");
        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");

        Panel = LanguageLoader.GetText("String_Panel");
        Reader = LanguageLoader.GetText("String_Reader");
        TimeSchedule = LanguageLoader.GetText("String_TimeSchedule");
    }

    /// <summary>
    /// On a postback the controller must already be in Session; if it is not, the master page sends
    /// the user to login. On first load a new controller replaces any old one and raises
    /// SetDataBindings through its setDataBindings event.
    /// </summary>
    private void SetUpData()
    {

        if (Page.IsPostBack)
        {

            if ((Session["Controller"] != null) && (Session["Controller"] is AccessGroupsController))

            {
                _controller = (AccessGroupsController)Session["Controller"];

            }
            else
            {
           
                ((MasterPage)Master).redirectToLogin();

            }
        }
        else
        {
          
                _controller = new AccessGroupsController();

                Session["Controller"] = _controller;

                _controller.setDataBindings += SetDataBindings;
            

        }
    }

    /// <summary>
    /// Binds the number and name to the controller's write table, then fills the template and
    /// partition lists. It records the partitions loaded as checked both on the controller and in
    /// Session.
    /// </summary>
    private void SetDataBindings()
    {
        if (_controller == null || _controller.bc.WriteData == null)
        {
            return;
        }

        ScreenDeviceType = 8;
        var businessLayer = _controller.bc;
        var table = _controller.bc.WriteData.Data;
        var writeTable = _controller.bc.WriteData.MainTable;

        SetUpControls(neAGNo, businessLayer, writeTable, "aGrpNo");
        SetUpControls(txtAGName, businessLayer, writeTable, "Description");

        DoComboEditor(_controller.GetStaticTable("accessgroupslookup"), "DisplayMember", "ValueMember",
        cboTemplate);

        LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);

        _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

        // SaveAccessGroup builds its own controller, so this Session copy is how it receives the
        // loaded partitions.
        HttpContext.Current.Session["LOAD_CHECKED_PARTITION_IDS"] = LoadedCheckedPartitionIds;

        // Security is applied only after binding. The checked partition list is set after
        // ApplySecurity and before sub-privilege security is applied.
        var state = ViewState["fieldSecurity"] as FieldSecurity;
        if (state != null)
        {
            state.ApplySecurity();
            state.CheckedPartitionList = LoadedCheckedPartitionList;
            state.ApplySubPrivilegeLevelSecurity();
        }

        // The group number can be edited only while adding a new group.
        neAGNo.ReadOnly = !AddingNew;
    }

    #region Security

    private static string _screenName = "Access Groups";

    /// <summary>
    /// Maps each control to a named security field of the "Access Groups" screen. A label and its
    /// editor share a key so they are secured together. The result is stored in ViewState for later
    /// requests.
    /// </summary>
    private void SetSecurityKeys()
    {
        var oFieldSecurity = new FieldSecurity();
        oFieldSecurity.ScreenKey = _screenName;

        oFieldSecurity.SetSecurityKey(lblAGNo, "Access Group No");
        oFieldSecurity.SetSecurityKey(neAGNo, "Access Group No");

        oFieldSecurity.SetSecurityKey(lblAGName, "Description");
        oFieldSecurity.SetSecurityKey(txtAGName, "Description");
        
        oFieldSecurity.SetSecurityKey(chkNoPanelUpdate, "Do Not Update Badges at Panels");
        oFieldSecurity.SetSecurityKey(lblGetTemplate, "Get Template");
        oFieldSecurity.SetSecurityKey(cboTemplate, "Get Template");
        
        oFieldSecurity.SetSecurityKey(WebGroupBox1, "AG Panel Reader Tree");
        oFieldSecurity.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        oFieldSecurity.SetSecurityKey(cboPartitionGroup, "Partition Groups");

        ViewState["fieldSecurity"] = oFieldSecurity;
    }

    #endregion

    #endregion

    #region WebMethod

    /// <summary>
    /// Starts from the screen's level and switches to SecurityExceptionLevel when the object's
    /// restriction level is above 0.
    /// </summary>
    private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        var oSecurityLevel = GetSecurityLevel(_screenName);
        if (!string.IsNullOrEmpty(caObjectId) && GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
        {
            oSecurityLevel = SecurityExceptionLevel;
        }

        return oSecurityLevel;
    }

    /// <summary>
    /// Returns, as JSON, the time zone lookup for the operator named by the caller.
    /// </summary>
    [WebMethod]
    public static string GetTimeZoneLookup(string operatorLoginName)
    {
        var ctl = new AccessGroupsController();
        ctl.LoginUserName = operatorLoginName;
        return JsonConvert.SerializeObject(ctl.GetTimeZoneLookup(ctl.CurrentOperatorId));
    }

    [WebMethod(EnableSession = true)]
    public static void ResetSessionNull()
    {
        // The next GetPanelsData call then reloads the panel list.
        HttpContext.Current.Session["PANELS_DATA"] = null;
    }

    /// <summary>
    /// Loads the panel list once per session, then returns one page plus the total count as JSON.
    /// Example: 40 items with pageIndex 2 and pageSize 15 return items 30 to 39 with totalCount 40.
    /// Later calls reuse the cache, whatever caObjectId they pass, until it is cleared.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static string GetPanelsData(string caObjectId, string agNo, string operatorLoginName, int pageIndex, int pageSize)
    {
        if (HttpContext.Current.Session["PANELS_DATA"] == null)
        {
            var ctl = new AccessGroupsController();
            ctl.LoginUserName = operatorLoginName;

            var ret = ctl.GetAccessGroupsList(caObjectId, agNo, ctl.CurrentOperatorId);

            HttpContext.Current.Session["PANELS_DATA"] = ret;
        }

        if (HttpContext.Current.Session["PANELS_DATA"] != null)
        {
            List<FrameClass> lstGuids = HttpContext.Current.Session["PANELS_DATA"] as FrameClassList;
            var totalRowCount = lstGuids.Count;
            lstGuids = lstGuids.Skip(pageIndex * pageSize).Take(pageSize).ToList();
            var updatedRecord = new { totalCount = totalRowCount, lstGuids = lstGuids };

            return JsonConvert.SerializeObject(updatedRecord);
        }

        // Reached only when the controller returned null.
        return string.Empty;
    }

    [WebMethod(EnableSession = true)]
    public static string SaveAccessGroup(string caObjectId, string agNo, string agName, bool updateBadge, string operatorLoginName, List<string> partitions, List<TimeZoneObject> timeZoneList)
    {
        // The session's operator and rights, not the caller's name: nothing is saved without a signed-in operator (-1),
        // nor where the page turns its Save off (4, 99, and 5 for an edit).
        var oSecLevel = GetSecurityLevel(caObjectId, 8);
        if (oSecLevel == -1 || oSecLevel == 4 || oSecLevel == 99 || (!string.IsNullOrEmpty(caObjectId) && oSecLevel == 5))
        {
            return LanguageLoader.GetText("String_NoPermission");
        }

        // Returns the controller's result text. An empty caObjectId counts as a new group, so
        // level 5 can still save it.
        var ctl = new AccessGroupsController();
        ctl.LoginUserName = Convert.ToString(HttpContext.Current.Session["LoggedOnUser"]);

        if (HttpContext.Current.Session["LOAD_CHECKED_PARTITION_IDS"] != null)
        {
            // Partitions checked at load time, stored by SetDataBindings, are given to this new
            // controller along with the posted list.
            var savedPartitions = HttpContext.Current.Session["LOAD_CHECKED_PARTITION_IDS"] as List<Guid>;
            if (savedPartitions != null)
            {
                ctl.LoadedCheckedPartitionIds = savedPartitions;
            }
        }

        var updatedRecord = ctl.SaveAccessGroup(caObjectId, agNo, agName, updateBadge, partitions, timeZoneList);

        return updatedRecord;
    }

    #endregion

    #region ICallbackEventHandler Members

    /// <summary>
    /// Set by RaiseCallbackEvent and read by GetCallbackResult within the same callback request.
    /// </summary>
    private string m_EventArgument = string.Empty;

    string ICallbackEventHandler.GetCallbackResult()
    {
        if (!string.IsNullOrEmpty(m_EventArgument))
        {
            // Expects "text#number", and the number is checked. Example: "Check#25" asks whether
            // group 25 exists. Without a '#', an empty string is returned, and a non-numeric
            // number throws.
            var arrCallback = m_EventArgument.Split('#');
            if (arrCallback.Length > 1)
            {
                return ClientData.AccessGroupExists(Convert.ToInt32(arrCallback[1])).ToString();
            }
        }
        return string.Empty;
    }

    void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
    {
        m_EventArgument = eventArgument;
    }

    #endregion

}
