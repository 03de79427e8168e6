using System.Data;
using VelriRex.Languages;

namespace VelriRex.Personnel
{
    public partial class PersonnelView
    {
        /// <summary>
        /// The save of the personnel record. The screen's own checks come first: the PIN and social
        /// security number confirmed, the badge number and PIVI (not zero, and no other badge's), the badge and
        /// access group dates and the access group rows. Then the values that no control binds go into the record (badge type, APB state,
        /// features, categories, the dedicated group's readers), the dates go back
        /// to universal time, and PluginBase checks the fields and sends the record to the
        /// application server. The dedicated group's name and the photo follow the record.
        /// </summary>
        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            if (pinNotVerified || ssnNotVerified)
            {
                ShowMessage(LanguageLoader.GetText(pinNotVerified ? "PersonnelView_PINCodeNotConfirmed" : "PersonnelView_SSNNotConfirmed"));
                return false;
            }
            // A toolbar click takes no focus: a badge number typed into its box, which still holds the focus, is taken as leaving the box takes it.
            if (txtBadgeNumber.ContainsFocus)
                txtBadgeNumber_Leave(txtBadgeNumber, System.EventArgs.Empty);
            DataTable badges = bc.WriteData.Data.Tables["Badge"];
            bool hasBadge = badges != null && badges.Rows.Count > 0;
            // A badge without PIV data holds "0", as the web client's page stores it: the application server's badge lookup
            // takes "0" for a plain badge (number and facility) and any other value for a PIV badge's PIVI.
            if (hasBadge && string.IsNullOrEmpty(badges.Rows[0]["PIVI"].ToString()))
                badges.Rows[0]["PIVI"] = "0";
            if (hasBadge)
            {
                // A PIV badge's PIVI is built from its PIV fields before the check, which looks that PIVI up.
                if (badgeType == 1)
                {
                    HexPersPIVToInt();
                    UpdatePiviColumnForPiv();
                }
                // The PIV data changed in this edit (a PIVI typed on the PIVI tab, or a PIV badge's fields) when the badge's PIVI
                // is no longer the one loaded (none loaded is "0"): BadgeExists then looks it up, as it does a changed badge number.
                DataRow badge = badges.Rows[0];
                string loadedPivi = badge.HasVersion(DataRowVersion.Original) ? badge["PIVI", DataRowVersion.Original].ToString() : "0";
                if ((loadedPivi == "" ? "0" : loadedPivi) != badge["PIVI"].ToString())
                    pivDataChanged = true;
            }
            if (hasBadge && (!TrapBadgeNumberZero() || BadgeExists() || ActExpDatecompare() || ActExpAccessGroupDateCompare() || !AccessGroupsValid()))
                return false;
            if (hasBadge)
            {
                // The badge's kind as the screen took it (0 plain, 1 PIV, 2 PIVI, 3 mobile), read back when the badge is loaded.
                badges.Rows[0]["BadgeType"] = badgeType;
                SetApbBits();
                GetFeatures();
                SaveCategories();
                if (chkDedicatedAccess.Checked && GetAccessGroupDetail != null)
                {
                    System.Collections.Generic.List<int> modifiedPanels = null;
                    SaveDedicatedAccess(AccessGroupNo, ref modifiedPanels);
                    if (CheckScheduleExists(modifiedPanels))
                        return false;
                }
            }
            ConvertBadgeActExpUTC(bc.WriteData.Data, true);
            if (!base.SaveChanges())
            {
                ConvertBadgeActExpUTC(bc.WriteData.Data, false);
                return false;
            }
            // The badge saved is no other's: the next save checks it again only when it is changed again.
            badgeNumberChanged = pivDataChanged = false;
            // The save left out the empty access group slots: the badge selected again after it (PostSave) is loaded again, with its slots.
            caGrid.ForgetSelection();
            string message = SaveDedicatedAccessGroupName();
            if (!string.IsNullOrEmpty(message))
                ShowMessage(message);
            SaveBadgePhoto();
            return true;
        }
    }
}
