/*
 * Runs the personnel find panel. It builds the list of searchable fields from built-in search
 * types labelled with the form's own captions, plus custom fields numbered past Partition. It
 * filters keystrokes in the value box by the chosen field's data type and turns the user's choice
 * into a search. The private FindPersonnel either hands the search to FindPersonnelListPaging when
 * ListPagingLegacyMode is on, or runs SearchPersonnel itself and passes a non-empty result to
 * OwnerSetupDataSetGrid. DoQuickFind takes a map from search-type numbers to values, rewrites them
 * into the forms the search expects and submits them as one PersonnelSearchObject. State shared
 * across these paths includes findingAll, CurrentObjectId, caEventArgs, fieldID and
 * LastSearchType.
 */
namespace VelriRex.Personnel
{
    using VelriRex.BL.ClientDataHandler;
    using VelriRex.KnownObjects;
    using VelriRex.Languages;
    using VelriRex.Plugin.Common;
    using VelriRex.Plugin.ControlLibrary;
    using VelriRex.Plugin.Interface;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using Telratix.Common;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// All of the Controls are on the User Control. So it is a little bit easier to add controls
    /// to the panel of UCOwner.

    /// </summary>
    public partial class PersonnelView : PluginGridNoNameTabBase
    {
        /// <summary>
        /// Interprets what the user wishes to do.
        /// </summary>
        private void SetupFind()
        {
            // The layout switches to the opposite of findingAll before the user is asked, so a
            // refusal below must undo it.
            this.SetupFindOrAll(!this.findingAll);
            if (this.findingAll)
            {
                // Listing everyone is only done after an explicit Yes in the confirmation dialog.
                if (PluginBase.ShowMessageYesNo(LanguageLoader.GetText("PersonnelView_QueryAll"), LanguageLoader.GetText("String_Confirmation")) == DialogResult.Yes)
                {
                    // Clearing the current id first means the list is not tied to a previously
                    // loaded person; the search uses type None with no value, which the public
                    // overload also treats as a cue to clear the cboValue selection.
                    this.CurrentObjectId = Guid.Empty;
                    this.FindPersonnel(PersonnelSearchType.None, null, false);
                    this.gboFind.Expanded = false;
                }
                else
                {
                    // On No, findingAll is turned off and SetupFindOrAll is called again, putting
                    // the panel back the way it was before this call.
                    this.findingAll = false;
                    this.SetupFindOrAll(!this.findingAll);
                }
            }
        }

        /// <summary>
        /// Show find area for ribbon
        /// </summary>
        public void ShowFind()
        {
            // Expands the find group box and then runs the partition selection handler with null
            // arguments, as if the user had changed the partition.
            gboFind.Expanded = true;
            CboPartitionFind_SelectionChanged(null, null);
        }

        /// <summary>
        /// Clear the saved search query
        /// </summary>
        public void ClearSearch()
        {
            // Leaves SearchString and BasicSearchStrings both set to null, so no earlier query is
            // kept.
            this.SearchString = null;
            this.SearchString = null;
            this.BasicSearchStrings = null;
        }

        #region FIND functions
        public bool FindPersonnel(PersonnelSearchType pPersonnelSearchType, object pValue, bool pShowResult)
        {
            // A null value counts as "no value", so any leftover selection in the value combo is
            // cleared and does not suggest a filter that is not applied; the guard allows for
            // cboValue not existing yet.
            if (pValue == null && cboValue != null)
            {
                cboValue.SelectedIndex = -1;
            }

            // Public entry point; it always shows the "no records" message, because
            // hideNoRecsFound is passed as false.
            return this.FindPersonnel(pPersonnelSearchType, pValue, pShowResult, false);
        }

