/*
 * Binds the input editor's controls to the write dataset and drives its load, cancel and save flow
 * for one input row of a panel. Binding runs in a fixed order: lookups first, then bindings, then
 * per-tab control setup, then device limits once a panel is known. New-generation devices can show
 * the alert delay in minutes. The stored value is then the shown value plus 59, so the spin
 * editor's limit is raised to 119 while saving or cancelling. Category checkboxes are packed into
 * a 16-bit mask, and DVR/PTZ lookups set which recording controls are shown.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.DVR.Base;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Telratix.Common;

#endregion

namespace VelriRex.Configuration
{
  public partial class InputView : PluginGridTabBase
  {

    #region Protected Methods

    /// <summary>
    /// Rebuilds every binding for the current row; it is called on each load, so old bindings are
    /// cleared first to stop duplicates. Business rules reset the seconds selector and the one-time
    /// warning flag before any bound value can fire the delay or reset handlers.
    /// </summary>
    protected override void SetDataBindings()
    {
      SetupBusinessRules();

      DataSet xDataSet = bc.WriteData.Data;

      ClearAllBindings(scMain.Panel2);

      // The DVR and PTZ lookups are loaded before their combos are bound, so the bound values can
      // find matching items.
      SetupDVRLookup();
      SetupPTZLookup();

      /* General */
      txtDeviceName.DataBindings.Add(new Binding("Text", xDataSet, "input.InputName"));
      cboPanel.DataBindings.Add(new Binding("Value", xDataSet, "input.PnlRef"));
      seInputNumber.DataBindings.Add(new Binding("Value", xDataSet, IsNull("InpNo", bc)));

      cboEnableSchedule.DataBindings.Add(new Binding("Value", xDataSet, "input.InpTz"));
      chkEnabled.DataBindings.Add(new Binding("Checked", xDataSet, BooleanNull("Enabled", bc)));
      chkNormalOpen.DataBindings.Add(new Binding("Checked", xDataSet, BooleanNull("NormOpen", bc)));
      chkSupervised.DataBindings.Add(new Binding("Checked", xDataSet, BooleanNull("Supervised", bc)));
      chkActivateConsole.DataBindings.Add(new Binding("Checked", xDataSet, BooleanNull("ConRelay", bc)));
      chkDialuponAbnormal.DataBindings.Add(new Binding("Checked", xDataSet, BooleanNull("AbnormDial", bc)));
      chkDialuponNormal.DataBindings.Add(new Binding("Checked", xDataSet, BooleanNull("NormDial", bc)));
      chkNoAlertReporting.DataBindings.Add(new Binding("Checked", xDataSet, BooleanNull("NoXact", bc)));
      chkResponseRequired.DataBindings.Add(new Binding("Checked", xDataSet, BooleanNull("RespReq", bc)));
      chkFireCutout.DataBindings.Add(new Binding("Checked", xDataSet, BooleanNull("FireCutout", bc)));
      seAlertDelayTime.DataBindings.Add(new Binding("Value", xDataSet, IsNull("InpDelay", bc)));
      seAlertResetTime.DataBindings.Add(new Binding("Value", xDataSet, IsNull("InpReset", bc)));
      seAlertPriority.DataBindings.Add(new Binding("Value", xDataSet, IsNull("Priority", bc)));
      seRepeatIntervalLimit.DataBindings.Add(new Binding("Value", xDataSet, IsNull("AlertLimit", bc)));
      cboLimitBySchedule.DataBindings.Add(new Binding("Value", xDataSet, "input.LimitSchedule"));

      SetupControls(tpGeneral, bc, xDataSet.Tables[bc.WriteData.MainTable].TableName, new System.EventHandler(CallValidateControl));
      SetupControls(pnlTop, bc, xDataSet.Tables[bc.WriteData.MainTable].TableName, new System.EventHandler(CallValidateControl));

      // this stuff is inserted here because when the lookups are deferred 
      // the dropdowns have no datasource at this stage
      seAlertDelayTime.MaxValue = 60;

      /* DVR Info */
      cboDVRServerName.DataBindings.Add(new Binding("Value", xDataSet, "Input.DvrServerID"));
      cboCamera.DataBindings.Add(new Binding("Value", xDataSet, "Input.DvrCameraID"));
      cboPresetNumber.DataBindings.Add(new Binding("Value", xDataSet, "Input.PTZPresetNo"));
      cboEventType.DataBindings.Add(new Binding("Value", xDataSet, "Input.VideoEventType"));

      sePreEventTime.DataBindings.Add(new Binding("Value", xDataSet, CheckForNull(xDataSet.Tables["Input"], "VideoStartTime", bc.WriteData.FieldList)));
      sePostEventTime.DataBindings.Add(new Binding("Value", xDataSet, CheckForNull(xDataSet.Tables["Input"], "VideoEndTime", bc.WriteData.FieldList)));

      seRecordTime.DataBindings.Add(new Binding("Value", xDataSet, CheckForNull(xDataSet.Tables["Input"], "NoofSecsToRecord", bc.WriteData.FieldList)));
      chkEnableDVRRecording.DataBindings.Add(new Binding("Checked", xDataSet, CheckForBooleanNull(xDataSet.Tables["Input"], "EnableRecording",
        bc.StaticData.GuiFieldList)));
      chkPTZPresets.DataBindings.Add(new Binding("Checked", xDataSet, CheckForBooleanNull(xDataSet.Tables["Input"], "EnablePTZPreset",
        bc.StaticData.GuiFieldList)));
      cboTimeSchedule.DataBindings.Add(new Binding("Value", xDataSet, "input.RecordingSchedule"));

      SetupControls(tpDVR, bc, xDataSet.Tables[bc.WriteData.MainTable].TableName, new System.EventHandler(CallValidateControl));

      /* Category Counters */
      if (!AddingNew)
      {
        // Reader lookups need a known panel, so this only runs for existing rows; new rows load
        // them after a default panel is chosen further down.
        SetReaderLookup(PnlRef);
        LoadCatReaderDropdown();
      }
      SetupCatCountRadioButtons();

      cboCategorySchedule.DataBindings.Add(new Binding("Value", xDataSet, "Input.CatSchedule"));
      cboCategoryReader.DataBindings.Add(new Binding("Value", xDataSet, "Input.CatReader"));
      InvisibleCategoryHolder.DataBindings.Add(new Binding("Value", xDataSet, "Input.Categories"));

      SetupControls(tpCategoryCounters, bc, xDataSet.Tables[bc.WriteData.MainTable].TableName, new System.EventHandler(CallValidateControl));
     
      DisplayCatCounterDescriptions(PnlRef);
      SetupCategories();

      // The range matches the 16-bit category mask built in SaveCategories, where all sixteen bits
      // set gives 65535.
      InvisibleCategoryHolder.Minimum = 0;
      InvisibleCategoryHolder.Maximum = 65535;

      // Device limits exist only once a panel is set. Without them, SetupNewGeneration and
      // SetAlertDelayTime do nothing because both check DevLimits for null.
      if(PnlRef > 0)
      {
        DevLimits = ClientData.GetDevLimits(PnlRef, GroupType.Input);
        SetupNewGeneration();
      }

      SetAlertDelayTime();
      // InsertMode is cleared once it has been read, so a later call to this method sets AddingNew
      // to false.
      AddingNew = InsertMode;
      if (AddingNew)
      {
        // A new input may pick its own panel and number; for existing rows these keys stay as set
        // elsewhere.
        seInputNumber.ReadOnly = false;
        seInputNumber.Enabled = true;

        cboPanel.ReadOnly = false;
        cboPanel.Enabled = true;

        rbNotUsed.Checked = true;


        InsertMode = false;
      }

      txtLocation.DataBindings.Add(new Binding("Text", xDataSet, "input.Location"));
      txtRemarks.DataBindings.Add(new Binding("Text", xDataSet, "input.Remark"));    //Add binding to "Remarks" field
      UpdateAllBindings(scMain.Panel2);

      SetupControls(tpLocation, bc, xDataSet.Tables[bc.WriteData.MainTable].TableName, new System.EventHandler(CallValidateControl));
      tpRemoteControl.Tab.Visible = false;
      tpCCTV.Tab.Visible = false;

      // Enabled states are copied from the bound values here because the CheckedChanged handlers
      // only react to later user changes.
      seRecordTime.Enabled = chkEnableDVRRecording.Checked;
      cboPresetNumber.Enabled = chkPTZPresets.Checked;

      DisplayDelayedLookups();

      if (AddingNew)
      {
        // For a new input the first panel in the lookup becomes the default. Its limits, next
        // input number and reader list are then loaded in that order.
        DefaultToFirstPanel(cboPanel, "4");
        if (cboPanel.Value != null)
        {
          PnlRef = Convert.ToInt32(cboPanel.Value);
          DevLimits = ClientData.GetDevLimits(Convert.ToInt32(cboPanel.Value), GroupType.Input);
          SetupNewGeneration();
          SetInputNumber(PnlRef);

          SetReaderLookup(PnlRef);
          LoadCatReaderDropdown();
        }
      }

      cboMinSec.Enabled = true;
      // The new-button state is set and the grid sorted only after the editor is fully bound.
      NewButtonStateSetter();
      caGrid.SortGrid();
    }


    /// <summary>
    /// Set selected index to first panel in the list
    /// </summary>
    /// <param name="pCbo"></param>
    protected override void DefaultToFirstPanel(UltraComboEditor pCbo, string pLookupNum)
    {
      // Writes the panel reference straight into row 0 of the main table as well as into the
      // combo, so the row holds the panel even before the binding pushes it. Row 0 must already
      // exist.
      string xPnlName = null;
      //Get first panel in list
      int xPnlRef = FindFirstPanel("panellookupwithoutlock", pLookupNum, ref xPnlName);
      //Set panel as selected and setup new inputs
      SetupPanelLookupForNewDevice(pCbo, xPnlRef, xPnlName);
      pCbo.Value = xPnlRef;
      bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["pnlref"] = xPnlRef;
    }

    protected override void HideColumns()
    {
      // Each key column returned by HideColumnsArray is hidden before headers are translated and
      // row colours are set by panel.
      foreach (string columName in HideColumnsArray())
      {
        HideColumn(columName);
      }

      caGrid.TranslateColumns(@"InputView");
      caGrid.FormatDate(@"Last Edit");
      caGrid.SetRowBackColor(@"PnlRef");
    }

    /// <summary>
    /// Restores the delay and reset times after the base cancel. When adding, they are read from
    /// the write data; when editing, from the static data, which holds the last saved row. MaxValue
    /// is raised to 119 so a stored minutes-mode delay (shown value plus 59, for example 60 + 59)
    /// is not clamped during restore.
    /// </summary>
    protected override bool CancelChanges()
    {
      isCancelling = true;
      this.seAlertDelayTime.MaxValue = 119;
      var xSaveStatus = false;

      this.AlertDelayTime = this.AddingNew ? Convert.ToInt32(this.bc.WriteData.Data.Tables[0].Rows[0]["InpDelay"]) : Convert.ToInt32(this.bc.StaticData.Data.Tables[0].Rows[0]["InpDelay"]);
      this.AlertResetTime = this.AddingNew ? Convert.ToInt32(this.bc.WriteData.Data.Tables[0].Rows[0]["InpReset"]) : Convert.ToInt32(this.bc.StaticData.Data.Tables[0].Rows[0]["InpReset"]);

      // Lookups and limits are rebuilt only when the base cancel succeeds and no data load is in
      // progress.
      xSaveStatus = base.CancelChanges();

      if(!InLoadingData & xSaveStatus)
      {
        SetupDVRLookup();
        SetupPTZLookup();

        DisplayDelayedLookups();

        // The selector goes back to seconds so SetAlertDelayTime can convert a restored value
        // above 59 into minutes again.
        cboMinSec.SelectedIndex = 0;
        //Panel has been selected - setup device limits
        if(PnlRef > 0)
        {
          DevLimits = ClientData.GetDevLimits(PnlRef, GroupType.Input);
          SetupNewGeneration();
        }
        // isCancelling must be false before SetAlertDelayTime runs, because that method skips
        // conversion while cancelling.
        this.isCancelling = false;
        this.SetAlertDelayTime();
        SetupCatCountRadioButtons();
        SetupCategories();
      }

      // The captured values are written to the editors on every path, then the normal 60 limit and
      // the sub-privilege security are applied again.
      this.seAlertDelayTime.Value = this.AlertDelayTime;
      this.seAlertResetTime.Value = this.AlertResetTime;
      this.seAlertDelayTime.MaxValue = 60;
      this.isCancelling = false;
      ApplySubPrivilegeLevelSecurity();
      return xSaveStatus;
    }

    private void SyncKeys()
    {
    }

    /// <summary>
    /// // Set History and manual override radio buttons based on CatCode table value
    /// </summary>
    private void SetupCatCountRadioButtons()
    {
      // Not Used is the default, so an empty table or a CatCode outside 0–3 leaves it selected.
      // The codes match the ones SaveChanges writes: 1 increment, 2 decrement, 3 increment deny.
      rbNotUsed.Checked = true;
      DataSet xDataSet = bc.WriteData.Data;
      if (xDataSet.Tables[bc.WriteData.MainTable].Rows.Count > 0)
      {
        switch (xDataSet.Tables[bc.WriteData.MainTable].Rows[0]["CatCode"].ToString())
        {
          case "0":
            rbNotUsed.Checked = true;
            break;
          case "1":
            rbIncrementCategoryCounter.Checked = true;
            break;
          case "2":
            rbDecrementCategoryCounter.Checked = true;
            break;
          case "3":
            rbIncrementDenyCategoryCounter.Checked = true;
            break;
          default:
            break;
        }
      }
    }

    /// <summary>
    /// Runs validation, panel-specific checks and data fixes, then the base save. isSaving keeps
    /// CheckResetTime from changing the reset time while values are rewritten. The limit of 119
    /// lets a minutes-mode delay be stored as seconds, and every exit sets the limit and flag back.
    /// </summary>
    protected override bool SaveChanges()
    {
      isSaving = true;
      this.seAlertDelayTime.MaxValue = 119;
      var xSaveStatus = false;
      if(bc != null && bc.BusinessLayerOk)
      {
        SyncKeys();
        if(IsValid(bc))
        {
          // On this gang type, only the input numbers in allowSDCInputs may be saved; other
          // numbers stop the save before anything is written.
          if (DevLimits.ID.Equals((int)Gang.Door8Input8OutputsGen2FireGangX))
          {
            //check if input is in the "SDC enabled" array
            if (seInputNumber.Value != null && !allowSDCInputs.Contains(Convert.ToInt32(seInputNumber.Value)))
            {
              PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_InvalidInputNo"), LanguageLoader.GetText("String_Information"));
              this.seAlertDelayTime.MaxValue = 60;
              isSaving = false;
              return false;
            }
          }
          if(DevLimits.Generation > 1)
          {
            // An empty editor falls back to the last captured delay.
            var xAlarmDelayTime = Convert.ToInt32(string.IsNullOrEmpty(seAlertDelayTime.Value.ToString()) ? this.AlertDelayTime : seAlertDelayTime.Value);
            // Minutes mode is turned back into the stored form: a shown 5 becomes 64 in the row
            // and editor, and the selector returns to seconds. Zero is left as is.
            if(cboMinSec.SelectedIndex == 1 && xAlarmDelayTime > 0)
            {
              bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["InpDelay"] = xAlarmDelayTime + 59;
              seAlertDelayTime.Value =xAlarmDelayTime +  59;
              this.cboMinSec.SelectedIndex = 0;
            }

            // The same local is reused to hold the category code taken from the radio buttons.
            xAlarmDelayTime = 0;
            if(rbIncrementCategoryCounter.Checked)
              xAlarmDelayTime = 1;
            else if(rbDecrementCategoryCounter.Checked)
              xAlarmDelayTime = 2;
            else if(rbIncrementDenyCategoryCounter.Checked)
              xAlarmDelayTime = 3;

            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["CatCode"] = xAlarmDelayTime;
            SaveCategories();
          }
          //force it to be updated with the current offset
          bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UTCOffset"] = Telratix.Common.MiscUtils.GetUTCOffset;
          // With no DVR server chosen, the server ID is stored as Guid.Empty and the camera is
          // cleared, so no camera is left linked to a missing server.
          if(cboDVRServerName.Value == null || cboDVRServerName.Value.Equals(Guid.Empty))
          {
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["DvrServerID"] = Guid.Empty; //eliminate dbnulcgecks
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["DvrCameraID"] = DBNull.Value;
          }

          // Pending edits are committed first, so the panel and input number read below are the
          // values just entered.
          EndEdit();

          PnlRef = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PnlRef"]);
          InpNo = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["InpNo"]);
          // Checks in order: the input number must be within the device limits, a new input must
          // not already exist on the panel, and the schedule check must pass before the base save
          // runs.
          if(CheckDeviceLimits(InpNo))
          {
            if(AddingNew && ClientData.InputExists(PnlRef, InpNo))
            {
              PluginBase.ShowMessage(LanguageLoader.GetText("InputView_InputExists"), LanguageLoader.GetText("String_Warning"));
            }
            else
            {
              if(!CheckScheduleAssignedCount(PnlRef) && base.SaveChanges())
              {
                xSaveStatus = true;
              }
            }
          }
        }
      }
      this.seAlertDelayTime.MaxValue = 60;
        isSaving = false;
      return xSaveStatus;
    }

    /// <summary>
    /// Names the row columns that hold schedule references, used by the base schedule handling.
    /// </summary>
    protected override string[] ScheduleColumns
    {
      get
      {
        return new string[]
               {
                 "InpTz",
                 "LimitSchedule",
                 "CatSchedule"
               };
      }
    }

    /// <summary>
    /// Builds a bitmask where chkCategoryN sets bit N-1. For example, with categories 1 and 3
    /// checked, the value is 1 | 4 = 5. In `1 &lt;&lt; i - 1` the subtraction binds first. When Not
    /// Used is selected, the mask is 0 whatever boxes are checked.
    /// </summary>
    private void SaveCategories()
    {
      Int32 xRetVal = 0;
      for(int i = 1; i <= 16; i++)
      {
        if( (tpCategoryCounters.Controls["chkCategory" + i.ToString()] as UltraCheckEditor).Checked && !rbNotUsed.Checked)
        {
          xRetVal |= 1 << i - 1;
        }
      }
      bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["categories"] = xRetVal;
    }

    protected override void PostRefresh()
    {
      // After a refresh, a stored delay above 59 is shown in minutes again.
      SetAlertDelayTime();
    }

    #endregion

    #region Private Methods

    private void btnAssignasthisPC_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Generation 1 devices hide the repeat limit and limit-by-schedule fields and lock the
    /// selector to seconds. Newer generations unlock it and show the category tab only when
    /// category counters are in use. The fire gang type shows fire cutout in place of the console
    /// relay option.
    /// </summary>
    private void SetupNewGeneration()
    {
      if (DevLimits != null)
      {
      bool xNew = DevLimits.Generation > 1;
	  lblRepeatIntervalLimit.Visible = xNew;
      seRepeatIntervalLimit.Visible = xNew;
      lblMinutes.Visible = xNew;
      lblLimitBySchedule.Visible = xNew;
      cboLimitBySchedule.Visible = xNew;

      if(xNew)
      {
        cboMinSec.DropDownButtonDisplayStyle = ButtonDisplayStyle.Always;
        cboMinSec.ReadOnly = false;
        tpCategoryCounters.Tab.Visible = ClientData.UseCatCounters();
      }
      else
      {
        cboMinSec.DropDownButtonDisplayStyle = ButtonDisplayStyle.Never;
        cboMinSec.ReadOnly = true;
        tpCategoryCounters.Tab.Visible = false;
      }

	  chkFireCutout.Visible = DevLimits.ID == (int)Gang.Door8Input8OutputsGen2FireGangX ? true : false;
	  chkActivateConsole.Visible = DevLimits.ID == (int)Gang.Door8Input8OutputsGen2FireGangX ? false : true;
      }
    }

    /// <summary>
    /// A null panel value is taken as the form closing, and the delay and reset handlers then do
    /// nothing.
    /// </summary>
    private bool ClosingForm()
    {
      return cboPanel.Value == null;
    }


    /// <summary>
    /// Get dropdown lookup for devices
    /// </summary>
    /// <param name="pLookupQuery"></param>
    /// <param name="pPnlNo"></param>
    /// <returns></returns>
    private DataTable GetDeviceLookup(string pLookupQuery, int pPnlNo)
    {
      // Returns the first table of the lookup query, filtered by PnlRef.
      return GetTableZero(pLookupQuery, "PnlRef", pPnlNo);
    }

    private void cboPanel_SelectionChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Reacts to delay edits by converting large second values to minutes and then checking the
    /// reset time against the new delay.
    /// </summary>
    private void seAlertDelayTime_ValueChanged(object sender, EventArgs e)
    {
      if(!ClosingForm())
      {
        SetAlertDelayTime();
        CheckResetTime();

        if(!this.InLoadingData)
        {
          this.seAlertPriority.Focus(); //Move onto Alert Priority Focus; set Alert delay to this Focus
          this.seAlertDelayTime.Focus();
        }

      }
    }

    /// <summary>
    /// In seconds mode with a delay over 59, switches to minutes and stores the shown value minus
    /// 59. For example, 64 seconds becomes 5 with minutes selected, and InpDelay is set to 5 until
    /// SaveChanges adds the 59 back. Nothing happens while cancelling or without generation-2
    /// limits.
    /// </summary>
    private void SetAlertDelayTime()
    {
      if ( DevLimits != null)
      {
        if(DevLimits.Generation > 1)
        {
          int xAlarmDelayTime = Convert.ToInt32(string.IsNullOrEmpty(seAlertDelayTime.Value.ToString()) ? this.AlertDelayTime : seAlertDelayTime.Value);
          if(cboMinSec.SelectedIndex == 0 && xAlarmDelayTime > 59 && isCancelling == false)
          {
            seAlertDelayTime.Value = xAlarmDelayTime - 59;
            this.cboMinSec.SelectedIndex = 1;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["InpDelay"] = xAlarmDelayTime - 59;
            if(!this.InLoadingData)
            {
              this.seAlertPriority.Focus(); //Move onto Alert Priority Focus; set Alert delay to this Focus
              this.seAlertDelayTime.Focus();
            }
          }
        }
      }
    }

    private void seAlertResetTime_ValueChanged(object sender, EventArgs e)
    {
      CheckResetTime();
    }

    /// <summary>
    /// Holds the last restored delay, used when the delay editor is empty.
    /// </summary>
    protected int AlertDelayTime
    {
      get { return _alertDelayTime; }
      set { _alertDelayTime = value; }
    }

    /// <summary>
    /// Holds the last restored reset time, used when the reset editor is empty.
    /// </summary>
    protected int AlertResetTime
    {
      get { return _alertResetTime; }
      set { _alertResetTime = value; }
    }

    /// <summary>
    /// In minutes mode, the reset time must be greater than the delay. For example, delay 5 and
    /// reset 3 changes reset to 6 in both the editor and the row. It is skipped while loading,
    /// saving, cancelling or closing, or when either value is 0. The warning shows only once per
    /// binding because SetDataBindings clears the flag.
    /// </summary>
    private void CheckResetTime()
    {
      int xAlarmDelayTime = Convert.ToInt32(string.IsNullOrEmpty(seAlertDelayTime.Value.ToString()) ? this.AlertDelayTime : seAlertDelayTime.Value);
      int xAlarmResetTime = Convert.ToInt32(string.IsNullOrEmpty(seAlertResetTime.Value.ToString()) ? this.AlertResetTime : seAlertResetTime.Value);
      if(!this.InLoadingData && !ClosingForm() && cboMinSec.SelectedIndex == 1 && xAlarmDelayTime >= xAlarmResetTime && xAlarmDelayTime > 0 &&
        xAlarmResetTime > 0 && isSaving == false && isCancelling == false && isLoading == false)
      {
        if(alarmresetTimeWarned == false)
        {
          alarmresetTimeWarned = true;
          PluginBase.ShowMessage(LanguageLoader.GetText("InputView_DelayWarning"), LanguageLoader.GetText("String_Warning"));
        }
        seAlertResetTime.Value = xAlarmDelayTime + 1;
        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["InpReset"] = xAlarmDelayTime + 1;
        this.seAlertPriority.Focus();
        this.seAlertResetTime.Focus();
      }
    }

    private void SetupBusinessRules()
    {
      alarmresetTimeWarned = false;
      //Always set delay time to seconds
      cboMinSec.SelectedIndex = 0;
    }

    private void cboPanel_Leave(object sender, EventArgs e)
    {
    }

    private void seInputNumber_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }

    private void mnuShowTimeSchedule_Click(object sender, EventArgs e)
    {
      // Schedules are shown only when the focused control inside scMain is a combo editor;
      // otherwise the menu click does nothing.
      if(scMain.ActiveControl is UltraComboEditor)
      {
        UltraComboEditor xCombo;
        xCombo = scMain.ActiveControl as UltraComboEditor;
        if(xCombo != null)
          ShowTimeSchedules(xCombo);
      }
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Column that identifies the panel in the grid and in the row.
    /// </summary>
    protected override string PanelColumn
    {
      get { return "PnlRef"; }
    }

    /// <summary>
    /// Column that identifies the input within its panel.
    /// </summary>
    protected override string DeviceColumn
    {
      get { return "InpNo"; }
    }

    protected override bool ShowEventsContextMenu
    {
      get { return true; }
    }

    protected override ShowEventType ShowEventFormType
    {
      get { return ShowEventType.Input; }
    }
    #endregion

    #region lookups
    /// <summary>
    /// Loads the deferred lookups for the tab control. For a new row, each schedule and event-type
    /// combo left without a data source gets a single placeholder entry, so its default value has a
    /// display text.
    /// </summary>
    private void DisplayDelayedLookups()
    {
      if(DelayedLookups)
      {
        if(bc != null)
        {
          SetDelayedLookup(tcMain, "Input", GetInputJoins, bc);
        }

        if(AddingNew && cboEnableSchedule.DataSource == null)
        {
          cboEnableSchedule.SetupShortLookup(0, 0, LanguageLoader.GetText(@"String_Not_Used"));
        }

        if(AddingNew && cboTimeSchedule.DataSource == null)
        {
          cboTimeSchedule.SetupShortLookup(0, 0, LanguageLoader.GetText("String_Not_Used"));
        }

        if(AddingNew && cboEventType.DataSource == null)
        {
          cboEventType.SetupShortLookup(1, 0, LanguageLoader.GetText(@"String_Abnormal"));
        }

        if(AddingNew && cboCategorySchedule.DataSource == null)
        {
          cboCategorySchedule.SetupShortLookup(0, 0, LanguageLoader.GetText("String_Not_Used"));
        }
      }
    }

    /// <summary>
    /// Sets up the DVR Lookup
    /// </summary>
    private void SetupDVRLookup()
    {
      // The DVR server list is filtered by the current operator. When no data comes back the combo
      // keeps its previous source.
      QueryParamList xParamList = new QueryParamList();
      xParamList.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
      DataSet xLookup = ClientData.GetResultSet("DvrConfigLookup", xParamList);
      if(MiscUtils.GotData(xLookup))
      {
        cboDVRServerName.DataSource = xLookup;
        cboDVRServerName.DataMember = xLookup.Tables[0].TableName;
        cboDVRServerName.DisplayMember = "DisplayMember";
        cboDVRServerName.ValueMember = "ValueMember";
      }
    }

    /// <summary>
    /// Sets up the PTZ Lookup
    /// </summary>
    private void SetupPTZLookup()
    {
      // The static PTZ preset table is wrapped in a new DataSet because the combo is bound through
      // a DataSet and table name.
      DataTable tbl = ClientData.GetStaticListResultSet("ptzpresetlist");
      DataSet xLookup = new DataSet();
      xLookup.Tables.Add(tbl);

      if(MiscUtils.GotData(xLookup))
      {
        cboPresetNumber.DataSource = xLookup;
        cboPresetNumber.DataMember = xLookup.Tables[0].TableName;
        cboPresetNumber.DisplayMember = "DisplayMember";
        cboPresetNumber.ValueMember = "ValueMember";
      }
    }
    #endregion

    #region Events

    /// <summary>
    /// On leaving the server combo, the selected server's vendor decides which recording group
    /// boxes are shown. The camera list is refreshed even when nothing is selected.
    /// </summary>
    private void cboDVRServerName_Leave(object sender, EventArgs e)
    {
      if(cboDVRServerName.SelectedItem != null)
      {
        QueryParamList xParamList = new QueryParamList();
        xParamList.AddParam("DvrID", DbType.Guid, new Guid(cboDVRServerName.SelectedItem.DataValue.ToString()));
        DataSet xLookup = ClientData.GetResultSet("MapDVRConfig", xParamList);
        if(MiscUtils.GotData(xLookup))
        {
          ResetDVRControls(dvrConfig.IsDVRControlEnabled(MiscUtils.NullableIntToInt(xLookup.Tables[0].Rows[0]["DVRVendor"])));
        }
      }

      RefreshCameraList();
    }

    /// <summary>
    /// Shows or hides the forced-recording and PTZ preset groups to match the vendor's
    /// capabilities.
    /// </summary>
    private void ResetDVRControls(EnableDVRControls enableDvrCtrl)
    {
      //Force recording
      gbDVRForcedRecording.Visible = enableDvrCtrl.EnableForceRecording;

      //PTZ preset
      gbDVRPTZPreset.Visible = enableDvrCtrl.EnablePTZPreset;
    }

    /// <summary>
    /// Refresh the camera list whenever the dvr server id changes
    /// </summary>
    private void RefreshCameraList()
    {
      // Clears the camera combo's source and gives it a ServerID parameter for the current server,
      // using Guid.Empty when none is chosen.
      if(cboCamera != null)
      {
        cboCamera.DataSource = null;
        cboCamera.DataMember = null;

        Guid xCurrentDVRServerId = Guid.Empty;
        if(cboDVRServerName.Value != null)
        {
          xCurrentDVRServerId = new Guid(cboDVRServerName.Value.ToString());
        }

        QueryParamList xParamList = new QueryParamList();
        xParamList.AddParam("ServerID", DbType.Guid, xCurrentDVRServerId);
        cboCamera.ParamList = xParamList;
        cboCamera.NoCaching = true;
      }
    }

    private void chkEnableDVRRecording_CheckedChanged(object sender, EventArgs e)
    {
      // Record time can only be edited while DVR recording is enabled.
      seRecordTime.Enabled = chkEnableDVRRecording.Checked;
    }

    private void chkPTZPresets_CheckedChanged(object sender, EventArgs e)
    {
      // A preset number can only be chosen while PTZ presets are enabled.
      cboPresetNumber.Enabled = chkPTZPresets.Checked;
    }

    /// <summary>
    /// Gets the grid key preview field name
    /// </summary>
    protected override string GetGridKeyPreviewFieldName
    {
      get { return "PnlRef"; }
    }

    /// <summary>
    /// Gets the Editor caption
    /// </summary>
    protected override string GetEditorCaption
    {
      get { return LanguageLoader.GetText(@"String_Inputs"); }
    }

    /// <summary>
    /// Gets the data item name
    /// </summary>
    protected override string GetDataItemName
    {
      get { return "inputgrid"; }
    }

    /// <summary>
    /// Gets an array list for columns to hide in the grid
    /// </summary>
    /// <returns></returns>
    protected override ArrayList HideColumnsArray()
    {
      // Key columns hidden from the grid, read by HideColumns.
      return new ArrayList { "caObjectID", "PnlRef", "InpNo" };
    }

    protected override void DeleteEventReceived(string tableName)
    {
      // Only deleting a panel, matched without regard to case, marks the grid to reload when it
      // next becomes visible. Deletes in other tables are ignored.
      if(string.Compare(tableName, "panel", true) == 0)
      {
        LoadGridDataOnVisibleChanged = true;
      }
    }
    #endregion
  }
}
