namespace VelriRex.Reports
{
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;
    using Infragistics.Win;
    using VelriRex.Languages;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using System;
    using VelriRex.BL.ClientDataHandler;
    

    public class BadgeAdvanceSearchForm : Form
    {
        DataTable m_AccessGroup = null;
        DataTable m_CompanyID = null;
        DataTable m_Department = null;
        DataTable m_Supervisor = null;
        DataTable m_Location = null;
        DataTable m_dtField = null;
        DataTable m_dtCondition = null;
        DataSet _StaticDataSet;
        private int reportContent;
        #region Set Language for Form
        private void SetLanguageResource()
        {
            // Expression
            lblField.Text = LanguageLoader.GetText("String_Field");
            gboExpression.Text = LanguageLoader.GetText("Report_Badges_SortExpression");
            lblCondition.Text = LanguageLoader.GetText("String_Condition");
            lblValue.Text = LanguageLoader.GetText("String_Value");
            
            // Logical Operation
            gboLogicalOperation.Text = LanguageLoader.GetText("String_LogicalOperation");
            this.rbNone.Text = LanguageLoader.GetText("String_None");
            this.rbAnd.Text = LanguageLoader.GetText("String_AND");
            this.rbOr.Text = LanguageLoader.GetText("String_OR");
            this.rbNot.Text = LanguageLoader.GetText("SearchCriteriaView_Not");
            this.rbAndNot.Text = LanguageLoader.GetText("String_ANDNOT");
            this.rbOrNot.Text = LanguageLoader.GetText("String_ORNOT");

            // Button
            btnAccept.Text = LanguageLoader.GetText("String_Accept");
            
            // Conditions
            gboConditions.Text = LanguageLoader.GetText("String_Conditions");
            btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");
            btnClearSelected.Text = LanguageLoader.GetText("Report_Badges_ClearSelected");
            btnOk.Text = LanguageLoader.GetText("String_Ok");

            // Form Text
            this.Text = LanguageLoader.GetText("String_Advance_Search_Criteria_Badge");
        }

