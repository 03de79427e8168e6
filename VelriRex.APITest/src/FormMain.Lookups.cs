/*
 * Fills the form's lookup list controls from tables returned by the caAccess object. Each helper
 * fetches one DataTable from caAccess, then binds it to the given ComboBox or CheckedListBox by
 * setting DataSource and naming the column to show and the column returned as SelectedValue. Most
 * tables expose columns literally called DisplayMember and ValueMember. The panel, reader, input
 * and link tables show a Device Name column and use a number column as the value. The
 * activity-link helpers also keep their table in the shared ActivityList field, and the area-list
 * helper fills one fixed checked list by adding text items instead of binding.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using VelriRex.API;

namespace VelriRex.APITest
{
    public partial class FormMain : Form
    {
        #region Utilities

        #region Fill Lookup ComboBoxes

        private void GetLockdownAreas(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetLockdownAreas();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        /// <summary>
        /// Facility map tables use their own column names: MapName for the shown text and MapId for
        /// SelectedValue.
        /// </summary>
        private void GetFacilityMaps(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetFacilityMaps();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "MapName";
            cboBox.ValueMember = "MapId";
        }

        private void GetTimeSchedule(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetTimeSchedule();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetAccessGroups(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetAccessGroups();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetAccessGroupsForAgSchedule(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetAccessGroupsForAgSchedule();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        /// <summary>
        /// Naming DisplayMember and ValueMember before assigning DataSource lets the control bind
        /// once with the right columns, so SelectedValue yields PnlNo from the first selection
        /// event rather than a whole row.
        /// </summary>
        private void GetPanelsList(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetPanels();
            cboBox.DisplayMember = "Device Name";
            cboBox.ValueMember = "PnlNo";
            cboBox.DataSource = dt;
        }

        private void GetInputList(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetInputsLookup();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        /// <summary>
        /// This CheckedListBox overload reads the full table from GetInputs, not the lookup table,
        /// and sets only DisplayMember. Each item is therefore a DataRowView, and code reading
        /// checked entries must take values from that row's columns.
        /// </summary>
        private void GetInputList(CheckedListBox chkListBox)
        {
            DataTable dt = caAccess.GetInputs();
            chkListBox.DataSource = dt;
            chkListBox.DisplayMember = "Device Name";
        }

        /// <summary>
        /// Uses the same GetManualPrivilege source as the ComboBox helper further down, but shows
        /// only the DisplayMember text with no value column.
        /// </summary>
        private void GetManualPrivilegeCheckList(CheckedListBox chkListBox)
        {
            DataTable dt = caAccess.GetManualPrivilege();
            chkListBox.DataSource = dt;
            chkListBox.DisplayMember = "DisplayMember";
        }

        /// <summary>
        /// PnlNo defaults to 0 and is passed unchanged to GetReaders. The bound value column is
        /// RdrNo.
        /// </summary>
        private void GetReadersList(ComboBox cboBox, int PnlNo = 0)
        {
            DataTable dt = caAccess.GetReaders(PnlNo);
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "Device Name";
            cboBox.ValueMember = "RdrNo";
        }

        private void GetReaderType(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetReaderType();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetStdAPBType(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetStdAPBType();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetOTLControlType(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetOTLControlType();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetLockControlType(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetLockControlType();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetTimeAttendanceType(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetTimeAttendanceType();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetTwoManReaderType(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetTwoManReaderType();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        /// <summary>
        /// Here the panel number has no default, so every caller must supply one. SelectedValue
        /// returns ProgNo.
        /// </summary>
        private void GetLinkList(ComboBox cboBox, int PnlNo)
        {
            DataTable dt = caAccess.GetLinks(PnlNo);
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "Device Name";
            cboBox.ValueMember = "ProgNo";
        }

        /// <summary>
        /// Keeps the table in the ActivityList field as well as binding it, so other members can
        /// reach the same rows. A later call here or in GetActivityLinkUnDo replaces that field.
        /// </summary>
        private void GetActivityLinkList(ComboBox cboBox)
        {
            ActivityList = caAccess.GetActivityLinks();
            cboBox.DisplayMember = "ALP Description";
            cboBox.ValueMember = "PnlProg";
                cboBox.DataSource = ActivityList;
        }

        /// <summary>
        /// Reads the same activity-link source as GetActivityLinkList, but returns ProgNo as
        /// SelectedValue instead of PnlProg, so the two lists yield different keys for the same
        /// rows.
        /// </summary>
        private void GetActivityLinkUnDo(ComboBox cboBox)
        {
            ActivityList = caAccess.GetActivityLinks();
            cboBox.DisplayMember = "ALP Description";
            cboBox.ValueMember = "ProgNo";
            cboBox.DataSource = ActivityList;
        }

        private void GetActivityLinksForAPBArea(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetActivityLinksForAPBArea();
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
            cboBox.DataSource = dt;
        }

        private void GetTelratixPanel(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetTelratixPanel();
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
            cboBox.DataSource = dt;
        }

        private void GetTelratixAreaType(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetTelratixAreaType();
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
            cboBox.DataSource = dt;
        }

        private void GetManualPrivilege(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetManualPrivilege();
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
            cboBox.DataSource = dt;
        }
        private void GetDVRServerType(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetDVRServerType();
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
            cboBox.DataSource = dt;
        }
        /// <summary>
        /// LanguagesPath is passed on unchanged, and the resulting table binds like the other
        /// DisplayMember/ValueMember lookups.
        /// </summary>
        private void GetAvailableLanguages(ComboBox cboBox, string LanguagesPath)
        {
            DataTable dt = caAccess.GetAvailableLanguages(LanguagesPath);
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
            cboBox.DataSource = dt;
        }

             /// <summary>
             /// Takes no control argument and always fills chkTelratixAreaList. PnlNo defaults to 0
             /// and goes straight to GetTelratixAreaList.
             /// </summary>
             private void GetTelratixAreaList(Int32 PnlNo = 0)
        {
            DataTable dt = caAccess.GetTelratixAreaList(PnlNo);
            // Clearing first stops repeated calls from appending the same areas again.
            this.chkTelratixAreaList.Items.Clear();
            foreach (DataRow TelratixArea in dt.Rows)
            {
                // Each entry is the area name, a colon and the area number, so a row with AreaName
                // Lobby and AreaNumber 3 shows as Lobby:3. A DBNull column converts to an empty
                // string, giving Lobby: when the number is missing.
                this.chkTelratixAreaList.Items.Add(TelratixArea["AreaName"].ToString() + ":" + TelratixArea["AreaNumber"].ToString());
            }
        }

        private void GetElevatorFloors(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetElevatorFloors();
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
            cboBox.DataSource = dt;
        }

        private void GetElevatorServers(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetElevatorServers();
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
            cboBox.DataSource = dt;
        }

        private void GetElevatorType(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetElevatorType();
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
            cboBox.DataSource = dt;
        }

        private void GetElevatorFacilities(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetElevatorFacilities();
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
            cboBox.DataSource = dt;
        }

        /// <summary>
        /// Like the elevator lookups above, this names both columns before assigning DataSource, so
        /// the list binds once to DisplayMember and ValueMember.
        /// </summary>
        private void GetWorkstations(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetWorkstations();
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
            cboBox.DataSource = dt;
        }

        #endregion
        #endregion
    }
}
