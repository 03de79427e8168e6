/*
 * Binds the personnel edit view's controls to the Person and Badge tables of the write data set,
 * then sets visibility, lookups, tab selection and helper state from system settings and the first
 * Badge row. SetDataBindings drives the work: it adds the bindings, then calls helpers that fill
 * the gender and elevator door lookups, unpack the Features bitmask into eight checkboxes, show
 * the last valid access and start a blinking warning when the badge spans several time zones.
 * GetFeatures is the inverse of SetFeatures and writes the checkbox states back into the Badge
 * row. HideColumns fixes which grid columns show and in what order.
 */
using Infragistics.Win.UltraWinEditors;using System.Data;using VelriRex.BL.ClientDataHandler;using VelriRex.Plugin.Common;using VelriRex.Plugin.ControlLibrary;using System.Windows.Forms;using Telratix.Common;using System.Drawing;using System.Collections.Generic;using VelriRex.KnownObjects;using System;using VelriRex.Logging;using VelriRex.Languages;using Infragistics.Win.UltraWinGrid;using System.ComponentModel;using System.Text;using Infragistics.Shared;using CardAccess.Settings;using System.Configuration;using System.Drawing.Printing;

namespace VelriRex.Personnel
{
  public partial class PersonnelView : PluginGridNoNameTabBase
  {
    protected override void SetDataBindings()
    {
      var data = bc.WriteData.Data;
      // WinForms rejects a second binding to the same control property, so existing bindings must
      // be gone before the Add calls below run again for another record.
      PluginBase.ClearAllBindings(this);

    // With no tables the whole binding block is skipped, but everything after it still runs.
    if (data.Tables.Count > 0) {
	    ((System.Windows.Forms.Control) btnPhoneBadgeEmail).Visible = false;

			// Runs before the activation and expiration date editors are bound further down.
			ConvertBadgeActExpUTC(data, false);
			// A "Table.Column" member on a DataSet makes all controls bound to the same table
			// share one currency manager, so they all show the same row.
			txtFirstName.DataBindings.Add(new Binding("Text", data, "Person.FrstName"));
      txtLastName.DataBindings.Add(new Binding("Text", data, "Person.LastName"));
      txtMiddleName.DataBindings.Add(new Binding("Text", data, "Person.MiddleName"));
      txtBadgeNumber.DataBindings.Add(new Binding("Text", data, "Badge.Badge"));
			txtPiviData.DataBindings.Add(new Binding("Text", data, "Badge.PIVI"));
			// txtBadgeCredential and txtBadgeNumber both bind Badge.Badge, so an edit in one
			// appears in the other. txtMiddleName and txtMiddleNamePersonal share
			// Person.MiddleName in the same way.
			txtBadgeCredential.DataBindings.Add(new Binding("Text", data, "Badge.Badge"));
			txtSocSecNum.DataBindings.Add(new Binding("Text", data, "Person.SSN"));
      txtPhone.DataBindings.Add(new Binding("Text", data, "Person.ContPhone"));
      txtPhoneExt.DataBindings.Add(new Binding("Text", data, "Person.Phone"));
      txtVehicleMake.DataBindings.Add(new Binding("Text", data, "Person.Vehicle"));
      txtLicensePlate.DataBindings.Add(new Binding("Text", data, "Person.License"));
      txtRemarks.DataBindings.Add(new Binding("Text", data, "Person.Remarks"));
      txtMiddleNamePersonal.DataBindings.Add(new Binding("Text", data, "Person.MiddleName"));
      deDateofBirth.DataBindings.Add(new Binding("Value", data, "Person.DateOfBirth"));
      cboTELRATIXPermissions.DataBindings.Add(new Binding("Value", data, "Badge.TELRATIXPermissionId"));
      cboCompanyID.DataBindings.Add(new Binding("Value", data, "Person.CompanyID"));
	    cboDepartment.DataBindings.Add(new Binding("Value", data, "Person.DeptId"));
      cboLocation.DataBindings.Add(new Binding("Value", data, "Person.LocationId"));
      cboSupervisor.DataBindings.Add(new Binding("Value", data, "Person.SupervisorID"));
      cboGender.DataBindings.Add(new Binding("Value", data, "Person.Gender"));

      PluginBase.SetupControls(tpGeneral, bc, data.Tables[bc.WriteData.MainTable].TableName, new EventHandler(CallValidateControl));
      PluginBase.SetupControls(tpPersonal, bc, data.Tables[bc.WriteData.MainTable].TableName, new EventHandler(CallValidateControl));
      // The binding member comes from CheckForNull with the write field list, not from a fixed
      // "Badge.Column" path.
      seFacility.DataBindings.Add(new Binding("Value", data, CheckForNull(data.Tables["Badge"], "Facility", bc.WriteData.FieldList)));
	    txtSiteNo.DataBindings.Add(new Binding("Value", data, "Badge.SiteNo"));
      txtEmbossedID.DataBindings.Add(new Binding("Text", data, "Badge.Embossed"));
	    txtOrgId.DataBindings.Add(new Binding("Text", data, "Badge.OrgId"));
      seReIssue.DataBindings.Add(new Binding("Value", data, CheckForNull(data.Tables["Badge"], "Issue", bc.WriteData.FieldList)));
			// seReIssue and sePIVReIssue both bind the same Issue column.
			sePIVReIssue.DataBindings.Add(new Binding("Value", data, CheckForNull(data.Tables["Badge"], "Issue", bc.WriteData.FieldList)));
			seCredentialSeries.DataBindings.Add(new Binding("Value", data, CheckForNull(data.Tables["Badge"], "Series", bc.WriteData.FieldList)));
			txtPINCode.DataBindings.Add(new Binding("Value", data, "Badge.Pin"));
			txtAgencyCode.DataBindings.Add(new Binding("Value", data, "Badge.AgencyCode"));
			seAccessTime.DataBindings.Add(new Binding("Value", data, CheckForNull(data.Tables["Badge"], "AccessTime", bc.WriteData.FieldList)));
      seBadgeUseLimit.DataBindings.Add(new Binding("Value", data, CheckForNull(data.Tables["Badge"], "UseCount", bc.WriteData.FieldList)));
      cboHolidayCalendar.DataBindings.Add(new Binding("Value", data, "Badge.HolidayCalendar"));
      cboPersOrg.DataBindings.Add(new Binding("Value", data, "Badge.OrgAssoc"));
      cboOrgCategory.DataBindings.Add(new Binding("Value", data, "Badge.OrgCategory"));
      deActivationDate.DataBindings.Add(new Binding("Value", data, "Badge.ActvDate"));
      deExpirationDate.DataBindings.Add(new Binding("Value", data, "Badge.ExprDate"));
			// Only the Enabled and ExcludeFromPrivacyMode bindings are added while InLoadingData
			// is true. The remaining checkboxes are bound after it is reset.
			InLoadingData = true;
      // Checkbox members come from CheckForBooleanNull with the static GUI field list, unlike the
      // spin editors, which use the write field list.
      chkEnabled.DataBindings.Add(new Binding("Checked", data, CheckForBooleanNull(data.Tables["Badge"], "Enabled", bc.StaticData.GuiFieldList)));
      chkExcludeFromPrivacyMode.DataBindings.Add(new Binding("Checked", data, CheckForBooleanNull(data.Tables["Person"], "ExcludeFromPrivacyMode", bc.StaticData.GuiFieldList)));
			InLoadingData = false;
			chkTracked.DataBindings.Add(new Binding("Checked", data, CheckForBooleanNull(data.Tables["Badge"], "Track", bc.StaticData.GuiFieldList)));
      chkEscorted.DataBindings.Add(new Binding("Checked", data, CheckForBooleanNull(data.Tables["Badge"], "Escort", bc.StaticData.GuiFieldList)));
      chkStayonPanel.DataBindings.Add(new Binding("Checked", data, CheckForBooleanNull(data.Tables["Badge"], "Resident", bc.StaticData.GuiFieldList)));
      chkInitialDownload.DataBindings.Add(new Binding("Checked", data, CheckForBooleanNull(data.Tables["Badge"], "InitLoad", bc.StaticData.GuiFieldList)));
      chkVehicleTag.DataBindings.Add(new Binding("Checked", data, CheckForBooleanNull(data.Tables["Badge"], "VehicleTag", bc.StaticData.GuiFieldList)));
      chkSupervisor.DataBindings.Add(new Binding("Checked", data, CheckForBooleanNull(data.Tables["Person"], "Supervisor", bc.StaticData.GuiFieldList)));
      SetupCategories();
			chkDurationUse.DataBindings.Add(new Binding("Checked", data, CheckForBooleanNull(data.Tables["Badge"], "DurUse", bc.StaticData.GuiFieldList)));
      chkExemptfromAPBAreaChecking.DataBindings.Add(new Binding("Checked", data, CheckForBooleanNull(data.Tables["Badge"], "MApbExempt", bc.StaticData.GuiFieldList)));
      chkShuntByDesignatedReader.DataBindings.Add(new Binding("Checked", data, CheckForBooleanNull(data.Tables["Badge"], "Shunt", bc.StaticData.GuiFieldList)));
      chkFirstIn.DataBindings.Add(new Binding("Checked", data, CheckForBooleanNull(data.Tables["Badge"], "FirstInControl", bc.StaticData.GuiFieldList)));
      cboInArea.DataBindings.Add(new Binding("Value", data, "Badge.APBArea"));
      cboShuntGroup.DataBindings.Add(new Binding("Value", data, "Badge.ShuntId"));
      deHireDate.DataBindings.Add(new Binding("Value", data, "Badge.SDate"));
      // The door type lookup source is set before cboElevetorDoorType gets its value binding
      // below.
      SetElevetorDoorType();
      seDefaultFloor.DataBindings.Add(new Binding("Value", data, CheckForNull(data.Tables["Badge"], "DefaultFloor", bc.WriteData.FieldList)));
      cboElevetorDoorType.DataBindings.Add(new Binding("Value", data, "Badge.DoorType"));
      // The feature checkboxes are not data bound, so their state has to be copied back by
      // GetFeatures.
      SetFeatures();
      UpdateAllBindings(this);
      GetApbBits();
      PluginBase.SetupControls(tpGeneral, bc, "Badge", new EventHandler(CallValidateControl));
      PluginBase.SetupControls(tpControl, bc, "Badge", new EventHandler(CallValidateControl));

      // AddingNew is captured here and later decides the facility badge fields, the legacy button,
      // the tab choice and whether txtBadgeNumber is enabled.
      AddingNew = this.InsertMode;

      // Facility Badge Setup
      if (ClientData.FacBadge())
      {
        // Both branches hide the facility badge. Only a new record also clears its two text boxes.
        if (AddingNew)
        {
          this.HideFacBadge();
          txtFacBadgeBadge.Clear();
          txtFacBadgeFacility.Clear();
        }
        else
        {
          this.HideFacBadge();
        }
      }
      // Legacy Button Setup, Only show if greater than 2 access groups (Legacy). Should also not
      // Show on a new record we're creating. 
      SetupLegacyButton();
      // Setup Access Groups Grid.
      SetupAccessGroupsGrid();

			SetLastValidAccess();
      // AccessGroupDataSet is reset before SetDedicatedAccess. BindToAccessGroupName binds nothing
      // unless that set holds data, so a set left over from a previous record is not reused.
      AccessGroupDataSet = null;
      CheckDedicatedAG = null;
      if (SetDedicatedAccess())
      {
        BindToAccessGroupName();
      }

      SetupCustomFields();
      caGrid.FormatDate("LastUpdated");
			
			IntPersPIVToHex();
			ResetChangesMade();
			DisplayDelayedLookups();
      SetGenderLookup();
			ClientData.LoadSystemSettings();
			// UsePIV is a bit set. The value 4 enables PIVI and the values 1 or 2 enable PIV. For
			// example, 5 gives isPIVI and isPIV both true, while 4 gives PIVI only.
			isPIVI = (ClientData.UsePIV() & 4) == 4;
			isPIV = (ClientData.UsePIV() & 3) != 0;
			cboTELRATIXPermissions.Visible = ClientData.UseTELRATIXPermissions();
			lblTELRATIXPermissions.Visible = cboTELRATIXPermissions.Visible;

			GetPhoto();
      
      SetShuntingRadioButtons();
			// With no Badge row, badgeType keeps whatever value it already had.
			if (bc.WriteData.Data.Tables["Badge"].Rows.Count > 0)
			{
				// A visible PIV tab plus a nonzero AgencyCode disables seFacility. The final tab
				// is chosen after SetupPIVandPIVI below.
				if (tsPIV.Tab.Visible && MiscUtils.CheckIntNull("AgencyCode", bc.WriteData.Data.Tables["Badge"].Rows[0]) != 0)
				{
					tcBadge.SelectedTab = tcBadge.Tabs[1];
          seFacility.Enabled = false;
				}
        badgeType = MiscUtils.CheckIntNull("BadgeType", bc.WriteData.Data.Tables["Badge"].Rows[0]);
			}
      SetupPIVandPIVI();

      // Existing records pick the PIVI tab for type 2 and the PIV tab for type 1, but only if that
      // mode is enabled. New records always get tab 0. For example, badgeType 2 with UsePIV 1
      // falls through to tab 0.
      if (badgeType == 2 && isPIVI && !AddingNew)
			{
				tcBadge.SelectedTab = tcBadge.Tabs[2];
			}
			else if (badgeType == 1 && isPIV && !AddingNew)
			{
				tcBadge.SelectedTab = tcBadge.Tabs[1];
			}
			else
			{
				tcBadge.SelectedTab = tcBadge.Tabs[0];
			}
    }
    // Runs even when the data set has no tables, using the current value of shuntEnableDisable.
    SetShuntingRadioButtonsEnableDisable(shuntEnableDisable);
    // The chained assignment clears both verification flags.
    pinNotVerified = ssnNotVerified = false;
    SetupEdit(true);
    txtPiviData.MaxLength = 32;
    base.SetDataBindings();
    // The supervisor lookup query is given the current operator's id as a parameter.
    QueryParamList p = new QueryParamList();
    p.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
    cboSupervisor.ParamList = p;
    BadgeFormats = ClientData.GetBadgeFormats();
    SetWaringMsgFroDiffTimeZone();
    // For existing records only, a type 3 badge has its number locked. For new records the Enabled
    // state is left as it was.
    if (!AddingNew)
			txtBadgeNumber.Enabled = (badgeType != 3);
    }