        /// <summary>
        /// Returns false only on the non-paged path when the search gives an empty first table and
        /// the view is not adding a new record; the paged path and every other outcome return true.
        /// hideNoRecsFound suppresses the empty-result message without changing the return value.
        /// </summary>
        private bool FindPersonnel(PersonnelSearchType pPersonnelSearchType, object pValue, bool pShowResult, bool hideNoRecsFound)
        {
            bool _return = true;
            bool _isPersonSearch = false;
            // Only in legacy paging mode is the person or badge nature of the search worked out;
            // otherwise _isPersonSearch stays false and is not used.
            if (ListPagingLegacyMode)
            {
                // A None search that carries a PersonnelSearchObject comes from DoQuickFind's
                // multi-field filter and is deliberately treated as not a person search, even
                // though IsPersonSearch would return true for None.
                if ((pPersonnelSearchType == PersonnelSearchType.None) && pValue != null && pValue.GetType().Equals(typeof(PersonnelSearchObject)))
                {
                    _isPersonSearch = false;
                }
                else
                {
                    _isPersonSearch = IsPersonSearch(pPersonnelSearchType);
                }
            }

            // In legacy paging mode every type except ByFindAll takes the paged path; ByFindAll,
            // and every search when paging mode is off, go through SearchPersonnel below.
            if (ListPagingLegacyMode &&
                (!pPersonnelSearchType.Equals(PersonnelSearchType.ByFindAll) || pPersonnelSearchType.Equals(PersonnelSearchType.None)))
            {
                // The extra true argument is passed only when the message is to be hidden, so the
                // default paged call stays unchanged.
                if (hideNoRecsFound == false)
                {
                    FindPersonnelListPaging(pPersonnelSearchType, pValue, pShowResult,
                        _isPersonSearch);
                }
                else
                {
                    FindPersonnelListPaging(pPersonnelSearchType, pValue, pShowResult,
                        _isPersonSearch, true);
                }
            }
            else
            {
                string _fixedMessage = null;
                DataSet _result = null;

                // SearchPersonnel reports a problem with the input through _fixedMessage; when a
                // message comes back, the result set is ignored and only the message is shown.
                _result = this.SearchPersonnel(ref _fixedMessage, pPersonnelSearchType, pValue);
                if (!string.IsNullOrEmpty(_fixedMessage))
                {
                    PluginBase.ShowMessage(_fixedMessage);
                }
                else
                {
                    if ((null != _result) && (_result.Tables.Count > 0))
                    {
                        // An empty first table clears the view and change tracking, but not while
                        // a new record is being added, so an add in progress is not wiped by a
                        // search.
                        if (_result.Tables[0].Rows.Count.Equals(0) && !AddingNew)
                        {
                            if (hideNoRecsFound == false)
                            {
                                PluginBase.ShowMessage(LanguageLoader.GetText("PersonnelView_NoRecordsFound"));
                            }
                            // The false return tells callers such as DoQuickFind's callers that
                            // nothing was found, even when the message was suppressed.
                            _return = false;
                            this.ClearAllData(EditModeType.None, false);
                            this.ResetChangesMade();
                        }
                        else
                        {
                            // ByFindAll results are never pushed to the grid here, and neither are
                            // results without data, even when pShowResult is set.
                            if (pShowResult && !pPersonnelSearchType.Equals(PersonnelSearchType.ByFindAll)
                                && _result.GotData())
                            {
                                if (this.OwnerSetupDataSetGrid != null)
                                {
                                    // The PersonId of the first row is handed to the grid setup
                                    // along with the whole result, so that row can be chosen as
                                    // the initial selection.
                                    string s = MiscUtils.CheckNull("PersonId", _result.Tables[0].Rows[0]);
                                    this.OwnerSetupDataSetGrid(_result, s);
                                    // LastSearchType and badgeRange are updated only when the
                                    // owner callback exists and the grid was actually filled, so
                                    // they always describe the search now on screen.
                                    LastSearchType = pPersonnelSearchType;

                                    // For a BadgeRange search the raw value is kept as a string,
                                    // for example a range text entered by the user; for any other
                                    // type it is reset to empty so no stale range survives.
                                    if (pPersonnelSearchType.Equals(PersonnelSearchType.BadgeRange))
                                        badgeRange = pValue.ToString();
                                    else
                                        badgeRange = String.Empty;
                                }
                            }
                        }
                    }
                }
            }
            // The paged path never sets _return to false, so callers of legacy paging always get
            // true.
            return _return;
        }

        public PersonnelSearchType LastSearchType { get; set; }

