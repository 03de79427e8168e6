/*
 * Code-behind for the page that creates or edits one link record, binding its name, panel,
 * schedules, five inputs and fifteen relay slots to the first row of the controller's main write
 * table. The first request builds a LinkController, keeps it in session under "Controller" and
 * fills every dropdown from lookups that are also cached in session. Postbacks take that
 * controller and those cached lookups back, so Init can give each dropdown a data source before
 * view state is applied. Changing the panel clears the input and relay caches and refilters them
 * to that panel plus panel 0. Saving copies the controls back into the row, resolves the remote
 * link choice, saves through the controller, updates partitions, clears the session keys and
 * redirects to the browser page, while a client callback answers with the next free link number or
 * whether a number is taken.
 */
using System;
using System.Data;
using Infragistics.Web.UI.ListControls;
using VelriRex.BL.ClientDataHandler;
using Telratix.Common;
using System.Collections.Generic;
using VelriRex.KnownObjects;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.EditorControls;
using VelriRex.Languages;
using VelriRex.Web.UI;
using VelriRex.BL;
namespace VelriRex.Web.UI
{
    public partial class Configuration_Links_LinksInsertUpdate : BasePage, System.Web.UI.ICallbackEventHandler
    {
        /// <summary>
        /// Message text for a missing link name, built in SetLanguageResource as "&lt;validation
        /// failed&gt;: &lt;link&gt; &lt;name&gt; &lt;is required&gt;"; it stays empty until that
        /// method runs on the first request.
        /// </summary>
        private string _linkNameRequired = string.Empty;
        /// <summary>
        /// Same pattern as the link name message, for a missing panel name.
        /// </summary>
        private string _panelNameRequired = string.Empty;
        /// <summary>
        /// Text for a link number that already exists; unlike the other texts it also has a public
        /// setter.
        /// </summary>
        private string existDataMessage = string.Empty;
        /// <summary>
        /// Toolbar captions for save and cancel, exposed read-only through Save and Cancel.
        /// </summary>
        private string _save = string.Empty;
        private string _cancel = string.Empty;

        public string LinkNameRequired
        {
            get { return _linkNameRequired; }
        }

        public string PanelNameRequired
        {
            get { return _panelNameRequired; }
        }

        public string ExistDataMessage
        {
            get { return existDataMessage; }
            set { existDataMessage = value; }
        }
        public string Save
        {
            get { return _save; }
        }

        public string Cancel
        {
            get { return _cancel; }
        }

        /// <summary>
        /// Fills the message fields and every caption from LanguageLoader; it runs only from
        /// Page_PreRender on the first request. The tab control must have at least five tabs in the
        /// order General, Inputs, Outputs, Map, Location/Remarks, and Page_Load hides index 3 by
        /// the same number.
        /// </summary>
        private void SetLanguageResource()
        {
            _linkNameRequired = string.Format("{0}: {1}", LanguageLoader.GetText(LanguageData.String_ValidationFailed),
                (LanguageLoader.GetText(LanguageData.String_Link) + " " +
                LanguageLoader.GetText(LanguageData.String_Name) + " " + LanguageLoader.GetText(LanguageData.String_IsRequired)));
            _panelNameRequired = string.Format("{0}: {1}", LanguageLoader.GetText(LanguageData.String_ValidationFailed), (LanguageLoader.GetText(LanguageData.String_Panel_Name) + " " + LanguageLoader.GetText(LanguageData.String_IsRequired)));
            existDataMessage = LanguageLoader.GetText(LanguageData.ScriptWizard_ScriptLinkExist);
            _save = LanguageLoader.GetText(LanguageData.String_Toolbar_Save);
            _cancel = LanguageLoader.GetText(LanguageData.String_Toolbar_Cancel);

            tbLink.Tabs[0].Text = LanguageLoader.GetText(LanguageData.String_General);
            lblPanel.Text = LanguageLoader.GetText(LanguageData.String_Panel);
            lblLinkID.Text = LanguageLoader.GetText(LanguageData.LinkView_LinkNo);
            lblName.Text = LanguageLoader.GetText(LanguageData.String_Name);
            lblEnableSchedule.Text = LanguageLoader.GetText(LanguageData.String_Enable_Schedule);
            chkReportActivity.Text = LanguageLoader.GetText(LanguageData.String_Report_Activity);
            chkAlertRequireResponse.Text = LanguageLoader.GetText(LanguageData.String_AlertRequireResponse);
            chkDialUpOnActivation.Text = LanguageLoader.GetText(LanguageData.LinkView_DialUpOnActivation);
            lblLinkToRemoteLink.Text = LanguageLoader.GetText(LanguageData.LinkView_LinkToRemoteLink);
            lblTrackSchedule.Text = LanguageLoader.GetText(LanguageData.String_Track_Schedule);
            grpInputs.Text = LanguageLoader.GetText(LanguageData.String_Inputs);

            tbLink.Tabs[1].Text = LanguageLoader.GetText(LanguageData.String_Inputs);
            tbLink.Tabs[2].Text = LanguageLoader.GetText(LanguageData.LinkView_Outputs);
            lblMapName.Text = LanguageLoader.GetText(LanguageData.LinkView_MapID);
            lblMapDescription.Text = LanguageLoader.GetText(LanguageData.String_MapDescription);

            grpOn.Text = LanguageLoader.GetText(LanguageData.String_On);
            grpOff.Text = LanguageLoader.GetText(LanguageData.String_Off);
            grpTrack.Text = LanguageLoader.GetText(LanguageData.Links_Track);
            lblManualPrivilege.Text = LanguageLoader.GetText(LanguageData.String_ManualControlPrivilege);
            lblAlertPriority.Text = LanguageLoader.GetText(LanguageData.String_Alert_Priority);

            chkEnabled.Text = LanguageLoader.GetText(LanguageData.String_Enabled);

            tbLink.Tabs[3].Text = LanguageLoader.GetText(LanguageData.String_Map);

            tbLink.Tabs[4].Text = LanguageLoader.GetText(LanguageData.String_LocationRemarks);
            lblLocation.Text = LanguageLoader.GetText(LanguageData.String_Location);
            lblRemarks.Text = LanguageLoader.GetText(LanguageData.String_Remarks);
            grpChild.Text = LanguageLoader.GetText(LanguageData.LinkView_LinkAlertSettings);
            grpOn.Text = LanguageLoader.GetText(LanguageData.String_On);
            lblPartitionGroup.Text = LanguageLoader.GetText(LanguageData.String_Partitions);
        }
        /// <summary>
        /// Runs before view state is loaded, so the controller is restored first by SetUpData and
        /// each dropdown gets its source here, giving posted-back selections items to match.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Creates the controller on the first request or takes it from session on a postback,
            // and redirects to login if it is gone.
            SetUpData();