    /// <summary>
    /// Flips the label between black and red on each tick, so at the 500 ms interval one full blink
    /// takes a second. Any colour other than black turns black.
    /// </summary>
    void timerDiffTZWaring_Tick(object sender, EventArgs e)
    {
      if (lblDifferentTimeZoneWarningMsg.ForeColor == Color.Black)
        lblDifferentTimeZoneWarningMsg.ForeColor = Color.Red;
      else
        lblDifferentTimeZoneWarningMsg.ForeColor = Color.Black;
    }

    /// <summary>
    /// The timer and its Tick handler are created only on the first call, so calling again does not
    /// stack handlers.
    /// </summary>
    void SetWaringMsgFroDiffTimeZone()
    {
      if (timerDiffTZWaring == null)
      {
        timerDiffTZWaring = new Timer() {Interval = 500, Enabled = false};
        timerDiffTZWaring.Tick += new EventHandler(timerDiffTZWaring_Tick);
      }

      // The warning starts hidden and stopped, so it stays off when the query returns no data.
      pnlDifferentTimeZoneWarningMsg.Visible = timerDiffTZWaring.Enabled = false;

      QueryParamList sp = new QueryParamList();
      sp.AddParam("Badge", DbType.Int64, this.Badge);
      sp.AddParam("Facility", DbType.Int32, this.Facility);      
      DataSet resultSet = ClientData.GetResultSet("getZonesByBadge", sp);
      if (MiscUtils.GotData(resultSet))
      {
        // The warning shows and blinks only when the badge yields more than one zone row. A single
        // row turns it off.
        pnlDifferentTimeZoneWarningMsg.Visible = timerDiffTZWaring.Enabled = resultSet.Tables[0].Rows.Count > 1;
        lblDifferentTimeZoneWarningMsg.Text = LanguageLoader.GetText("PersonnelView_DifferentTimeZoneWarningMsg");
      }      
    }

