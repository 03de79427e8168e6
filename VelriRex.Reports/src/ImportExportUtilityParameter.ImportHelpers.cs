/*
 * Reads the import/export screen's editor controls, which sit in five table layout panels and are
 * found by name prefix, and moves their values into DataRows of a business-layer dataset. Count,
 * enable/disable and reset helpers inspect or change those controls. SetValueToRow copies visible
 * value editors into same-named columns through SetValueToColumn overloads that skip absent
 * columns and swallow errors. Other helpers prepare stored data: placeholder user-field rows per
 * badge, saving existing access groups into AGList before removal, reusing stored person IDs, and
 * adding people to the chosen partition. SplitDelimitedString splits an input line on the typed
 * separator or on commas outside quotes.
 */
using System;
using Infragistics.Win.UltraWinEditors;
using System.Data;
using System.Windows.Forms;
using VelriRex.KnownObjects;
using Telratix.Common;
using VelriRex.Plugin.ControlLibrary;
using System.Collections.Generic;
using VelriRex.BL.ClientDataHandler;
using Infragistics.Win.UltraWinGrid;
using System.Drawing.Printing;
using CrystalDecisions.Shared;
using System.Linq;
using System.Text.RegularExpressions;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace VelriRex.Reports
{
    public partial class ImportExportUtilityParameter : BaseReportScreen
    {
        #region Functions

        /// <summary>
        /// Counts the access-group combos in tlpAccessGroups whose names start with "valueAG" and
        /// that have a selected item; combos left unselected are not counted.
        /// </summary>
        private int GetNoOfAGValue()
        {
            int count = 0;
            foreach (Control tbl in tlpAccessGroups.Controls)
            {
                if (tbl is PagingComboEditor && tbl.Name.StartsWith("valueAG"))
                    if (((PagingComboEditor)tbl).SelectedItem != null)
                    {
                        count += 1;
                    }
            }

            return count;
        }

        /// <summary>
        /// Counts the UltraNumericEditors in tlpCustom that have a paired user-field combo holding
        /// a value. The pairing key is the editor's name with the COLUMN_USER_FIELD_VALUE_STARTWITH
        /// text removed and trimmed. This test covers every numeric editor in the panel, whatever
        /// its name prefix.
        /// </summary>
        private int GetNoOfUserFieldColumnExists()
        {
            int count = 0;
            foreach (Control tbl in tlpCustom.Controls)
            {
                if (tbl is UltraNumericEditor)
                {
                    // For example, an editor named with the prefix plus "1" yields "1", which
                    // GetUserFieldComboEditor matches against "cboFieldUserFieldID1".
                    var val = GetUserFieldComboEditor(tbl.Name.Replace(COLUMN_USER_FIELD_VALUE_STARTWITH, string.Empty).Trim());
                    if (val != null)
                        if (val.Value != DBNull.Value)
                        {
                            count += 1;
                        }
                }
            }
            
            return count;
        }

        /// <summary>
        /// Counts text editors in tlpCustom named with VALUE_USER_FIELD_STARTWITH whose Value is
        /// not null and whose suffix-matched user-field combo holds a non-DBNull value. A filled
        /// text box with no chosen field is not counted.
        /// </summary>
        private int GetNoOfUserFieldValue()
        {
            int count = 0;
            foreach (Control tbl in tlpCustom.Controls)
            {
                if (tbl is UltraTextEditor)
                {
                    if (tbl.Name.StartsWith(VALUE_USER_FIELD_STARTWITH))
                        if (((UltraTextEditor)tbl).Value != null)
                        {
                            var val = GetUserFieldComboEditor(tbl.Name.Replace(VALUE_USER_FIELD_STARTWITH, string.Empty).Trim());
                            if (val != null && val.Value != DBNull.Value)
                            {
                                count += 1;
                            }
                        }
                }
            }

            return count;
        }

        /// <summary>
        /// Returns the first PagingComboEditor in tlpCustom named "cboFieldUserFieldID" plus
        /// exactly the given suffix whose Value is neither null nor DBNull, otherwise null. Callers
        /// therefore treat a combo with no chosen field the same as no combo at all.
        /// </summary>
        private PagingComboEditor GetUserFieldComboEditor(string postFixFieldValue)
        {
            foreach (Control tbl in tlpCustom.Controls)
            {
                if (tbl is PagingComboEditor)
                    if (tbl.Name.StartsWith("cboFieldUserFieldID"))
                        if (((PagingComboEditor)tbl).Value != null)
                            if (((PagingComboEditor)tbl).Value != DBNull.Value)
                                if (tbl.Name.Replace("cboFieldUserFieldID", string.Empty).Trim().Equals(postFixFieldValue))
                                {
                                    return (PagingComboEditor)tbl;
                                }
            }

            return null;
        }

        /// <summary>
        /// Adds (endRow - startRow) placeholder rows to the user-fields table for each row of the
        /// badge table. Each row copies PersonID, Badge and Facility, gets a fresh caObjectID, and
        /// sets UserFieldID and UserFieldValue to 0. Example: startRow 0, endRow 3 and two badges
        /// give six rows, three per badge. A row that fails to build or add is silently skipped.
        /// </summary>
        private void CreateInitialCustomRows(BusinessLayerClass bcPersonnel, int startRow, int endRow)
        {
            int initRow = startRow;
            int lastRow = endRow;

            for (int i = 0; i < bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows.Count; i++)
            {
                for (int j = initRow; j < lastRow; j++)
                {
                    try
                    {
                        DataRow dr = bcPersonnel.WriteData.Data.Tables[USER_FIELDS_TABLE_NAME].NewRow();
                        dr["PersonID"] = bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]["PersonID"];
                        dr["caObjectID"] = Guid.NewGuid();
                        dr["Badge"] = bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]["Badge"];
                        dr["Facility"] = bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]["Facility"];
                        dr["UserFieldID"] = 0;
                        dr["UserFieldValue"] = 0;
                        bcPersonnel.WriteData.Data.Tables[USER_FIELDS_TABLE_NAME].Rows.Add(dr);
                    }
                    catch (Exception)
                    {
                    }
                }

                // Both bounds move by endRow, so every badge gets the same number of rows; the
                // index j itself is not used inside the loop.
                initRow += endRow;
                lastRow += endRow;
            }
        }

        /// <summary>
        /// For each badge row, the current access groups are first copied into AGList, and then the
        /// ClientData removal calls for access, categories and user fields run. PreserveOldAGroup
        /// must come first because it reads the BadgeAccess rows the next call targets. Any
        /// exception abandons the remaining steps for that badge only, and the loop moves on.
        /// </summary>
        private void RemoveRecords(BusinessLayerClass bcPersonnel)
        {
            foreach (DataRow dr in bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows)
            {
                try
                {
                    PreserveOldAGroup(Convert.ToInt64(dr["Badge"]), Convert.ToInt32(dr["Facility"]), bcPersonnel);
                    ClientData.RemoveBadgeAccess(Convert.ToInt64(dr["Badge"]), Convert.ToInt32(dr["Facility"]));
                    ClientData.RemoveBadgeCategories(Convert.ToInt64(dr["Badge"]), Convert.ToInt32(dr["Facility"]));
                    ClientData.RemoveUserFields(Convert.ToInt64(dr["Badge"]), Convert.ToInt32(dr["Facility"]));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Loads BadgeAccess rows for one badge and facility with parameters into the shared
        /// dsBadgeAccess field, replacing its previous contents on each call. When
        /// MiscUtils.GotData reports data, it appends each AGroupNo not already in AGList, so
        /// repeated groups across badges are kept once.
        /// </summary>
        private void PreserveOldAGroup(long badge, int facility, BusinessLayerClass bcPersonnel)
        {
            var paramz = new QueryParamList();
            paramz.AddParam("Badge", DbType.Int64, badge);
            paramz.AddParam("Facility", DbType.Int32, facility);
            dsBadgeAccess = ClientData.SqlQuery("SELECT * FROM BadgeAccess WHERE Badge = @Badge AND Facility=@Facility", paramz);

            if (MiscUtils.GotData(dsBadgeAccess))
            {
                foreach (DataRow row in dsBadgeAccess.Tables[0].Rows)
                {
                    int accessLevel = MiscUtils.CheckIntNull("AGroupNo", row);
                    if (!bcPersonnel.WriteData.AGList.Contains(accessLevel))
                    {
                        bcPersonnel.WriteData.AGList.Add(accessLevel);
                    }
                }
            }
            
            
        }

        /// <summary>
        /// For each badge that GetBadgeName finds already stored, the stored PersonId replaces the
        /// PersonID in both the matching main-table row and the badge row, and the stored
        /// HolidayCalendar is copied. AcceptChanges then marks those rows unchanged, so the
        /// substitutions do not show as pending edits. Returns true if at least one badge matched.
        /// </summary>
        private bool AssignExistingPersonID(BusinessLayerClass bcPersonnel)
        {
            bool modified = false;
            foreach (DataRow dr in bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows)
            {
                var data = ClientData.GetBadgeName(Convert.ToInt64(dr["Badge"]), Convert.ToInt32(dr["Facility"]));
                if (data != null)
                    if (data.Tables[0] != null)
                        if (data.Tables[0].Rows.Count > 0)
                        {
                            // Matches main rows by the badge row's old PersonID text; only the
                            // first match is updated.
                            DataRow[] drs = bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Select("PersonID='" + dr["PersonID"].ToString() + "'");
                            if (drs != null)
                                if (drs.Length != 0)
                                {
                                    drs[0]["PersonID"] = data.Tables[0].Rows[0]["PersonId"];
                                    drs[0].AcceptChanges();
                                }

                            dr["PersonID"] = data.Tables[0].Rows[0]["PersonId"];
                            dr["HolidayCalendar"] = data.Tables[0].Rows[0]["HolidayCalendar"];
                            dr.AcceptChanges();

                            modified = true;
                        }
            }

            return modified;
        }

        /// <summary>
        /// Enables or disables the column-number editors (UltraNumericEditors named with
        /// COLUMN_STARTWITH) in one panel; other controls are untouched.
        /// </summary>
        private void SetEnableDisableColumnByBadgeMode(TableLayoutPanel panel, bool b)
        {
            foreach (Control tbl in panel.Controls)
            {
                if (tbl is UltraNumericEditor)
                    if (tbl.Name.StartsWith(COLUMN_STARTWITH))
                    {
                        ((UltraNumericEditor)tbl).Enabled = b;
                    }
            }
        }
        /// <summary>
        /// Unlike the column version, this toggles every control named with VALUE_STARTWITH,
        /// whatever its type.
        /// </summary>
        private void SetEnableDisableValueByBadgeMode(TableLayoutPanel panel, bool b)
        {
            foreach (Control tbl in panel.Controls)
            {
                if (tbl.Name.StartsWith(VALUE_STARTWITH))
                    tbl.Enabled = b;
            }
        }
        /// <summary>
        /// Applies the column toggle to all five panels.
        /// </summary>
        private void SetEnableDisableColumnAll(bool b)
        {
            SetEnableDisableColumnByBadgeMode(tlpGeneral, b);
            SetEnableDisableColumnByBadgeMode(tlpPersonal, b);
            SetEnableDisableColumnByBadgeMode(tlpAccessGroups, b);
            SetEnableDisableColumnByBadgeMode(tlpControl, b);
            SetEnableDisableColumnByBadgeMode(tlpCustom, b);
        }
        /// <summary>
        /// Applies the value toggle to all five panels.
        /// </summary>
        private void SetEnableDisableValueAll(bool b)
        {
            SetEnableDisableValueByBadgeMode(tlpGeneral, b);
            SetEnableDisableValueByBadgeMode(tlpPersonal, b);
            SetEnableDisableValueByBadgeMode(tlpAccessGroups, b);
            SetEnableDisableValueByBadgeMode(tlpControl, b);
            SetEnableDisableValueByBadgeMode(tlpCustom, b);
        }

        /// <summary>
        /// Clears the column-number editors in the panel and every UltraDateTimeEditor, whatever
        /// its name; text, check and combo editors keep their values.
        /// </summary>
        private void SetNullValue(TableLayoutPanel panel)
        {
            foreach (Control tbl in panel.Controls)
            {
                if (tbl is UltraNumericEditor)
                    if (tbl.Name.StartsWith(COLUMN_STARTWITH))
                        if (((UltraNumericEditor)tbl).Value != DBNull.Value)
                        {
                            ((UltraNumericEditor)tbl).Value = DBNull.Value;
                        }
                if (tbl is UltraDateTimeEditor)
                {
                    if (((UltraDateTimeEditor)tbl).Value != DBNull.Value)
                    {
                        ((UltraDateTimeEditor)tbl).Value = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the text of every filled column-number editor in the panel; editors that are
        /// null or DBNull are left out.
        /// </summary>
        private List<string> GetImportBadgesOutputColumnValue(TableLayoutPanel panel)
        {
            List<string> vals = new List<string>();

            foreach (Control tbl in panel.Controls)
            {
                if (tbl is UltraNumericEditor)
                    if (tbl.Name.StartsWith(COLUMN_STARTWITH))
                        if (((UltraNumericEditor)tbl).Value != null)
                            if (((UltraNumericEditor)tbl).Value != DBNull.Value)
                                vals.Add(((UltraNumericEditor)tbl).Value.ToString());
            }

            return vals;
        }


        /// <summary>
        /// Returns true when no column number is used twice across the five panels. Example: values
        /// 1, 2, 2 give a count of 3 against 2 distinct, so the result is false. Empty editors are
        /// not collected, so blanks never conflict.
        /// </summary>
        private bool CheckImportBadgesDuplicateOutputFieldValue()
        {
            List<string> tmpVal = new List<string>();

            tmpVal.AddRange(GetImportBadgesOutputColumnValue(tlpGeneral));
            tmpVal.AddRange(GetImportBadgesOutputColumnValue(tlpPersonal));
            tmpVal.AddRange(GetImportBadgesOutputColumnValue(tlpAccessGroups));
            tmpVal.AddRange(GetImportBadgesOutputColumnValue(tlpControl));
            tmpVal.AddRange(GetImportBadgesOutputColumnValue(tlpCustom));

            return tmpVal.Count.Equals(tmpVal.Distinct().Count<string>());
        }

        /// <summary>
        /// Writes the value only if the row's table has the column. A write that throws, for
        /// example because the column type can't take the value, is swallowed, and the column keeps
        /// its previous content. The other overloads follow the same rule.
        /// </summary>
        private void SetValueToColumn(DataRow dr, string columnName, int value)
        {
            try
            {
                if (dr.Table.Columns.Contains(columnName))
                {
                    dr[columnName] = value;
                }
            }
            catch
            {
            }
        }

        private void SetValueToColumn(DataRow dr, string columnName, string value)
        {
            try
            {
                if (dr.Table.Columns.Contains(columnName))
                {
                    dr[columnName] = value;
                }
            }
            catch
            {
            }
        }

        private void SetValueToColumn(DataRow dr, string columnName, bool value)
        {
            try
            {
                if (dr.Table.Columns.Contains(columnName))
                {
                    dr[columnName] = value;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Used for date editors; whether the write succeeds depends on the target column's
        /// DataType.
        /// </summary>
        private void SetValueToColumn(DataRow dr, string columnName, DateTime value)
        {
            try
            {
                if (dr.Table.Columns.Contains(columnName))
                {
                    dr[columnName] = value;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies each visible control named with VALUE_STARTWITH into the column named by the rest
        /// of its name, so a prefix plus "Badge" writes "Badge". The first matching type branch
        /// wins. Empty text, null or DBNull numbers and dates, and combos with no selection leave
        /// the column untouched. A check editor is always written, false included, and combos store
        /// their DataValue as text. Hidden controls are skipped.
        /// </summary>
        private void SetValueToRow(TableLayoutPanel panel, DataRow dr)
        {
            foreach (Control tbl in panel.Controls)
            {
                // Computed for every control but only used once the prefix check passes.
                string columnNameorg = tbl.Name.Replace(VALUE_STARTWITH, string.Empty);
                if (tbl.Name.StartsWith(VALUE_STARTWITH) && tbl.Visible)
                {
                    if (tbl is UltraTextEditor && !string.IsNullOrEmpty(((UltraTextEditor)tbl).Text))
                    {
                        var val = ((UltraTextEditor)tbl).Text;
                        SetValueToColumn(dr, columnNameorg, val.ToString());
                    }
                    else if (tbl is UltraNumericEditor && ((UltraNumericEditor)tbl).Value != null && ((UltraNumericEditor)tbl).Value != DBNull.Value)
                    {
                        var val = ((UltraNumericEditor)tbl).Value;
                        // If the editor holds a fractional value, Convert.ToInt32 rounds it rather
                        // than truncating.
                        SetValueToColumn(dr, columnNameorg, Convert.ToInt32(val));
                    }
                    else if (tbl is UltraCheckEditor)
                    {
                        var val = ((UltraCheckEditor)tbl).Checked;
                        SetValueToColumn(dr, columnNameorg, Convert.ToBoolean(val));
                    }
                    else if (tbl is UltraDateTimeEditor && ((UltraDateTimeEditor)tbl).Value != null && ((UltraDateTimeEditor)tbl).Value != DBNull.Value)
                    {
                        var val = ((UltraDateTimeEditor)tbl).Value;
                        SetValueToColumn(dr, columnNameorg, Convert.ToDateTime(val));
                    }
                    else if (tbl is PagingComboEditor)
                    {
                        if (((PagingComboEditor)tbl).SelectedItem != null)
                        {
                            var val = ((PagingComboEditor)tbl).SelectedItem.DataValue;
                            SetValueToColumn(dr, columnNameorg, val.ToString());
                        }
                    }
                    else if (tbl is StaticPagingComboEditor && ((StaticPagingComboEditor)tbl).SelectedItem != null)
                    {
                        var val = ((StaticPagingComboEditor)tbl).SelectedItem.DataValue;
                        SetValueToColumn(dr, columnNameorg, val.ToString());
                    }


                }
            }
        }

        /// <summary>
        /// Adds every person in the main table to the selected partition. The PersonID cast to Guid
        /// throws on DBNull or a non-Guid value, and nothing here catches it. Returned messages are
        /// ignored.
        /// </summary>
        private void AddToPartition(BusinessLayerClass bcPersonnel)
        {
            foreach (DataRow dr in bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows)
            {
                AddToPartitionNoId((Guid)dr["PersonID"]);
            }
        }
        /// <summary>
        /// Calls ClientData.AddToPartition with Guid.Empty as the partition id, the person id as
        /// the "id" parameter, the current operator, and a one-item list built from
        /// cboPartition.Value. The cast to Guid throws if no Guid is selected. Returns ClientData's
        /// message.
        /// </summary>
        protected string AddToPartitionNoId(Guid g)
        {
            QueryParamList paramz = new QueryParamList();
            paramz.AddParam("caObjectID", DbType.Guid, g);
            var msg = string.Empty;
            if (string.IsNullOrEmpty(msg))
            {
                var partitionGroups = new List<Guid>();
                partitionGroups.Add((Guid)cboPartition.Value);
                var partitionId = Guid.Empty;
                QueryParamList paramsCh = new QueryParamList();
                paramsCh.AddParam("id", DbType.Guid, g);
                msg = ClientData.AddToPartition(partitionId, paramsCh, ClientData.CurrentOperator.OperatorId, partitionGroups);
            }
            return msg;
        }

        /// <summary>
        /// Returns the editor's value as an int, or 1 when the editor is null, its value is DBNull,
        /// or conversion fails. An empty column editor therefore means the first column.
        /// </summary>
        private int GetColVal(UltraNumericEditor c)
        {
            int ret = 1;
            try
            {
                if (c != null)
                    if (c.Value != DBNull.Value)
                        ret = Convert.ToInt32(c.Value);
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// For extensions other than ".csv", each character typed in the separator box acts as a
        /// delimiter, so ";|" splits at either one. The comparison is case-sensitive, so ".CSV"
        /// takes this path. For ".csv", the regex splits only at commas followed by an even number
        /// of quotes, meaning commas outside quoted fields. Example: a,"b,c",d gives a, "b,c" and
        /// d, with the quotes kept.
        /// </summary>
        private string[] SplitDelimitedString(string linetext, string extension)
        {
            string[] parts;

            if (extension != ".csv")
                parts = linetext.Split(txtImportBadgesFileSeperator.Text.ToCharArray());
            else
                parts = Regex.Split(linetext, ",(?=(?:[^\"]*\"[^\"]*\")*(?![^\"]*\"))");

            return parts;
        }

        #endregion
    }
}