            // On postback these calls (in Init) give each dropdown its data source from session
            // before view state and selection events are processed. The On and Track relay lists
            // share the Off handler, and the track schedule shares the enable-schedule handler,
            // because each pair reads the same lookup.
            cboPanel_InitializeDataSource(cboPanel, EventArgs.Empty);
            cmbEnableSchedule_InitializeDataSource(cmbEnableSchedule, EventArgs.Empty);
            cmbEnableSchedule_InitializeDataSource(cmbTrackSchedule, EventArgs.Empty);
            cmbInput_InitializeDataSource(cmbInput1, EventArgs.Empty);
            cmbInput_InitializeDataSource(cmbInput2, EventArgs.Empty);
            cmbInput_InitializeDataSource(cmbInput3, EventArgs.Empty);
            cmbInput_InitializeDataSource(cmbInput4, EventArgs.Empty);
            cmbInput_InitializeDataSource(cmbInput5, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbOff1, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbOff2, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbOff3, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbOff4, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbOff5, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbOn1, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbOn2, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbOn3, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbOn4, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbOn5, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbTrack1, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbTrack2, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbTrack3, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbTrack4, EventArgs.Empty);
            cmbOff_InitializeDataSource(cmbTrack5, EventArgs.Empty);

            // Security keys are built once and kept in ViewState, so postbacks reuse the same
            // FieldSecurity object.
            if (!IsPostBack)
                SetSecurityKeys();
        }

        /// <summary>
        /// Gives a relay dropdown the cached relay table's DefaultView; when the cache is missing
        /// the data source is left as it was. The sender is cast with as, so it must be a
        /// WebDropDown.
        /// </summary>
        void cmbOff_InitializeDataSource(object sender, System.EventArgs e)
        {
            WebDropDown wc = sender as WebDropDown;
            if (Session["relaylookup"] != null)
                wc.DataSource = ((DataTable)Session["relaylookup"]).DefaultView;
        }

        /// <summary>
        /// Same as the relay handler, for the cached input table.
        /// </summary>
        void cmbInput_InitializeDataSource(object sender, System.EventArgs e)
        {
            WebDropDown wc = sender as WebDropDown;
            if (Session["inputlookup"] != null)
                wc.DataSource = ((DataTable)Session["inputlookup"]).DefaultView;
        }

