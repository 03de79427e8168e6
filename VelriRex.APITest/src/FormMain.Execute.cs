/*
 * Runs the Execute command by making one VelriRex API call, picked by which tab of tabControl1 is
 * selected, and only after the API has been initialized. Each branch reads that tab's combos,
 * numeric up-downs, check boxes and text boxes and converts them into the integer, Guid, date or
 * image arguments its caAccess method takes. It then makes the call and reports the integer result
 * in StatusLabel1, either through an inline switch or through DisplyResult. Query tabs bind the
 * returned DataTable to a grid instead. Each branch is an independent if on the same index, and
 * indices 0, 12 to 14 and 23 have no branch, so for them the status stays at "Executing...".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using VelriRex.API;
using System.Linq;

namespace VelriRex.APITest
{
    public partial class FormMain : Form
    {

        #region -- Main method to execute the selected tab's response--

        /// <summary>
        /// Handler for the Execute menu item. The caAccess object and the form's controls are the
        /// only state the branches share. Exceptions from conversions that sit outside a try block
        /// leave this handler uncaught, so a bad value on those tabs surfaces as an unhandled
        /// exception rather than as status text.
        /// </summary>
        private void executeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Until apiInitialized is true the click does nothing at all, not even a status
            // change.
            if (!apiInitialized)
                return;

            StatusLabel1.Text = "Executing...";
            // DoEvents pumps pending window messages so that "Executing..." is painted before the
            // API call blocks the UI thread. The 200 ms sleep keeps that text on screen briefly
            // even when the call returns at once.
            Application.DoEvents();
            Thread.Sleep(200);
            // Tab 1 sends a badge record with its name fields and sixteen access groups to
            // BadgeOperation.
            if (tabControl1.SelectedIndex == 1)
            {
                int ret = -1;
                // This value from the numeric up-down goes in as the first argument. The badge
                // operation code itself comes later, from the selected index of cboBadgeOpr.
                ushort opr = (ushort)numericUpDown1.Value;
                ushort AG1, AG2, AG3, AG4, AG5, AG6, AG7, AG8, AG9, AG10, AG11, AG12, AG13, AG14, AG15, AG16;
                // Convert.ToUInt64 throws FormatException on empty or non-numeric text and
                // OverflowException on negative or too-large text. No try block surrounds this
                // tab, so such input ends the handler with an exception.
                ulong badge = Convert.ToUInt64(txtBxBadge.Text);
                // Convert.ToUInt16 returns 0 for a null SelectedValue, so a combo with nothing
                // selected sends access group 0. A selected value that is not a number in range
                // throws.
                AG1 = Convert.ToUInt16(cboAG1.SelectedValue);
                AG2 = Convert.ToUInt16(cboAG2.SelectedValue);
                AG3 = Convert.ToUInt16(cboAG3.SelectedValue);
                AG4 = Convert.ToUInt16(cboAG4.SelectedValue);
                AG5 = Convert.ToUInt16(cboAG5.SelectedValue);
                AG6 = Convert.ToUInt16(cboAG6.SelectedValue);
                AG7 = Convert.ToUInt16(cboAG7.SelectedValue);
                AG8 = Convert.ToUInt16(cboAG8.SelectedValue);
                AG9 = Convert.ToUInt16(cboAG9.SelectedValue);
                AG10 = Convert.ToUInt16(cboAG10.SelectedValue);
                AG11 = Convert.ToUInt16(cboAG11.SelectedValue);
                AG12 = Convert.ToUInt16(cboAG12.SelectedValue);
                AG13 = Convert.ToUInt16(cboAG13.SelectedValue);
                AG14 = Convert.ToUInt16(cboAG14.SelectedValue);
                AG15 = Convert.ToUInt16(cboAG15.SelectedValue);
                AG16 = Convert.ToUInt16(cboAG16.SelectedValue);

                // The sixteen access groups go as separate arguments in slot order, followed by
                // the operation code. That code is cboBadgeOpr's zero-based index, so the combo's
                // item order defines the codes. With no selection the index is -1, and the
                // unchecked ushort cast turns it into 65535; the same holds for every
                // "(ushort)...SelectedIndex" cast in this handler.
                ret = caAccess.BadgeOperation(opr, badge,
                                              tbFirstName.Text,
                                              tbLastName.Text,
                                              tbMI.Text,
                                              AG1, AG2, AG3, AG4, AG5, AG6, AG7, AG8, AG9,
                                              AG10, AG11, AG12, AG13, AG14, AG15, AG16, (ushort)cboBadgeOpr.SelectedIndex);
                // The codes map as follows: 0 is success, -1 is failure with the API's
                // LastErrorStr appended, and -2 is an invalid badge. Any other value is shown as a
                // row count, so 3 displays "Rows affected 3".
                switch (ret)
                {
                    case 0: StatusLabel1.Text = "Successful"; break;
                    case -1: StatusLabel1.Text = "Failed(" + caAccess.LastErrorStr + ")"; break;
                    case -2: StatusLabel1.Text = "Invalid Badge"; break;
                    default: StatusLabel1.Text = "Rows affected " + ret; break;
                }
            }
            // Tab 2 sends one door command for the selected panel and door, with a delay from the
            // up-down and an operation code from cboDoorOpr.
            if (tabControl1.SelectedIndex == 2)
            {
                int ret = -1;
                ushort PanelId = Convert.ToUInt16(cboDoorPanel.SelectedValue);
                // Door numbers are 1-based: the first item of cboDoorNo sends door 1. With no
                // selection the index -1 becomes door 0.
                ushort DoorNo = (ushort)(cboDoorNo.SelectedIndex + 1);
                ushort delay = (ushort)numericUpDown3.Value;
                // The operation code is the zero-based position in cboDoorOpr, so reordering that
                // combo's items changes which code is sent.
                ushort opr = (ushort)cboDoorOpr.SelectedIndex;
                // The last argument is fixed at false for every door command issued from this tab.
                ret = caAccess.DoorOperation(PanelId, DoorNo, delay, opr, false);
                switch (ret)
                {
                    case 0: StatusLabel1.Text = "Successful"; break;
                    case -1: StatusLabel1.Text = "Failed(" + caAccess.LastErrorStr + ")"; break;
                    case -2: StatusLabel1.Text = "Invalid Door"; break;
                    default: StatusLabel1.Text = "Rows affected " + ret; break;
                }
            }
            // Tab 3 sends one operation for the relays checked in checkedListBoxRelay on the
            // selected panel.
            if (tabControl1.SelectedIndex == 3)
            {
                int ret = -1;
                ushort PanelId = Convert.ToUInt16(cboRelayPanel.SelectedValue);
                // Unlike the door tab, relay operation codes here are 1-based: the first item of
                // cboRelayOpr sends 1. With no selection the index -1 becomes 0 rather than an
                // overflow.
                ushort opr = Convert.ToUInt16(cboRelayOpr.SelectedIndex + 1);
                // The array holds one slot more than the number of checked relays. The relays fill
                // the front in checked order and the last element stays 0. For example, with
                // relays 2 and 5 checked (list indices 1 and 4), relays is {2, 5, 0}.
                ushort[] relays = new ushort[checkedListBoxRelay.CheckedItems.Count + 1];
                int count = 0;
                foreach (int iindex in checkedListBoxRelay.CheckedIndices)
                {
                    // List positions are zero-based but relay numbers are 1-based, hence the +1.
                    relays[count] = (ushort)(iindex + 1);
                    count++;
                }
                // The count argument is the number of checked relays, 2 in the example above, not
                // the array length. The two trailing arguments are fixed at 0 and false.
                ret = caAccess.RelayOperation(PanelId, opr, relays, (ushort)(checkedListBoxRelay.CheckedItems.Count), 0, false);
                DisplyResult(ret);
            }
            // Tab 4 sends a reader command whose only flag is checkBox2's checked state.
            if (tabControl1.SelectedIndex == 4)
            {
                int ret = -1;
                ushort PanelId = Convert.ToUInt16(cboReaderPanel.SelectedValue);
                // Both panel and reader come from combo values. An unselected combo yields 0
                // through Convert.ToUInt16.
                ushort ReaderId = Convert.ToUInt16(cboReaderReader.SelectedValue);
                bool opr = checkBox2.Checked;

                ret = caAccess.ReaderOperation(PanelId, ReaderId, opr);

                DisplyResult(ret);
            }
            // Tab 5 calls the two-argument PanelOperation with the panel and checkBox3's state.
            // Tab 43 calls a six-argument method of the same name with panel configuration values.
            if (tabControl1.SelectedIndex == 5)
            {
                int ret = -1;
                ushort PanelId = Convert.ToUInt16(cboPanelPanel.SelectedValue);

                bool opr = checkBox3.Checked;

                ret = caAccess.PanelOperation(PanelId, opr);

                DisplyResult(ret);
            }
            // Tab 6 lists the badges that InlistQuery reports for one panel and reader.
            if (tabControl1.SelectedIndex == 6)
            {
                int ret = -1;
                // The list box is cleared first, so a failed or empty query does not leave badges
                // from the previous run on screen.
                listBoxInlist.Items.Clear();

                ushort nCount = 0;
                // The first query passes a zero-length array only to learn, through the out
                // parameter, how many badges there are.
                ulong[] Badges = new ulong[nCount];

                ushort PanelId = Convert.ToUInt16(cboInlistPanel.SelectedValue);

                ushort ReaderId = Convert.ToUInt16(cboInlistReader.SelectedValue);

                ret = caAccess.InlistQuery(PanelId, ReaderId, Badges, out nCount);

                // This is a two-call sizing pattern. If the first call reports 4 badges, a
                // 4-element array is allocated and the query is repeated to fill it. If the count
                // is 0, the list stays empty and the result shown is the first call's.
                if (nCount > 0)
                {
                    Badges = new ulong[nCount];
                    ret = caAccess.InlistQuery(PanelId, ReaderId, Badges, out nCount);
                    // Every slot of the array is listed. Its length comes from the first call's
                    // count, not from the count the second call returns.
                    foreach (ulong bge in Badges)
                        this.listBoxInlist.Items.Add(bge.ToString());
                }
                DisplyResult(ret);
            }
            // Tab 7 sends the selected area number together with chkLock's checked state.
            if (tabControl1.SelectedIndex == 7)
            {
                int ret = -1;

                ushort AreaId = Convert.ToUInt16(cboLockdownArea.SelectedValue);


                ret = caAccess.LockdownArea(AreaId, chkLock.Checked);

                DisplyResult(ret);
            }
            // Tab 8 sends the selected threat level together with chkTLActivate's checked state as
            // the activation flag.
            if (tabControl1.SelectedIndex == 8)
            {
                int ret = -1;

                ushort ThreatLevel = Convert.ToUInt16(cboTL.SelectedValue);

                ret = caAccess.ThreatLevelActivate(ThreatLevel, chkTLActivate.Checked);

                DisplyResult(ret);
            }
            // Tab 9 sends a link command. The code is cboLinkOperation's zero-based index, so the
            // item order of that combo defines the codes.
            if (tabControl1.SelectedIndex == 9)
            {
                int ret = -1;

                ushort PanelId = Convert.ToUInt16(cboLinkPanel.SelectedValue);
                ushort LinkId = Convert.ToUInt16(cboLink.SelectedValue);
                ushort Activate = (ushort)cboLinkOperation.SelectedIndex;

                ret = caAccess.LinkOperation(PanelId, LinkId, Activate);

                DisplyResult(ret);
            }
            // Tab 10 looks up the selected activity link in the ActivityList table to find its
            // panel and program numbers before calling the API.
            if (tabControl1.SelectedIndex == 10)
            {
                int ret = -1; ;
                ushort PanelNo = 0;
                ushort ProgNo = 0;
                try
                {
                    // The filter compares the PnlProg column with the combo's value as a string
                    // literal. Single quotes are doubled, so a value like A'B becomes 'A''B' and
                    // cannot end the literal early. A null SelectedValue converts to an empty
                    // string, which matches only empty PnlProg entries.
                    DataRow[] dr = ActivityList.Select("PnlProg = '" + Convert.ToString(cboActivityLink.SelectedValue).Replace("'", "''") + "'");
                    // If no row matches, PanelNo and ProgNo stay 0, and the API call below still
                    // goes out with those zeros.
                    if ((dr != null) && (dr.Length != 0))
                    {
                        // When several rows match, each one overwrites the previous values, so the
                        // numbers from the last matching row are the ones sent.
                        foreach (DataRow row in dr)
                        {
                            // The double cast first unboxes an int and then narrows it to ushort.
                            // A column of another type, or DBNull, throws InvalidCastException.
                            PanelNo = (ushort)(int)row["PnlRef"];
                            ProgNo = (ushort)(int)row["ProgNo"];
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the lookup is thrown on out of the handler. No status
                    // text is set and no API call is made.
                    throw ex;
                }
                ret = caAccess.ActivityLinkOperation(PanelNo, ProgNo, chkUndo.Checked);

                DisplyResult(ret);
            }
            // Tab 11 builds a 16-bit mask from the checked Telratix areas and sends it with a flag
            // taken from cboTelratixOperation.
            if (tabControl1.SelectedIndex == 11)
            {
                ushort wAreasList = 0;
                foreach (String area in this.chkTelratixAreaList.CheckedItems)
                {
                    // Each checked item is a string whose part after the first colon is the area
                    // number. An item with no colon makes index 1 throw IndexOutOfRangeException,
                    // and a non-numeric part throws from Convert.ToSByte.
                    String[] sAreaDetail = area.Split(':');
                    // Subtraction binds tighter than the shift, so area n sets bit n-1. For
                    // example, areas 1 and 3 give 1 + 4 = 5. Only area numbers 1 to 16 map onto
                    // the sixteen bits of the mask. Because the bits are added rather than or-ed,
                    // each area must appear once among the checked items.
                    wAreasList += (ushort)(1 << Convert.ToSByte(sAreaDetail[1]) - 1);
                }
                bool actArm;
                ushort nPanelId;
                // Index 0 of cboTelratixOperation sets actArm to true. Any other index, including
                // -1 when nothing is selected, sets it to false.
                actArm = (ushort)cboTelratixOperation.SelectedIndex == 0 ? true : false;
                {
                    // The panel comes from the combo's value, and an unselected combo sends panel
                    // 0.
                    nPanelId = Convert.ToUInt16(cboTelratixPanel.SelectedValue);
                    // The return value of this call is shown in the status label.
                    int ret = caAccess.TelratixAreaOperation(nPanelId, wAreasList, actArm);
                    DisplyResult(ret);
                }
            }

            // Tab 15 reads its lock flag from chkLock, the same check box that tab 7 uses.
            // Conversion or API errors are shown in a message box instead of the status label.
            if (tabControl1.SelectedIndex == 15)
            {
                try
                {
                    int ret = -1;
                    // An unselected APB area combo converts to area 0.
                    ushort apbAreaId = Convert.ToUInt16(cbAPBArea.SelectedValue);
                    ret = caAccess.LockdownAPBArea(apbAreaId, chkLock.Checked);
                    DisplyResult(ret);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // Tab 16 resets the APB status of one badge. All three text boxes must hold
            // non-negative integers within range: empty or non-numeric text throws
            // FormatException, which is caught and shown in a message box.
            if (tabControl1.SelectedIndex == 16)
            {
                try
                {
                    int ret = -1;
                    ulong badgeId = Convert.ToUInt64(txtBadgeAPBStatus.Text);
                    ushort facilityCode = Convert.ToUInt16(txtFacilityAPBStatus.Text);
                    ushort setSeNo = Convert.ToUInt16(txtSetAPBStatus.Text);
                    ret = caAccess.ResetBadgeAPBStatus(badgeId, facilityCode, setSeNo);
                    DisplyResult(ret);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // Tab 17 resets global APB status for the area number typed in txtResetArea, using the
            // date and time from dtpAPBResetTime.
            if (tabControl1.SelectedIndex == 17)
            {
                try
                {
                    int ret = -1;
                    ushort apbAreascNo = Convert.ToUInt16(txtResetArea.Text);
                    // The picker's Value is already a DateTime, and Convert.ToDateTime returns it
                    // unchanged.
                    DateTime dtResetTIme = Convert.ToDateTime(dtpAPBResetTime.Value);
                    ret = caAccess.ResetGlobalAPBStatus(apbAreascNo,dtResetTIme);
                    DisplyResult(ret);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // Tab 18 runs the script number chosen in cboScript. An unselected combo sends script
            // 0.
            if (tabControl1.SelectedIndex == 18)
            {
                try
                {
                    int ret = -1;
                    ushort ScriptNo = Convert.ToUInt16(cboScript.SelectedValue);
                    ret = caAccess.ExcecuteScript(ScriptNo);
                    DisplyResult(ret);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            // Tab 19 sends the shunt group number with chkShuntGroupActive mapped to 1 when
            // checked and 0 when not.
            if (tabControl1.SelectedIndex == 19)
            {
                try
                {
                    int ret = -1;
                    ushort shuntGroupNumber = Convert.ToUInt16(cboShuntGroups.SelectedValue);                    
                    ret = caAccess.ShuntGroupOperation(shuntGroupNumber, (ushort)(chkShuntGroupActive.Checked ? 1 : 0));
                    DisplyResult(ret);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // Tab 20 cancels a schedule change identified by the Guid chosen in cboChangeSchedule.
            if (tabControl1.SelectedIndex == 20)
            {
                try
                {
                    int ret = -1;
                    // SelectedValue must be a boxed Guid. With no selection, unboxing null throws
                    // NullReferenceException, and a value of another type throws
                    // InvalidCastException. Both end in the message box below.
                    Guid scheduleGUID = (Guid)cboChangeSchedule.SelectedValue;                  
                    ret = caAccess.CancelActiveSchduleChange(scheduleGUID,chkCancelActiveSchChanges.Checked);
                    DisplyResult(ret);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // Tab 21 is a query. It binds the events between the two picker dates to one grid and
            // the pending events to another, and it puts each table's row count in its group box
            // title.
            if (tabControl1.SelectedIndex == 21)
            {
                DataTable dtEvents = caAccess.GetEvents(dtpFromDate.Value,dtpTodate.Value);
                this.gdEvents.DataSource = dtEvents;
                this.gbEvents.Text = "Events (" + dtEvents.Rows.Count + ")";

                DataTable dtPendingEvents = caAccess.GetPendingEvents();
                this.gdPending.DataSource = dtPendingEvents;
                this.gbPendingEvents.Text = "Pending Events (" + dtPendingEvents.Rows.Count + ")";
            }
            // Tab 22 binds the audit trail for the chosen date range to gdAuditLog and shows the
            // row count in the group box title.
            if (tabControl1.SelectedIndex == 22)
            {
                DataTable dtAudit = caAccess.GetAuditTrail(dtpAuditFrom.Value, dtpAuditTo.Value);
                this.gdAuditLog.DataSource = dtAudit;
                this.gbAudit.Text = "Autid Trail (" + dtAudit.Rows.Count + ")";
            }          
            // Tabs 24 to 29 each replace one grid's DataSource with a freshly fetched status
            // table. None of them sets the status label, so "Executing..." remains after they
            // finish.
            if (tabControl1.SelectedIndex == 24)
            {
                DataTable dtl = caAccess.GetLockdownStatus();
                gdLockdownStatus.DataSource = dtl;
            }
            if (tabControl1.SelectedIndex == 25)
            {
                DataTable dt = caAccess.GetPanelStatus();
                gdPanelStatus.DataSource = dt;
            }
            if (tabControl1.SelectedIndex == 26)
            {
                DataTable gw = caAccess.GetGatewaysStatus();
                gdGatewaysStatus.DataSource = gw;
            }
            if (tabControl1.SelectedIndex == 27)
            {
                DataTable lks = caAccess.GetLocksStatus();
                gdLocksStatus.DataSource = lks;
            }
            if (tabControl1.SelectedIndex == 28)
            {
                DataTable ds = caAccess.GetDeviceStatus(0);
                dgDeviceStatus.DataSource = ds;
            }
            if (tabControl1.SelectedIndex == 29)
            {
                DataTable ds = caAccess.GetTelratixStatus();
                dgTelratixStatus.DataSource = ds;
            }
            // Tab 30 uploads the picture box image as the new image for the selected facility map.
            if (tabControl1.SelectedIndex == 30)
            {
                if (cboFacilityMaps.SelectedValue != null && tabControl1.SelectedIndex == 30)
                {
                    int ret = -1;
                    try
                    {
                        // Nothing is sent unless a map is selected, an image is loaded and the
                        // row's MapId is non-empty. In all other cases the status stays at
                        // "Executing...".
                        if (this.pbFacilityMaps.Image != null)
                        {
                            if (cboFacilityMaps.SelectedValue != null && tabControl1.SelectedIndex == 30)
                            {
                                // A DBNull MapId passes the null test, but its ToString is empty,
                                // so IsNullOrEmpty stops it before the int cast below.
                                if ((((DataRowView)cboFacilityMaps.SelectedItem).Row["MapId"] != null) && !string.IsNullOrEmpty(((DataRowView)cboFacilityMaps.SelectedItem).Row["MapId"].ToString()))
                                {
                                    // The (int) cast requires MapId to be stored as an int. Any
                                    // other type throws InvalidCastException, which the catch
                                    // below shows as "Failed(...)".
                                    ret = caAccess.ChangeFacilityMap((int)((DataRowView)cboFacilityMaps.SelectedItem).Row["MapId"], this.pbFacilityMaps.Image);
                                    DisplyResult(ret);
                                    // For any result other than -1, the map list is reloaded. The
                                    // selected index is saved before the reload and restored after
                                    // it, so the combo returns to the same position; the item at
                                    // that position is the same map only if the reload keeps the
                                    // same order.
                                    if (ret != -1)
                                    {
                                        int sel = cboFacilityMaps.SelectedIndex;
                                        GetFacilityMaps(cboFacilityMaps);
                                        cboFacilityMaps.SelectedIndex = sel;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        StatusLabel1.Text = "Failed(" + ex.Message + ")";
                    }
                }
            }
            // Tab 31 gathers badge, name, agency, organization, site, issue, series and personnel
            // fields, plus sixteen access groups, and passes them to PivBadgeOperation.
            if (tabControl1.SelectedIndex == 31)
            {
                int ret2 = -1;
                try
                {
                    ulong Badge;
                    ulong PersonnelId;
                    ushort AgencyCode;
                    ushort OrgCtg;
                    ushort PersOrg;
                    ushort SiteNo;

                    ushort IssueNo;
                    ushort SeriesNo;
                    ushort OrgId;
                    // Here the access groups go as one 16-element array, with slot 0 holding
                    // cboPivAgNo1, rather than as separate arguments as on tab 1.
                    ushort[] AccessGroups = new ushort[16];
                    Badge = Convert.ToUInt64(txtPivBadge.Text);
                    // An empty or all-whitespace personnel id is sent as 0. Any other text must
                    // parse as an unsigned 64-bit number, or the catch below reports the failure.
                    PersonnelId = Convert.ToUInt64(string.IsNullOrWhiteSpace(txtPersPivId.Text) ? "0" : txtPersPivId.Text);
                    AgencyCode = Convert.ToUInt16(txtPivAgencyCode.Text);
                    OrgCtg = Convert.ToUInt16(cboPivOrgCategory.SelectedValue);
                    PersOrg = Convert.ToUInt16(cboPivPersOrg.SelectedValue);
                    SiteNo = Convert.ToUInt16(txtPivSiteNo.Text);
                    // The issue and series values come straight from their up-downs through a
                    // ushort cast.
                    IssueNo = (ushort)numPivIssue.Value;
                    SeriesNo = (ushort)numPivSeries.Value;
                    OrgId = Convert.ToUInt16(txtPivOrgId.Text);
                    AccessGroups[0] = Convert.ToUInt16(cboPivAgNo1.SelectedValue);
                    AccessGroups[1] = Convert.ToUInt16(cboPivAgNo2.SelectedValue);
                    AccessGroups[2] = Convert.ToUInt16(cboPivAgNo3.SelectedValue);
                    AccessGroups[3] = Convert.ToUInt16(cboPivAgNo4.SelectedValue);
                    AccessGroups[4] = Convert.ToUInt16(cboPivAgNo5.SelectedValue);
                    AccessGroups[5] = Convert.ToUInt16(cboPivAgNo6.SelectedValue);
                    AccessGroups[6] = Convert.ToUInt16(cboPivAgNo7.SelectedValue);
                    AccessGroups[7] = Convert.ToUInt16(cboPivAgNo8.SelectedValue);
                    AccessGroups[8] = Convert.ToUInt16(cboPivAgNo9.SelectedValue);
                    AccessGroups[9] = Convert.ToUInt16(cboPivAgNo10.SelectedValue);
                    AccessGroups[10] = Convert.ToUInt16(cboPivAgNo11.SelectedValue);
                    AccessGroups[11] = Convert.ToUInt16(cboPivAgNo12.SelectedValue);
                    AccessGroups[12] = Convert.ToUInt16(cboPivAgNo13.SelectedValue);
                    AccessGroups[13] = Convert.ToUInt16(cboPivAgNo14.SelectedValue);
                    AccessGroups[14] = Convert.ToUInt16(cboPivAgNo15.SelectedValue);
                    AccessGroups[15] = Convert.ToUInt16(cboPivAgNo16.SelectedValue);
                    // The operation code is cboPivBadgeOpr's zero-based index. The last argument,
                    // new Guid(), is Guid.Empty, so no identifier is supplied.
                    ret2 = caAccess.PivBadgeOperation(Badge,
                                                  txtPivFirstName.Text,
                                                  txtPivLastName.Text,
                                                  txtPivMI.Text,
                                                  AgencyCode,
                                                  OrgCtg,
                                                  PersOrg,
                                                  SiteNo,
                                                  IssueNo,
                                                  SeriesNo,
                                                  PersonnelId,
                                                  OrgId,
                                                  AccessGroups,
                                                  (ushort)cboPivBadgeOpr.SelectedIndex,
                                                  new Guid());
                }
                catch (Exception ex)
                {
                    // Any conversion or API exception ends the handler here with the message in
                    // the status label, so the switch below never reports the initial ret2 of -1
                    // as an API failure.
                    StatusLabel1.Text = "Failed(" + ex.Message + ")";
                    return;
                }

                // Same mapping as tab 1: 0 is success, -1 is failure with LastErrorStr, -2 is an
                // invalid badge, and anything else is shown as a row count.
                switch (ret2)
                {
                    case 0: StatusLabel1.Text = "Successful"; break;
                    case -1: StatusLabel1.Text = "Failed(" + caAccess.LastErrorStr + ")"; break;
                    case -2: StatusLabel1.Text = "Invalid Badge"; break;
                    default: StatusLabel1.Text = "Rows affected " + ret2; break;
                }
            }
            // Tab 32 sends the raw data text from txtPivData with the name fields and sixteen
            // access groups to PiviBadgeOperation. Errors are handled as on tab 31.
            if (tabControl1.SelectedIndex == 32)
            {
                int ret2 = -1;
                try
                {
                    ushort[] AccessGroups = new ushort[16];
                    AccessGroups[0] = Convert.ToUInt16(cboPiviAgNo1.SelectedValue);
                    AccessGroups[1] = Convert.ToUInt16(cboPiviAgNo2.SelectedValue);
                    AccessGroups[2] = Convert.ToUInt16(cboPiviAgNo3.SelectedValue);
                    AccessGroups[3] = Convert.ToUInt16(cboPiviAgNo4.SelectedValue);
                    AccessGroups[4] = Convert.ToUInt16(cboPiviAgNo5.SelectedValue);
                    AccessGroups[5] = Convert.ToUInt16(cboPiviAgNo6.SelectedValue);
                    AccessGroups[6] = Convert.ToUInt16(cboPiviAgNo7.SelectedValue);
                    AccessGroups[7] = Convert.ToUInt16(cboPiviAgNo8.SelectedValue);
                    AccessGroups[8] = Convert.ToUInt16(cboPiviAgNo9.SelectedValue);
                    AccessGroups[9] = Convert.ToUInt16(cboPiviAgNo10.SelectedValue);
                    AccessGroups[10] = Convert.ToUInt16(cboPiviAgNo11.SelectedValue);
                    AccessGroups[11] = Convert.ToUInt16(cboPiviAgNo12.SelectedValue);
                    AccessGroups[12] = Convert.ToUInt16(cboPiviAgNo13.SelectedValue);
                    AccessGroups[13] = Convert.ToUInt16(cboPiviAgNo14.SelectedValue);
                    AccessGroups[14] = Convert.ToUInt16(cboPiviAgNo15.SelectedValue);
                    AccessGroups[15] = Convert.ToUInt16(cboPiviAgNo16.SelectedValue);
                    // The operation code is cboPiviBadgeOpr's zero-based index. The access group
                    // array has the same slot layout as on tab 31.
                    ret2 = caAccess.PiviBadgeOperation(txtPivData.Text,
                                                    txtPiviFirstName.Text,
                                                   txtPiviLastName.Text,
                                                   txtPiviMi.Text, AccessGroups,
                                                 (ushort)cboPiviBadgeOpr.SelectedIndex);
                }
                catch (Exception ex)
                {
                    StatusLabel1.Text = "Failed(" + ex.Message + ")";
                    return;
                }

                switch (ret2)
                {
                    case 0: StatusLabel1.Text = "Successful"; break;
                    case -1: StatusLabel1.Text = "Failed(" + caAccess.LastErrorStr + ")"; break;
                    case -2: StatusLabel1.Text = "Invalid Badge"; break;
                    default: StatusLabel1.Text = "Rows affected " + ret2; break;
                }
            }
            // Tab 33 replaces the access group set of an existing badge, identified by facility
            // and badge number.
            if (tabControl1.SelectedIndex == 33)
            {
                int ret3 = -1;
                try
                {
                    ulong badge = Convert.ToUInt64(txtAgEditBadge.Text);
                    ushort facility = (ushort)numAgEditFacility.Value;
                    ushort[] AccessGroups = new ushort[16];
                    AccessGroups[0] = Convert.ToUInt16(cboAgEditAgNo1.SelectedValue);
                    AccessGroups[1] = Convert.ToUInt16(cboAgEditAgNo2.SelectedValue);
                    AccessGroups[2] = Convert.ToUInt16(cboAgEditAgNo3.SelectedValue);
                    AccessGroups[3] = Convert.ToUInt16(cboAgEditAgNo4.SelectedValue);
                    AccessGroups[4] = Convert.ToUInt16(cboAgEditAgNo5.SelectedValue);
                    AccessGroups[5] = Convert.ToUInt16(cboAgEditAgNo6.SelectedValue);
                    AccessGroups[6] = Convert.ToUInt16(cboAgEditAgNo7.SelectedValue);
                    AccessGroups[7] = Convert.ToUInt16(cboAgEditAgNo8.SelectedValue);
                    AccessGroups[8] = Convert.ToUInt16(cboAgEditAgNo9.SelectedValue);
                    AccessGroups[9] = Convert.ToUInt16(cboAgEditAgNo10.SelectedValue);
                    AccessGroups[10] = Convert.ToUInt16(cboAgEditAgNo11.SelectedValue);
                    AccessGroups[11] = Convert.ToUInt16(cboAgEditAgNo12.SelectedValue);
                    AccessGroups[12] = Convert.ToUInt16(cboAgEditAgNo13.SelectedValue);
                    AccessGroups[13] = Convert.ToUInt16(cboAgEditAgNo14.SelectedValue);
                    AccessGroups[14] = Convert.ToUInt16(cboAgEditAgNo15.SelectedValue);
                    AccessGroups[15] = Convert.ToUInt16(cboAgEditAgNo16.SelectedValue);
                    // The facility goes before the badge in this call, the reverse of the order in
                    // which the values are read above.
                    ret3 = caAccess.UpdateBadgeAccessGroup(facility, badge, AccessGroups);

                }
                catch (Exception ex)
                {
                    StatusLabel1.Text = "Failed(" + ex.Message + ")";
                    return;
                }

                // Same result mapping as the other badge tabs.
                switch (ret3)
                {
                    case 0: StatusLabel1.Text = "Successful"; break;
                    case -1: StatusLabel1.Text = "Failed(" + caAccess.LastErrorStr + ")"; break;
                    case -2: StatusLabel1.Text = "Invalid Badge"; break;
                    default: StatusLabel1.Text = "Rows affected " + ret3; break;
                }
            }
            // Tab 34 sends the picture box image as the badge photo. There is no try block here,
            // so a badge text that does not convert throws out of the handler.
            if (tabControl1.SelectedIndex == 34)
            {
                int result = -1;
                ulong AgEditBadge = Convert.ToUInt64(txtPhotoEditBadge.Text);
                ushort Facility = (ushort)numPhotoEditFacility.Value;

                result = caAccess.UpdateBadgePhoto(Facility, AgEditBadge, pbPhotoEditPhoto.Image);
                switch (result)
                {
                    case 0: StatusLabel1.Text = "Successful"; break;
                    case -1: StatusLabel1.Text = "Failed(" + caAccess.LastErrorStr + ")"; break;
                    case -2: StatusLabel1.Text = "Invalid Badge"; break;
                    default: StatusLabel1.Text = "Rows affected " + result; break;
                }
            }
            // Tab 35 sends a time schedule name and number with an operation code. Only -1 counts
            // as failure here: 0 is success, and every other value, including -2, is shown as rows
            // affected, so -2 displays "Rows affected -2".
            if (tabControl1.SelectedIndex == 35)
            {
                int result = -1;

                // Convert.ToInt32 on the up-down's decimal Value rounds to the nearest integer,
                // with halves going to the even neighbour.
                result = caAccess.TimeScheduleOperation(txtTimeScheduleName.Text, Convert.ToInt32(numScheduleNo.Value), (ushort)cboTimeScheduleOperation.SelectedIndex);
                if (result != -1)
                {
                    if (result == 0)
                        StatusLabel1.Text = "Successful";
                    else
                        StatusLabel1.Text = "Rows affected " + result;
                }
                else
                    StatusLabel1.Text = "Failed(" + caAccess.LastErrorStr + ")";
            }
            // Tab 36 sends one time block of a schedule: block index, day range, the two time
            // pickers and an operation code. Result handling follows tab 35.
            if (tabControl1.SelectedIndex == 36)
            {
                int result = -1;

                result = caAccess.TimeScheduleTimeBlockOperation(Convert.ToInt32(numScheduleNo.Value), Convert.ToInt32(cboTimeBlockIndex.SelectedValue),
                    Convert.ToInt32(cboTimeScheduleDayFrom.SelectedValue), Convert.ToInt32(cboTimeScheduleDayTo.SelectedValue), dtpTimeScheduleTimeTo.Value, dtpTimeScheduleTimeFrom.Value, (ushort)cboTimeScheduleBlockOperation.SelectedIndex);
                if (result != -1)
                {
                    if (result == 0)
                    {
                        StatusLabel1.Text = "Successful";
                        // After success, the block index and day combos are reloaded. The block
                        // index list is keyed by cboTimeSchedule's value, while the operation
                        // itself used numScheduleNo, so the two should point at the same schedule
                        // for the refreshed list to match.
                        GetTimeSchedulesTimeBlockIndex(cboTimeBlockIndex, Convert.ToInt32(cboTimeSchedule.SelectedValue));
                        GetDaysFromTimeSchedule(cboTimeScheduleDayFrom);
                        GetDaysFromTimeSchedule(cboTimeScheduleDayTo);
                    }
                    else
                        StatusLabel1.Text = "Rows affected " + result;
                }
                else
                    StatusLabel1.Text = "Failed(" + caAccess.LastErrorStr + ")";
            }
            // Tab 37 sends the com server description, UNC name and number with the operation
            // index.
            if (tabControl1.SelectedIndex == 37)
            {
                int ret = -1;

                ret = caAccess.ComServerOperaton(txtComSrvDescription.Text,
                                            txtUNCName.Text,
                                            (int)numZENMEZONo.Value,
                                            (ushort)cboComSvrOperation.SelectedIndex);

                // DisplyResult receives this extra message string alongside the result code.
                string customMessage = "Com Exists";
                DisplyResult(ret, customMessage);
            }
            // Tab 38 sends com channel settings: server, port, type, baud rate, IP text, UTC zone
            // and operation. The IP text is passed exactly as typed.
            if (tabControl1.SelectedIndex == 38)
            {
                int ret = -1;

                ret = caAccess.ComChannelOperation(Convert.ToUInt16(cboComServer.SelectedValue),
                                            Convert.ToUInt16(numComPort.Value),
                                            Convert.ToUInt16(cboComType.SelectedValue),
                                            Convert.ToInt32(cboComBAUDRate.SelectedValue),
                                            txtComIPAdd.Text.ToString(),
                                            Convert.ToUInt16(cboComUTCZone.SelectedValue),
                                            (ushort)cboComPortOperation.SelectedIndex);

                DisplyResult(ret);
            }
            // Tab 39 sends an access group name and number with an operation code. Result handling
            // follows tab 35, so only -1 is a failure.
            if (tabControl1.SelectedIndex == 39)
            {
                int ret = -1;

                ret = caAccess.AccessGroupOperation(txtAccessGroupName.Text, Convert.ToInt32(numAccesGroupNo.Value),
                                                (ushort)cboAccessGroupOperation.SelectedIndex);
                if (ret != -1)
                {
                    if (ret == 0)
                        StatusLabel1.Text = "Successful";
                    else
                        StatusLabel1.Text = "Rows affected " + ret;
                }
                else
                    StatusLabel1.Text = "Failed(" + caAccess.LastErrorStr + ")";
            }
            // Tab 40 assigns an access group a schedule for one reader on one panel. Each
            // unselected combo converts to 0.
            if (tabControl1.SelectedIndex == 40)
            {
                int ret = -1;

                ret = caAccess.SetAccessGroupReaderSchedule(
                                                            Convert.ToInt32(cboAccessGroup.SelectedValue),
                                                            Convert.ToInt32(cboAGSchedulePanel.SelectedValue),
                                                            Convert.ToInt32(cboAGScheduleReader.SelectedValue),
                                                            Convert.ToInt32(cboAGSchedule.SelectedValue)
                                                            );


                // Only -1 is treated as failure. Zero reads "Successful", and any other value is
                // shown as rows affected.
                if (ret != -1)
                {
                    if (ret == 0)
                        StatusLabel1.Text = "Successful";
                    else
                        StatusLabel1.Text = "Rows affected " + ret;
                }
                else
                    StatusLabel1.Text = "Failed(" + caAccess.LastErrorStr + ")";
            }
            // Tab 41 sends a holiday calendar name and number with an operation code, with result
            // handling as on tab 35.
            if (tabControl1.SelectedIndex == 41)
            {
                int ret = -1;

                ret = caAccess.HolidaysOperation(txtHolidaysName.Text, Convert.ToInt32(numHolidayCalendarNo.Value),
                                                (ushort)cboHolidaysOperation.SelectedIndex);
                if (ret != -1)
                {
                    if (ret == 0)
                        StatusLabel1.Text = "Successful";
                    else
                        StatusLabel1.Text = "Rows affected " + ret;
                }
                else
                    StatusLabel1.Text = "Failed(" + caAccess.LastErrorStr + ")";
            }
            // Tab 42 sends one holiday time block: calendar, block index, date, start time, end
            // time and operation.
            if (tabControl1.SelectedIndex == 42)
            {
                int ret = -1;

                ret = caAccess.HolidaysTimeBlockOperation(
                                                            Convert.ToInt32(cboHolidaysTimeBlock.SelectedValue),
                                                            Convert.ToInt32(cboHolidayTimeBlockIndex.SelectedValue),
                                                            dtpDateHolidayTimeBlockOpr.Value,
                                                            dtpStartTimeHolidayTimeBlockOpr.Value,
                                                            dtpEndTimeHolidayTimeBlockOpr.Value,
                                                            (ushort)cboHolidayTimeBlockOperation.SelectedIndex
                                                         );

                if (ret != -1)
                {
                    if (ret == 0)
                    {
                        StatusLabel1.Text = "Successful";
                        // After success, the block index combo is reloaded for the holiday
                        // calendar that was just changed, so new or removed blocks show up.
                        GetHolidaysTimeBlockIndex(cboHolidayTimeBlockIndex, Convert.ToInt32(cboHolidaysTimeBlock.SelectedValue));
                    }
                    else
                        StatusLabel1.Text = "Rows affected " + ret;
                }
                else
                    StatusLabel1.Text = "Failed(" + caAccess.LastErrorStr + ")";
            }
            // Tab 43 calls the six-argument PanelOperation with com server, com port, panel
            // number, name, address and operation code.
            if (tabControl1.SelectedIndex == 43)
            {
                int ret = -1;

                ret = caAccess.PanelOperation(Convert.ToUInt16(cboPanelComServer.SelectedValue),
                                            Convert.ToUInt16(cboPanelComPort.SelectedValue),
                                Convert.ToUInt16(numPanelPnlNo.Value), txtPanelPanelName.Text,
                                Convert.ToUInt16(numPanelPanelAddress.Value),
                                                (ushort)cboPanelPanelOperation.SelectedIndex);

                DisplyResult(ret);
            }
            // Tab 44 sends a full reader configuration built from four helper methods that read
            // the tab's controls.
            if (tabControl1.SelectedIndex == 44)
            {
                int ret = -1;

                int executingPanelNo = 0;

                // The executing panel is taken from the PnlRef column of the selected existing
                // reader. With no selection it stays 0. A PnlRef that is DBNull gives an empty
                // string, and Convert.ToInt32 then throws FormatException.
                if (cboRdrConfigAvailableReaders != null && cboRdrConfigAvailableReaders.SelectedItem != null)
                {
                    executingPanelNo = Convert.ToInt32((cboRdrConfigAvailableReaders.SelectedItem as DataRowView)["PnlRef"].ToString());
                }
                // The four Get...Info helpers run in argument order, just before the call. The
                // last argument is null.
                ret = caAccess.ReaderConfiguration(executingPanelNo,
                                                Convert.ToInt32(cboRdrConfigAvailableReaders.SelectedValue),
                                                Convert.ToInt32(cboRdrConfigPanel.SelectedValue),
                                                Convert.ToInt32(numRdrConfigReaderNo.Value),
                                                GetReaderGeneralInfo(),
                                                GetReaderControlInfo(),
                                                GetReaderOptionInfo(),
                                                GetReaderPriorityInfo(),
                                                (ushort)cboRdrConfigOperation.SelectedIndex,
                                                null
                                                );


                DisplyResult(ret);
            }
            // Tab 45 sends a lockdown area definition: name, number, panel, reader, the use-reader
            // flag and the operation code.
            if (tabControl1.SelectedIndex == 45)
            {
                int ret = -1;

                ret = caAccess.LockdownAreaOperation(txtLockdownAreaName.Text,
                                                     Convert.ToInt32(numLockdownAreasNo.Value),
                                                     Convert.ToInt32(cboLockdownAreaPanel.SelectedValue),
                                                     Convert.ToInt32(cboLockdownAreaReader.SelectedValue),
                                                     chkLockdownUseReader.Checked,
                                                     (ushort)cboLockdownOperation.SelectedIndex
                                                    );


                DisplyResult(ret);
            }
            // Tab 46 sends a threat level definition. radioDenyAccessTLM supplies the deny flag,
            // and the category is sent both as a number from cboCategoryNoTLM and as the typed
            // name.
            if (tabControl1.SelectedIndex == 46)
            {
                int ret = -1;

                ret = caAccess.ThreatLevelAreaOperation(txtThreatLevelName.Text,
                                     Convert.ToInt32(numThreatLevelNo.Value),
                                     Convert.ToInt32(cboLockdownAreaTLM.SelectedValue),
                                     radioDenyAccessTLM.Checked,
                                     Convert.ToInt32(cboCategoryNoTLM.SelectedValue),
                                     txtCategoryNameTLM.Text,
                                     chkAssignedCatTLM.Checked,
                                     (ushort)cboThreatLevelOperation.SelectedIndex
                                    );
                DisplyResult(ret);
            }
            // Tab 47 sends an input's panel, number, name, enabled flag and operation.
            // Convert.ToBoolean on an already boolean value returns it unchanged.
            if (tabControl1.SelectedIndex == 47)
            {
                int ret = -1;

                ret = caAccess.InputOperation(
                                              Convert.ToUInt16(cboInputOprPanel.SelectedValue),
                                              Convert.ToUInt16(numInputOprNo.Value),
                                              txtInputOperationName.Text,
                                              Convert.ToBoolean(chkInputOprEnabled.Checked),
                                              (ushort)cboInputOperation.SelectedIndex
                                             );
                DisplyResult(ret);
            }
            // Tab 48 calls the six-argument RelayOperation with relay configuration values (name,
            // energize time, enabled flag), not the relay list that tab 3 sends.
            if (tabControl1.SelectedIndex == 48)
            {
                int ret = -1;

                ret = caAccess.RelayOperation(
                                              Convert.ToUInt16(cboRelayOprPanel.SelectedValue),
                                              Convert.ToUInt16(numRelayOprNo.Value),
                                              txtRelayOprRelayName.Text,
                                              Convert.ToUInt16(numRelayOprEnergTime.Value),
                                              Convert.ToBoolean(chkRelayOprEnable.Checked),
                                              (ushort)cboRelayOprOperation.SelectedIndex
                                             );

                DisplyResult(ret);
            }
            // Tab 49 sends a Telratix panel definition. The connection type, like the operation,
            // is a zero-based combo index.
            if (tabControl1.SelectedIndex == 49)
            {
                int ret = -1;

                ret = caAccess.TELRATIXPanelOperation(
                                                  Convert.ToUInt16(cboTelratixPanelType.SelectedValue),
                                                  Convert.ToUInt16(numTelratixPanelNo.Value),
                                                  txtTelratixPanelName.Text,
                                                  chkTelratixPanelEnable.Checked,
                                                  txtTelratixSecurityCode.Text,
                                                  Convert.ToUInt16(cboTelratixWorkstation.SelectedValue),
                                                  (ushort)cboTelratixConnType.SelectedIndex,
                                                  txtTelratixNetAddress.Text,
                                                  (ushort)cboTelratixPanelOperation.SelectedIndex
                                              );
                DisplyResult(ret);
            }
            // Tab 50 sends an APB area definition, with its links on vacant and occupied and the
            // occupant-count thresholds with their link programs.
            if (tabControl1.SelectedIndex == 50)
            {
                int ret = -1;
                ret = caAccess.APBAreasOperation(
                                                    txtApbAreaName.Text,
                                                    Convert.ToInt32(numAPBAreaNo.Value),
                                                    chkAlertOnFirstInLastOutCount.Checked,
                                                    chkFirstIn.Checked,
                                                    radioFreeAccessLockdown.Checked,
                                                    Convert.ToInt32(cboLinkOnVacant.SelectedValue),
                                                    Convert.ToInt32(cboLinkOnOccupied.SelectedValue),
                                                    Convert.ToInt32(numNoOfOccupantsIncrease.Value),
                                                    Convert.ToInt32(cboLinkProgramIncrease.SelectedValue),
                                                    Convert.ToInt32(numNoOfOccupantsDecrease.Value),
                                                    Convert.ToInt32(cboLinkProgramDecrease.SelectedValue),
                                                    (ushort)cboApbAreaConfigOperation.SelectedIndex
                                                );
                DisplyResult(ret);
            }
            // Tab 51: with no language selected, the call is skipped and DisplyResult receives the
            // initial -1.
            if (tabControl1.SelectedIndex == 51)
            {
                int ret = -1;
                if (cboAvailableLanguages != null && cboAvailableLanguages.SelectedItem != null)
                {
                    ret = caAccess.SetLanguage(Convert.ToInt32(cboAvailableLanguages.SelectedValue));
                }
                DisplyResult(ret);
            }
            // Tab 52: with no instruction selected, Guid.Empty is sent. Guid.Parse throws
            // FormatException when the selected value's text is not a Guid, and with no try here
            // the exception leaves the handler.
            if (tabControl1.SelectedIndex == 52)
            {
                int ret = -1;
                Guid tempInstructionGuid = Guid.Empty;
                if (cboAvailableInstructions != null && cboAvailableInstructions.SelectedItem != null)
                {
                    tempInstructionGuid = Guid.Parse(cboAvailableInstructions.SelectedValue.ToString());
                }
                ret = caAccess.OperatorInstructionsOperation(
                                                                tempInstructionGuid,
                                                                txtOperatorInstructionName.Text,
                                                                richTxtInstructionMsg.Text,
                                                            (ushort)cboOperatorInstructionsOperation.SelectedIndex);
                DisplyResult(ret);
            }
            // Tab 53 links an operator instruction to a device event. The device type is the
            // zero-based index of cboInstructionLinkDeviceType, passed as an int rather than a
            // ushort.
            if (tabControl1.SelectedIndex == 53)
            {
                int ret = -1;
                Guid tempGuid = Guid.Empty;
                if (cboInstructionLinkInstruction != null && cboInstructionLinkInstruction.SelectedItem != null)
                {
                    // Guid.Parse has the same rules as on tab 52: Guid.Empty with no selection,
                    // and FormatException when the text is not a Guid.
                    tempGuid = Guid.Parse(cboInstructionLinkInstruction.SelectedValue.ToString());
                }
                ret = caAccess.OperatorInstructionLinkOperation(Convert.ToInt32(cboInstructionLinkPanel.SelectedValue),
                                                                cboInstructionLinkDeviceType.SelectedIndex,
                                                                Convert.ToInt32(cboInstructionLinkDevices.SelectedValue),
                                                                Convert.ToInt32(cboInstructionLinkEvents.SelectedValue),
                                                                tempGuid,
                                                                chkInstructionLinkEnableLink.Checked,
                                                                txtInstructionLinkAlertSound.Text,
                                                                chkInstructionLinkEnableAlertSound.Checked,
                                                                Convert.ToInt32(numInstructionLinkInterval.Value),
                                                                (ushort)cboInstructionLinkOperation.SelectedIndex);

                DisplyResult(ret);
            }
            // Tab 54 sends both the Guid and the displayed text of the selected response. With no
            // selection they are Guid.Empty and an empty string.
            if (tabControl1.SelectedIndex == 54)
            {
                int ret = -1;
                Guid tempGuid = Guid.Empty;
                string selectionString = string.Empty;
                if (cboAvailableOperatorResponse != null && cboAvailableOperatorResponse.SelectedItem != null)
                {
                    tempGuid = Guid.Parse(cboAvailableOperatorResponse.SelectedValue.ToString());
                    selectionString = cboAvailableOperatorResponse.Text;
                }
                ret = caAccess.OperatorResponseOperation(tempGuid, selectionString, txtOperatorResponseText.Text, (ushort)cboOperatorResponseOperation.SelectedIndex);
                DisplyResult(ret);
            }
            // Tab 55 sends a Telratix area definition, including whether relay control or the
            // access control panel is used and which relay panel and relay number.
            if (tabControl1.SelectedIndex == 55)
            {
                int ret = -1;
                ret = caAccess.TELRATIXAreaOperation(
                                                  Convert.ToUInt16(cboTelratixAreaPanel.SelectedValue),
                                                  Convert.ToUInt16(numTelratixAreaNo.Value),
                                                  txtTelratixAreaname.Text,
                                                  chkAreaConfigured.Checked,
                                                  Convert.ToUInt16(cboTelratixAreaType.SelectedValue),
                                                  Convert.ToUInt16(cboAreaManualPriv.SelectedValue),
                                                  chkUseRelayCtrl.Checked,
                                                  chkUseAccessCtrlPanel.Checked,
                                                  Convert.ToUInt16(numAreaRelayPanel.Value),
                                                  Convert.ToUInt16(numAreaRelayNo.Value)
                                                 );
                DisplyResult(ret);
            }
            // Tab 56 sends a zone's panel, number, name, area number and configured flag.
            if (tabControl1.SelectedIndex == 56)
            {
                int ret = -1;
                ret = caAccess.NAPCOzoneOperation(
                                                    Convert.ToUInt16(cboTelratixZonePanel.SelectedValue),
                                                    Convert.ToUInt16(numTelratixZoneNo.Value),
                                                    txtTelratixZoneName.Text,
                                                    Convert.ToUInt16(numZoneAreano.Value),
                                                    chkTelratixZoneConfigured.Checked
                                                );
                DisplyResult(ret);
            }
            // Tab 57 sends a Telratix relay's panel, number, name and configured flag.
            if (tabControl1.SelectedIndex == 57)
            {
                int ret = -1;
                ret = caAccess.TELRATIXRelayOperation(
                                                    Convert.ToUInt16(cboTelratixRelayPanel.SelectedValue),
                                                    Convert.ToUInt16(numTelratixRealyNo.Value),
                                                    txtTelratixRelayName.Text,
                                                    chkTelratixRelayConfigured.Checked
                                                  );
                DisplyResult(ret);
            }
            // Tab 58 sends a schedule change. With no previous change selected, Guid.Empty is
            // sent. The device and field are each sent both as their numeric combo value and as
            // their displayed text.
            if (tabControl1.SelectedIndex == 58)
            {
                int ret = -1;
                Guid tempGuid = Guid.Empty;
                if (cboPrevScheduleChanges != null && cboPrevScheduleChanges.SelectedItem != null)
                {
                    tempGuid = Guid.Parse(cboPrevScheduleChanges.SelectedValue.ToString());
                }
                ret = caAccess.ScheduleChangesOperation(
                                                        tempGuid,
                                                        txtSchedChangesDescription.Text,
                                                        Convert.ToInt32(cboSchedChangesPanel.SelectedValue),
                                                        Convert.ToInt32(cboSchedChangeDeviceType.SelectedValue),
                                                        Convert.ToInt32(cboSchedChangeDevices.SelectedValue),
                                                        cboSchedChangeDevices.Text,
                                                        Convert.ToInt32(cboSchedChangesField.SelectedValue),
                                                        cboSchedChangesField.Text,
                                                        Convert.ToInt32(cboSchedChangeSchedules.SelectedValue),
                                                        dtpSchedChangesDateFrom.Value,
                                                        dtpSchedChangesDateTo.Value,
                                                        (ushort)cboSchedChangeOperation.SelectedIndex
                                                       );
                DisplyResult(ret);
            }
            // Tab 59 places a device at a point on a facility map.
            if (tabControl1.SelectedIndex == 59)
            {
                int ret = -1;
                // float.Parse follows the current culture, so the decimal separator in the X and Y
                // boxes must match the machine's settings. Empty or non-numeric text throws
                // FormatException, which is not caught here.
                ret = caAccess.FacilityMapPointOperation(
                                                        Convert.ToUInt16(cboConfigFacilityMap.SelectedValue),
                                                        Convert.ToUInt16(cboFacilityMapPanel.SelectedValue),
                                                        Convert.ToUInt16(cboFacilityMapDeviceType.SelectedValue),
                                                        Convert.ToUInt16(numFacilityDeviceNo.Value),
                                                        float.Parse(txtMapPointX.Text),
                                                        float.Parse(txtMapPointY.Text),
                                                        (ushort)cboFacilityMapOperation.SelectedIndex
                                                        );
                DisplyResult(ret);
            }
            // Tab 60 sends a shunt group configuration along with the list of checked input
            // devices.
            if (tabControl1.SelectedIndex == 60)
            {
                int ret = -1;
                List<APIPanelDevicePair> dpList = new List<APIPanelDevicePair>(); 
                DataRowView drv;
                foreach (object item in chkListBoxShuntGroupInputs.CheckedItems)
                {
                    drv = (item as DataRowView);
                    // Column 1 of each checked row is read as the panel number and column 2 as the
                    // device number, so the bound table must keep those column positions.
                    dpList.Add(new APIPanelDevicePair() { PanelNo = Convert.ToInt32(drv[1]) ,DeviceNo = Convert.ToInt32(drv[2]) });
                }
                {
                    Guid tempGuid = Guid.Empty;
                    if (cboPrevShuntGroups != null && cboPrevShuntGroups.SelectedItem != null)
                    {
                        // The existing group's Guid comes from its caObjectID column. With no
                        // previous group selected, tempGuid stays Guid.Empty.
                        drv =(DataRowView)cboPrevShuntGroups.SelectedItem;
                        tempGuid = Guid.Parse(drv["caObjectID"].ToString());
                    }
                    // With no previous group selected, the number converts to 0, so a call without
                    // a selection sends group 0 and Guid.Empty.
                    ret = caAccess.ShuntGroupsConfiguration(
                                                            Convert.ToInt32(cboPrevShuntGroups.SelectedValue),
                                                            tempGuid,
                                                            txtShuntGroupsNewDescription.Text,
                                                            dpList,
                                                            (ushort)cboShuntGroupConfiguration.SelectedIndex
                                                            );
                    DisplyResult(ret);
                }
            }
            // Tab 61 sends an elevator facility. The Guid is read from the caObjectID column of
            // the selected previous facility, or is Guid.Empty when none is selected.
            if (tabControl1.SelectedIndex == 61)
            {
                int ret = -1;
                Guid tempGuid = Guid.Empty;
                if (cboPrevElevatorFacilities != null && cboPrevElevatorFacilities.SelectedItem != null)
                {
                    tempGuid = Guid.Parse((cboPrevElevatorFacilities.SelectedItem as DataRowView)["caObjectID"].ToString());
                }
                ret = caAccess.ElevatorFacilityConfiguration(
                                                                Convert.ToUInt16(cboPrevElevatorFacilities.SelectedValue),
                                                                tempGuid,
                                                                txtElevatorFacilityName.Text,
                                                                (ushort)cboElevatorFacilityNameOperation.SelectedIndex
                                                            );
                DisplyResult(ret);
            }
            // Tab 62 sends an elevator server definition. The workstation is sent as the combo's
            // display text, and the two trailing arguments are fixed at 0 and false.
            if (tabControl1.SelectedIndex == 62)
            {
                int ret = -1;
                Guid tempGuid = Guid.Empty;
                if (cboPrevElevatorServers != null && cboPrevElevatorServers.SelectedItem != null)
                {
                    tempGuid = Guid.Parse((cboPrevElevatorServers.SelectedItem as DataRowView)["caObjectID"].ToString());
                }
                ret = caAccess.ElevatorServarConfiguration(
                                                                Convert.ToUInt16(cboPrevElevatorServers.SelectedValue),
                                                                tempGuid,
                                                                txtElevatorServerName.Text,
                                                                txtElevatorIPAddress.Text,
                                                                Convert.ToInt32(cboElevatorType.SelectedValue),
                                                                Convert.ToInt32(cboElevServerFacilities.SelectedValue),
                                                                cboEvelServerWorkstations.Text,
                                                                (ushort)cboElevatorServerOperation.SelectedIndex,
                                                                0,
                                                                false
                                                            );
                DisplyResult(ret);
            }
            // Tab 63 sends an elevator floor, with the Guid of the selected previous floor or
            // Guid.Empty. The two trailing flags are fixed at false.
            if (tabControl1.SelectedIndex == 63)
            {
                int ret = -1;
                Guid tempGuid = Guid.Empty;
                if (cboPrevElevatorFloors != null && cboPrevElevatorFloors.SelectedItem != null)
                {
                    tempGuid = Guid.Parse((cboPrevElevatorFloors.SelectedItem as DataRowView)["caObjectID"].ToString());
                }
                ret = caAccess.ElevatorFloorConfiguration(
                                                                tempGuid,
                                                                Convert.ToInt32(numElevatorFloorNo.Value),
                                                                Convert.ToInt32(cboElevatorFloorFacilities.SelectedValue),
                                                                txtElevatorFloorName.Text,
                                                                (ushort)cboElevatorFloorOperation.SelectedIndex,
                                                                false,false
                                                          );
                DisplyResult(ret);
            }
            // Tab 64 sends up to ten facility codes for the selected panel, each taken from its
            // own up-down.
            if (tabControl1.SelectedIndex == 64)
            {
                int ret = -1;
                ret = caAccess.FacilityCodesConfiguration(
                                                        Convert.ToInt32(cboFacilityCodePanels.SelectedValue),
                                                        Convert.ToInt32(numFacilityCode1.Value),
                                                        Convert.ToInt32(numFacilityCode2.Value),
                                                        Convert.ToInt32(numFacilityCode3.Value),
                                                        Convert.ToInt32(numFacilityCode4.Value),
                                                        Convert.ToInt32(numFacilityCode5.Value),
                                                        Convert.ToInt32(numFacilityCode6.Value),
                                                        Convert.ToInt32(numFacilityCode7.Value),
                                                        Convert.ToInt32(numFacilityCode8.Value),
                                                        Convert.ToInt32(numFacilityCode9.Value),
                                                        Convert.ToInt32(numFacilityCode10.Value),
                                                        (ushort)cboFacilityCodeOperation.SelectedIndex
                                                        );
                DisplyResult(ret);
            }
            // Tab 65 sends a DVR server definition, including its user name and password text as
            // typed.
            if (tabControl1.SelectedIndex == 65)
            {
                int ret = -1;
                Guid tempGuid = Guid.Empty;
                // A selected existing server reuses its Guid. Otherwise a new Guid is generated on
                // every execution, so repeating the call with nothing selected sends a different
                // id each time.
                if (txtDVRServerName.SelectedValue != null && !string.IsNullOrEmpty(txtDVRServerName.SelectedValue.ToString()))
                {
                    // The cast requires SelectedValue to be a boxed Guid. A value of another type
                    // throws InvalidCastException, and with no try here it leaves the handler.
                    tempGuid = (Guid)txtDVRServerName.SelectedValue;
                }
                else
                {
                    tempGuid = Guid.NewGuid();
                }
                ret = caAccess.DVRServerOperation(
                                                  Convert.ToUInt16(cboDVRServerType.SelectedValue),
                                                  txtDVRServerIP.Text,
                                                  chkDVREnabled.Checked,
                                                  txtDVRServerName.Text.ToString(),
                                                  tempGuid,
                                                  Convert.ToUInt16(cboDVRServerTimeZone.SelectedValue),
                                                  txtDVRUserName.Text,
                                                  txtDVRUserPassword.Text,
                                                  chkDVRNotification.Checked,
                                                  (ushort)cboDVROperation.SelectedIndex
                                                  );
                DisplyResult(ret);
            }
            // Tab 66 takes its operation code from cboDVROperation, the same combo as tab 65.
            // cboDVRServerID must have a selection, because ToString on a null SelectedValue
            // throws NullReferenceException.
            if (tabControl1.SelectedIndex == 66)
            {
                int ret = -1;
                ret = caAccess.DVRCameraOperation(
                                                        cboDVRServerID.SelectedValue.ToString(),
                                                        Convert.ToUInt16(numDVRCameraID.Value),
                                                        txtDVRCameraName.Text,
                                                        chkCameraNotification.Checked,
                                                        Convert.ToUInt16(cboCameraTimeSched.SelectedValue),
                                                        Convert.ToUInt16(cboCameraPriority.SelectedValue),
                                                        (ushort)cboDVROperation.SelectedIndex
                                                       );
                DisplyResult(ret);
            }
            // Tab 67 sends a gateway's host address, workstation, com port, password, MAC text,
            // zone and operation.
            if (tabControl1.SelectedIndex == 67)
            {
                int ret = -1;
                ret = caAccess.GatewayOperation(
                                                    txtHostIpAddress.Text,
                                                    Convert.ToUInt16(cboGatewayWorkstation.SelectedValue),
                                                    Convert.ToUInt16(numGatewayComport.Value),
                                                    txtGatewayPassword.Text,
                                                    txtGatewayMac.Text,
                                                    Convert.ToUInt16(cboGatewayZone.SelectedValue),
                                                    (ushort)cboGatewayOperation.SelectedIndex
                                               );
                DisplyResult(ret);
            }
            // Tab 68 sends a wireless lock's com server, port, lock id, search value and
            // operation, plus the id from txtLockReplaceID.
            if (tabControl1.SelectedIndex == 68)
            {
                int ret = -1;
                ret = caAccess.WirelessLockOperation(
                                                        Convert.ToUInt16(cboLockComServer.SelectedValue),
                                                        Convert.ToUInt16(cboLockComport.SelectedValue),
                                                        txtLockID.Text,
                                                        Convert.ToUInt16(numLockSearch.Value),
                                                        (ushort)cboLockOperation.SelectedIndex,
                                                        txtLockReplaceID.Text);
                DisplyResult(ret);
            }
            // Tab 69 sends a link configuration assembled by four helper methods.
            if (tabControl1.SelectedIndex == 69)
            {
                int ret = -1;
                // cboAvailableLink must have a selection, or ToString throws
                // NullReferenceException. The operation index goes through Convert.ToUInt16, which
                // throws OverflowException for -1, unlike the unchecked casts used elsewhere.
                ret = caAccess.LinkConfiguration(
                                            cboAvailableLink.SelectedValue.ToString(), 
                                            Convert.ToUInt16(cboLinkPanelNo.SelectedValue),
                                            Convert.ToUInt16(numLinkNo.Value),
                                            GetLinkGeneralInfo(),
                                            GetLinkInputInfo(),GetLinkOutpitInfo(),GetLinkLocatioRemarks(),
                                            Convert.ToUInt16(cboLinkOpr.SelectedIndex));
                DisplyResult(ret);
            }
            // Tab 70 sends an activity link configuration: a panel list plus one-row relay,
            // reader, input and personnel grids.
            if (tabControl1.SelectedIndex == 70)
            {
                int ret = -1;
                // The panel list holds the selected panel and, if it differs, the global panel.
                // Panel 3 with global panel 3 gives [3]; panel 3 with global panel 0 gives [3, 0].
                List<int> activityLinkPanelNo = new List<int>();
                activityLinkPanelNo.Add(Convert.ToInt32(cboALPPanelNo.SelectedValue));

                if (Convert.ToInt32(cboALPPanelNo.SelectedValue) != Convert.ToInt32(cboALPGlobalPanel.SelectedValue))
                {
                    activityLinkPanelNo.Add(Convert.ToInt32(cboALPGlobalPanel.SelectedValue));
                }

                // Each grid table holds one row of panel, device and control values, and in every
                // one the panel is the global panel, not cboALPPanelNo. The columns are added
                // without a type, so they are string columns and the integers are stored as text.
                DataTable DTRelayGrid = new DataTable("RelayGrid");
                DTRelayGrid.Columns.Add("PanelNo");
                DTRelayGrid.Columns.Add("DeviceNo");
                DTRelayGrid.Columns.Add("Control");
                DTRelayGrid.NewRow();
                DTRelayGrid.Rows.Add(Convert.ToInt32(cboALPGlobalPanel.SelectedValue), Convert.ToInt32(cboALPRelay.SelectedValue), Convert.ToInt32(cboALPRelayCtrl.SelectedValue));

                // The reader grid has the same shape as the relay grid, with the device and
                // control taken from the reader combos.
                DataTable DTReaderrGrid = new DataTable("ReaderGrid");
                DTReaderrGrid.Columns.Add("PanelNo");
                DTReaderrGrid.Columns.Add("DeviceNo");
                DTReaderrGrid.Columns.Add("Control");
                DTReaderrGrid.NewRow();
                DTReaderrGrid.Rows.Add(Convert.ToInt32(cboALPGlobalPanel.SelectedValue), Convert.ToInt32(cboALPReader.SelectedValue), Convert.ToInt32(cboALPReaderCtrl.SelectedValue));

                // The input grid has the same shape, with the device and control taken from the
                // input combos.
                DataTable DTInputGrid = new DataTable("InputGrid");
                DTInputGrid.Columns.Add("PanelNo");
                DTInputGrid.Columns.Add("DeviceNo");
                DTInputGrid.Columns.Add("Control");
                DTInputGrid.NewRow();
                DTInputGrid.Rows.Add(Convert.ToInt32(cboALPGlobalPanel.SelectedValue), Convert.ToInt32(cboALPInput.SelectedValue), Convert.ToInt32(cboALPInputCtrl.SelectedValue));

                // The personnel grid has the same shape, with the device and control taken from
                // the personnel combos.
                DataTable DTPersonnelGrid = new DataTable("PersonnelGrid");
                DTPersonnelGrid.Columns.Add("PanelNo");
                DTPersonnelGrid.Columns.Add("DeviceNo");
                DTPersonnelGrid.Columns.Add("Control");
                DTPersonnelGrid.NewRow();
                DTPersonnelGrid.Rows.Add(Convert.ToInt32(cboALPGlobalPanel.SelectedValue), Convert.ToInt32(cboALPPersonnel.SelectedValue), Convert.ToInt32(cboALPPersonnelCtrl.SelectedValue));

                // The operation index goes through Convert.ToUInt16, which throws
                // OverflowException when nothing is selected. This branch has no try block, so the
                // exception leaves the handler.
                ret = caAccess.ActivityLinkConfiguration(Convert.ToUInt16(cboALPPanelNo.SelectedValue),
                    Convert.ToUInt16(numALPNo.Value), GetActivityLinkGeneralInfo(),
                    activityLinkPanelNo,
                    DTRelayGrid, DTReaderrGrid, DTInputGrid, DTPersonnelGrid,
                    Convert.ToUInt16(cboALPOperation.SelectedIndex));
                DisplyResult(ret);
            }
        }
        #endregion   
    }
}
