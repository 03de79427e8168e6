/*
 * Holds save-time checks, conversions between stored and shown values, post-save and delete
 * handling, and badge toolbar state for the personnel view. The check methods return true only
 * after they have shown a message about a problem, and false otherwise. ConvertBadgeActExpUTC
 * shifts badge and access group dates between stored and shown time, with isSave choosing the
 * direction. The hex and int PIN methods map the same way between text boxes and the first Badge
 * row. All of them read and write the tables in bc.WriteData.Data, chiefly Badge, AccGrp and
 * BadgeAccess.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Interface;
using VelriRex.Languages;
using Infragistics.Win.UltraWinGrid;
using Telratix.Common;

namespace VelriRex.Personnel
{
  public partial class PersonnelView : PluginGridNoNameTabBase
  {
    #region "INITIALIZING METHODS"

    /// <summary>
    /// For each modified panel, loads the schedules already assigned on the server and replays the
    /// local edits: each row from GetModifiedTz moves one assignment from OriSchedule to
    /// ModiSchedule. A schedule whose count drops to 0 loses its row, and a new schedule gets a row
    /// with count 1, so the row count is the number of distinct schedules the panel would use.
    /// Example: server rows A(2), B(1); editing B to C gives A(2), C(1), which is two rows. Returns
    /// true, with a message, for each panel over 254; null input returns false.
    /// </summary>
    private bool CheckScheduleExists(List<int> modifiedPnls)
    {
      bool reslt = false;
      try
      {
        if (modifiedPnls == null)
        {
          return reslt;
        }
        foreach (int pnlNo in modifiedPnls)
        {
          QueryParamList param = new QueryParamList();
          param.AddParam("pPanelNo", DbType.Int32, pnlNo);
          // A panel with no assigned schedules in the query result is skipped entirely, even if
          // local edits would add some.
          DataSet ds = ClientData.GetResultSet("GetAssignedSchedules", param);
          if (ds.GotData())
          {
            // Only the first AccGrp row for the panel is used to find its modified time zones.
            DataRow[] currentPnl = bc.WriteData.Data.Tables["AccGrp"].Select("PnlRef=" + pnlNo);
            if (currentPnl != null && currentPnl.Length > 0)
            {
              DataTable dtSchedule = GetModifiedTz(currentPnl[0]);
              if (dtSchedule != null && dtSchedule.Rows.Count > 0)
              {
                foreach (DataRow row in dtSchedule.Rows)
                {
                  DataRow[] rows = ds.Tables[0].Select("Schedule=" + MiscUtils.CheckNull("OriSchedule", row));
                  if (rows != null && rows.Length > 0)
                  {
                    if (MiscUtils.CheckIntNull("CntSchAssigned", rows[0]) > 0)
                    {
                      // The guard keeps the count from going below zero; a row whose count is
                      // already 0 is then removed by the next test.
                      rows[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", rows[0]) - 1;
                    }
                    if (MiscUtils.CheckIntNull("CntSchAssigned", rows[0]) == 0)
                    {
                      ds.Tables[0].Rows.Remove(rows[0]);
                    }
                  }
                  // The new schedule is counted after the old one is released. Moving to the same
                  // schedule with count 1 removes the row and then re-adds it with count 1, so the
                  // total is unchanged.
                  rows = ds.Tables[0].Select("Schedule=" + MiscUtils.CheckNull("ModiSchedule", row));
                  if (rows != null && rows.Length > 0)
                  {
                    rows[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", rows[0]) + 1;
                  }
                  else
                  {
                    DataRow newRow = ds.Tables[0].NewRow();
                    newRow["PnlRef"] = pnlNo;
                    newRow["Schedule"] = MiscUtils.CheckNull("ModiSchedule", row);
                    newRow["CntSchAssigned"] = 1;
                    ds.Tables[0].Rows.Add(newRow);
                  }
                }
                // Tested only after every edit for the panel is replayed, so intermediate counts
                // never trigger the message.
                if (ds.Tables[0].Rows.Count > 254)
                {
                  reslt = true;
                  ShowMessage(LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
                }
              }
            }
          }
        }
      }
      catch (Exception)
      {
        // Any exception yields false, the same result as no panel over the limit.
        reslt = false;
      }
      return reslt;
    }

    /// <summary>
    /// With isSave false, stored values become shown values; with true, the reverse. When UseHostTz
    /// is 0, the shift is in minutes: Badge rows use their own UTCOffset, while BadgeAccess rows
    /// share one offset. Otherwise ToLocalTime and ToUniversalTime are used. Missing or empty
    /// tables are skipped, and DBNull dates stay as they are.
    /// </summary>
    private void ConvertBadgeActExpUTC(DataSet ds, bool isSave = false)
    {

      if (!ds.GotTable())
      {
        return;
      }

      if (ds.Tables.Contains("Badge") && ds.GotData("Badge"))
      {
        if (ds.Tables["Badge"].Columns.IndexOf("ActvDate") > -1)
        {
          foreach (DataRow badgeRow in ds.Tables["Badge"].Rows)
          {
            if (badgeRow["ActvDate"] != DBNull.Value)
            {
              // When UseHostTz is 0, each badge carries its own offset in minutes. For example, a
              // stored 14:00 with UTCOffset -300 is shown as 09:00. On save the same offset is
              // taken off again.
              if (ClientData.SystemSettings().UseHostTz == 0)
              {
                if (!isSave)
                {
                  badgeRow["ActvDate"] = Convert.ToDateTime(badgeRow["ActvDate"]).AddMinutes(MiscUtils.CheckIntNull("UTCOffset", badgeRow));
                }
                else
                {
                  badgeRow["ActvDate"] = Convert.ToDateTime(badgeRow["ActvDate"]).AddMinutes(-MiscUtils.CheckIntNull("UTCOffset", badgeRow));
                }
              }
              else
              {
                if (!isSave)
                {
                  badgeRow["ActvDate"] = Convert.ToDateTime(badgeRow["ActvDate"]).ToLocalTime();
                }
                else
                {
                  badgeRow["ActvDate"] = Convert.ToDateTime(badgeRow["ActvDate"]).ToUniversalTime();
                }
              }
            }
          }
        }
        if (ds.Tables["Badge"].Columns.IndexOf("ExprDate") > -1)
        {
          foreach (DataRow badgeRow in ds.Tables["Badge"].Rows)
          {
            if (badgeRow["ExprDate"] != DBNull.Value)
            {
              if (ClientData.SystemSettings().UseHostTz == 0)
              {
                if (!isSave)
                {
                  badgeRow["ExprDate"] = Convert.ToDateTime(badgeRow["ExprDate"]).AddMinutes(MiscUtils.CheckIntNull("UTCOffset", badgeRow));
                }
                else
                {
                  badgeRow["ExprDate"] = Convert.ToDateTime(badgeRow["ExprDate"]).AddMinutes(-MiscUtils.CheckIntNull("UTCOffset", badgeRow));
                }
              }
              else
              {
                if (!isSave)
                {
                  badgeRow["ExprDate"] = Convert.ToDateTime(badgeRow["ExprDate"]).ToLocalTime();
                }
                else
                {
                  badgeRow["ExprDate"] = Convert.ToDateTime(badgeRow["ExprDate"]).ToUniversalTime();
                }
              }
            }
          }
        }
      }

      if (ds.Tables.Contains("BadgeAccess") && ds.GotData("BadgeAccess"))
      {
        // BadgeAccess rows take the UTCOffset of the first Badge row in bc's write data, falling
        // back to MiscUtils.GetUTCOffset when there is no badge row. Example: with offset 60 and
        // isSave true, 10:00 becomes 09:00.
        int UTCOffset = MiscUtils.GetUTCOffset;
        if (bc != null && bc.WriteData.Data.GotTable() && bc.WriteData.Data.Tables.Contains("Badge") && bc.WriteData.Data.GotData("Badge"))
        {
          UTCOffset = MiscUtils.CheckIntNull("UTCOffset", bc.WriteData.Data.Tables["Badge"].Rows[0]);
        }
        if (ds.Tables["BadgeAccess"].Columns.IndexOf("AGroupActivationDate") > -1)
        {
          foreach (DataRow AccRow in ds.Tables["BadgeAccess"].Rows)
          {
            // Deleted rows are skipped because reading a field of a deleted DataRow throws.
            if (AccRow.RowState != DataRowState.Deleted)
            {
              if (AccRow["AGroupActivationDate"] != DBNull.Value)
              {
                if (ClientData.SystemSettings().UseHostTz == 0)
                {
                  if (!isSave)
                  {
                    AccRow["AGroupActivationDate"] = Convert.ToDateTime(AccRow["AGroupActivationDate"]).AddMinutes(UTCOffset);
                  }
                  else
                  {
                    AccRow["AGroupActivationDate"] = Convert.ToDateTime(AccRow["AGroupActivationDate"]).AddMinutes(-UTCOffset);
                  }
                }
                else
                {
                  if (!isSave)
                  {
                    AccRow["AGroupActivationDate"] = Convert.ToDateTime(AccRow["AGroupActivationDate"]).ToLocalTime();
                  }
                  else
                  {
                    AccRow["AGroupActivationDate"] = Convert.ToDateTime(AccRow["AGroupActivationDate"]).ToUniversalTime();
                  }
                }
              }
            }
          }
        }

        if (ds.Tables["BadgeAccess"].Columns.IndexOf("AGroupExpirationDate") > -1)
        {
          foreach (DataRow AccRow in ds.Tables["BadgeAccess"].Rows)
          {
            if (AccRow.RowState != DataRowState.Deleted)
            {
              if (AccRow["AGroupExpirationDate"] != DBNull.Value)
              {
                if (ClientData.SystemSettings().UseHostTz == 0)
                {
                  if (!isSave)
                  {
                    AccRow["AGroupExpirationDate"] = Convert.ToDateTime(AccRow["AGroupExpirationDate"]).AddMinutes(UTCOffset);
                  }
                  else
                  {
                    AccRow["AGroupExpirationDate"] = Convert.ToDateTime(AccRow["AGroupExpirationDate"]).AddMinutes(-UTCOffset);
                  }
                }
                else
                {
                  if (!isSave)
                  {
                    AccRow["AGroupExpirationDate"] = Convert.ToDateTime(AccRow["AGroupExpirationDate"]).ToLocalTime();
                  }
                  else
                  {
                    AccRow["AGroupExpirationDate"] = Convert.ToDateTime(AccRow["AGroupExpirationDate"]).ToUniversalTime();
                  }
                }
              }
            }
          }
        }
      }

      // The date columns are read from the first table of ds. They are only shifted toward the
      // shown form, whatever isSave is.
      if (ds.Tables.Contains("BadgeGrid") && ds.GotData("BadgeGrid"))
      {
        if (ds.Tables[0].Columns.IndexOf("Activation Date") > -1)
        {
          foreach (DataRow badgeGridRow in ds.Tables[0].Rows)
          {
            if (badgeGridRow["Activation Date"] != DBNull.Value)
            {
              if (ClientData.SystemSettings().UseHostTz == 0)
              {
                badgeGridRow["Activation Date"] = (Convert.ToDateTime(badgeGridRow["Activation Date"]).AddMinutes(MiscUtils.CheckIntNull("UTCOffset", badgeGridRow)));
              }
              else
              {
                badgeGridRow["Activation Date"] = (Convert.ToDateTime(badgeGridRow["Activation Date"]).ToLocalTime());
              }
            }
          }
        }
        if (ds.Tables[0].Columns.IndexOf("Expiration Date") > -1)
        {
          foreach (DataRow badgeGridRow in ds.Tables[0].Rows)
          {
            if (badgeGridRow["Expiration Date"] != DBNull.Value)
            {
              if (ClientData.SystemSettings().UseHostTz == 0)
              {
                badgeGridRow["Expiration Date"] = (Convert.ToDateTime(badgeGridRow["Expiration Date"]).AddMinutes(MiscUtils.CheckIntNull("UTCOffset", badgeGridRow)));
              }
              else
              {
                badgeGridRow["Expiration Date"] = (Convert.ToDateTime(badgeGridRow["Expiration Date"]).ToLocalTime());
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Sends the user to the first tab and its first required field. An empty last name takes
    /// priority over a badge number of "0"; otherwise focus is left unchanged.
    /// </summary>
    private void SetFocusControls()
    {
      if (String.IsNullOrEmpty(txtLastName.Text))
      {
        tcMain.SelectedTab = tcMain.Tabs[0];
        txtLastName.Focus();
        return;
      }
      else if (txtBadgeNumber.Text == "0")
      {
        tcMain.SelectedTab = tcMain.Tabs[0];
        txtBadgeNumber.SelectAll();
        txtBadgeNumber.Focus();
        return;
      }
    }

    /// <summary>
    /// Returns true after a message when the badge dates are invalid. For an enabled badge, expiry
    /// must be after both activation and now, and activation must be before now. For a disabled
    /// badge, only expiry is checked. Example: enabled, activation tomorrow, expiry next year fails
    /// on activation. A disabled badge with only an activation date is never rejected.
    /// </summary>
    private bool ActExpDatecompare()
    {
      if (chkEnabled.Checked)
      {
        if (deActivationDate.Value != null && deExpirationDate.Value != null)
        {
          // The first two comparisons together mean activation on or after expiry, so equal dates
          // fail as well as reversed ones.
          if (DateTime.Compare(deActivationDate.DateTime, deExpirationDate.DateTime) > 0 || DateTime.Compare(deActivationDate.DateTime, deExpirationDate.DateTime) == 0 ||
              DateTime.Compare(deExpirationDate.DateTime, DateTime.Now) <= 0)
          {
            ShowInformationMessage(LanguageLoader.GetText("String_Expiration_grater_current_date"), LanguageLoader.GetText("String_Information"));
            return true;
          }
          else if (DateTime.Compare(deActivationDate.DateTime, DateTime.Now) >= 0)
          {
            ShowInformationMessage(LanguageLoader.GetText("PersonnelView_badge_enabled_activation_grater_current_date"), LanguageLoader.GetText("String_Information"));
            return true;
          }
        }
        if (deActivationDate.Value != null && deExpirationDate.Value == null)
        {
          if (DateTime.Compare(deActivationDate.DateTime, DateTime.Now) >= 0)
          {
            ShowInformationMessage(LanguageLoader.GetText("PersonnelView_badge_enabled_activation_grater_current_date"), LanguageLoader.GetText("String_Information"));
            return true;
          }
        }
        if (deActivationDate.Value == null && deExpirationDate.Value != null)
        {
          if (DateTime.Compare(deExpirationDate.DateTime, DateTime.Now) <= 0)
          {
            ShowInformationMessage(LanguageLoader.GetText("String_Expiration_grater_current_date"), LanguageLoader.GetText("String_Information"));
            return true;
          }
        }
      }
      else
      {
        if (deActivationDate.Value != null && deExpirationDate.Value != null)
        {
          if (DateTime.Compare(deActivationDate.DateTime, deExpirationDate.DateTime) > 0 || DateTime.Compare(deActivationDate.DateTime, deExpirationDate.DateTime) == 0 ||
              DateTime.Compare(deExpirationDate.DateTime, DateTime.Now) <= 0)
          {
            ShowInformationMessage(LanguageLoader.GetText("String_Expiration_grater_current_date"), LanguageLoader.GetText("String_Information"));
            return true;
          }
        }
        if (deActivationDate.Value == null && deExpirationDate.Value != null)
        {
          // Uses a strict less-than, so an expiry exactly at now passes here, whereas the enabled
          // branch rejects it.
          if (DateTime.Compare(deExpirationDate.DateTime, DateTime.Now) < 0)
          {
            ShowInformationMessage(LanguageLoader.GetText("PersonnelView_expiration_grater_current_date"), LanguageLoader.GetText("String_Information"));
            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Collects non-deleted BadgeAccess rows that have both dates set and an activation not before
    /// the expiry. Each such row is listed by AGSeq and both dates in one message, and the method
    /// returns true. A row with either date null always passes. Any exception returns false.
    /// </summary>
    private bool ActExpAccessGroupDateCompare()
    {
      try
      {
        var Result = (from DataRow drLocalDate in this.bc.WriteData.Data.Tables[BadgeAccessTableName].Rows
                      where drLocalDate.RowState != DataRowState.Deleted
                && drLocalDate["AGroupExpirationDate"] != System.DBNull.Value
                && drLocalDate["AGroupActivationDate"] != System.DBNull.Value
                && (System.DateTime.Compare(Convert.ToDateTime(drLocalDate["AGroupActivationDate"]), Convert.ToDateTime(drLocalDate["AGroupExpirationDate"])) > 0
                || System.DateTime.Compare(Convert.ToDateTime(drLocalDate["AGroupActivationDate"]), Convert.ToDateTime(drLocalDate["AGroupExpirationDate"])) == 0)
                      select drLocalDate).ToArray();

        if (Result != null && Result.Length > 0)
        {
          StringBuilder builder = new StringBuilder();
          builder.Append(Environment.NewLine);
          foreach (var item in Result)
          {
            builder.Append(Environment.NewLine);
            builder.Append(LanguageLoader.GetText("String_AccessGroup") + " " + LanguageLoader.GetText("String_Seq_No") + " : " + item["AGSeq"].ToString());
            builder.Append(Environment.NewLine);
            builder.Append("-------------------------------------------------");
            builder.Append(Environment.NewLine);
            builder.Append(LanguageLoader.GetText("String_Activation_Date") + " : " + item["AGroupActivationDate"].ToString());
            builder.Append(Environment.NewLine);
            builder.Append(LanguageLoader.GetText("String_Expiration_Date") + " : " + item["AGroupExpirationDate"].ToString());
            builder.Append(Environment.NewLine);
          }
          ShowInformationMessage(LanguageLoader.GetText("String_AccessGroup_Expiration_Grater_Activation_Date") + builder, LanguageLoader.GetText("String_Information"));
          return true;
        }
      }
      catch { }
      return false;
    }

    /// <summary>
    /// After the base save, reloads the saved person by badge and clears the adding-new flags. In
    /// legacy paging mode, a new record is found again by a badge text search; otherwise the paged
    /// list item is updated from the saved data and selection change is raised. The badge and
    /// facility numbers are then kept. Outside that mode the grid is refreshed. The PIN and SSN
    /// change flags are reset last.
    /// </summary>
    protected override void PostSave()
    {
      if (!DesignMode)
      {
        base.PostSave();

        SetupEdit(true);
        FindPersonnel(PersonnelSearchType.Badge, CurrentSelectedPersonId, false);

        // Captured before AddingNew is cleared, because the paging branch needs to know whether
        // this save created a record.
        var wasAddingNew = this.AddingNew;
        if (this.AddingNew)
        {
          this.AddingNew = false;
          this.InsertMode = false;
        }

        if (this.ListPagingLegacyMode)
        {
          if (wasAddingNew)
          {
            //There might be new record/records, so go find them.
            FindPersonnel(PersonnelSearchType.SearchText, this.txtBadgeNumber.Text, true);
          }
          else
          {
            //Update the currently active record with the data we just saved in view, 
            //  in order to avoid roundtrip to database server 
            if (UpdateCurrentPagedListItem != null)
            {
              UpdateCurrentPagedListItem(this.LookupHash(), this.PagedColumnsArray(), bc.WriteData.Data);
            }
            CallSelectionChanged(this.CurrentSelectedPersonId);
          }
          // Badge and facility are kept as numbers only when both are present; otherwise both are
          // reset to 0.
          if (!string.IsNullOrEmpty(this.txtBadgeNumber.Text) && this.seFacility.Value != null)
          {
            badge = Convert.ToInt64(this.txtBadgeNumber.Text);
            facility = Convert.ToInt32(this.seFacility.Text);
          }
          else
          {
            badge = 0;
            facility = 0;
          }
        }
        else
        {
          LocalRefreshGrid();
        }
        bPinChanged = false;
        bSSNChanged = false;
      }
    }

    /// <summary>
    /// Only when ClientData.FacBadge() is true, hides the facility/badge group box and shows the
    /// standalone badge label and text box.
    /// </summary>
    private void HideFacBadge()
    {
      if (ClientData.FacBadge())
      {
        gboFacBadge.Visible = false;
        lblBadgeNumber.Visible = true;
        txtBadgeNumber.Visible = true;
        EnableFacBadgeControl();
      }
    }

    /// <summary>
    /// Example: "1A" parses to 26 and is stored as "26". Values from 80000000 up parse as negative.
    /// The row is written only when the text differs, compared without case. Requires the first
    /// Badge row to exist.
    /// </summary>
    private void HexPINToInt()
    {
      //Convert the hex PIN shown in the view to the int PIN stored in the DB.
      string strPIN = txtPINCode.Text.ToString();
      if (!String.IsNullOrEmpty(strPIN))
      {
        int intValue = Int32.Parse(strPIN, System.Globalization.NumberStyles.HexNumber);
        string decimalValue = intValue.ToString();
        if (!String.Compare(bc.WriteData.Data.Tables["Badge"].Rows[0]["Pin"].ToString(), decimalValue, true).Equals(0))
        {
          bc.WriteData.Data.Tables["Badge"].Rows[0]["Pin"] = decimalValue;
        }
      }
    }

    /// <summary>
    /// Same mapping as the PIN, but parsed as a 64-bit value, so up to 16 hex digits fit.
    /// </summary>
    private void HexPersPIVToInt()
    {
      //Convert the hex PersPIVId shown in the view to the int PersPIVId stored in the DB.
      string strPIN = txtPIVPersonId.Text.ToString();
      if (!String.IsNullOrEmpty(strPIN))
      {
        long intValue = Int64.Parse(strPIN, System.Globalization.NumberStyles.HexNumber);
        string decimalValue = intValue.ToString();
        if (!String.Compare(bc.WriteData.Data.Tables["Badge"].Rows[0]["PersPIVId"].ToString(), decimalValue, true).Equals(0))
        {
          bc.WriteData.Data.Tables["Badge"].Rows[0]["PersPIVId"] = decimalValue;
        }
      }
    }

    /// <summary>
    /// Reverse of HexPINToInt: "26" is shown as "1A", in upper case with no leading zeros. The text
    /// box is left alone when there is no row or the Pin is empty.
    /// </summary>
    private void IntPINToHex()
    {
      if (bc.WriteData.Data.Tables["Badge"].Rows.Count > 0)
      {
        string strPIN = bc.WriteData.Data.Tables["Badge"].Rows[0]["Pin"].ToString();
        if (!String.IsNullOrEmpty(strPIN))
        {
          int intPIN = Convert.ToInt32(strPIN);
          string hexPIN = String.Format("{0:X}", intPIN);
          txtPINCode.Text = hexPIN;

        }
      }
    }

    /// <summary>
    /// Same as IntPINToHex, for PersPIVId as a 64-bit value.
    /// </summary>
    private void IntPersPIVToHex()
    {
      if (bc.WriteData.Data.Tables["Badge"].Rows.Count > 0)
      {
        string strPersPIVId = bc.WriteData.Data.Tables["Badge"].Rows[0]["PersPIVId"].ToString();
        if (!String.IsNullOrEmpty(strPersPIVId))
        {
          long intPIN = Convert.ToInt64(strPersPIVId);
          string hexPersPIV = String.Format("{0:X}", intPIN);
          txtPIVPersonId.Text = hexPersPIV;
        }
      }
    }

    /// <summary>
    /// The tree is saved into the access group detail first. The modified-panel list is then read
    /// from AccGrp before panels are removed from the dedicated group, so it reflects the table
    /// between those two steps.
    /// </summary>
    private void SaveDedicatedAccess(int pDedicatedAgNo, ref List<int> lstModifiedPnls)
    {
      bool bChangesMade = false;
      ucAccessGroupTree1.SaveTree(GetAccessGroupDetail, pDedicatedAgNo, ref bChangesMade);
      lstModifiedPnls = GetModifiedPanels(bc.WriteData.Data.Tables["AccGrp"]);
      ucAccessGroupTree1.RemovePanelFromDedicatedAG(GetAccessGroupDetail);
    }

    /// <summary>
    /// Queries the access group detail grid for the current operator. Each row's TimeZone is
    /// compared with the "Tz" plus reader number column of the panel's detail row. A panel with no
    /// detail row differs when its TimeZone is nonzero. Example: pnlNo 3, rdrNo 2, TimeZone 5
    /// against Tz2 = 5 is no difference. Returns the distinct differing panel numbers; on an
    /// exception, returns those collected so far.
    /// </summary>
    private List<int> DownloadBadgesForPanels()
    {
      List<int> lstPnlNosWithTz = new List<int>();
      try
      {
        QueryParamList param = new QueryParamList();
        param.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
        DataSet dtTzDetails = ClientData.GetResultSet("accessgroupdetailsgrid", param);
        if (dtTzDetails.GotData())
        {
          DataTable dtAgTz = GetAccessGroupDetail;
          if (dtAgTz != null)
          {
            foreach (DataRow dr in dtTzDetails.Tables[0].Rows)
            {
              bool bIsDiff = false;
              int PanelNo = MiscUtils.CheckIntNull("pnlNo", dr);
              int ReaderNo = MiscUtils.CheckIntNull("rdrNo", dr);
              string columnName = "Tz" + ReaderNo.ToString();
              DataRow[] dRows = dtAgTz.Select("PnlRef=" + PanelNo.ToString());
              if (dRows.Length > 0)
              {
                var newRow = dRows[0];
                // For a panel that has a detail row, the queried TimeZone is compared with the
                // reader's column.
                bIsDiff = MiscUtils.CheckIntNull("TimeZone", dr) == MiscUtils.CheckIntNull(columnName, newRow) ? false : true;
              }
              else
              {
                bIsDiff = MiscUtils.CheckIntNull("TimeZone", dr) == 0 ? false : true;
              }
              if (bIsDiff && !lstPnlNosWithTz.Contains(dr["pnlNo"].NullableIntToInt()))
              {
                lstPnlNosWithTz.Add(dr["pnlNo"].NullableIntToInt());
              }
            }
          }
        }
      }
      catch
      {
        // Not needed as code needs to continue in case of no data
      }
      return lstPnlNosWithTz;
    }

    /// <summary>
    /// Repeats the last search. It searches all personnel when finding all or when either combo is
    /// empty; otherwise cboField's value is the search type and cboValue's value is the search
    /// text.
    /// </summary>
    private void LocalRefreshGrid()
    {
      if ((findingAll || cboField.Value == null || cboValue.Value == null))
      {
        FindPersonnel(PersonnelSearchType.All, null, false);
      }
      else
      {
        FindPersonnel((PersonnelSearchType)Convert.ToInt32(cboField.Value), cboValue.Value, true);
      }
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
      DeleteFromView();
    }
    public UltraGrid DataGrid
    {
      get
      {
        return caGrid;
      }
    }
    /// <summary>
    /// Without an active shunt, asks for confirmation and, if DeleteItem succeeds, picks the edit
    /// mode. That is DataSource when the grid's bound DataSet has data, else GotPerson when the
    /// callback reports a person, else None. With a shunt active, only the message is shown.
    /// </summary>
    protected override void DeleteFromView()
    {
      if (!DesignMode)
      {
        if (!shuntEnableDisable)
        {
          if (PluginBase.ShowMessageYesNo(DeletePrompt(), LanguageLoader.GetText("String_Confirmation")).Equals(DialogResult.Yes))
          {
            if (DeleteItem())
            {
              DataSet ds = null;
              if (caGrid.DataSource != null)
              {
                ds = caGrid.DataSource as DataSet;
              }
              // GotPerson is consulted only when the grid has no data; a null callback counts as
              // no person.
              bool usingDataSource = MiscUtils.GotData(ds);
              bool gotPerson = false;
              if (!usingDataSource && GotPerson != null)
              {
                gotPerson = GotPerson();
              }
              cboCompanyID.ResetLookupValues();
              cboDepartment.ResetLookupValues();
              cboLocation.ResetLookupValues();
              SetupControlsForEdit(usingDataSource ? EditModeType.DataSource : gotPerson ? EditModeType.GotPerson : EditModeType.None);
              if (!this.ListPagingLegacyMode)
              {
                SetupFind();
              }
              SetupButtons(true);
              SetButtonState(false);
            }
          }
        }
        else
        {
          ShowMessage(LanguageLoader.GetText("String_ShuntGroupActive"));
        }
      }
    }
    /// <summary>
    /// Used so that delete can support a custom process.
    /// </summary>
    protected override Boolean CustomDelete
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Skipped while data is loading. Unsaved changes disable find, the badge buttons and the
    /// owner's grid, which are enabled again when none remain. The partition find handler is then
    /// rerun.
    /// </summary>
    protected override void UpdateChangesMadeControls()
    {
      if (!DesignMode)
      {
        if (!InLoadingData)
        {
          SetupFindOrAll(!ChangesMade);
          SetupButtons(!ChangesMade);
          if (OwnerEnableGrid != null)
          {
            OwnerEnableGrid(!ChangesMade);
          }
          CboPartitionFind_SelectionChanged(null, null);
          base.UpdateChangesMadeControls();
        }
      }
    }

    /// <summary>
    /// Edit mode always disables the badge buttons. Browse mode enables them only when a current
    /// object exists and otherwise leaves them as they are.
    /// </summary>
    private void SetupButtons(bool pBrowseMode)
    {
      if (!pBrowseMode)
      {
        DoSetBadgeButtons(false);
        return;
      }
      if (!(this.CurrentObjectId == Guid.Empty))
      {
        DoSetBadgeButtons(true);
      }
    }

    /// <summary>
    /// Scans the badge formats for one with FmtLength 64, FmtCLen 0 or 64, and FmtCOff 0. Once one
    /// is found, _showMobileCredentials stays true and later calls skip the scan.
    /// </summary>
    public void SetBadgeButtons(bool browseMode, bool badgeFocused, bool insertMode)
    {
      if (this.tbmPersonnel != null)
      {
        if (this.BadgeFormats != null && this.BadgeFormats.Tables.Count > 0 && !_showMobileCredentials)
        {
          foreach (DataRow row in BadgeFormats.Tables[0].Rows)
          {
            int badgeLength = MiscUtils.CheckIntNull("FmtLength", row);
            int custLength = MiscUtils.CheckIntNull("FmtCLen", row);
            int custOffset = MiscUtils.CheckIntNull("FmtCOff", row);

            if (badgeLength == 64 && (custLength == 0 || custLength == 64) && custOffset == 0)
            {
              _showMobileCredentials = true;
              break;
            }
          }
        }

        this.tbmPersonnel.Tools["NewMobileCredential"].SharedProps.Visible = false;
        // The toolbar tool is always hidden. The separate button shows only when mobile
        // credentials are allowed, in browse mode, and when the trimmed badge text is shorter than
        // 2 characters.
        this.btnNewMobileCredential.Visible = _showMobileCredentials && browseMode && txtBadgeNumber.Text.Trim().Length < 2;
        this.tbmPersonnel.Tools["Delete Badge"].SharedProps.Enabled = browseMode && badgeFocused;
        // Restriction 1 or 2 runs the sub-privilege handler and forces Delete Badge off; other
        // positive values leave it as set above.
        if (this.fieldSecurityComponent.Restriction > 0)
        {
          if (this.fieldSecurityComponent.Restriction == 1 || this.fieldSecurityComponent.Restriction == 2)
          {
            this.ApplyToolbarSubPriv?.Invoke(null, null);
            this.tbmPersonnel.Tools["Delete Badge"].SharedProps.Enabled = false;
          }
        }

        this.tbmPersonnel.Tools["New Badge"].SharedProps.Enabled = browseMode && badgeFocused;

        // Without a grid data source, Find is enabled unless inserting; with one, it is enabled
        // only in browse mode.
        if (this.caGrid.DataSource == null)
        {
          this.tbmPersonnel.Tools["Find"].SharedProps.Enabled = !insertMode;
        }
        else
        {
          this.tbmPersonnel.Tools["Find"].SharedProps.Enabled = browseMode;
        }
        ToolbarHelper.ApplyToolbarPrivilege(this.tbmPersonnel, this.SecurityScreenName);
        this.ApplyLocalToolbarButton();

        if (this.caGrid.Rows.Count <= 0)//disable the new badge menu when no records are displayed
        {
          ToolbarHelper.SetState(tbmPersonnel.Tools["New Badge"], MenuItemDisplayState.Disabled);
        }
      }
    }

    #endregion
  }
}