    private void SetFeatures()
    {
      if (bc.WriteData.Data.Tables["Badge"].Rows.Count > 0)
      {
        int features = (int)MiscUtils.CheckIntNull("Features", bc.WriteData.Data.Tables["Badge"].Rows[0]);
				// Each checkbox reflects one bit of the low byte. For example, features = 5 checks
				// Feature1 and Feature3.
				chkFeature1.Checked = (features & 1) == 1;
        chkFeature2.Checked = (features & 2) == 2;
        chkFeature3.Checked = (features & 4) == 4;
        chkFeature4.Checked = (features & 8) == 8;
        chkFeature5.Checked = (features & 16) == 16;
        chkFeature6.Checked = (features & 32) == 32;
        chkFeature7.Checked = (features & 64) == 64;
        chkFeature8.Checked = (features & 128) == 128;
      }
    }

    /// <summary>
    /// Rebuilds Features from the eight checkboxes and overwrites the stored value, so bits above
    /// 128 are not carried over. For example, Feature2 and Feature4 checked gives 2 + 8 = 10. It
    /// needs a Badge row at index 0.
    /// </summary>
    private void GetFeatures()
    {
      int features = 0;
      int[] mask = { 1, 2, 4, 8, 16, 32, 64, 128 };
      for (int ndx = 0; ndx < 8; ndx++)
      {
        // The string indexer searches only the direct children of gbFeatures. A checkbox that is
        // not found adds nothing.
        var ctrl = gbFeatures.Controls["chkFeature" + (ndx + 1)] as UltraCheckEditor;
        if (ctrl != null && ctrl.Checked)
        {
          features += mask[ndx];
        }
      }
      bc.WriteData.Data.Tables["Badge"].Rows[0]["Features"] = features;
    }

