/*
 * Lets the user pick which report fields to sort by and in which direction, and hands the result
 * back as a comma-separated ORDER BY list. One DataTable holds a row for each sortable field, with
 * an InList flag. Two DataViews over that table, filtered on the flag, feed the field combo box
 * and the conditions list box, so setting or clearing the flag moves a field from one control to
 * the other. The Accept and clear buttons only change flags and text in that table, and
 * GetOrderConditions reads it back. The table is built in the constructor, so every handler can
 * rely on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using VelriRex.Reports.Properties;
using Infragistics.Win.UltraWinGrid;
using VelriRex.Logging;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;

namespace VelriRex.Reports
{
    public partial class SortOptionForm : Form
    {
        /// <summary>
        /// Also backs the conditions list box and GetOrderConditions; its InList column decides
        /// which of the two controls shows each row.
        /// </summary>
        private DataTable dt; // Stores the data for the fields combobox

        /// <summary>
        /// Constructor
        /// </summary>
        public SortOptionForm()
        {
            // Must come first, because populateFieldDataTable binds the table to cboFields and
            // lbConditions, which exist only once InitializeComponent has run.
            InitializeComponent();
            populateFieldDataTable();
            SetLanguageResource();
        }

        /// <summary>
        /// Set the controls to the current language
        /// </summary>
        private void SetLanguageResource()
        {
            // Replaces the designer's fixed captions with texts looked up by key, after the
            // controls have been created.
            lblField.Text = LanguageLoader.GetText("String_Field");
            gboSortExpression.Text = LanguageLoader.GetText("Report_Badges_SortExpression");
            btnAccept.Text = LanguageLoader.GetText("String_Accept");
            gboConditions.Text = LanguageLoader.GetText("String_Conditions");
            btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");
            btnClearSelected.Text = LanguageLoader.GetText("Report_Badges_ClearSelected");
            btnOk.Text = LanguageLoader.GetText("String_Ok");
            Text = LanguageLoader.GetText("String_Sort_Criteria_Form");
        }

        /// <summary>
        /// Event handler for clicking the Clear All button - Clears the listbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            // Clears every flag, including the Badge # and Facility Number rows that start in the
            // list, so the filtered views move all fields back to the combo box and
            // GetOrderConditions then returns an empty string.
            foreach (DataRow dr in dt.Rows)
            {
                dr["InList"] = false;
            }
        }

        /// <summary>
        /// Event handler for clicking the Clear Selected button - Clears only the selected row in the listbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearSelected_Click(object sender, EventArgs e)
        {
            // Does nothing when no condition is selected; otherwise SelectedValue is the row's
            // ValueMember, because the list box is bound with that column as its value member.
            if (lbConditions.SelectedIndices.Count > 0)
            {
                int ID = Convert.ToInt32(lbConditions.SelectedValue);
                foreach (DataRow dr in dt.Rows)
                {
                    // ValueMember numbers are distinct in the table, so stopping at the first
                    // match is enough; clearing the flag sends the field back to the combo box,
                    // and its old ListText is overwritten on the next Accept.
                    if (Convert.ToInt32(dr["ValueMember"]) == ID) // must be one row only
                    {
                        dr["InList"] = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for clicking the Ok button - Closes the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Closing leaves dt untouched, so the chosen conditions stay readable through
            // GetOrderConditions.
            Close();
        }


        /// <summary>
        /// Adds the field chosen in the combo box to the sort list with the chosen direction;
        /// without a selection it shows a message and changes nothing.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (cboFields.SelectedRow == null)
            {
                MessageBox.Show("Select a field");
                return;
            }

            int ID = Convert.ToInt32(cboFields.SelectedRow.Cells["ValueMember"].Value);
            // Index 0 of rgOrder is ASC and adds nothing, and any other index appends " DESC ";
            // for example Last Name with DESC gives "LastName DESC ", trailing space included.
            string ListText = cboFields.SelectedRow.Cells["DBFieldName"].Value + (rgOrder.CheckedIndex == 0 ? "" : " DESC ");

            foreach (DataRow dr in dt.Rows)
            {
                if (Convert.ToInt32(dr["ValueMember"]) == ID) // must be one row only
                {
                    // ListText is written before InList turns true, so the row already carries its
                    // text when the flag change moves it into the list box view.
                    dr["ListText"] = ListText;
                    dr["InList"] = true;
                    break; // found the row, so break
                }
            }
        }

        /// <summary>
        /// Builds the field table and binds both controls to it; which access-group rows exist
        /// depends on ClientData.MaxAccessGroups, while every other field is always added.
        /// </summary>
        private void populateFieldDataTable()
        {
            // Obtain the Max number of access groups the reports can handle
            int MaxAG = ClientData.MaxAccessGroups();

            // Create the table
            dt = new DataTable();
            // DisplayMember is what the combo box shows, and ListText is what the list box shows
            // and what goes into the ORDER BY text; ValueMember identifies the row for the button
            // handlers, and DBFieldName is the column name that Accept turns into ListText.
            DataColumn dc = new DataColumn("DisplayMember"); // Combobox Display Member
            dt.Columns.Add(dc);
            dc = new DataColumn("InList", typeof(Boolean)); // Is Field in the Sort list? true or false
            dt.Columns.Add(dc);
            dc = new DataColumn("ListText"); // Listbox Display Text
            dt.Columns.Add(dc);
            dc = new DataColumn("ValueMember", typeof(Int32)); // Identify the field
            dt.Columns.Add(dc);
            dc = new DataColumn("DBFieldName"); // database field name
            dt.Columns.Add(dc);

            // Populate the table with the fields used in the report
            // The conditional fields must be populated based on the amount of access groups supported by the OSS
            DataRow dr = dt.NewRow();
            // Badge # and Facility Number start in the list with their ListText already set, so an
            // untouched form gives "BadgeID,FacilityID"; the other rows leave ListText unset until
            // Accept fills it.
            dr["ValueMember"] = 1;
            dr["DisplayMember"] = "Badge #";
            dr["DBFieldName"] = "BadgeID";
            dr["InList"] = true; // Initially Badge # is in the Sort List
            dr["ListText"] = "BadgeID";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ValueMember"] = 2;
            dr["DisplayMember"] = "Facility Number";
            dr["DBFieldName"] = "FacilityID";
            dr["InList"] = true; // Initially Facility Number is in the Sort List
            dr["ListText"] = "FacilityID";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ValueMember"] = 3;
            dr["DisplayMember"] = "First Name";
            dr["DBFieldName"] = "FirstName";
            dr["InList"] = false;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ValueMember"] = 4;
            dr["DisplayMember"] = "Last Name";
            dr["DBFieldName"] = "LastName";
            dr["InList"] = false;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ValueMember"] = 5;
            dr["DisplayMember"] = "Access Group 1";
            dr["DBFieldName"] = "AccessGroup1";
            dr["InList"] = false;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ValueMember"] = 6;
            dr["DisplayMember"] = "Access Group 2";
            dr["DBFieldName"] = "AccessGroup2";
            dr["InList"] = false;
            dt.Rows.Add(dr);

            // AG3 
            if (MaxAG > 2)
            {
                // Access groups 1 and 2 are always offered, and group n from 3 to 16 is added only
                // when MaxAG is at least n. So MaxAG 4 adds groups 3 and 4 (ValueMember 7 and 8),
                // MaxAG 2 or less adds none, and anything above 16 stops at group 16.
                dr = dt.NewRow();
                dr["ValueMember"] = 7;
                dr["DisplayMember"] = "Access Group 3";
                dr["DBFieldName"] = "AccessGroup3";
                dr["InList"] = false;
                dt.Rows.Add(dr);

                // AG4
                if (MaxAG > 3)
                {
                    dr = dt.NewRow();
                    dr["ValueMember"] = 8;
                    dr["DisplayMember"] = "Access Group 4";
                    dr["DBFieldName"] = "AccessGroup4";
                    dr["InList"] = false;
                    dt.Rows.Add(dr);
                }

                // AG5
                if (MaxAG > 4)
                {
                    dr = dt.NewRow();
                    dr["ValueMember"] = 9;
                    dr["DisplayMember"] = "Access Group 5";
                    dr["DBFieldName"] = "AccessGroup5";
                    dr["InList"] = false;
                    dt.Rows.Add(dr);
                }

                // AG6
                if (MaxAG > 5)
                {
                    dr = dt.NewRow();
                    dr["ValueMember"] = 10;
                    dr["DisplayMember"] = "Access Group 6";
                    dr["DBFieldName"] = "AccessGroup6";
                    dr["InList"] = false;
                    dt.Rows.Add(dr);
                }

                // AG7
                if (MaxAG > 6)
                {
                    dr = dt.NewRow();
                    dr["ValueMember"] = 11;
                    dr["DisplayMember"] = "Access Group 7";
                    dr["DBFieldName"] = "AccessGroup7";
                    dr["InList"] = false;
                    dt.Rows.Add(dr);
                }

                // AG8
                if (MaxAG > 7)
                {
                    dr = dt.NewRow();
                    dr["ValueMember"] = 12;
                    dr["DisplayMember"] = "Access Group 8";
                    dr["DBFieldName"] = "AccessGroup8";
                    dr["InList"] = false;
                    dt.Rows.Add(dr);
                }

                // AG9
                if (MaxAG > 8)
                {
                    dr = dt.NewRow();
                    dr["ValueMember"] = 13;
                    dr["DisplayMember"] = "Access Group 9";
                    dr["DBFieldName"] = "AccessGroup9";
                    dr["InList"] = false;
                    dt.Rows.Add(dr);
                }

                // AG10
                if (MaxAG > 9)
                {
                    dr = dt.NewRow();
                    dr["ValueMember"] = 14;
                    dr["DisplayMember"] = "Access Group 10";
                    dr["DBFieldName"] = "AccessGroup10";
                    dr["InList"] = false;
                    dt.Rows.Add(dr);
                }

                // AG11
                if (MaxAG > 10)
                {
                    dr = dt.NewRow();
                    dr["ValueMember"] = 15;
                    dr["DisplayMember"] = "Access Group 11";
                    dr["DBFieldName"] = "AccessGroup11";
                    dr["InList"] = false;
                    dt.Rows.Add(dr);
                }

                // AG12
                if (MaxAG > 11)
                {
                    dr = dt.NewRow();
                    dr["ValueMember"] = 16;
                    dr["DisplayMember"] = "Access Group 12";
                    dr["DBFieldName"] = "AccessGroup12";
                    dr["InList"] = false;
                    dt.Rows.Add(dr);
                }

                // AG13
                if (MaxAG > 12)
                {
                    dr = dt.NewRow();
                    dr["ValueMember"] = 17;
                    dr["DisplayMember"] = "Access Group 13";
                    dr["DBFieldName"] = "AccessGroup13";
                    dr["InList"] = false;
                    dt.Rows.Add(dr);
                }

                // AG14
                if (MaxAG > 13)
                {
                    dr = dt.NewRow();
                    dr["ValueMember"] = 18;
                    dr["DisplayMember"] = "Access Group 14";
                    dr["DBFieldName"] = "AccessGroup14";
                    dr["InList"] = false;
                    dt.Rows.Add(dr);
                }

                // AG15
                if (MaxAG > 14)
                {
                    dr = dt.NewRow();
                    dr["ValueMember"] = 19;
                    dr["DisplayMember"] = "Access Group 15";
                    dr["DBFieldName"] = "AccessGroup15";
                    dr["InList"] = false;
                    dt.Rows.Add(dr);
                }

                // AG16
                if (MaxAG > 15)
                {
                    dr = dt.NewRow();
                    dr["ValueMember"] = 20;
                    dr["DisplayMember"] = "Access Group 16";
                    dr["DBFieldName"] = "AccessGroup16";
                    dr["InList"] = false;
                    dt.Rows.Add(dr);
                }
            }

            // The remaining fields are added for every value of MaxAG and keep fixed ValueMember
            // numbers, so their identifiers do not shift when fewer access groups exist.
            dr = dt.NewRow();
            dr["ValueMember"] = 21;
            dr["DisplayMember"] = "Activation Date";
            dr["DBFieldName"] = "ValidateOn";
            dr["InList"] = false;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ValueMember"] = 23;
            dr["DisplayMember"] = "Hire Date";
            dr["DBFieldName"] = "HireDate";
            dr["InList"] = false;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ValueMember"] = 24;
            dr["DisplayMember"] = "SSN";
            dr["DBFieldName"] = "SSN";
            dr["InList"] = false;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ValueMember"] = 25;
            dr["DisplayMember"] = "License";
            dr["DBFieldName"] = "License";
            dr["InList"] = false;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ValueMember"] = 26;
            dr["DisplayMember"] = "Location";
            dr["DBFieldName"] = "Location";
            dr["InList"] = false;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ValueMember"] = 27;
            dr["DisplayMember"] = "Supervisor";
            dr["DBFieldName"] = "Supervisor";
            dr["InList"] = false;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ValueMember"] = 28;
            dr["DisplayMember"] = "Deactivation Date";
            dr["DBFieldName"] = "InvalidateOn";
            dr["InList"] = false;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ValueMember"] = 29;
            dr["DisplayMember"] = "Department";
            dr["DBFieldName"] = "DepartmentName";
            dr["InList"] = false;
            dt.Rows.Add(dr);


            // Two separate views over the same table let each control apply its own filter; a
            // change to InList in dt is reflected in both at once.
            DataView dv = new DataView(dt);
            dv.RowFilter = "InList=false";

            // Combobox - All fields not in InList
            cboFields.DataSource = dv;
            cboFields.DisplayMember = "DisplayMember";
            cboFields.ValueMember = "ValueMember";

            // A new DataView is needed here, because changing RowFilter on the first one would
            // also change what the combo box shows.
            dv = new DataView(dt);
            dv.RowFilter = "InList=true";

            // Listbox - All fields in InList
            lbConditions.DataSource = dv;
            lbConditions.DisplayMember = "ListText";
            lbConditions.ValueMember = "ValueMember";

        }

       /// <summary>
       /// Get the sort conditions to be added to the query
       /// </summary>
       /// <returns></returns>
        public string GetOrderConditions()
        {
            StringBuilder OrderConditions = new StringBuilder();
            // Appending an empty string leaves the builder empty, so the length check below
            // decides whether there is a comma to drop.
            OrderConditions.Append("");

            // Rows are read in table order, not in the order they were accepted, so Last Name
            // accepted before Badge # still comes after it.
            foreach (DataRow dr in dt.Rows)
            {
                if (Convert.ToBoolean(dr["InList"]) == true)
                {
                    OrderConditions.Append(dr["ListText"].ToString());
                    OrderConditions.Append(",");
                }
            }
            // Only the final comma is removed; with Badge # and Last Name DESC in the list the
            // result is "BadgeID,LastName DESC ", and with nothing in the list it is an empty
            // string.
            if (OrderConditions.Length > 0) // remove last comma if exists
                OrderConditions.Remove(OrderConditions.Length - 1, 1);

            return OrderConditions.ToString();
        }

        /// <summary>
        /// Fixed text that does not depend on the current language, unlike the captions set in
        /// SetLanguageResource.
        /// </summary>
        public string SecurityScreenName
        { 
            get {
                return "Sort Option";
            }
        }
    }
}