        /// <summary>
        /// The schedule lookup is cached as a DataSet, unlike the input and relay tables, so its
        /// first table's view is used.
        /// </summary>
        void cmbEnableSchedule_InitializeDataSource(object sender, System.EventArgs e)
        {
            WebDropDown wc = sender as WebDropDown;
            if (Session["mtimezonlookup"] != null)
                wc.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0].DefaultView;
        }

        /// <summary>
        /// Ignores the sender and always sets cboPanel, the only control OnInit passes to it.
        /// </summary>
        void cboPanel_InitializeDataSource(object sender, System.EventArgs e)
        {
            if (Session["panellookup"] != null)
                cboPanel.DataSource = ((DataSet)Session["panellookup"]).Tables[0].DefaultView;
        }
        /// <summary>
        /// Captions are applied only on the first request; on postbacks nothing here runs, so the
        /// message fields keep their empty defaults.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
                SetLanguageResource();
        }

        /// <summary>
        /// Confirmation text for deleting a link, supplied through this BasePage override.
        /// </summary>
        public override string DeletePrompt()
        {
            return LanguageLoader.GetText(LanguageData.LinkView_DeletePrompt);
        }
        /// <summary>
        /// Controller for this page; the same instance lives in Session["Controller"] across
        /// postbacks until clearSessions removes it.
        /// </summary>
        private Obmelor.Web.Controllers.LinkController _controller;
        public Obmelor.Web.Controllers.LinkController Controller { get { return _controller; } }
        /// <summary>
        /// On the first request creates a fresh LinkController, stores it in session and subscribes
        /// SetDataBindings to its setDataBindings event. On a postback the session copy is reused
        /// only if it is a LinkController; a missing or different object sends the user to login
        /// and _controller is not set.
        /// </summary>
        private void SetUpData()
        {
            if (!Page.IsPostBack)
            {
                _controller = new Obmelor.Web.Controllers.LinkController();
                Session["Controller"] = _controller;
                _controller.setDataBindings +=
                    new Obmelor.Web.Controllers.BaseController.SetDataBindingsType(SetDataBindings);
            }

            else if (Session["Controller"] != null && Session["Controller"] is Obmelor.Web.Controllers.LinkController)
                _controller = (Obmelor.Web.Controllers.LinkController)Session["Controller"];
            else
                ((MasterPage)this.Master).redirectToLogin();
        }

        /// <summary>
        /// Rebinds every dropdown on a postback from the cached session lookups, using the tables
        /// themselves rather than their DefaultView. A lookup that is not cached is skipped, so its
        /// dropdowns keep only what OnInit gave them. The one relay table feeds all fifteen On, Off
        /// and Track dropdowns.
        /// </summary>
        private void SetDropDownDataBindings()
        {
            // set up ddl
            if (Session["panellookup"] != null)
            {
                cboPanel.DataSource = ((DataSet)Session["panellookup"]).Tables[0];
                SetDropDownField(cboPanel);

            }
            if (Session["mtimezonlookup"] != null)
            {
                cmbEnableSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
                SetDropDownField(cmbEnableSchedule);

                cmbTrackSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
                SetDropDownField(cmbTrackSchedule);
            }
            if (Session["inputlookup"] != null)
            {
                cmbInput1.DataSource = (DataTable)Session["inputlookup"];
                SetDropDownField(cmbInput1);

                cmbInput2.DataSource = (DataTable)Session["inputlookup"];
                SetDropDownField(cmbInput2);

                cmbInput3.DataSource = (DataTable)Session["inputlookup"];
                SetDropDownField(cmbInput3);

                cmbInput4.DataSource = (DataTable)Session["inputlookup"];
                SetDropDownField(cmbInput4);

                cmbInput5.DataSource = (DataTable)Session["inputlookup"];
                SetDropDownField(cmbInput5);
            }

            if (Session["relaylookup"] != null)
            {
                cmbOn1.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbOn1);

                cmbOn2.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbOn2);

                cmbOn3.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbOn3);

                cmbOn4.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbOn4);

                cmbOn5.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbOn5);

                cmbOff1.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbOff1);

                cmbOff2.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbOff2);

                cmbOff3.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbOff3);

                cmbOff4.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbOff4);

                cmbOff5.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbOff5);

                cmbTrack1.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbTrack1);

                cmbTrack2.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbTrack2);

                cmbTrack3.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbTrack3);

                cmbTrack4.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbTrack4);

                cmbTrack5.DataSource = (DataTable)Session["relaylookup"];
                SetDropDownField(cmbTrack5);
            }
        }

	    /// <summary>
	    /// Fills every control from the controller's write data and caches the lookups in session
	    /// so later postbacks can rebind; it does nothing until the controller has both a business
	    /// object and write data. Each dropdown follows the same order: paging settings,
	    /// DoComboEditor to bind it to its column and join text, then paging is switched on only
	    /// when the bound list spans more than one page.
	    /// </summary>
	    private void SetDataBindings()
		{
		    if (_controller.bc == null || _controller.bc.WriteData == null) return;
		    ScreenDeviceType = (int)VelriRex.KnownObjects.DeviceType.Link;
		    var bc = _controller.bc;
		    var table = _controller.bc.WriteData.MainTable;

		    SetUpControls(txtLinkName, bc, table, "LinkName");

            // The panel list is cached as a DataSet under "panellookup", the shape that
            // cboPanel_InitializeDataSource and SetDropDownDataBindings cast to.
            DataSet panelLookUpDataSet = _controller.DelayLookup_DataSet("panellookupwithoutlock");
            Session["panellookup"] = panelLookUpDataSet;

            SetDropDownPagingSetting(cboPanel);

            DoComboEditor(bc, panelLookUpDataSet.Tables[0], "DisplayMember", "ValueMember", "PnlRef", cboPanel,
                table, "linklookupjoin1", "PnlRefText");

            // PageCount is read after DoComboEditor has bound the list, so the paging flag
            // reflects the bound items.
            cboPanel.EnablePaging = cboPanel.PageCount > 1;

            // The partition ids checked at load are handed to the controller so the save can
            // compare them with the ids checked at that time.
            LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
            _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

            SetUpControls(spLinkNo, bc, table, "ProgNo");

            // One schedule lookup serves both the enable and track schedule dropdowns; its display
            // text is translated before caching so postbacks show the same text.
            DataSet mTimeZoneLookUp = _controller.DelayLookup_DataSet("mtimezonlookup");

            LanguageLoader.TranslateTable(mTimeZoneLookUp.Tables[0], "List", "DisplayMember");
            Session["mtimezonlookup"] = mTimeZoneLookUp;

            SetDropDownPagingSetting(cmbEnableSchedule);

            DoComboEditor(bc, mTimeZoneLookUp.Tables[0], "DisplayMember", "ValueMember", "Etz", cmbEnableSchedule,
                table, "linklookupjoin1", "EtzText");

            cmbEnableSchedule.EnablePaging = cmbEnableSchedule.PageCount > 1;

            SetUpControls(chkEnabled, bc, table, "Enabled");
            SetUpControls(chkReportActivity, bc, table, "RptXact");
            SetUpControls(chkAlertRequireResponse, bc, table, "RespReq");
            SetUpControls(chkDialUpOnActivation, bc, table, "DialUp");
		    SetUpControls(spAlertPriority, bc, table, "Priority");

            // Unlike the other lookups this list is not stored in session, and neither OnInit nor
            // SetDropDownDataBindings rebinds cmbManualPrivilege.
            DataSet manprivlist = _controller.DelayLookup_ListSet("manprivlist");

            LanguageLoader.TranslateTable(manprivlist.Tables[0], "List", "DisplayMember");

            DoComboEditor(bc, manprivlist.Tables[0], "DisplayMember", "ValueMember", "ManualPriv", cmbManualPrivilege,
                table, "linklookupjoin1", "ManualPrivText");

            SetDropDownPagingSetting(cmbTrackSchedule);

            DoComboEditor(bc, mTimeZoneLookUp.Tables[0], "DisplayMember", "ValueMember", "TrkTz", cmbTrackSchedule,
                table, "linklookupjoin1", "TrkTzText");

            cmbTrackSchedule.EnablePaging = cmbTrackSchedule.PageCount > 1;

            SetUpControls(txtLocation, bc, table, "Location");
            SetUpControls(txtRemarks, bc, table, "Remarks");


		    // Security is applied after all controls are bound, so the levels act on their final
		    // state; the checked partition list is set between the two security passes.
		    var fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
		    if (fieldSecurity != null)
		    {
		        fieldSecurity.ApplySecurity();
		        fieldSecurity.CheckedPartitionList = LoadedCheckedPartitionList;
                fieldSecurity.ApplySubPrivilegeLevelSecurity();
		    }

			// With mapping on, the map for this link's panel and number is drawn, and the map
			// image gets the Map Viewer level when one is defined.
			if (IsMappingEnabled)
			{
				DisplayFacilityMap();
				if (fieldSecurity.SecurityLevels != null && fieldSecurity.SecurityLevels.ContainsKey("Map Viewer"))
				{
					HtmlGenericControl map_image = map_cell_image.FindControl("map_image") as HtmlGenericControl;

					if (map_image != null)
					{
						FieldSecurityLevel fsl = fieldSecurity.SecurityLevels["Map Viewer"];
						SetSecurityToHtmlControl(fsl, map_image);
					} 
				}
				ApplySubPrivLevel(map_cell_image);
			}

			// adding
			if (AddingNew)
			{
				// For a new link the number and panel become editable, and the first panel is
				// preselected so its next free link number can be filled in; for example, if
				// GetNextPrimary returns 4 for panel 1, the spin editor shows 4. The controller's
				// adding flag is cleared here.
				spLinkNo.ReadOnly = false;
				spLinkNo.Enabled = true;
				cboPanel.Enabled = true;
				_controller.AddingNew = false;

				if (cboPanel.Items.Count > 0)
				{
					cboPanel.SelectedItemIndex = 0;
					// int.Parse throws when the first panel's value is not a whole number.
					int panelID = int.Parse(cboPanel.SelectedValue);
					spLinkNo.Value = _controller.GetNextPrimary(panelID);
					_controller.PnlRef = panelID;
				}
			}

			// panelRef stays int.MinValue only when no panel is selected and the value is empty;
			// if TryParse runs and fails it writes 0, and either way the later filter then keeps
			// only panel 0 rows.
			int panelRef = int.MinValue;
			if (cboPanel.SelectedItem != null || !string.IsNullOrEmpty(cboPanel.SelectedValue))
				int.TryParse(cboPanel.SelectedValue.ToString(), out panelRef);
			_controller.PnlRef = panelRef;

			// Inputs and relays are loaded after the panel is known because their lists are
			// filtered by it; the remote link list comes last since it excludes this link by panel
			// and number.
			LoadInputAndRelaysForSelectedPanel(panelRef, _controller.bc);
			SetupLinkToRemoteLink();

		}

        /// <summary>
        /// Binds the remote link dropdown from the static linkbypanellookup1 table and selects the
        /// link currently stored in LnkPnl and LnkProg. In edit mode the row for this link itself
        /// is taken out of the table first.
        /// </summary>
        private void SetupLinkToRemoteLink()
        {
            // get table
            var linkbypanellookup = _controller.bc.StaticData.Data.Tables["linkbypanellookup1"];

            // edit mode
            if (linkbypanellookup != null)
            {
                if (!AddingNew)
                {
                    // we got to delete the remote link from the list, otherwise will set on its self, and will get endless firing on alerts
                    foreach (DataRow dr in linkbypanellookup.Rows)
                        if ((Convert.ToInt32(dr["PnlRef"]) == _controller.PnlRef) && (Convert.ToInt32(dr["ProgNo"]) == Convert.ToInt32(spLinkNo.Value)))
                        {
                            // Delete followed by AcceptChanges removes the row from the table
                            // instead of only marking it, and the break is needed because changing
                            // Rows while the foreach continues would throw.
                            dr.Delete();
                            dr.AcceptChanges();
                            break;
                        }
                }

                // set the datasource
                cmbLinkToRemoteLink.DataSource = linkbypanellookup;
            }

            // Called even when the table is missing, so DoComboEditor receives null in that case.
            BasePage.DoComboEditor(linkbypanellookup, "DisplayMember", "ValueMember", cmbLinkToRemoteLink);

            // set the selected value
            int val1 = 0;
            int val2 = 0;
            // Missing columns or DBNull read as 0. The two numbers are then each padded right to
            // three characters around "- ", so panel 2 and link 15 give "2  - 15 ", which has to
            // equal a ValueMember in the lookup for the selection to match.
            val1 = CheckIntNull("LnkPnl", _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]);
            val2 = CheckIntNull("LnkProg", _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]);

            // we may want to do formatting on the the panel and link no., so it is easier to read in the read only mode
            string val = val1.ToString().PadRight(3, ' ') + "- " + val2.ToString().PadRight(3, ' ');

            // set it
            cmbLinkToRemoteLink.SelectedValue = val;
            // The dropdown is enabled in both add and edit mode.
            cmbLinkToRemoteLink.Enabled = true;

        }

        /// <summary>
        /// Turns the chosen remote link back into panel and program numbers by finding the lookup
        /// row whose ValueMember matches the selected value, ignoring case, and writes them to
        /// LnkPnl and LnkProg. With no selection the row is left untouched; with a selection that
        /// matches no row, or a missing table, both columns are set to 0.
        /// </summary>
        private void SaveLinkToRemoteLink()
        {
            // null case, nothing to do
            if (cmbLinkToRemoteLink.SelectedItem == null)
                return;

            // get text value
            string vm = cmbLinkToRemoteLink.SelectedValue.ToString();

            // find it in the list and grab the other columns
            var linkbypanellookup = _controller.bc.StaticData.Data.Tables["linkbypanellookup1"];
            int panelRef = 0;
            int progNo = 0;
            if (linkbypanellookup != null)
                foreach (DataRow dr in linkbypanellookup.Rows)
                {
                    // A row whose values fail to convert is skipped instead of stopping the
                    // search; DataRow looks columns up case-insensitively when there is no exact
                    // match, so pnlRef finds PnlRef.
                    try
                    {
                        if (string.Compare(dr["ValueMember"].ToString(), vm, true) == 0)
                        {
                            panelRef = Convert.ToInt32(dr["pnlRef"]);
                            progNo = Convert.ToInt32(dr["progNo"]);
                            break;
                        }
                    }
                    catch (Exception)
                    { }
                }

            // assign the value before save
            _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["LnkPnl"] = panelRef;
            _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["LnkProg"] = progNo;
        }

        /// <summary>
        /// Reads an int column with 0 as the default.
        /// </summary>
        public int CheckIntNull(string pCol, DataRow dr) { return CheckIntNull(pCol, dr, 0); }
        /// <summary>
        /// Returns defaultVal when the row is null, lacks the column or holds DBNull; any other
        /// value goes through Convert.ToInt32, which throws when it is not numeric.
        /// </summary>
        public int CheckIntNull(string pCol, DataRow dr, int defaultVal)
        {
            int retVal = defaultVal;
            if ((dr != null) && (dr.Table.Columns.Contains(pCol)) && (dr[pCol] != DBNull.Value)) retVal = Convert.ToInt32(dr[pCol]);
            return retVal;
        }


	    /// <summary>
	    /// Sets the title, then on the first request either loads an existing link named by the
	    /// caObjectID query string or creates a new one on panel 1, number 1, and binds it; on
	    /// postbacks it only rebinds the dropdowns from session. It ends by deciding from the
	    /// security level whether the toolbar buttons are disabled.
	    /// </summary>
	    protected void Page_Load(object sender, EventArgs e)
        {
            Title = (Page.Master.FindControl("pageName") as System.Web.UI.WebControls.Label).Text = LanguageLoader.GetText(VelriRex.Languages.LanguageData.String_Link) + " " + LanguageLoader.GetText(VelriRex.Languages.LanguageData.String_Insert) + "/" + LanguageLoader.GetText(VelriRex.Languages.LanguageData.Mapping_Update);
            ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Link.ico");
            ScreenDeviceType = (int)VelriRex.KnownObjects.DeviceType.Link;

            if (!this.Page.IsPostBack)
            {
                // Clearing these makes configComboEditor load full input and relay lookups, since
                // it filters whatever table is already cached.
                this.Session.Remove("inputlookup");
                this.Session.Remove("relaylookup");

                // Index 3 is the map tab captioned in SetLanguageResource.
                tbLink.Tabs[3].Hidden = !IsMappingEnabled;
                // Created by SetSecurityKeys in OnInit earlier in this same first request.
                var fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;

                if (Request.QueryString["caObjectID"] != null)
                {
                    // The Guid constructor throws FormatException when the query value is not a
                    // GUID.
                    CurrentObjectId = Controller.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                    _controller.InitializeControllerForEditMode(CurrentObjectId);
                    _controller.LoadObjectFromId(CurrentObjectId);

                    if(fieldSecurity != null)
                    fieldSecurity.AddingNew = false;
                }
				else
                {
                    if (fieldSecurity != null)
                    fieldSecurity.AddingNew = true;

                    // Panel and number start at 1 before CreateNewDevice, whose returned id
                    // becomes the page's current object.
                    _controller.PnlRef = 1;
                    _controller.ProgNo = 1;
                    CurrentObjectId = Controller.CurrentObjectId = _controller.CreateNewDevice();
                    SetDataBindings();
                }
            }
            else
            {
                SetDropDownDataBindings();
            }

            // define call back
            Page.ClientScript.GetCallbackEventReference(this, "Client", "ClientCallback", "null");
            // The current panel is kept in view state; RaiseCallbackEvent overwrites it with the
            // panel sent by the client.
            callback_PanelRef = _controller.PnlRef;

            Guid objId = CurrentObjectId;
            int securityLevel = GetSecurityLevel(objId.ToString(), ScreenDeviceType);
            // Levels 4 and 99 always disable the toolbar buttons; level 5 disables them only when
            // editing an existing link; any other level returns with the buttons as they are.
            switch (securityLevel)
            {
                case 4:
                case 99:
                    break;
                default:
                    if (AddingNew || securityLevel != 5)
                        return;
                    break;
            }
            ConfigurationEditorToolBar1.EnableDisableButton(false);
        }

        /// <summary>
        /// Must be set before it is read, since the getter converts the view state entry through
        /// ToString; Page_Load sets it on every request.
        /// </summary>
        public int callback_PanelRef
        {
            get { return Convert.ToInt32(this.ViewState["callback_panelref"].ToString()); }
            set { this.ViewState["callback_panelref"] = value; }
        }

        /// <summary>
        /// Which check the current callback asked for: 1 means the next free link number, any other
        /// value means an existence check.
        /// </summary>
        private int _CallBackIndex;
        public int CallBackIndex
        {
            get { return _CallBackIndex; }
            set { _CallBackIndex = value; }
        }

        /// <summary>
        /// Link number from the last callback argument, used only by the existence check.
        /// </summary>
        private int callback_LinkNo;
        /// <summary>
        /// Parses a comma-separated argument whose second field picks the check. With index 1 the
        /// first field is the panel, as in "3,1"; otherwise the first field is the link number and
        /// the third the panel, so "12,2,3" asks about link 12 on panel 3. Missing fields or
        /// non-numeric text throw from the array index or Convert.ToInt32.
        /// </summary>
        public void RaiseCallbackEvent(string eventArgument)
        {
            // handle call back
            string[] parms = eventArgument.Split(new char[] { ',' });
            CallBackIndex = Convert.ToInt32(parms[1]);
            if (CallBackIndex == 1)
                callback_PanelRef = Convert.ToInt32(parms[0]);
            else
            {
                callback_PanelRef = Convert.ToInt32(parms[2]);
                callback_LinkNo = Convert.ToInt32(parms[0]);
            }
        }

        /// <summary>
        /// Runs after RaiseCallbackEvent and returns the text the client receives.
        /// </summary>
        public string GetCallbackResult()
        {
            return neLinkNo_Check();
        }

        /// <summary>
        /// Answers with two fields, the result then the index: "n,1" where n is GetNextPrimary for
        /// the panel, or "1,2" when the link exists and "0,2" when it does not, so each answer
        /// carries which check produced it.
        /// </summary>
        protected string neLinkNo_Check()
        {
            string val = null;
            if (CallBackIndex == 1)
            {
                int pnlref = Convert.ToInt32(callback_PanelRef);
                val = _controller.GetNextPrimary(pnlref).ToString() + ",1";
            }
            else
            {
                int pnlref = (int)callback_PanelRef;
                int linkno = (int)callback_LinkNo;

                if (_controller.LinkExists(pnlref, linkno))
                    val = "1,2";
                else
                    val = "0,2";
            }

            return val;
        }




        #region event handler


        /// <summary>
        /// Clears the cached input and relay lists so they are reloaded in full and then narrowed
        /// to the new panel, fills in that panel's next link number and rebinds the inputs and
        /// relays. The caches are cleared before the controller check, so they are gone even when
        /// it returns early.
        /// </summary>
        protected void cboPanel_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e)
        {
            Session["inputlookup"] = null;
            Session["relaylookup"] = null;

            cboPanel.SelectedItemIndex = cboPanel.SelectedItemIndex;

            if (_controller.bc == null)
                return;

            int intPanelID = int.MinValue;

            // The body runs only when the pager settings exist; a failed parse leaves intPanelID
            // at 0 because TryParse writes 0 on failure.
            if (cboPanel.PagerSettings != null)
            {
                int.TryParse(cboPanel.SelectedValue.ToString(), out intPanelID);

                spLinkNo.Text = _controller.GetNextPrimary(intPanelID).ToString();
                _controller.PnlRef = intPanelID;

                LoadInputAndRelaysForSelectedPanel(intPanelID, _controller.bc);
            }
        }

        /// <summary>
        /// Prepares a cached lookup without binding the dropdown: it takes the table from session
        /// or loads it by lookUpName, translates DisplayMember from the List column, applies qWhere
        /// as a RowFilter and caches the filtered copy under the same key as a DataTable. Because
        /// the copy replaces the cached table, a second call filters the already narrowed rows,
        /// which is why callers clear the key before changing panel.
        /// </summary>
        private void configComboEditor(WebDropDown wCbo, string caObjID, string qName, string qWhere, string lookUpName)
        {
            DataTable dt = new DataTable();

            if (Session[lookUpName] == null)
                dt = _controller.DelayLookup_DataSet(lookUpName).Tables[0];
            else
                dt = (DataTable)Session[lookUpName];

            // fill combo
            VelriRex.Languages.LanguageLoader.TranslateTable(dt, "List", "DisplayMember");

            DataView dv = dt.DefaultView;
            // RowFilter changes the table's shared DefaultView; ToTable copies only the rows that
            // pass it.
            dv.RowFilter = qWhere;
            Session[lookUpName] = dv.ToTable();
        }

        /// <summary>
        /// Filters the input and relay lookups to the given panel and panel 0, then binds the five
        /// input dropdowns to the input list and all fifteen On, Off and Track dropdowns to the one
        /// relay list, each to its own column in the main table and its text column from
        /// linklookupjoin1.
        /// </summary>
        private void LoadInputAndRelaysForSelectedPanel(int panelID, BusinessLayerClass bc)
        {
            string table = bc.WriteData.MainTable;

            // the case for panel 0
            // input
            string inputRelayWhere = string.Format("PnlRef={0} OR PnlRef=0", panelID);

            configComboEditor(cmbInput1, "Input.caObjectID", "Input", inputRelayWhere, "inputlookup");
            // Read back after configComboEditor, which has just replaced the cache with the
            // filtered rows.
            DataTable dt = (DataTable)Session["inputlookup"];

            SetDropDownPagingSetting(cmbInput1);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Inp1", cmbInput1,
                table, "linklookupjoin1", "Inp1Text");

            cmbInput1.EnablePaging = cmbInput1.PageCount > 1;

            SetDropDownPagingSetting(cmbInput2);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Inp2", cmbInput2,
                table, "linklookupjoin1", "Inp2Text");

            cmbInput2.EnablePaging = cmbInput2.PageCount > 1;

            SetDropDownPagingSetting(cmbInput3);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Inp3", cmbInput3,
                table, "linklookupjoin1", "Inp3Text");

            cmbInput3.EnablePaging = cmbInput3.PageCount > 1;

            SetDropDownPagingSetting(cmbInput4);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Inp4", cmbInput4,
                table, "linklookupjoin1", "Inp4Text");

            cmbInput4.EnablePaging = cmbInput4.PageCount > 1;

            SetDropDownPagingSetting(cmbInput5);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Inp5", cmbInput5,
                table, "linklookupjoin1", "Inp5Text");

            cmbInput5.EnablePaging = cmbInput5.PageCount > 1;


            // relay on
            configComboEditor(cmbOn1, "Relay.caObjectID", "Relay", inputRelayWhere, "relaylookup");

            // The relay list is filtered once here and reused below for the Off and Track
            // dropdowns.
            dt = (DataTable)Session["relaylookup"];

            SetDropDownPagingSetting(cmbOn1);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "On1", cmbOn1,
                table, "linklookupjoin1", "On1Text");

            cmbOn1.EnablePaging = cmbOn1.PageCount > 1;

            SetDropDownPagingSetting(cmbOn2);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "On2", cmbOn2,
                table, "linklookupjoin1", "On2Text");

            cmbOn2.EnablePaging = cmbOn2.PageCount > 1;

            SetDropDownPagingSetting(cmbOn3);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "On3", cmbOn3,
                table, "linklookupjoin1", "On3Text");

            cmbOn3.EnablePaging = cmbOn3.PageCount > 1;

            SetDropDownPagingSetting(cmbOn4);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "On4", cmbOn4,
                table, "linklookupjoin1", "On4Text");

            cmbOn4.EnablePaging = cmbOn4.PageCount > 1;

            SetDropDownPagingSetting(cmbOn5);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "On5", cmbOn5,
                table, "linklookupjoin1", "On5Text");

            cmbOn5.EnablePaging = cmbOn5.PageCount > 1;

            // relay off
            SetDropDownPagingSetting(cmbOff1);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Off1", cmbOff1,
                table, "linklookupjoin1", "Off1Text");

            cmbOff1.EnablePaging = cmbOff1.PageCount > 1;

            SetDropDownPagingSetting(cmbOff2);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Off2", cmbOff2,
                table, "linklookupjoin1", "Off2Text");

            cmbOff2.EnablePaging = cmbOff2.PageCount > 1;

            SetDropDownPagingSetting(cmbOff3);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Off3", cmbOff3,
                table, "linklookupjoin1", "Off3Text");

            cmbOff3.EnablePaging = cmbOff3.PageCount > 1;

            SetDropDownPagingSetting(cmbOff4);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Off4", cmbOff4,
                table, "linklookupjoin1", "Off4Text");

            cmbOff4.EnablePaging = cmbOff4.PageCount > 1;

            SetDropDownPagingSetting(cmbOff5);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Off5", cmbOff5,
                table, "linklookupjoin1", "Off5Text");

            cmbOff5.EnablePaging = cmbOff5.PageCount > 1;

            // relay track
            SetDropDownPagingSetting(cmbTrack1);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Trk1", cmbTrack1,
                table, "linklookupjoin1", "Trk1Text");

            cmbTrack1.EnablePaging = cmbTrack1.PageCount > 1;

            SetDropDownPagingSetting(cmbTrack2);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Trk2", cmbTrack2,
                table, "linklookupjoin1", "Trk2Text");

            cmbTrack2.EnablePaging = cmbTrack2.PageCount > 1;

            SetDropDownPagingSetting(cmbTrack3);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Trk3", cmbTrack3,
                table, "linklookupjoin1", "Trk3Text");

            cmbTrack3.EnablePaging = cmbTrack3.PageCount > 1;

            SetDropDownPagingSetting(cmbTrack4);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Trk4", cmbTrack4,
                table, "linklookupjoin1", "Trk4Text");

            cmbTrack4.EnablePaging = cmbTrack4.PageCount > 1;

            SetDropDownPagingSetting(cmbTrack5);
            DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "Trk5", cmbTrack5,
                table, "linklookupjoin1", "Trk5Text");

            cmbTrack5.EnablePaging = cmbTrack5.PageCount > 1;
        }



        #endregion



        /// <summary>
        /// Copies controls into the write row, resolves the remote link and stops before saving
        /// when CheckScheduleAssignedCount returns true. A failed save shows the controller's error
        /// and keeps the user on the page. After a good save, a new link is added to the checked
        /// partitions, stopping with a message if that fails while the record stays saved; an
        /// existing link has its partitions updated against the ids loaded at bind time.
        /// </summary>
        protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
        {
            // _controller is null when SetUpData found no controller in session.
            if (_controller == null)
                return;

            BusinessLayerDataClass writeData = _controller.bc.WriteData;
            string errMsg = null;
            BindDataFromControls(writeData);
            SaveLinkToRemoteLink();

            if (_controller.CheckScheduleAssignedCount(_controller.PnlRef))
            {
                ShowMessage(LanguageLoader.GetText(LanguageData.AccessGroupsView_Sch_Confi_More_Then));
                return;
            }

            // SaveChanges signals failure by returning false and filling errMsg through ref.
            if (_controller.SaveChanges(writeData,  ref errMsg))
            {
                string errorMessage = string.Empty;
                var partitionNoIds = GetCheckedPartitionIDs(cboPartitionGroup);
                if (AddingNew)
                {
                    errorMessage = Obmelor.Web.Controllers.BaseController.AddToPartition(Controller.CurrentObjectId, partitionNoIds);
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        ShowMessage(errorMessage);
                        return;
                    }
                }
                else
                    Obmelor.Web.Controllers.BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, partitionNoIds, Controller.LoadedCheckedPartitionIds);

                // Sessions are cleared only after full success, so a failed save or partition
                // error keeps the cached controller and lookups for the next postback.
                clearSessions();
                this.Session["IU"] = true;
                Response.Redirect("LinksBrowser.aspx");
            }
            else
                ShowMessage(errMsg);

        }

        /// <summary>
        /// Drops the cached state and reloads the same URL, query string included, so the next
        /// request is a first request that rebuilds the controller for the stored record or a new
        /// device.
        /// </summary>
        protected void editorToolbar_OnCancel(object sender, EventArgs e)
        {
            clearSessions();
            this.Page.Response.Redirect(this.Page.Request.Url.ToString());
        }


        #region private



        /// <summary>
        /// Writes every control into the first row of the main table. Text boxes, check boxes and
        /// spin editors are always written; a dropdown is written only when it has a selected item,
        /// so an empty dropdown keeps the value already in the row. UTCOffset is stamped from
        /// MiscUtils on each save.
        /// </summary>
        protected void BindDataFromControls(BusinessLayerDataClass writeData)
        {
            string table = writeData.MainTable;

            writeData.Data.Tables[table].Rows[0]["LinkName"] = txtLinkName.Text;

            if (cboPanel.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["PnlRef"] = cboPanel.SelectedValue;
            writeData.Data.Tables[table].Rows[0]["ProgNo"] = spLinkNo.Value;
            if (cmbEnableSchedule.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Etz"] = cmbEnableSchedule.SelectedValue;
            writeData.Data.Tables[table].Rows[0]["Enabled"] = chkEnabled.Checked;
            writeData.Data.Tables[table].Rows[0]["RptXact"] = chkReportActivity.Checked;
            writeData.Data.Tables[table].Rows[0]["RespReq"] = chkAlertRequireResponse.Checked;
            writeData.Data.Tables[table].Rows[0]["DialUp"] = chkDialUpOnActivation.Checked;
            writeData.Data.Tables[table].Rows[0]["Priority"] = spAlertPriority.Value;
            if (cmbManualPrivilege.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["ManualPriv"] = cmbManualPrivilege.SelectedValue;

            if (cmbInput1.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Inp1"] = cmbInput1.SelectedValue;
            if (cmbInput2.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Inp2"] = cmbInput2.SelectedValue;
            if (cmbInput3.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Inp3"] = cmbInput3.SelectedValue;
            if (cmbInput4.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Inp4"] = cmbInput4.SelectedValue;
            if (cmbInput5.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Inp5"] = cmbInput5.SelectedValue;

            if (cmbTrackSchedule.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["TrkTz"] = cmbTrackSchedule.SelectedValue;

            if (cmbOn1.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["On1"] = cmbOn1.SelectedValue;
            if (cmbOn2.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["On2"] = cmbOn2.SelectedValue;
            if (cmbOn3.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["On3"] = cmbOn3.SelectedValue;
            if (cmbOn4.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["On4"] = cmbOn4.SelectedValue;
            if (cmbOn5.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["On5"] = cmbOn5.SelectedValue;
            if (cmbOff1.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Off1"] = cmbOff1.SelectedValue;
            if (cmbOff2.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Off2"] = cmbOff2.SelectedValue;
            if (cmbOff3.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Off3"] = cmbOff3.SelectedValue;
            if (cmbOff4.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Off4"] = cmbOff4.SelectedValue;
            if (cmbOff5.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Off5"] = cmbOff5.SelectedValue;
            if (cmbTrack1.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Trk1"] = cmbTrack1.SelectedValue;
            if (cmbTrack2.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Trk2"] = cmbTrack2.SelectedValue;
            if (cmbTrack3.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Trk3"] = cmbTrack3.SelectedValue;
            if (cmbTrack4.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Trk4"] = cmbTrack4.SelectedValue;
            if (cmbTrack5.SelectedItem != null)
                writeData.Data.Tables[table].Rows[0]["Trk5"] = cmbTrack5.SelectedValue;

            writeData.Data.Tables[table].Rows[0]["Location"] = txtLocation.Text;
            writeData.Data.Tables[table].Rows[0]["Remarks"] = txtRemarks.Text;

            writeData.Data.Tables[table].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset; 
        }




        #region private - Display Facility Map
        /// <summary>
        /// Shows the facility map holding this link, using the selected panel and link number, then
        /// fills the map name and description from the first row of FacilityMapDS. Nothing runs
        /// without a selected panel, and the text boxes stay unchanged when no map row comes back.
        /// </summary>
        private void DisplayFacilityMap()
        {
            if (string.IsNullOrEmpty(cboPanel.SelectedValue)) return;
            // The device type is passed as the literal 3 rather than ScreenDeviceType.
            int linkDeviceType = 3;
            // Convert.ToInt32 throws if the selected value or the spin value is not numeric.
            int panelId = Convert.ToInt32(cboPanel.SelectedValue);
            int deviceNo = Convert.ToInt32(spLinkNo.Value);

            ShowFacilityMapImageWithDevice(linkDeviceType, panelId, deviceNo, map_cell_image);
            DataSet ds = FacilityMapDS;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                txtFacilityMap.Text = Convert.ToString(ds.Tables[0].Rows[0]["MapName"]);
                txtMapDescription.Text = Convert.ToString(ds.Tables[0].Rows[0]["MapDescription"]);
            }

        }

        #endregion

        #region clear sessions
        /// <summary>
        /// clears all the session arrays
        /// </summary>
        private void clearSessions()
        {
            // Removing "Controller" makes SetUpData redirect to login on any later postback of
            // this page until a new first request creates a fresh controller.
            Session.Remove("panellookup");
            Session.Remove("mtimezonlookup");
            Session.Remove("inputlookup");
            Session.Remove("relaylookup");
            Session.Remove("Controller");
        }
        #endregion

        #region static data
        /// <summary>
        /// Builds a row captioned "None" with relay number 0 and inserts it at index 0 so it is
        /// listed first; the table must have every column named here or the assignments throw.
        /// </summary>
        private void AddNoneRowIntoDataTable(DataTable dt)
        {
            DataRow drNone = dt.NewRow();
            drNone["Column1"] = 1;
            drNone["Column2"] = new Guid();
            drNone["Relayname"] = "None";
            drNone["RelNo"] = 0;
            drNone["Column4"] = DateTime.Now;
            drNone["Column5"] = "";
            drNone["Column6"] = 1;
            drNone["rownum"] = 0;
            dt.Rows.InsertAt(drNone, 0);
        }
        #endregion 

        #region
        /// <summary>
        /// Screen key shared by field security and the screen-wide lookup in GetSecurityLevel.
        /// </summary>
        private static string SecreenName
        {
            get { return "Links"; }
        }
        /// <summary>
        /// Pairs each label with its control under the same key so both receive the same level, and
        /// keeps the object in ViewState, where Page_Load and SetDataBindings read it.
        /// </summary>
        private void SetSecurityKeys()
        {
            FieldSecurity fieldSecurity = new FieldSecurity();
            fieldSecurity.ScreenKey = SecreenName;

            fieldSecurity.SetSecurityKey(lblLinkID, "Prog#:");
            fieldSecurity.SetSecurityKey(spLinkNo, "Prog#:");
            fieldSecurity.SetSecurityKey(lblPanel, "Panel Name");
            fieldSecurity.SetSecurityKey(cboPanel, "Panel Name");
            fieldSecurity.SetSecurityKey(lblName, "Device Name");
            fieldSecurity.SetSecurityKey(txtLinkName, "Device Name");
            fieldSecurity.SetSecurityKey(lblEnableSchedule, "Enable Schedule");
            fieldSecurity.SetSecurityKey(cmbEnableSchedule, "Enable Schedule");
            fieldSecurity.SetSecurityKey(grpChild, "Link Alert Settings");
            fieldSecurity.SetSecurityKey(chkEnabled, "Enabled");
            fieldSecurity.SetSecurityKey(chkReportActivity, "Report Activity");
            fieldSecurity.SetSecurityKey(chkAlertRequireResponse, "Alert Requires Response");
            fieldSecurity.SetSecurityKey(chkDialUpOnActivation, "Dialup On Activation");
            fieldSecurity.SetSecurityKey(lblAlertPriority, "Alert Priority");
            fieldSecurity.SetSecurityKey(spAlertPriority, "Alert Priority");
            fieldSecurity.SetSecurityKey(lblManualPrivilege, "Manual Control Privilege");
            fieldSecurity.SetSecurityKey(cmbManualPrivilege, "Manual Control Privilege");
            fieldSecurity.SetSecurityKey(lblLinkToRemoteLink, "Link to Remote Link Prog");
            fieldSecurity.SetSecurityKey(cmbLinkToRemoteLink, "Link to Remote Link Prog");
            fieldSecurity.SetSecurityKey(lblTrackSchedule, "Track Schedule");
            fieldSecurity.SetSecurityKey(cmbTrackSchedule, "Track Schedule");
            fieldSecurity.SetSecurityKey(grpInputs, "Inputs");     
            fieldSecurity.SetSecurityKey(grpOn, "On"); 
            fieldSecurity.SetSecurityKey(grpOff, "Off");
            fieldSecurity.SetSecurityKey(grpTrack, "Track");
            fieldSecurity.SetSecurityKey(lblLocation, "Location");
            fieldSecurity.SetSecurityKey(txtLocation, "Location");
            fieldSecurity.SetSecurityKey(lblRemarks, "Remarks");
            fieldSecurity.SetSecurityKey(txtRemarks, "Remarks");

            // The map name box and its label share one key, as do the description pair below.
            fieldSecurity.SetSecurityKey(txtFacilityMap, "Facility Map for This Device");
            fieldSecurity.SetSecurityKey(lblMapName, "Facility Map for This Device");

            fieldSecurity.SetSecurityKey(lblMapDescription, "Map Description");
            fieldSecurity.SetSecurityKey(txtMapDescription, "Map Description");
            fieldSecurity.SetSecurityKey(lblPartitionGroup, "Partition Groups");
            fieldSecurity.SetSecurityKey(cboPartitionGroup, "Partition Groups");
            this.ViewState["fieldSecurity"] = fieldSecurity;
        }

        /// <summary>
        /// Starts from the screen-wide level for Links; when an object id is given and
        /// GetRestrictionLevel reports above 0 for it, SecurityExceptionLevel replaces it. A Guid
        /// turned into text, as Page_Load passes it, is never empty, so the restriction check
        /// always runs there.
        /// </summary>
        private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
        {
            int securityLevel = GetSecurityLevel(SecreenName);

            if (!string.IsNullOrEmpty(caObjectId))
            {
                int restrictionLevel = GetRestrictionLevel(screenDeviceType, caObjectId);

                if (restrictionLevel > 0)
                    securityLevel = SecurityExceptionLevel;
            }
            return securityLevel;
        }
        #endregion

        #endregion
    }
}