    private void SetGenderLookup()
    {
    DataTable table = CommonUtils.GetCachedResultSet("genderlist");
      // The combo source is replaced only when the cached list has rows. Otherwise it keeps its
      // previous source.
      if (table != null && table.Rows.Count > 0)
      {
        // The cached table is passed through TranslateTable before it is bound, so the display
        // text follows the current language.
        LanguageLoader.TranslateTable(table, "List", "DisplayMember");
        cboGender.DataSource = table;
        cboGender.DisplayMember = "DisplayMember";
        cboGender.ValueMember = "ValueMember";
      }
    }

    private void SetElevetorDoorType()
    {
      DataTable dt = CommonUtils.GetCachedResultSet("ElevetorDoorType");
      if (dt != null && dt.Rows.Count > 0)
      {
        LanguageLoader.TranslateTable(dt, "List", "DisplayMember");
        cboElevetorDoorType.DataSource = dt;
        cboElevetorDoorType.DisplayMember = "DisplayMember";
        cboElevetorDoorType.ValueMember = "ValueMember";
      }
    }


    /// <summary>
    /// Both shunting radio buttons always share one enabled state.
    /// </summary>
    private void SetShuntingRadioButtonsEnableDisable(bool enableDesable)
    {
      this.rbInactive.Enabled = enableDesable;
      this.rbShunting.Enabled = enableDesable;
    }