        #endregion
        #region Parameter
        /// <summary>
        /// set the report content type
        /// </summary>
        public  int ReportContent  {
            get {
                return reportContent;
            }
            set {
                if (reportContent != value)
                {
                    reportContent = value;
                    populateFieldDataTable();
                    populateConditionDataTable();
                }
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="BadgeAdvanceSearchForm"/> class.
        /// </summary>
        /// <param name="dsSet">The data set holding the lookup tables.</param>
        public BadgeAdvanceSearchForm(DataSet dsSet)
        {
            InitializeComponent();

            _StaticDataSet = dsSet;
            getFormData();

            populateFieldDataTable();
            populateConditionDataTable();
        }
        #endregion
        #region Ui Control Event Handler
        #region Start-Tries ( 4- Feb 09 )

        /// <summary>
        /// Handles the Load event of the BadgeAdvanceSearchForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BadgeAdvanceSearchForm_Load(object sender, EventArgs e)
        {
            if (lbConditions.Items.Count == 0)
            {
                rbGroupState(1);
            }
            else
            {
                rbGroupState(2);
            }
            cboCondition.SelectedIndex = 0;
            SetLanguageResource();
        }

        /// <summary>
        /// Handles the Click event of the btnClearSelected control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnClearSelected_Click(object sender, EventArgs e)
        {
            if (lbConditions.SelectedItem == null)
            {
                return;
            }

            bool _isFirstSelectedItem = false;
            if (lbConditions.SelectedIndex == 0 && lbConditions.Items.Count > 1)
            {
                _isFirstSelectedItem = true;
            }            
            //clear selected
            m_dtCondition.Rows.Find(lbConditions.SelectedValue).Delete();

            //as well as when the first selected item is removed... the second's ListText need to be formed
            if (_isFirstSelectedItem)
            {
                lbConditions.SetSelected(0, true);
                DataRow _drFirstSelected = m_dtCondition.Rows.Find(lbConditions.SelectedValue);
                string _listText = _drFirstSelected["ListText"].ToString();
                _listText = ((_listText.TrimStart().StartsWith("AND NOT") || _listText.TrimStart().StartsWith("OR NOT")) ? "NOT " : "") + _listText.Substring(_listText.IndexOf('(')).Trim();
                _drFirstSelected["ListText"] = _listText;
            }

            if (lbConditions.Items.Count == 0)
            {
                rbGroupState(1);
            }
        }
        /// <summary>
        /// Handles the Click event of the btnClearAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            //clear all
            if (m_dtCondition != null && m_dtCondition.Rows.Count != 0)
            {
                m_dtCondition.Clear();                
            }

            rbGroupState(1);
        }

        /// <summary>
        /// Handles the EditValueChanged event of the cboFields control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cboFields_EditValueChanged(object sender, EventArgs e)
        {
            pnlValueField.Controls.Clear();

            if (cboFields.SelectedRow == null)
            {
                return;
            }
            int _type = Convert.ToInt32(cboFields.SelectedRow.Cells["Type"].Value);

            switch (_type)
            {
                case (int)FieldType.Numeric:
                    UltraNumericEditor _num = new UltraNumericEditor();
                    _num.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnFocus;
                    pnlValueField.Controls.Add(_num);
                    lblValueInfo.Text = "Input a numeric value";
                    break;

                case (int)FieldType.Text:
                    UltraTextEditor _txt = new UltraTextEditor();
                    pnlValueField.Controls.Add(_txt);
                    lblValueInfo.Text = "Input text value";
                    break;

                case (int)FieldType.Logical:
                    UltraComboEditor _clogic = new UltraComboEditor();
                    _clogic.Items.Add("1", "Yes");
                    _clogic.Items.Add("0", "No");
                    pnlValueField.Controls.Add(_clogic);
                    lblValueInfo.Text = "Input a logical value";
                    break;

                case (int)FieldType.Date:
                    UltraDateTimeEditor _dtmValue = new UltraDateTimeEditor();
                    pnlValueField.Controls.Add(_dtmValue);
                    lblValueInfo.Text = "Input a date value";
                    break;

                case (int)FieldType.AccessGroup:
                    if (m_AccessGroup != null && m_AccessGroup.Rows.Count > 0)
                    {
                        UltraComboEditor _cAccessGroup = new UltraComboEditor();
                        _cAccessGroup.DataSource = m_AccessGroup;
                        _cAccessGroup.DisplayMember = "Description";
                        _cAccessGroup.ValueMember = "AccessGroupNo";
                        pnlValueField.Controls.Add(_cAccessGroup);
                        lblValueInfo.Text = "Select an Access Group";
                    }
                    else
                    {
                        lblValueInfo.Text = "No record";
                    }
                    break;

                case (int)FieldType.Company:
                    if (m_CompanyID != null && m_CompanyID.Rows.Count > 0)
                    {
                        UltraComboEditor _cCompany = new UltraComboEditor();
                        _cCompany.DataSource = m_CompanyID;
                        _cCompany.DisplayMember = "CompanyName";
                        _cCompany.ValueMember = "CompanyID";
                        pnlValueField.Controls.Add(_cCompany);
                        lblValueInfo.Text = "Select a Company";
                    }
                    else
                    {
                        lblValueInfo.Text = "No record";
                    }
                    break;

                case (int)FieldType.Department:
                    if (m_Department != null && m_Department.Rows.Count > 0)
                    {
                        UltraComboEditor _cDept = new UltraComboEditor();
                        _cDept.DataSource = m_Department;
                        _cDept.DisplayMember = "DepartmentName";
                        _cDept.ValueMember = "DeptID";
                        pnlValueField.Controls.Add(_cDept);
                        lblValueInfo.Text = "Select a Department";
                    }
                    else
                    {
                        lblValueInfo.Text = "No record";
                    }
                    break;

                case (int)FieldType.Location:
                    if (m_Location != null && m_Location.Rows.Count > 0)
                    {
                        UltraComboEditor _cLocation = new UltraComboEditor();
                        _cLocation.DataSource = m_Location;
                        _cLocation.DisplayMember = "Location";
                        _cLocation.ValueMember = "LocationID";
                        pnlValueField.Controls.Add(_cLocation);
                        lblValueInfo.Text = "Select a Location";
                    }
                    else
                    {
                        lblValueInfo.Text = "No record";
                    }
                    break;

                case (int)FieldType.Supervisor:
                    if (m_Supervisor != null && m_Supervisor.Rows.Count > 0)
                    {
                        UltraComboEditor _cSupervisors = new UltraComboEditor();
                        _cSupervisors.DataSource = m_Supervisor;
                        _cSupervisors.DisplayMember = "FullName";
                        _cSupervisors.ValueMember = "PersonID";
                        pnlValueField.Controls.Add(_cSupervisors);
                        lblValueInfo.Text = "Select a supervisor";
                    }
                    else
                    {
                        lblValueInfo.Text = "No record";
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnAccept control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (cboFields.SelectedRow == null)
            {
                MessageBox.Show("Select a field");
                return;
            }
            // A lookup field with no records has no value editor; its hint says "No record".
            if (pnlValueField.Controls.Count == 0)
            {
                MessageBox.Show(lblValueInfo.Text);
                return;
            }

            int _type = Convert.ToInt32(cboFields.SelectedRow.Cells["Type"].Value);
            string _condition = cboCondition.SelectedItem.DisplayText;
            //only certain types are allowed to compare with Like and Containing
            switch (_type)
            {
                case (int)FieldType.Numeric:
                case (int)FieldType.Logical:
                case (int)FieldType.Date:
                case (int)FieldType.AccessGroup:
                case (int)FieldType.Location:
                    if (_condition.Equals("Like", StringComparison.CurrentCultureIgnoreCase) ||
                        _condition.Equals("Containing", StringComparison.CurrentCultureIgnoreCase))
                    {
                        MessageBox.Show("Like/Containing is not allowed for this field");
                        return;
                    }
                    break;
            }
            
            string _value = "";
            switch (_type)
            {
                case (int)FieldType.Numeric:
                    int _numValue = Convert.ToInt32(((UltraNumericEditor)pnlValueField.Controls[0]).Value);
                    if (_numValue < 0)
                    {
                        MessageBox.Show("Value cannot be empty");
                        return;
                    }
                    _value = _numValue.ToString();
                    break;

                case (int)FieldType.Text:
                    if (((UltraTextEditor)pnlValueField.Controls[0]).Text == null || ((UltraTextEditor)pnlValueField.Controls[0]).Text.Equals(string.Empty))
                    {
                        MessageBox.Show("Value cannot be empty");
                        return;
                    }
                    _value = ((UltraTextEditor)pnlValueField.Controls[0]).Text.Replace("'", "''");
                    break;

                case (int)FieldType.Logical:
                    if (((UltraComboEditor)pnlValueField.Controls[0]).SelectedItem == null)
                    {
                        MessageBox.Show("Select a logical value");
                        return;
                    }
                    _value = ((UltraComboEditor)pnlValueField.Controls[0]).SelectedItem.DataValue.ToString();
                    break;

                case (int)FieldType.Date:
                    if (((UltraDateTimeEditor)pnlValueField.Controls[0]).DateTime == DateTime.MinValue)
                    {
                        MessageBox.Show("Select a date");
                        return;
                    }
                    DateTime _date = ((UltraDateTimeEditor)pnlValueField.Controls[0]).DateTime;
                    _value = _date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                    break;

                case (int)FieldType.AccessGroup:
                    if (((UltraComboEditor)pnlValueField.Controls[0]).SelectedIndex == -1)
                    {
                        MessageBox.Show("Select an Access Group");
                        return;
                    }
                    _value = ((UltraComboEditor)pnlValueField.Controls[0]).SelectedItem.DataValue.ToString();
                    break;

                case (int)FieldType.Company:
                    if (((UltraComboEditor)pnlValueField.Controls[0]).SelectedIndex == -1)
                    {
                        MessageBox.Show("Select a company");
                        return;
                    }
                    _value = ((UltraComboEditor)pnlValueField.Controls[0]).SelectedItem.DataValue.ToString();
                    break;

                case (int)FieldType.Department:
                    if (((UltraComboEditor)pnlValueField.Controls[0]).SelectedIndex == -1)
                    {
                        MessageBox.Show("Select a department");
                        return;
                    }
                    _value = ((UltraComboEditor)pnlValueField.Controls[0]).SelectedItem.DataValue.ToString();
                    break;

                case (int)FieldType.Location:
                    if (((UltraComboEditor)pnlValueField.Controls[0]).SelectedIndex == -1)
                    {
                        MessageBox.Show("Select a Location");
                        return;
                    }
                    _value = ((UltraComboEditor)pnlValueField.Controls[0]).SelectedItem.DataValue.ToString();
                    break;
            }
            StringBuilder _SqlExpressions = new StringBuilder();
            //RadioButton has 6 options
            switch (getSelectedRBIndex())
            {
                case 0:
                    _SqlExpressions.Append(" (");
                    break;
                case 1:
                    _SqlExpressions.Append(" NOT (");
                    break;
                case 2:
                    _SqlExpressions.Append(" AND (");
                    break;
                case 3:
                    _SqlExpressions.Append(" OR (");
                    break;
                case 4:
                    _SqlExpressions.Append(" AND NOT (");
                    break;
                case 5:
                    _SqlExpressions.Append(" OR NOT (");
                    break;
            }

            _SqlExpressions.Append(cboFields.SelectedRow.Cells["DBFieldName"].Value);
            if (cboCondition.Text.Equals("Like", StringComparison.CurrentCultureIgnoreCase))
            {
                _SqlExpressions.Append(" LIKE '" + _value + "%'");
            }
            else if (cboCondition.Text.Equals("Containing", StringComparison.CurrentCultureIgnoreCase))
            {
                _SqlExpressions.Append(" LIKE '%" + _value + "%'");
            }
            else
            {
                _SqlExpressions.Append(" ");
                if (_type == (int)FieldType.Date)
                {
                    if (cboCondition.Text.Trim().Equals("=",StringComparison.CurrentCultureIgnoreCase))
                    {
                        _value = " BETWEEN '" + _value + "' AND '" + DateTime.ParseExact(_value, "yyyyMMdd", CultureInfo.InvariantCulture).AddDays(1).ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
                    }
                    else if (cboCondition.Text.Trim().Equals("<>", StringComparison.CurrentCultureIgnoreCase))
                    {
                        _value = " NOT BETWEEN '" + _value + "' AND '" + DateTime.ParseExact(_value, "yyyyMMdd", CultureInfo.InvariantCulture).AddDays(1).ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
                    }
                    else
                    {
                        _SqlExpressions.Append(cboCondition.Text);
                        _value = "'" + _value + "'";
                    }
                }
                else
                {
                    _SqlExpressions.Append(cboCondition.Text);
                    _value = "'" + _value + "'";
                }

                _SqlExpressions.Append(" ");
                _SqlExpressions.Append(_value);
            }

            _SqlExpressions.Append(")");

            DataRow _drLine = m_dtCondition.NewRow();
            _drLine["ListText"] = _SqlExpressions.ToString();            
            m_dtCondition.Rows.Add(_drLine);

            rbGroupState(2);
        }

        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
        
        #endregion

        #endregion
        #region UI Method
        private int getSelectedRBIndex()
        {
            if (rbNone.Checked) return 0;
            if (rbNot.Checked) return 1;
            if (rbAnd.Checked) return 2;
            if (rbOr.Checked) return 3;
            if (rbAndNot.Checked) return 4;
            if (rbOrNot.Checked) return 5;
            return -1;
        }

        /// <summary>
        /// Rbs the group state.
        /// </summary>
        /// <param name="state">The state.</param>
        /// state =
        /// 1 None,Not
        /// 2 or,and,not,or not,and not
        private void rbGroupState(int state)
        {
            if (state == 1)
            {
                rbNone.Enabled = true;
                rbNot.Enabled = true;
                rbAnd.Enabled = false;
                rbAndNot.Enabled = false;
                rbOr.Enabled = false;
                rbOrNot.Enabled = false;
                rbNone.Checked = true;
            }
            else
            {
                rbNone.Enabled = false;
                rbNot.Enabled = false;
                rbAnd.Enabled = true;
                rbAndNot.Enabled = true;
                rbOr.Enabled = true;
                rbOrNot.Enabled = true;
                rbAnd.Checked = true;
            }
        }
        /// <summary>
        /// Gets the Search Conditions.
        /// </summary>
        public string GetSearchConditions()
        {
            StringBuilder _Expressions = new StringBuilder();
            _Expressions.Append("");

            for (int i = 0; i < lbConditions.Items.Count; i++)
            {
                lbConditions.SetSelected(i, true);
                _Expressions.Append(" ");
                _Expressions.Append(((DataRowView)lbConditions.SelectedItem)["ListText"].ToString());
                lbConditions.SetSelected(i, false);
            }
            return _Expressions.ToString();
        }
        #endregion
        #region Data Retrieval
        #region Private Method
        /// <summary>
        /// Populates the field data table.
        /// </summary>
        private void populateFieldDataTable()
        {
            m_dtField = new DataTable();

            DataColumn _dcDispMember = new DataColumn("DisplayMember");
            m_dtField.Columns.Add(_dcDispMember);

            DataColumn _dcValueMember = new DataColumn("ValueMember", typeof(int));
            _dcValueMember.AutoIncrement = true;
            m_dtField.Columns.Add(_dcValueMember);

            m_dtField.PrimaryKey = new DataColumn[] { _dcValueMember };

            _dcValueMember = new DataColumn("DBFieldName");
            m_dtField.Columns.Add(_dcValueMember);

            _dcValueMember = new DataColumn("Type", typeof(int));
            m_dtField.Columns.Add(_dcValueMember);

            int _maxAG = ClientData.MaxAccessGroups();
            DataRow _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup1");
            _drLine["DBFieldName"] = "BA.accessgroup1";
            _drLine["Type"] = FieldType.AccessGroup;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup2");
            _drLine["DBFieldName"] = "BA.accessgroup2";
            _drLine["Type"] = FieldType.AccessGroup;
            m_dtField.Rows.Add(_drLine);

            if(_maxAG > 2)
            {
                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup3");
                _drLine["DBFieldName"] = "BA.accessgroup3";
                _drLine["Type"] = FieldType.AccessGroup;
                m_dtField.Rows.Add(_drLine);
                
                if(_maxAG > 3)
                {
                    _drLine = m_dtField.NewRow();
                    _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup4");
                    _drLine["DBFieldName"] = "BA.accessgroup4";
                    _drLine["Type"] = FieldType.AccessGroup;
                    m_dtField.Rows.Add(_drLine);
                    
                    if(_maxAG > 4)
                    {
                        _drLine = m_dtField.NewRow();
                        _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup5");
                        _drLine["DBFieldName"] = "BA.accessgroup5";
                        _drLine["Type"] = FieldType.AccessGroup;
                        m_dtField.Rows.Add(_drLine);
                        
                        if(_maxAG > 5)
                        {
                            _drLine = m_dtField.NewRow();
                            _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup6");
                            _drLine["DBFieldName"] = "BA.accessgroup6";
                            _drLine["Type"] = FieldType.AccessGroup;
                            m_dtField.Rows.Add(_drLine);

                            if(_maxAG > 6)
                            {
                                _drLine = m_dtField.NewRow();
                                _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup7");
                                _drLine["DBFieldName"] = "BA.accessgroup7";
                                _drLine["Type"] = FieldType.AccessGroup;
                                m_dtField.Rows.Add(_drLine);

                                if(_maxAG > 7)
                                {
                                    _drLine = m_dtField.NewRow();
                                    _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup8");
                                    _drLine["DBFieldName"] = "BA.accessgroup8";
                                    _drLine["Type"] = FieldType.AccessGroup;
                                    m_dtField.Rows.Add(_drLine);

                                    if(_maxAG > 8)
                                    {
                                        _drLine = m_dtField.NewRow();
                                        _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup9");
                                        _drLine["DBFieldName"] = "BA.accessgroup9";
                                        _drLine["Type"] = FieldType.AccessGroup;
                                        m_dtField.Rows.Add(_drLine);

                                        if(_maxAG > 9)
                                        {
                                            _drLine = m_dtField.NewRow();
                                            _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup10");
                                            _drLine["DBFieldName"] = "BA.accessgroup10";
                                            _drLine["Type"] = FieldType.AccessGroup;
                                            m_dtField.Rows.Add(_drLine);

                                            if(_maxAG > 10)
                                            {
                                                _drLine = m_dtField.NewRow();
                                                _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup11");
                                                _drLine["DBFieldName"] = "BA.accessgroup11";
                                                _drLine["Type"] = FieldType.AccessGroup;
                                                m_dtField.Rows.Add(_drLine);

                                                if(_maxAG > 11)
                                                {
                                                    _drLine = m_dtField.NewRow();
                                                    _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup12");
                                                    _drLine["DBFieldName"] = "BA.accessgroup12";
                                                    _drLine["Type"] = FieldType.AccessGroup;
                                                    m_dtField.Rows.Add(_drLine);

                                                    if(_maxAG > 12)
                                                    {
                                                        _drLine = m_dtField.NewRow();
                                                        _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup13");
                                                        _drLine["DBFieldName"] = "BA.accessgroup13";
                                                        _drLine["Type"] = FieldType.AccessGroup;
                                                        m_dtField.Rows.Add(_drLine);

                                                        if(_maxAG > 13)
                                                        {
                                                            _drLine = m_dtField.NewRow();
                                                            _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup14");
                                                            _drLine["DBFieldName"] = "BA.accessgroup14";
                                                            _drLine["Type"] = FieldType.AccessGroup;
                                                            m_dtField.Rows.Add(_drLine);

                                                            if(_maxAG > 14)
                                                            {
                                                                _drLine = m_dtField.NewRow();
                                                                _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup15");
                                                                _drLine["DBFieldName"] = "BA.accessgroup15";
                                                                _drLine["Type"] = FieldType.AccessGroup;
                                                                m_dtField.Rows.Add(_drLine);

                                                                if(_maxAG > 15)
                                                                {
                                                                    _drLine = m_dtField.NewRow();
                                                                    _drLine["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup16");
                                                                    _drLine["DBFieldName"] = "BA.accessgroup16";
                                                                    _drLine["Type"] = FieldType.AccessGroup;
                                                                    m_dtField.Rows.Add(_drLine);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "Activation Date";
            _drLine["DBFieldName"] = "ValidateOn";
            _drLine["Type"] = FieldType.Date;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "Alarm Shunt";
            _drLine["DBFieldName"] = "DoorShunt";
            _drLine["Type"] = FieldType.Numeric;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "Changed";
            _drLine["DBFieldName"] = "LastEdited";
            _drLine["Type"] = FieldType.Date;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "Department";
            _drLine["DBFieldName"] = "DeptID";
            _drLine["Type"] = FieldType.Department;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "Enabled";
            _drLine["DBFieldName"] = "IsEnabled";
            _drLine["Type"] = FieldType.Logical;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "Escorted";
            _drLine["DBFieldName"] = "IsEscort";
            _drLine["Type"] = FieldType.Logical;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "Expiration Date";
            _drLine["DBFieldName"] = "InvalidateOn";
            _drLine["Type"] = FieldType.Date;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "Facility";
            _drLine["DBFieldName"] = "FacilityID";
            _drLine["Type"] = FieldType.Numeric;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "First Name";
            _drLine["DBFieldName"] = "FirstName";
            _drLine["Type"] = FieldType.Text;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "Last Name";
            _drLine["DBFieldName"] = "LastName";
            _drLine["Type"] = FieldType.Text;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "License";
            _drLine["DBFieldName"] = "License";
            _drLine["Type"] = FieldType.Text;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "Location";
            _drLine["DBFieldName"] = "LocationID";
            _drLine["Type"] = FieldType.Location;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "Point Access";
            _drLine["DBFieldName"] = "IsDedicated";
            _drLine["Type"] = FieldType.Logical;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "Resident";
            _drLine["DBFieldName"] = "IsResident";
            _drLine["Type"] = FieldType.Logical;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "Shunt";
            _drLine["DBFieldName"] = "IsDoorShunt";
            _drLine["Type"] = FieldType.Logical;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "Track";
            _drLine["DBFieldName"] = "IsTracked";
            _drLine["Type"] = FieldType.Logical;
            m_dtField.Rows.Add(_drLine);

            _drLine = m_dtField.NewRow();
            _drLine["DisplayMember"] = "SSN";
            _drLine["DBFieldName"] = "SSN";
            _drLine["Type"] = FieldType.Text;
            m_dtField.Rows.Add(_drLine);


            if (ReportContent == 1 || ReportContent == 2)
            {
                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "Access Time";
                _drLine["DBFieldName"] = "AccessTime";
                _drLine["Type"] = FieldType.Numeric;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "APB Setting";
                _drLine["DBFieldName"] = "APBSet";
                _drLine["Type"] = FieldType.Numeric;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "Company";
                _drLine["DBFieldName"] = "CompanyID";
                _drLine["Type"] = FieldType.Company;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "Duration Use";
                _drLine["DBFieldName"] = "DurUse";
                _drLine["Type"] = FieldType.Logical;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "Embossed No";
                _drLine["DBFieldName"] = "Embossed";
                _drLine["Type"] = FieldType.Numeric;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "Initial Download";
                _drLine["DBFieldName"] = "IsInitLoad";
                _drLine["Type"] = FieldType.Logical;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "Issue Level";
                _drLine["DBFieldName"] = "ReIssue";
                _drLine["Type"] = FieldType.Numeric;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "Last Valid use date";
                _drLine["DBFieldName"] = "LVAccessDate";
                _drLine["Type"] = FieldType.Date;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "Last Valid Panel";
                _drLine["DBFieldName"] = "LVAccessPanelID";
                _drLine["Type"] = FieldType.Numeric;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "Last Valid Reader";
                _drLine["DBFieldName"] = "LVAccessReaderID";
                _drLine["Type"] = FieldType.Numeric;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "Phone";
                _drLine["DBFieldName"] = "Phone";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();                
                _drLine["DisplayMember"] = "Use Count";
                _drLine["DBFieldName"] = "UseCount";
                _drLine["Type"] = FieldType.Numeric;
                m_dtField.Rows.Add(_drLine);
            }
            else if (ReportContent == 4)
            {
                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 1";
                _drLine["DBFieldName"] = "FieldValue1";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 2";
                _drLine["DBFieldName"] = "FieldValue2";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 3";
                _drLine["DBFieldName"] = "B.FieldValue3";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 4";
                _drLine["DBFieldName"] = "B.FieldValue4";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 5";
                _drLine["DBFieldName"] = "B.FieldValue5";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 6";
                _drLine["DBFieldName"] = "B.FieldValue6";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 7";
                _drLine["DBFieldName"] = "B.FieldValue7";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 8";
                _drLine["DBFieldName"] = "B.FieldValue8";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 9";
                _drLine["DBFieldName"] = "B.FieldValue9";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 10";
                _drLine["DBFieldName"] = "B.FieldValue10";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 11";
                _drLine["DBFieldName"] = "B.FieldValue11";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 12";
                _drLine["DBFieldName"] = "B.FieldValue12";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 13";
                _drLine["DBFieldName"] = "B.FieldValue13";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 14";
                _drLine["DBFieldName"] = "B.FieldValue14";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 15";
                _drLine["DBFieldName"] = "B.FieldValue15";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 16";
                _drLine["DBFieldName"] = "B.FieldValue16";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 17";
                _drLine["DBFieldName"] = "B.FieldValue17";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 18";
                _drLine["DBFieldName"] = "B.FieldValue18";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 19";
                _drLine["DBFieldName"] = "B.FieldValue19";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 20";
                _drLine["DBFieldName"] = "B.FieldValue20";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 21";
                _drLine["DBFieldName"] = "B.FieldValue21";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 22";
                _drLine["DBFieldName"] = "B.FieldValue22";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 23";
                _drLine["DBFieldName"] = "B.FieldValue23";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 24";
                _drLine["DBFieldName"] = "B.FieldValue24";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 25";
                _drLine["DBFieldName"] = "B.FieldValue25";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 26";
                _drLine["DBFieldName"] = "B.FieldValue26";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 27";
                _drLine["DBFieldName"] = "B.FieldValue27";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 28";
                _drLine["DBFieldName"] = "B.FieldValue28";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 29";
                _drLine["DBFieldName"] = "B.FieldValue29";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 30";
                _drLine["DBFieldName"] = "B.FieldValue30";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 31";
                _drLine["DBFieldName"] = "B.FieldValue31";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 32";
                _drLine["DBFieldName"] = "B.FieldValue32";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 33";
                _drLine["DBFieldName"] = "B.FieldValue33";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 34";
                _drLine["DBFieldName"] = "B.FieldValue34";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 35";
                _drLine["DBFieldName"] = "B.FieldValue35";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 36";
                _drLine["DBFieldName"] = "B.FieldValue36";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 37";
                _drLine["DBFieldName"] = "B.FieldValue37";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 38";
                _drLine["DBFieldName"] = "B.FieldValue38";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 39";
                _drLine["DBFieldName"] = "B.FieldValue39";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 40";
                _drLine["DBFieldName"] = "B.FieldValue40";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 41";
                _drLine["DBFieldName"] = "B.FieldValue41";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 42";
                _drLine["DBFieldName"] = "B.FieldValue42";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 43";
                _drLine["DBFieldName"] = "B.FieldValue43";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 44";
                _drLine["DBFieldName"] = "B.FieldValue44";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 45";
                _drLine["DBFieldName"] = "B.FieldValue45";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 46";
                _drLine["DBFieldName"] = "B.FieldValue46";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 47";
                _drLine["DBFieldName"] = "B.FieldValue47";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);

                _drLine = m_dtField.NewRow();
                _drLine["DisplayMember"] = "User Field 48";
                _drLine["DBFieldName"] = "B.FieldValue48";
                _drLine["Type"] = FieldType.Text;
                m_dtField.Rows.Add(_drLine);
            }
            DataView _dv = new DataView(m_dtField);
            cboFields.DataSource = _dv;
            cboFields.DisplayMember = "DisplayMember";
            cboFields.ValueMember = "ValueMember";

            cboFields.DisplayLayout.Bands[0].Columns["ValueMember"].Hidden = true;
            cboFields.DisplayLayout.Bands[0].Columns["DBFieldName"].Hidden = true;
            cboFields.DisplayLayout.Bands[0].Columns["Type"].Hidden = true;
        }

        private void populateConditionDataTable()
        {
            m_dtCondition = new DataTable();

            DataColumn _dcValueMember = new DataColumn("ValueMember", typeof(int));
            _dcValueMember.AutoIncrement = true;
            m_dtCondition.Columns.Add(_dcValueMember);

            m_dtCondition.PrimaryKey = new DataColumn[] { _dcValueMember };

            DataColumn _dcListText = new DataColumn("ListText");
            m_dtCondition.Columns.Add(_dcListText);

            DataView _dv = new DataView(m_dtCondition);
            lbConditions.DataSource = _dv;
            lbConditions.DisplayMember = "ListText";
            lbConditions.ValueMember = "ValueMember";
        }

        /// <summary>
        /// Gets the data for combo boxes.
        /// </summary>
        private void getFormData()
        {
            m_AccessGroup = _StaticDataSet.Tables[TableName.AccessGroups.ToString()];
            m_CompanyID = _StaticDataSet.Tables[TableName.Companies.ToString()];
            m_Department = _StaticDataSet.Tables[TableName.Departments.ToString()];
            m_Supervisor = _StaticDataSet.Tables[TableName.Supervisors.ToString()];
            m_Location = _StaticDataSet.Tables[TableName.Locations.ToString()];
        }
        #endregion
        #endregion
        #region "IReport Functions"

        public string SecurityScreenName
        {
            get
            {
                return "Badge Advanced Search";
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated Code
		/// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            this.gboExpression = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblValueInfo = new Infragistics.Win.Misc.UltraLabel();
            this.btnAccept = new Infragistics.Win.Misc.UltraButton();
            this.gboLogicalOperation = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbOrNot = new System.Windows.Forms.RadioButton();
            this.rbAndNot = new System.Windows.Forms.RadioButton();
            this.rbOr = new System.Windows.Forms.RadioButton();
            this.rbAnd = new System.Windows.Forms.RadioButton();
            this.rbNot = new System.Windows.Forms.RadioButton();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.pnlValueField = new System.Windows.Forms.FlowLayoutPanel();
            this.txtValue = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cboCondition = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cboFields = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.lblField = new Infragistics.Win.Misc.UltraLabel();
            this.lblCondition = new Infragistics.Win.Misc.UltraLabel();
            this.lblValue = new Infragistics.Win.Misc.UltraLabel();
            this.gboConditions = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnClearAll = new Infragistics.Win.Misc.UltraButton();
            this.btnClearSelected = new Infragistics.Win.Misc.UltraButton();
            this.lbConditions = new System.Windows.Forms.ListBox();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.gboExpression)).BeginInit();
            this.gboExpression.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboLogicalOperation)).BeginInit();
            this.gboLogicalOperation.SuspendLayout();
            this.pnlValueField.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboConditions)).BeginInit();
            this.gboConditions.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboExpression
            // 
            this.gboExpression.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Justified;
            this.gboExpression.Controls.Add(this.lblValueInfo);
            this.gboExpression.Controls.Add(this.btnAccept);
            this.gboExpression.Controls.Add(this.gboLogicalOperation);
            this.gboExpression.Controls.Add(this.pnlValueField);
            this.gboExpression.Controls.Add(this.cboCondition);
            this.gboExpression.Controls.Add(this.cboFields);
            this.gboExpression.Controls.Add(this.lblField);
            this.gboExpression.Controls.Add(this.lblCondition);
            this.gboExpression.Controls.Add(this.lblValue);
            this.gboExpression.Location = new System.Drawing.Point(12, 12);
            this.gboExpression.Name = "gboExpression";
            this.gboExpression.Size = new System.Drawing.Size(538, 191);
            this.gboExpression.TabIndex = 0;
            this.gboExpression.Text = "Expression";
            // 
            // lblValueInfo
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Control;
            appearance1.TextHAlignAsString = "Right";
            appearance1.TextVAlignAsString = "Bottom";
            this.lblValueInfo.Appearance = appearance1;
            this.lblValueInfo.Location = new System.Drawing.Point(357, 28);
            this.lblValueInfo.Name = "lblValueInfo";
            this.lblValueInfo.Size = new System.Drawing.Size(170, 16);
            this.lblValueInfo.TabIndex = 8;
            // 
            // btnAccept
            // 
            appearance2.FontData.BoldAsString = "False";
            this.btnAccept.Appearance = appearance2;
            this.btnAccept.Location = new System.Drawing.Point(204, 161);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(154, 23);
            this.btnAccept.TabIndex = 7;
            this.btnAccept.Text = "Accept";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // gboLogicalOperation
            // 
            this.gboLogicalOperation.Controls.Add(this.rbOrNot);
            this.gboLogicalOperation.Controls.Add(this.rbAndNot);
            this.gboLogicalOperation.Controls.Add(this.rbOr);
            this.gboLogicalOperation.Controls.Add(this.rbAnd);
            this.gboLogicalOperation.Controls.Add(this.rbNot);
            this.gboLogicalOperation.Controls.Add(this.rbNone);
            this.gboLogicalOperation.Location = new System.Drawing.Point(10, 80);
            this.gboLogicalOperation.Name = "gboLogicalOperation";
            this.gboLogicalOperation.Size = new System.Drawing.Size(518, 75);
            this.gboLogicalOperation.TabIndex = 6;
            this.gboLogicalOperation.Text = "Logical Operation";
            // 
            // rbOrNot
            // 
            this.rbOrNot.AutoSize = true;
            this.rbOrNot.BackColor = System.Drawing.Color.Transparent;
            this.rbOrNot.Location = new System.Drawing.Point(383, 46);
            this.rbOrNot.Name = "rbOrNot";
            this.rbOrNot.Size = new System.Drawing.Size(67, 17);
            this.rbOrNot.TabIndex = 3;
            this.rbOrNot.TabStop = true;
            this.rbOrNot.Text = "OR NOT";
            this.rbOrNot.UseVisualStyleBackColor = false;
            // 
            // rbAndNot
            // 
            this.rbAndNot.AutoSize = true;
            this.rbAndNot.BackColor = System.Drawing.Color.Transparent;
            this.rbAndNot.Location = new System.Drawing.Point(229, 46);
            this.rbAndNot.Name = "rbAndNot";
            this.rbAndNot.Size = new System.Drawing.Size(74, 17);
            this.rbAndNot.TabIndex = 3;
            this.rbAndNot.TabStop = true;
            this.rbAndNot.Text = "AND NOT";
            this.rbAndNot.UseVisualStyleBackColor = false;
            // 
            // rbOr
            // 
            this.rbOr.AutoSize = true;
            this.rbOr.BackColor = System.Drawing.Color.Transparent;
            this.rbOr.Location = new System.Drawing.Point(384, 22);
            this.rbOr.Name = "rbOr";
            this.rbOr.Size = new System.Drawing.Size(41, 17);
            this.rbOr.TabIndex = 2;
            this.rbOr.TabStop = true;
            this.rbOr.Text = "OR";
            this.rbOr.UseVisualStyleBackColor = false;
            // 
            // rbAnd
            // 
            this.rbAnd.AutoSize = true;
            this.rbAnd.BackColor = System.Drawing.Color.Transparent;
            this.rbAnd.Location = new System.Drawing.Point(229, 22);
            this.rbAnd.Name = "rbAnd";
            this.rbAnd.Size = new System.Drawing.Size(48, 17);
            this.rbAnd.TabIndex = 2;
            this.rbAnd.TabStop = true;
            this.rbAnd.Text = "AND";
            this.rbAnd.UseVisualStyleBackColor = false;
            // 
            // rbNot
            // 
            this.rbNot.AutoSize = true;
            this.rbNot.BackColor = System.Drawing.Color.Transparent;
            this.rbNot.Location = new System.Drawing.Point(71, 46);
            this.rbNot.Name = "rbNot";
            this.rbNot.Size = new System.Drawing.Size(48, 17);
            this.rbNot.TabIndex = 1;
            this.rbNot.TabStop = true;
            this.rbNot.Text = "NOT";
            this.rbNot.UseVisualStyleBackColor = false;
            // 
            // rbNone
            // 
            this.rbNone.AutoSize = true;
            this.rbNone.BackColor = System.Drawing.Color.Transparent;
            this.rbNone.Location = new System.Drawing.Point(71, 22);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(51, 17);
            this.rbNone.TabIndex = 0;
            this.rbNone.TabStop = true;
            this.rbNone.Text = "None";
            this.rbNone.UseVisualStyleBackColor = false;
            // 
            // pnlValueField
            // 
            this.pnlValueField.BackColor = System.Drawing.Color.White;
            this.pnlValueField.Controls.Add(this.txtValue);
            this.pnlValueField.Location = new System.Drawing.Point(306, 42);
            this.pnlValueField.Name = "pnlValueField";
            this.pnlValueField.Size = new System.Drawing.Size(222, 30);
            this.pnlValueField.TabIndex = 5;
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(3, 3);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(203, 21);
            this.txtValue.TabIndex = 0;
            // 
            // cboCondition
            // 
            appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
            this.cboCondition.Appearance = appearance3;
            this.cboCondition.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = 1;
            valueListItem1.DisplayText = "=";
            valueListItem2.DataValue = 2;
            valueListItem2.DisplayText = ">";
            valueListItem3.DataValue = 3;
            valueListItem3.DisplayText = ">=";
            valueListItem4.DataValue = 4;
            valueListItem4.DisplayText = "<";
            valueListItem5.DataValue = 5;
            valueListItem5.DisplayText = "<=";
            valueListItem6.DataValue = 6;
            valueListItem6.DisplayText = "<>";
            valueListItem7.DataValue = 7;
            valueListItem7.DisplayText = "LIKE";
            valueListItem8.DataValue = 8;
            valueListItem8.DisplayText = "Containing";
            this.cboCondition.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7,
            valueListItem8});
            this.cboCondition.Location = new System.Drawing.Point(180, 45);
            this.cboCondition.Name = "cboCondition";
            this.cboCondition.Size = new System.Drawing.Size(118, 21);
            this.cboCondition.TabIndex = 4;
            // 
            // cboFields
            // 
            appearance4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
            this.cboFields.Appearance = appearance4;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.cboFields.DisplayLayout.Appearance = appearance5;
            this.cboFields.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cboFields.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance6.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            this.cboFields.DisplayLayout.GroupByBox.Appearance = appearance6;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cboFields.DisplayLayout.GroupByBox.BandLabelAppearance = appearance7;
            this.cboFields.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance8.BackColor2 = System.Drawing.SystemColors.Control;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cboFields.DisplayLayout.GroupByBox.PromptAppearance = appearance8;
            this.cboFields.DisplayLayout.MaxColScrollRegions = 1;
            this.cboFields.DisplayLayout.MaxRowScrollRegions = 1;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cboFields.DisplayLayout.Override.ActiveCellAppearance = appearance9;
            appearance10.BackColor = System.Drawing.SystemColors.Highlight;
            appearance10.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.cboFields.DisplayLayout.Override.ActiveRowAppearance = appearance10;
            this.cboFields.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Inset;
            this.cboFields.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Inset;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            this.cboFields.DisplayLayout.Override.CardAreaAppearance = appearance11;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            appearance12.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.cboFields.DisplayLayout.Override.CellAppearance = appearance12;
            this.cboFields.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cboFields.DisplayLayout.Override.CellPadding = 0;
            appearance13.BackColor = System.Drawing.SystemColors.Control;
            appearance13.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance13.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance13.BorderColor = System.Drawing.SystemColors.Window;
            this.cboFields.DisplayLayout.Override.GroupByRowAppearance = appearance13;
            appearance14.TextHAlignAsString = "Left";
            this.cboFields.DisplayLayout.Override.HeaderAppearance = appearance14;
            this.cboFields.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cboFields.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.BorderColor = System.Drawing.Color.Silver;
            this.cboFields.DisplayLayout.Override.RowAppearance = appearance15;
            this.cboFields.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cboFields.DisplayLayout.Override.TemplateAddRowAppearance = appearance16;
            this.cboFields.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cboFields.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cboFields.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cboFields.Location = new System.Drawing.Point(6, 45);
            this.cboFields.Name = "cboFields";
            this.cboFields.Size = new System.Drawing.Size(166, 22);
            this.cboFields.TabIndex = 3;
            this.cboFields.ValueChanged += new System.EventHandler(this.cboFields_EditValueChanged);
            // 
            // lblField
            // 
            appearance17.BackColor = System.Drawing.SystemColors.Control;
            this.lblField.Appearance = appearance17;
            this.lblField.BackColorInternal = System.Drawing.Color.White;
            this.lblField.Location = new System.Drawing.Point(6, 28);
            this.lblField.Name = "lblField";
            this.lblField.Size = new System.Drawing.Size(100, 17);
            this.lblField.TabIndex = 2;
            this.lblField.Text = "Field";
            // 
            // lblCondition
            // 
            appearance18.BackColor = System.Drawing.SystemColors.Control;
            this.lblCondition.Appearance = appearance18;
            this.lblCondition.BackColorInternal = System.Drawing.Color.White;
            this.lblCondition.Location = new System.Drawing.Point(180, 28);
            this.lblCondition.Name = "lblCondition";
            this.lblCondition.Size = new System.Drawing.Size(100, 17);
            this.lblCondition.TabIndex = 1;
            this.lblCondition.Text = "Condition";
            // 
            // lblValue
            // 
            appearance19.BackColor = System.Drawing.SystemColors.Control;
            this.lblValue.Appearance = appearance19;
            this.lblValue.BackColorInternal = System.Drawing.Color.White;
            this.lblValue.Location = new System.Drawing.Point(306, 28);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(100, 17);
            this.lblValue.TabIndex = 0;
            this.lblValue.Text = "Value";
            // 
            // gboConditions
            // 
            this.gboConditions.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Justified;
            this.gboConditions.Controls.Add(this.btnClearAll);
            this.gboConditions.Controls.Add(this.btnClearSelected);
            this.gboConditions.Controls.Add(this.lbConditions);
            this.gboConditions.Location = new System.Drawing.Point(12, 209);
            this.gboConditions.Name = "gboConditions";
            this.gboConditions.Size = new System.Drawing.Size(538, 141);
            this.gboConditions.TabIndex = 1;
            this.gboConditions.Text = "Conditions";
            // 
            // btnClearAll
            // 
            appearance20.FontData.BoldAsString = "False";
            this.btnClearAll.Appearance = appearance20;
            this.btnClearAll.Location = new System.Drawing.Point(336, 85);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(130, 23);
            this.btnClearAll.TabIndex = 2;
            this.btnClearAll.Text = "Clear All";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnClearSelected
            // 
            appearance21.FontData.BoldAsString = "False";
            this.btnClearSelected.Appearance = appearance21;
            this.btnClearSelected.Location = new System.Drawing.Point(336, 43);
            this.btnClearSelected.Name = "btnClearSelected";
            this.btnClearSelected.Size = new System.Drawing.Size(130, 23);
            this.btnClearSelected.TabIndex = 1;
            this.btnClearSelected.Text = "Clear Selected";
            this.btnClearSelected.Click += new System.EventHandler(this.btnClearSelected_Click);
            // 
            // lbConditions
            // 
            this.lbConditions.FormattingEnabled = true;
            this.lbConditions.Location = new System.Drawing.Point(10, 24);
            this.lbConditions.Name = "lbConditions";
            this.lbConditions.Size = new System.Drawing.Size(306, 108);
            this.lbConditions.TabIndex = 0;
            // 
            // btnOk
            // 
            appearance22.FontData.BoldAsString = "False";
            this.btnOk.Appearance = appearance22;
            this.btnOk.Location = new System.Drawing.Point(242, 356);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // BadgeAdvanceSearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 384);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gboConditions);
            this.Controls.Add(this.gboExpression);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BadgeAdvanceSearchForm";
            this.Text = "Advance Search Criteria for Badge";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.BadgeAdvanceSearchForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboExpression)).EndInit();
            this.gboExpression.ResumeLayout(false);
            this.gboExpression.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboLogicalOperation)).EndInit();
            this.gboLogicalOperation.ResumeLayout(false);
            this.gboLogicalOperation.PerformLayout();
            this.pnlValueField.ResumeLayout(false);
            this.pnlValueField.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboConditions)).EndInit();
            this.gboConditions.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
		
		#region Variables
		private System.ComponentModel.IContainer components;
        private UltraGroupBox gboExpression;
        private UltraLabel lblField;
        private UltraLabel lblCondition;
        private UltraLabel lblValue;
        private UltraCombo cboFields;
        private UltraComboEditor cboCondition;
        private FlowLayoutPanel pnlValueField;
        private UltraGroupBox gboLogicalOperation;
        private UltraButton btnAccept;
        private RadioButton rbOrNot;
        private RadioButton rbAndNot;
        private RadioButton rbOr;
        private RadioButton rbAnd;
        private RadioButton rbNot;
        private RadioButton rbNone;
        private UltraGroupBox gboConditions;
        private UltraButton btnOk;
        private ListBox lbConditions;
        private UltraButton btnClearAll;
        private UltraButton btnClearSelected;
        private UltraLabel lblValueInfo;
        private UltraTextEditor txtValue;

	  #endregion 
    }
}