        /// <summary>
        /// Returns true for exactly sixteen search types: SearchMultiFields, Company, DateOfBirth,
        /// Department, FirstName, FullName, LastName, LicensePlate, Location, MiddleName, None,
        /// Phone, Remark, SocSecNum, Supervisor and VehicleMake. Each test runs only while no
        /// earlier one has matched. Badge, PINCode and the access groups, for example, return
        /// false.
        /// </summary>
        private static bool IsPersonSearch(PersonnelSearchType pPersonnelSearchType)
        {
            bool _isPersonSearch = false;
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.SearchMultiFields));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.Company));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.DateOfBirth));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.Department));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.FirstName));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.FullName));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.LastName));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.LicensePlate));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.Location));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.MiddleName));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.None));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.Phone));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.Remark));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.SocSecNum));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.Supervisor));
            if (!_isPersonSearch)
                _isPersonSearch = (pPersonnelSearchType.Equals(PersonnelSearchType.VehicleMake));
            return _isPersonSearch;
        }
        #endregion FIND functions

        #region Control Events
        private void rbFind_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Order matters: GetSelectedGuid must set CurrentObjectId from the combo before
        /// LoadObjectFromId reads it, and change tracking is reset in between so the load starts
        /// from a clean state.
        /// </summary>
        private void LoadSelectedPerson(UltraCombo cbo)
        {
            this.GetSelectedGuid(cbo);
            this.ResetChangesMade();
            this.LoadObjectFromId(this.CurrentObjectId);
        }

        private void SetFacBadgeFields()
        {
            // Nothing is written while the facility/badge group box is hidden; otherwise the
            // current Badge number is split across the badge and facility text boxes.
            if (this.gboFacBadge.Visible)
            {
                SetFacBadgeString(this.Badge.ToString(), txtFacBadgeBadge, txtFacBadgeFacility);
            }
        }

        /// <summary>
        /// Sets up plugin GUI based on found data
        /// </summary>
        /// <param name="pRefreshResult"></param>
        private void SetupEdit(bool pRefreshResult)
        {
            // Chooses the edit mode from the rows in the write data's person and Badge tables. For
            // example, 1 person row and 0 badge rows gives Person, 0 and 2 gives Badge, both
            // non-zero gives Both, and both zero, or no bc at all, gives None.
            EditModeType _emt = EditModeType.None;
            int _count = 0;
            int _countBadge = 0;

            if (this.bc != null)
            {
                _count = this.bc.WriteData.Data.Tables["person"].Rows.Count;
                _countBadge = this.bc.WriteData.Data.Tables["Badge"].Rows.Count;

                if (_count.Equals(0) && _countBadge.Equals(0))
                {
                    _emt = EditModeType.None;
                }
                else if (_count > 0 && _countBadge > 0)
                {
                    _emt = EditModeType.Both;
                }
                else if (_count.Equals(0))
                {
                    _emt = EditModeType.Badge;
                }
                else if (_countBadge.Equals(0))
                {
                    _emt = EditModeType.Person;
                }
            }
            this.SetupControlsForEdit(_emt);
        }

        private void GetSelectedGuid(UltraCombo cbo)
        {
            bool _needsPaging = false;
            // Only a PagingResultCombo can report NeedsPaging; any other combo is read from its
            // own DataSource.
            if (typeof(PagingResultCombo).IsAssignableFrom(cbo.GetType()))
            {
                _needsPaging = (cbo as PagingResultCombo).NeedsPaging;
            }
            if (_needsPaging)
            {
                // In paging mode the combo does not hold the full row, so the values come from the
                // grid's current selection, and the person id is also used as the badge object id.
                this.CurrentObjectId = caGrid.CurrentSelectedObjectId;
                this.BadgeObjectId = caGrid.CurrentSelectedObjectId;
                this.Badge = caGrid.GetInt64FieldValue("Badge No");
                this.Facility = caGrid.GetIntFieldValue("Facility");
                this.AccessGroupNo = caGrid.GetIntFieldValue("aGroupNo");
            }
            else
            {
                // The combo's selected row index is used as a row index into the first table of
                // its DataSet, so the combo must have a selected row and its rows must stay in the
                // table's order.
                int _selectedIndex = cbo.SelectedRow.Index;

                DataSet _data = cbo.DataSource as DataSet;
                if (_data.Tables.Count > 0 && _data.Tables[0].Rows.Count > 0)
                {
                    // personid must hold Guid text; badge, facility and aGroupNo go through the
                    // MiscUtils null checks instead of direct casts.
                    this.CurrentObjectId = new Guid(_data.Tables[0].Rows[_selectedIndex]["personid"].ToString());
                    this.Badge = MiscUtils.CheckInt64Null("badge", _data.Tables[0].Rows[_selectedIndex]);
                    this.Facility = MiscUtils.CheckIntNull("facility", _data.Tables[0].Rows[_selectedIndex]);
                    this.AccessGroupNo = MiscUtils.CheckIntNull("aGroupNo", _data.Tables[0].Rows[_selectedIndex]);
                    // A missing caObjectid becomes Guid.Empty rather than throwing when the Guid
                    // is parsed.
                    this.BadgeObjectId = _data.Tables[0].Rows[_selectedIndex]["caObjectid"] == DBNull.Value ? Guid.Empty : new Guid(_data.Tables[0].Rows[_selectedIndex]["caObjectid"].ToString());
                }
            }

        }

        /// <summary>
        /// Builds the table that backs the field combo. Columns are SearchType, FieldName and
        /// CustomFieldID, and built-in rows keep the default CustomFieldID of -1. It fills the rows
        /// from the enum and the custom fields, sorts them by FieldName, and also stores the result
        /// in fieldID, which DoQuickFind uses to map custom-field search types back to their ids.
        /// </summary>
        private DataTable GetFindFieldList()
        {
            DataTable _dataTable = new DataTable("Find");
            DataColumn _column;

            _column = new DataColumn();
            _column.DataType = System.Type.GetType("System.Int32");
            _column.ColumnName = "SearchType";
            _column.ReadOnly = false;
            _dataTable.Columns.Add(_column);

            _column = new DataColumn();
            _column.DataType = System.Type.GetType("System.String");
            _column.ColumnName = "FieldName";
            _column.ReadOnly = false;
            _dataTable.Columns.Add(_column);

            _column = new DataColumn();
            _column.DataType = System.Type.GetType("System.Int32");
            _column.ColumnName = "CustomFieldID";
            _column.ReadOnly = false;
            // Built-in rows never set CustomFieldID, so -1 marks "not a custom field" and keeps
            // the two-column key unique for them.
            _column.DefaultValue = -1;
            _dataTable.Columns.Add(_column);

            // Create primary key based on SearchType and CustomFieldID
            DataColumn[] PrimaryKeyColumns = new DataColumn[2];
            // With this key, adding a second row with the same SearchType and CustomFieldID raises
            // a ConstraintException, so the enum loop and the custom fields must not produce the
            // same pair.
            PrimaryKeyColumns[0] = _dataTable.Columns["SearchType"];
            PrimaryKeyColumns[1] = _dataTable.Columns["CustomFieldID"];
            _dataTable.PrimaryKey = PrimaryKeyColumns;

            string _description = null;

            // Walks every enum value from None up to and including Partition by numeric value;
            // values with no case in GetSearchTypeDescription return null and are dropped below.
            for (PersonnelSearchType _index = PersonnelSearchType.None; _index <= PersonnelSearchType.Partition; _index = _index + 1)
            {
                // PIN code and social security number are left out of the list entirely when their
                // hide flags are set, so users cannot choose to search on them.
                if ((_index == PersonnelSearchType.PINCode && this.hidePinCode == true) || (_index == PersonnelSearchType.SocSecNum && this.hideSSN == true))
                {
                    continue;
                }

                // SearchMultiFields is skipped because it is not a single field the user can pick.
                if (!PersonnelSearchType.SearchMultiFields.Equals(_index))
                {
                    _description = GetSearchTypeDescription(_index);
                }
                else
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(_description))
                {
                    AddFindRow(_dataTable, (int)_index, _description);
                }
            }
            // Custom fields are appended after the built-in types and sorted in with them below.
            PopulateCustomFields(_dataTable);

            // The clone gives an empty table with the same columns when no rows were added;
            // otherwise the sorted view is copied into a new table in FieldName order.
            DataTable _clone = _dataTable.Clone();
            if (_dataTable.Rows.Count > 0)
            {
                _dataTable.DefaultView.Sort = "FieldName ASC";
                _clone = _dataTable.DefaultView.ToTable();
            }
            this.fieldID = _clone;

            return _clone;
        }

        /// <summary>
        /// Rebuilds the field list, binds it so the combo shows FieldName and returns the
        /// SearchType number as its value, then preselects the Badge entry.
        /// </summary>
        private void PopulateFieldList()
        {
            this.fieldID = GetFindFieldList();
            this.cboField.DataSource = fieldID;
            this.cboField.DisplayMember = "FieldName";
            this.cboField.ValueMember = "SearchType";
            this.cboField.SelectedIndex = this.cboField.Items.IndexOf(this.cboField.Items.ValueList.FindByDataValue((int)PersonnelSearchType.Badge));
        }

        /// <summary>
        /// Adds one built-in search type; CustomFieldID is left at its default of -1.
        /// </summary>
        private static void AddFindRow(DataTable pDataTable, int pValue, string pDescription)
        {
            DataRow _dataRow = pDataTable.NewRow();
            _dataRow["SearchType"] = pValue;
            _dataRow["FieldName"] = pDescription;
            pDataTable.Rows.Add(_dataRow);
        }

        /// <summary>
        /// Reads the cached "customfields" result set and adds one row per custom field with a
        /// positive UserFieldID; a missing or empty result adds nothing.
        /// </summary>
        private static void PopulateCustomFields(DataTable pDataTable)
        {
            DataSet _customFieldsResult = ClientData.GetResultSet("customfields");
            if (_customFieldsResult != null && _customFieldsResult.Tables.Count > 0)
            {
                DataTable _customFieldsTable = _customFieldsResult.Tables[0];
                if (_customFieldsTable != null && _customFieldsTable.Rows.Count > 0)
                {
                    foreach (DataRow _dataRow in _customFieldsTable.Rows)
                    {
                        int _userFieldID = Convert.ToInt32(_dataRow["UserFieldID"]);
                        if (_userFieldID > 0)
                        {
                            int _extraNum = (int)PersonnelSearchType.Partition;
                            DataRow _newRow = pDataTable.NewRow();
                            // Custom fields are numbered after Partition: UserFieldID 3 becomes
                            // search type Partition + 3. DoQuickFind relies on this when it treats
                            // any key above Partition as a custom field.
                            _newRow["SearchType"] = _extraNum + _userFieldID;
                            _newRow["FieldName"] = _dataRow["UserFieldName"].ToString();
                            _newRow["CustomFieldID"] = _userFieldID;
                            pDataTable.Rows.Add(_newRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only when GetSearchDataType reports NumericType for the given type.
        /// </summary>
        private bool IsNumericField(PersonnelSearchType searchType)
        {
            bool isNum = false;
            if (this.GetSearchDataType(searchType) == SearchDataType.NumericType)
            {
                isNum = true;
            }

            return isNum;
        }

        /// <summary>
        /// Any type numbered above IsVehicleTag, which includes the custom-field entries built as
        /// Partition plus an id, is looked up as CustomFields. All such types therefore share one
        /// data type in this test.
        /// </summary>
        private bool IsDateField(PersonnelSearchType searchType)
        {
            bool isDate = false;
            int value = Convert.ToInt32(searchType);
            if (value > (int)PersonnelSearchType.IsVehicleTag)
            {
                value = (int)PersonnelSearchType.CustomFields;
            }

            if (this.GetSearchDataType((PersonnelSearchType)value) == SearchDataType.DateTimeType)
            {
                isDate = true;
            }

            return isDate;
        }

        /// <summary>
        /// Labels come from the captions of the matching controls on the form, so the find list
        /// shows the same wording as the edit screen; access groups and Partition use language
        /// texts instead. Any type without a case returns null.
        /// </summary>
        private string GetSearchTypeDescription(PersonnelSearchType pst)
        {
            string _return = null;
            switch (pst)
            {
                case PersonnelSearchType.AccessGroup1:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup1");
                    break;
                case PersonnelSearchType.AccessGroup2:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup2");
                    break;
                case PersonnelSearchType.AccessGroup3:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup3");
                    break;
                case PersonnelSearchType.AccessGroup4:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup4");
                    break;
                case PersonnelSearchType.AccessGroup5:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup5");
                    break;
                case PersonnelSearchType.AccessGroup6:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup6");
                    break;
                case PersonnelSearchType.AccessGroup7:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup7");
                    break;
                case PersonnelSearchType.AccessGroup8:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup8");
                    break;
                case PersonnelSearchType.AccessGroup9:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup9");
                    break;
                case PersonnelSearchType.AccessGroup10:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup10");
                    break;
                case PersonnelSearchType.AccessGroup11:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup11");
                    break;
                case PersonnelSearchType.AccessGroup12:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup12");
                    break;
                case PersonnelSearchType.AccessGroup13:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup13");
                    break;
                case PersonnelSearchType.AccessGroup14:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup14");
                    break;
                case PersonnelSearchType.AccessGroup15:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup15");
                    break;
                case PersonnelSearchType.AccessGroup16:
                    _return = LanguageLoader.GetText("BatchModifyView_AccessGroup16");
                    break;
                case PersonnelSearchType.Badge:
                    _return = lblBadgeNumber.Text;
                    break;
                case PersonnelSearchType.FacilityCode:
                    _return = lblFacility.Text;
                    break;
                case PersonnelSearchType.FirstName:
                    _return = this.lblFirstName.Text;
                    break;
                case PersonnelSearchType.MiddleName:
                    _return = this.lblMiddleName.Text;
                    break;
                case PersonnelSearchType.LastName:
                    _return = this.lblLastName.Text;
                    break;
                case PersonnelSearchType.KeycardNo:
                    _return = this.lblEmbossedID.Text;
                    break;
                case PersonnelSearchType.ReIssue:
                    _return = this.lblReIssue.Text;
                    break;
                case PersonnelSearchType.Remark:
                    _return = this.lblRemarks.Text;
                    break;
                case PersonnelSearchType.PINCode:
                    _return = this.lblPINCode.Text;
                    break;
                case PersonnelSearchType.DoorToutTime:
                    _return = this.lblAccessTime.Text;
                    break;
                case PersonnelSearchType.KeyUseLimit:
                    _return = this.lblBadgeUseLimit.Text;
                    break;
                case PersonnelSearchType.Holiday:
                    _return = this.lblHolidayCalendar.Text;
                    break;
                case PersonnelSearchType.ActivationDate:
                    _return = this.lblActivationDate.Text;
                    break;
                case PersonnelSearchType.ExpirationDate:
                    _return = this.lblExpirationDate.Text;
                    break;
                case PersonnelSearchType.Enabled:
                    _return = this.chkEnabled.Text;
                    break;
                case PersonnelSearchType.IsTracked:
                    _return = this.chkTracked.Text;
                    break;
                case PersonnelSearchType.ByEscorted:
                    _return = this.chkEscorted.Text;
                    break;
                case PersonnelSearchType.StayPassback:
                    _return = this.chkStayonPanel.Text;
                    break;
                case PersonnelSearchType.InitialDownload:
                    _return = this.chkInitialDownload.Text;
                    break;
                case PersonnelSearchType.IsVehicleTag:
                    _return = this.chkVehicleTag.Text;
                    break;
                case PersonnelSearchType.ByDedicatedAccess:
                    _return = this.chkDedicatedAccess.Text;
                    break;
                case PersonnelSearchType.DurationUse:
                    _return = this.chkDurationUse.Text;
                    break;
                case PersonnelSearchType.SetinoutonNextuse:
                    _return = rbSetINOUTonNextUse.Text;
                    break;
                case PersonnelSearchType.ByApbIn:
                    _return = this.rbAPBIn.Text;
                    break;
                case PersonnelSearchType.ByApbOut:
                    _return = this.rbAPBOut.Text;
                    break;
                case PersonnelSearchType.GlobalIO:
                    _return = this.rbExemptfromAPB.Text;
                    break;
                case PersonnelSearchType.InArea:
                    _return = this.lblInArea.Text;
                    break;
                case PersonnelSearchType.ExApb:
                    _return = this.chkExemptfromAPBAreaChecking.Text;
                    break;
                case PersonnelSearchType.ShuntGroup:
                    _return = this.lblShuntGroup.Text;
                    break;
                case PersonnelSearchType.Shunt2guard:
                    _return = chkShuntByDesignatedReader.Text;
                    break;
                case PersonnelSearchType.SocSecNum:
                    _return = this.lblSocSecNum.Text;
                    break;
                case PersonnelSearchType.Company:
                    _return = this.lblCompanyID.Text;
                    break;
                case PersonnelSearchType.Department:
                    _return = this.lblDepartment.Text;
                    break;
                case PersonnelSearchType.Location:
                    _return = this.lblLocation.Text;
                    break;
                case PersonnelSearchType.HireDate:
                    _return = this.lblHireDate.Text;
                    break;
                case PersonnelSearchType.Supervisor:
                    _return = this.lblSupervisor.Text;
                    break;
                case PersonnelSearchType.DateOfBirth:
                    _return = this.lblDateofBirth.Text;
                    break;
                case PersonnelSearchType.Phone:
                    _return = this.lblPhone.Text;
                    break;
                case PersonnelSearchType.PhoneExt:
                    _return = this.lblPhoneExt.Text;
                    break;
                case PersonnelSearchType.VehicleMake:
                    _return = this.lblVehicleMake.Text;
                    break;
                case PersonnelSearchType.LicensePlate:
                    _return = this.lblLicensePlate.Text;
                    break;
                case PersonnelSearchType.FirstInEnabled:
                    _return = this.chkFirstIn.Text;
                    break;
                case PersonnelSearchType.Partition:
                    _return = LanguageLoader.GetText("String_Partition_Filter");
                    break;
            }
            return _return;
        }

        /// <summary>
        /// Sets the find event args depending on the type of search (Badge or other)
        /// </summary>
        private void SetCaEventArgs()
        {
            // Event args are built only for a Badge search; for every other field caEventArgs is
            // set to null so an earlier badge lookup does not carry over.
            if (Convert.ToInt32(this.cboField.Value) == (int)PersonnelSearchType.Badge)
            {
                int _tableNum = 0;
                int _objectType = 0;
                Guid _tableID = Guid.Empty;
                // The typed badge value is converted to Int64; a null value converts to 0, and
                // non-numeric text throws FormatException.
                long _id = Convert.ToInt64(this.cboValue.Value);
                int _serverMatchCodeUsed = 0;
                bool _showNormalBadge = false;
                int _parentDialogCode = 0;

                this.caEventArgs = new ViewRecordEventArgs(_tableNum, _objectType, _tableID.ToString(),
                        _id, _serverMatchCodeUsed, _showNormalBadge,
                     _parentDialogCode);
            }
            else
            {
                this.caEventArgs = null;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnFind button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnFind_Click(object sender, EventArgs e)
        {
            // Unlike the Enter-key handlers, the button also turns off findingAll and clears the
            // current id before searching.
            SetCaEventArgs();
            this.findingAll = false;
            this.CurrentObjectId = Guid.Empty;
            DoFind();
        }

        /// <summary>
        /// Handles the SelectionChanged event of the CboPartitionFind control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CboPartitionFind_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the KeyDown event of the CboPartitionFind control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void CboPartitionFind_KeyDown(object sender, KeyEventArgs e)
        {
            // Search by pressing the <Enter> button
            if (e.KeyCode.Equals(Keys.Return))
            {
                // Enter starts the same search as the value box, then focus goes back to the
                // partition combo so the user can keep typing there.
                SetCaEventArgs();
                DoFind();
                cboPartitionFind.Focus();
            }
        }

        /// <summary>
        /// Enter with text in the box starts a search. Other keys are filtered by the selected
        /// field's data type: numeric fields accept only numeric keys plus Ctrl+A, Ctrl+C and
        /// Ctrl+V, and paste is allowed only when the clipboard text is numeric. Date fields accept
        /// numeric keys and the two separator key codes. Any other field accepts every key.
        /// </summary>
        private void cboValue_KeyDown(object sender, KeyEventArgs e)
        {
            // The search on Enter returns early, so the key filtering below never runs for it; an
            // Enter in an empty box falls through to the filter.
            if (!string.IsNullOrEmpty(cboValue.Text))
            {
                switch (e.KeyCode)
                {
                    // Search by pressing the <Enter> button
                    case Keys.Return:
                        SetCaEventArgs();
                        DoFind();
                        return;
                }
            }

            bool suppressKey = false;
            // The selected combo value is cast straight to PersonnelSearchType, so the combo must
            // hold a field before a key is pressed.
            if (IsNumericField((PersonnelSearchType)cboField.Value))
            {
                suppressKey = !MiscUtils.IsNumericKey(e.KeyValue, e.KeyCode);
                if (suppressKey == true)
                {
                    // Copy and select-all are always allowed, and paste only when the clipboard
                    // holds a number, so the keyboard cannot bring non-numeric text into a numeric
                    // field.
                    if (e.KeyCode == Keys.V && e.Control == true
                        || e.KeyCode == Keys.C && e.Control == true
                        || e.KeyCode == Keys.A && e.Control == true)
                    {
                        if (e.KeyCode == Keys.V)
                        {
                            if (MiscUtils.IsNumeric(Clipboard.GetText()) == true)
                            {
                                suppressKey = false;
                            }
                        }
                        else
                        {
                            suppressKey = false;
                        }
                    }
                }
            }
            else if (IsDateField((PersonnelSearchType)cboField.Value))
            {
                // Date entry permits digits and the two separators checked below; every other key
                // is suppressed.
                suppressKey = !MiscUtils.IsNumericKey(e.KeyValue, e.KeyCode);

                if (suppressKey == true)
                {
                    suppressKey = e.KeyValue != 189; // '-'
                }

                if (suppressKey == true)
                {
                    suppressKey = e.KeyValue != 191; // '/'
                }
            }

            // Setting SuppressKeyPress discards the character before it reaches the text box.
            e.SuppressKeyPress = suppressKey;
        }
        #endregion


        /// <summary>
        /// Turns a map from search-type numbers to raw values into one multi-field
        /// PersonnelSearchObject and runs it. A null map does nothing, and any exception thrown
        /// while building or running the search is swallowed, so the search is simply abandoned.
        /// isHidden suppresses the no-records message.
        /// </summary>
        public void DoQuickFind(Dictionary<int, object> dictItems, bool isHidden = false)
        {
            try
            {
                // Like the find button, this resets findingAll and the current id before
                // searching.
                if (dictItems != null)
                {
                    findingAll = false;
                    CurrentObjectId = Guid.Empty;
                    PersonnelSearchObject psTemp = new PersonnelSearchObject();
                    Dictionary<PersonnelSearchType, object> dictTemp = new Dictionary<PersonnelSearchType, object>();

                    foreach (KeyValuePair<int, object> item in dictItems)
                    {
                        object oValue = item.Value;
                        // Entries whose value is null, empty or only whitespace are skipped, so
                        // they add no filter.
                        if (oValue != null && !string.IsNullOrEmpty(oValue.ToString()) && !string.IsNullOrWhiteSpace(oValue.ToString()))
                        {
                            // Each single quote is doubled, so a value such as O'Neil is passed on
                            // as O''Neil.
                            if (item.Value.ToString().IndexOfAny("'".ToCharArray()) >= 0) //search value have '
                            {
                                oValue = item.Value.ToString().Replace("'", "''");
                            }
                            // Activation and expiration values are told apart by counting
                            // space-separated parts: one part is treated as a date only and three
                            // parts as a date with a time. Any other count leaves the value as
                            // typed.
                            if (item.Key == (int)PersonnelSearchType.ActivationDate || item.Key == (int)PersonnelSearchType.ExpirationDate)
                            {
                                try
                                {
                                    // A parse failure in this block is caught just below, and the
                                    // escaped value then goes on unchanged.
                                    string[] _strInputGlb = oValue.ToString().Split(" ".ToCharArray());
                                    if (_strInputGlb.Length == 1) //date only
                                    {
                                        // A date-only value becomes a range from the start of that
                                        // local day to 23:59 the same day, both converted to UTC.
                                        // Each end is formatted with LanguageHelper's report
                                        // format and parsed back, then written as
                                        // yyyyMMddHH:mm:ss.
                                        DateTime _valueDate = DateTime.Parse(oValue.ToString());
                                        DateTime _valueDateUTC = _valueDate.ToUniversalTime();
                                        DateTime date_end = new DateTime(_valueDate.Year, _valueDate.Month, _valueDate.Day, 23, 59, 0);
                                        DateTime datebetweenEnd = date_end.ToUniversalTime();
                                        date_end = Convert.ToDateTime(datebetweenEnd.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND));
                                        string SearchDateHourMinuteEnd = date_end.ToString("yyyyMMddHH:mm:ss");
                                        date_end = Convert.ToDateTime(_valueDateUTC.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND));
                                        string SearchDateHourMinuteStart = date_end.ToString("yyyyMMddHH:mm:ss");
                                        // The result is a BETWEEN fragment with a leading marker
                                        // prefix rather than a plain value, so the search code
                                        // must recognise that prefix.
                                        oValue = string.Format("###BETWEEN '{0}' AND '{1}'", SearchDateHourMinuteStart, SearchDateHourMinuteEnd);
                                    }
                                    else if (_strInputGlb.Length == 3) //date with hour
                                    {
                                        // A date with a time is matched as one instant: it is
                                        // normalised through the report format, converted to UTC
                                        // and written as yyyyMMddHH:mm:ss.
                                        DateTime _valueDateHour = DateTime.Parse(oValue.ToString());
                                        _valueDateHour = Convert.ToDateTime(_valueDateHour.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND));
                                        _valueDateHour = _valueDateHour.ToUniversalTime();
                                        oValue = _valueDateHour.ToString("yyyyMMddHH:mm:ss");
                                    }
                                }
                                catch (Exception) { }
                            }
                            // Date of birth and hire date have no inner try, so an unparsable
                            // value throws to the outer catch and abandons the whole quick find.
                            if (item.Key == (int)PersonnelSearchType.DateOfBirth || item.Key == (int)PersonnelSearchType.HireDate)
                            {
                                // The value is normalised through the report format, converted to
                                // UTC and sent as MM/dd/yyyy, so only the date part survives.
                                DateTime _valueDateTime = Convert.ToDateTime(DateTime.Parse(oValue.ToString()).ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND));
                                _valueDateTime = _valueDateTime.ToUniversalTime();
                                oValue = _valueDateTime.ToString("MM/dd/yyyy");
                            }
                            else if (PersonnelSearchType.Partition == (PersonnelSearchType)item.Key)
                            {
                                // A partition value is turned into an IN subquery fragment over
                                // DevicePartitions, with a marker prefix, so it is not compared as
                                // a plain value.
                                oValue = string.Format("####IN (SELECT caObjectID FROM DevicePartitions WHERE PartitionID = '{0}') ", oValue);
                            }

                            // Keys above Partition are custom fields, as numbered in
                            // PopulateCustomFields. They are grouped under one CustomFields entry
                            // that maps CustomFieldID to value.
                            if (item.Key > (int)PersonnelSearchType.Partition)
                            {
                                // The CustomFieldID is found by matching SearchType in fieldID, so
                                // GetFindFieldList must have run first; a key with no matching row
                                // gives 0.
                                int intCustomFieldID = fieldID.Rows.Cast<DataRow>().Where(dr => (int)dr["SearchType"] == Convert.ToInt32(item.Key)).Select(dr => (int)dr["CustomFieldID"]).FirstOrDefault();
                                // The inner dictionary is created only for the first custom field,
                                // and later custom fields are added to it.
                                if (!dictTemp.ContainsKey(PersonnelSearchType.CustomFields)) // add one time
                                {
                                    Dictionary<int, string> DictCustomField = new Dictionary<int, string>();
                                    dictTemp.Add(PersonnelSearchType.CustomFields, DictCustomField);

                                }
                                (dictTemp[PersonnelSearchType.CustomFields] as Dictionary<int, string>).Add(intCustomFieldID, oValue.ToString());
                            }
                            else
                            {
                                // Built-in types keep their own entry, and the value may already
                                // have been rewritten as a date, range or partition fragment
                                // above.
                                dictTemp.Add((PersonnelSearchType)item.Key, oValue);
                            }

                            // A badge filter also prepares the badge lookup event args from the
                            // value; a non-numeric badge throws and ends the quick find through
                            // the outer catch.
                            if (item.Key == (int)PersonnelSearchType.Badge)
                            {
                                int _tableNum = 0;
                                int _objectType = 0;
                                Guid _tableID = Guid.Empty;
                                long _id = Convert.ToInt64(oValue);
                                int _serverMatchCodeUsed = 0;
                                bool _showNormalBadge = false;
                                int _parentDialogCode = 0;
                                caEventArgs = new ViewRecordEventArgs(_tableNum, _objectType, _tableID.ToString(),
                                        _id, _serverMatchCodeUsed, _showNormalBadge,
                                     _parentDialogCode);
                            }
                        }
                    }

                    // A map that produced no usable filters still runs a search, with type None
                    // and no value, which lists records without any filter.
                    if (dictTemp.Count > 0)
                    {
                        psTemp.ByMultiFiledsFilter = dictTemp;
                        // The private overload is called, so the value combo is not cleared. With
                        // type None and a PersonnelSearchObject, legacy paging treats this search
                        // as not a person search.
                        FindPersonnel(PersonnelSearchType.None, psTemp, true, isHidden);
                    }
                    else
                    {
                        FindPersonnel(PersonnelSearchType.None, null, true, isHidden);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