    private void BindToAccessGroupName()
    {
      DataSet accessGroupName = this.AccessGroupDataSet;
      if (MiscUtils.GotData(accessGroupName))
      {
        // Cleared first so that rebinding Text for another record does not add a second binding.
        this.txtAccessGroupName.DataBindings.Clear();
        this.txtAccessGroupName.DataBindings.Add(new Binding("Text", accessGroupName, accessGroupName.Tables[0].TableName + ".Description"));
      }
    }

    private void SetupLegacyButton()
    {	// Only show if greater than 2 access groups (Legacy). Should also not Show on a new record we're creating. 
			// For example, MaxAccessGroups of 2 hides the button even for an existing record.
			btnLegacyCheck.Visible = !AddingNew && ClientData.MaxAccessGroups() > 2;
		}

		/// <summary>
		/// Hides the key and name columns, then places seven columns in positions 0 through 6 of
		/// caGrid.
		/// </summary>
		protected override void HideColumns()
		{
			this.HideColumn("PersonId");
			this.HideColumn("Badge");
			this.HideColumn("aGroupNo");
			this.HideColumn("caObjectId");
			this.HideColumn("Last Name");
			this.HideColumn("First Name");
			this.HideColumn("UTCOffset");
			this.HideColumn("Supervisor");

			this.ShowCol("Facility", 0, "String", this.caGrid);
			this.ShowCol("Badge No", 1, "String", this.caGrid);
			this.ShowCol("Enabled", 2, "String", this.caGrid);
			this.ShowCol("Activation Date", 3, "String", this.caGrid);
			this.ShowCol("Expiration Date", 4, "String", this.caGrid);
			this.ShowCol("Last Edit", 5, "String", this.caGrid);
			this.ShowCol("PIVI", 6, "String", this.caGrid);
		}

		private void SetLastValidAccess()
		{
			// Only the first row is used. A missing or empty table clears the displayed text.
			DataTable dt = bc.StaticData.Data.Tables["lastvalidaccess1"];
			if (dt != null && dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				if (dr != null)
				{
					// LVDate is shifted by GetUTCOffset minutes before it is formatted.
					var lvTime = Convert.ToDateTime(dr["LVDate"]);
					// Joins four parts with double spaces: the label text, the access Description,
					// the "on" text and the formatted time.
					string lastValAccessString = String.Format("{0}  {1}  {2}  {3}",
						LanguageLoader.GetText("PersonnelView_LastValidAccess"), dr["Description"].ToString(), LanguageLoader.GetText("String_On"), lvTime.AddMinutes(Telratix.Common.MiscUtils.GetUTCOffset).ToString(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND));
					DisplayUserString(lastValAccessString);
				}
			}
			else
			{
				DisplayUserString("");
			}
		}
  }
}
