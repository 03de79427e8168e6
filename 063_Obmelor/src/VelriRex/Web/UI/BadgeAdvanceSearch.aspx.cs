/*
 * Lets a user build a list of filter conditions for a badge report. Each condition is a bracketed
 * text fragment such as " AND (LastName LIKE 'Sm%')", made from a chosen field, a comparison and a
 * value. A field table is rebuilt on every request from the report content kind and the number of
 * access groups. Its rows give each field a database name and a type code, which picks the value
 * editor and the checks. The conditions live in a DataTable held in Session: Page_Load restores
 * it, and each button handler edits it, rebinds the list box and writes it back. The operator
 * radio list offers one pair of choices while the list is empty and another set once it holds
 * conditions.
 */
namespace VelriRex.Web.UI
{
    using System;
    using System.Data;
    using System.Web.UI.WebControls;
    using Infragistics.WebUI.WebDataInput;
    using Infragistics.Web.UI.ListControls;
    using Infragistics.WebUI.Shared;
    using VelriRex.BL.ClientDataHandler;
    using VelriRex.KnownObjects;
    using VelriRex.Languages;
    using Infragistics.Web.UI.EditorControls;
    using Infragistics.WebUI.Misc;

    /// <summary>
    /// Implements IRequiresSessionState, so Session is available in every handler. The two
    /// DataTable fields are rebuilt or reloaded on each request, so anything that must outlast a
    /// postback goes through Session or the controls' own posted state.
    /// </summary>
    public class ReportLayer_BadgeAdvanceSearch : BasePage, System.Web.SessionState.IRequiresSessionState
    {
        #region Declarations

        protected System.Web.UI.WebControls.Label lblField;
        protected System.Web.UI.WebControls.Label lblCondition;
        protected System.Web.UI.WebControls.Label lblValue;
        protected Infragistics.Web.UI.ListControls.WebDropDown cmbFields;
        protected Infragistics.Web.UI.ListControls.WebDropDown cmbConditions;
        protected Infragistics.Web.UI.EditorControls.WebTextEditor txtFieldValue;
        protected Infragistics.Web.UI.ListControls.WebDropDown cmbFieldValue;
        protected Infragistics.Web.UI.EditorControls.WebDatePicker dateFieldValue;
        protected Infragistics.Web.UI.EditorControls.WebNumericEditor spinFieldValue;
        protected System.Web.UI.WebControls.Label lblValueInfo;
        /// <summary>
        /// Indexed 0 to 5 by rbGroupState. The selected item's Value, 1 to 6, is mapped by
        /// btnAccept_Click to the text that opens a new condition.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList rgOperators;
        protected Infragistics.WebUI.WebDataInput.WebImageButton btnAccept;
        protected Infragistics.WebUI.Misc.WebGroupBox gboFieldSelection;
        /// <summary>
        /// Bound to the conditions table with ValueMember as each item's value, which
        /// btnClearSelected_Click uses to find the row to delete.
        /// </summary>
        protected System.Web.UI.WebControls.ListBox lbConditions;
        protected Infragistics.WebUI.WebDataInput.WebImageButton btnClearSelected;
        protected Infragistics.WebUI.WebDataInput.WebImageButton btnClearAll;
        protected Infragistics.WebUI.Misc.WebGroupBox gboConditions;
        protected Infragistics.WebUI.WebDataInput.WebImageButton btnOK;
        protected Infragistics.WebUI.Misc.WebGroupBox Panel3;

        /// <summary>
        /// Kind of badge report, which decides the extra fields listed. Page_Load always replaces
        /// this initial 1 before the field table is built.
        /// </summary>
        private int reportContent = 1;

        /// <summary>
        /// When Session holds a style name, it becomes the style set name for Infragistics app
        /// styling; otherwise the current setting is left as it is.
        /// </summary>
        protected void Page_PreRender(object sender, System.EventArgs e)
        {
            string styleSet = string.Empty;
            if (Session["Style"] != null)
            {
                styleSet = Session["Style"].ToString();
                Infragistics.WebUI.Shared.AppStyling.AppStylingManager.Settings.StyleSetName = styleSet;
            }
            else
                styleSet = Infragistics.WebUI.Shared.AppStyling.AppStylingManager.Settings.StyleSetName;
        }
        #endregion

        #region EventHandlers

        #region PageEvents
        /// <summary>
        /// Restores or creates the session state and, on the first request only, fills the combos,
        /// the operator state, the condition list and the captions.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a missing Session entry into 0, so no report-specific fields
            // are added in that case.
            this.reportContent = Convert.ToInt32(Session["Temp_RL_AS-Badge_ReportContent"]);
            // Must follow the line above, since the field list depends on reportContent. The field
            // table is rebuilt in the same order on every request, so its auto-increment keys stay
            // the same across postbacks and a field value posted back by cmbFields still finds its
            // row.
            m_dtFields = this.populateFieldDataTable();

            // A condition table from an earlier request in the same session is reused, so
            // conditions survive postbacks.
            if ((Session["RL_Badge_AS-Conditions"]) != null)
                m_dtConditions = (Session["RL_Badge_AS-Conditions"] as DataTable);

            // With no stored table, an empty one is created and stored at once, so later handlers
            // always find it in Session.
            if (m_dtConditions == null)
            {
                m_dtConditions = this.populateConditionDataTable();
                Session["RL_Badge_AS-Conditions"] = m_dtConditions;
            }

            // On postbacks the combos, list and operator state are left as posted; only the button
            // handlers change them.
            if (!this.IsPostBack)
            {
                this.PopulateCondition();

                // When stored conditions already exist, the operators for a following condition
                // are offered instead of those for a first one.
                if (m_dtConditions.Rows.Count > 0)
                    this.rbGroupState(2);
                else
                    this.rbGroupState(1);

                this.setFieldComboDataSource();
                this.setListConditionDataSource();
                this.SetLanguageResource();
            }
        }
        #endregion

        #region ButtonEvents

        /// <summary>
        /// Deletes the selected condition and rebinds the list. When the removed condition was the
        /// first of several, the new first one loses its leading joiner. When it was the only one,
        /// the operators return to the state for an empty list.
        /// </summary>
        protected void btnClearSelected_Click(object sender, EventArgs e)
        {
            // With nothing selected, the list and table stay unchanged.
            if (this.lbConditions.SelectedItem == null)
                return;

            bool removedFirstElement = false;

            // Checked before the delete, while the list box still shows the old rows.
            if (this.lbConditions.SelectedIndex == 0 && this.lbConditions.Items.Count > 1)
                removedFirstElement = true;

            // The list item value is the row's ValueMember key, so Rows.Find reaches the row
            // directly. For a row still in the Added state, as rows added by btnAccept_Click are,
            // Delete removes it from the table at once.
            m_dtConditions.Rows.Find(Convert.ToInt32(this.lbConditions.SelectedItem.Value)).Delete();

            if (removedFirstElement)
            {
                // The list box is not rebound until the end, so Items[1] still refers to the
                // condition that now comes first.
                DataRow dr = m_dtConditions.Rows.Find(Convert.ToInt32(this.lbConditions.Items[1].Value));
                string listText = dr["ListText"].ToString();
                // Everything before the first '(' is cut off, except that a NOT is kept. For
                // example, " AND (Phone = '1')" becomes "(Phone = '1')", so the new first
                // condition does not begin with a joiner.
                listText = (listText.Substring(0, listText.IndexOf('(')).Contains("NOT") ? "NOT " : "") + listText.Substring(listText.IndexOf('(')).Trim();
                dr["ListText"] = listText;
            }

            // Items.Count also comes from the old binding, so a value of 1 means the only
            // condition has just been removed.
            if (lbConditions.Items.Count == 1)
                this.rbGroupState(1);

            // Rebinding also writes the changed table back to Session.
            this.setListConditionDataSource();
        }

        /// <summary>
        /// Removes every condition, rebinds the now empty list and offers the operators for a first
        /// condition again.
        /// </summary>
        protected void btnClearAll_Click(object sender, EventArgs e)
        {
            if (m_dtConditions != null && m_dtConditions.Rows.Count != 0)
                m_dtConditions.Clear();

            this.setListConditionDataSource();
            this.rbGroupState(1);
        }


        /// <summary>
        /// Validates the chosen field, comparison and value, then builds one bracketed condition
        /// from them and appends it to the conditions table. Each failed check writes a message to
        /// lblValueInfo and returns without adding anything. For example, Last Name (type 2) with
        /// Like, value Sm and an operator item of value 3 gives " AND (LastName LIKE 'Sm%')".
        /// </summary>
        protected void btnAccept_Click(object sender, System.EventArgs e)
        {
            if ((object)this.cmbFields.SelectedValue == null)
            {
                this.lblValueInfo.Text = LanguageLoader.GetText("String_Select_Field");
                return;
            }

            // The field's type code decides the checks and the editor read: 1 numeric, 2 text, 3
            // yes or no, 4 date.
            int accessType = Convert.ToInt32(m_dtFields.Rows.Find(this.cmbFields.SelectedValue)["type"]);
            // This is the visible item text, which PopulateCondition stores HTML-encoded for
            // operators containing < or >.
            string conditionString = this.cmbConditions.SelectedItem.Text;

            // Pattern matching is offered for text fields only, so numeric, yes-or-no and date
            // fields refuse Like and Containing with a message.
            switch (accessType)
            {
                case 1:
                case 3:
                case 4:
                    if (conditionString.Equals("Like", StringComparison.CurrentCultureIgnoreCase) || conditionString.Equals("Containing", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.lblValueInfo.Text = LanguageLoader.GetText("String_Like_Containing_isnotallowed_Field");
                        return;
                    }
                    break;
            }
            // Any other condition text ends the handler silently, without a message.
            if (!conditionString.Equals("Like", StringComparison.CurrentCultureIgnoreCase)
                && !conditionString.Equals("Containing", StringComparison.CurrentCultureIgnoreCase)
                && !isComparisonOperator(conditionString))
                return;
            string fieldValue = "";
            // Each case reads the editor for its type and leaves fieldValue as the bare text that
            // later goes inside quotes.
            switch (accessType)
            {
                case 1:
                    // An empty or negative number is refused; zero is accepted.
                    if (string.IsNullOrEmpty(spinFieldValue.Text) || Convert.ToInt32(spinFieldValue.Text) < 0)
                    {
                        this.lblValueInfo.Text = LanguageLoader.GetText("Web_EmptyNegCheckMessage");
                        return;
                    }
                    // The number is used as the editor's text, unchanged.
                    fieldValue = this.spinFieldValue.Text;
                    break;
                case 2:
                    if (string.IsNullOrEmpty(this.txtFieldValue.Text))
                    {
                        this.lblValueInfo.Text = LanguageLoader.GetText("String_ValueCannotbe_Empty");
                        return;
                    }
                    // Single quotes are doubled so the text stays inside its quoted literal; for
                    // example, it's becomes it''s.
                    fieldValue = this.txtFieldValue.Text.Replace("'", "''");
                    break;
                case 3:
                    if ((object)this.cmbFieldValue.SelectedItem == null)
                    {
                        this.lblValueInfo.Text = LanguageLoader.GetText("String_Select_Logical_Value");
                        return;
                    }
                    int logicalValue;
                    // The Yes and No items carry the values 1 and 0 from PopulateCondition, so a
                    // logical condition compares against 1 or 0.
                    if (!int.TryParse(this.cmbFieldValue.SelectedValue.ToString(), out logicalValue))
                    {
                        this.lblValueInfo.Text = LanguageLoader.GetText("String_Select_Logical_Value");
                        return;
                    }
                    fieldValue = logicalValue.ToString();
                    break;
                case 4:
                    // An empty date, or one that converts to DateTime.MinValue, counts as no date
                    // chosen.
                    if (string.IsNullOrEmpty(dateFieldValue.Text) || Convert.ToDateTime(dateFieldValue.Text) == DateTime.MinValue)
                    {
                        this.lblValueInfo.Text = LanguageLoader.GetText("String_Select_Date");
                        return;
                    }

                    // Only the date part is kept, in the short format of the current culture. The
                    // day bounds below use the same format.
                    fieldValue = Convert.ToDateTime(dateFieldValue.Text).ToShortDateString();
                    break;
            }

            // Assembled in order as joiner with opening bracket, database field name, comparison
            // with value, and closing bracket.
            System.Text.StringBuilder filter = new System.Text.StringBuilder();

            // The selected operator item's value, 1 to 6, picks the opening text. Every variant
            // ends with the bracket that btnClearSelected_Click keeps when it strips a joiner.
            switch (Convert.ToInt32(this.rgOperators.SelectedItem.Value))
            {
                case 1:
                    filter.Append(" (");//LBracket
                    break;
                case 2:
                    filter.Append(" NOT (");//LBracket
                    break;
                case 3:
                    filter.Append(" AND (");//LBracket
                    break;
                case 4:
                    filter.Append(" AND NOT (");//LBracket
                    break;
                case 5:
                    filter.Append(" OR (");//LBracket
                    break;
                case 6:
                    filter.Append(" OR NOT (");//LBracket
                    break;
            }
            // The database field name is appended unquoted, exactly as stored in the field table;
            // some names include a prefix such as BA. or B.
            filter.Append(m_dtFields.Rows.Find(this.cmbFields.SelectedValue)["DBFieldName"].ToString());
            // Like matches values that start with the text, and Containing matches it anywhere: a
            // value of ab gives LIKE 'ab%' or LIKE '%ab%'.
            if (cmbConditions.SelectedItem.Text.Equals("Like", StringComparison.CurrentCultureIgnoreCase))
                filter.Append(" LIKE '" + fieldValue + "%'");
            else if (cmbConditions.SelectedItem.Text.Equals("Containing", StringComparison.CurrentCultureIgnoreCase))
                filter.Append(" LIKE '%" + fieldValue + "%'");
            else
            {
                filter.Append(" ");

                // An equals or not-equals test on a date is widened to cover the whole day. A date
                // D becomes >= 'D' AND < 'D+1', so any time of day on D matches but D+1 does not.
                if (accessType == 4)
                    if (cmbConditions.SelectedItem.Text.Trim().Equals("=", StringComparison.CurrentCultureIgnoreCase))
                        fieldValue = ">= '" + fieldValue + "' AND " + m_dtFields.Rows.Find(this.cmbFields.SelectedValue)["DBFieldName"] + " < '" + Convert.ToDateTime(fieldValue).AddDays(1).ToShortDateString() + "'";
                    else if (System.Web.HttpUtility.HtmlDecode(cmbConditions.SelectedItem.Text).Trim().Equals("<>", StringComparison.CurrentCultureIgnoreCase))
                        fieldValue = "< '" + fieldValue + "' OR " + m_dtFields.Rows.Find(this.cmbFields.SelectedValue)["DBFieldName"] + " >= '" + Convert.ToDateTime(fieldValue).AddDays(1).ToShortDateString() + "'";
                    else
                    {
                        // For the other date operators the date is compared as a quoted literal.
                        // The operator text from the combo is appended in its decoded form.
                        filter.Append(System.Web.HttpUtility.HtmlDecode(cmbConditions.SelectedItem.Text));
                        fieldValue = "'" + fieldValue + "'";
                    }
                else
                {
                    // Numeric, text and yes-or-no values are all quoted, so UseCount with >= and 5
                    // gives UseCount >= '5'.
                    filter.Append(System.Web.HttpUtility.HtmlDecode(cmbConditions.SelectedItem.Text));
                    fieldValue = "'" + fieldValue + "'";
                }

                filter.Append(" ");
                filter.Append(fieldValue);
            }
            // Closes the bracket opened with the joiner, enclosing the whole comparison, including
            // a two-part date range.
            filter.Append(")");


            // ValueMember is filled by the auto-increment column, giving the new row a key unique
            // within the table and usable as its list item value.
            DataRow row = m_dtConditions.NewRow();
            row["ListText"] = filter.ToString();
            m_dtConditions.Rows.Add(row);

            this.setListConditionDataSource();
            // After a condition has been added, only the operators for a following condition are
            // offered.
            this.rbGroupState(2);
            // Only the value editors are reset; the chosen field, the comparison and the yes-or-no
            // choice stay as they are.
            this.clearFieldInputControls();
        }

        /// <summary>
        /// Ends the dialog. The report content entry is removed from Session, while the conditions
        /// table stays under its key, and a script registered on the update panel closes the
        /// browser window.
        /// </summary>
        protected void btnOK_Click(object sender, System.EventArgs e)
        {
            //Delete a temporary session that is used to determine the selected badge report
            Session.Remove("Temp_RL_AS-Badge_ReportContent");
            this.RegisterClientScriptBlockInWARP("window.close();", WebAsyncRefreshPanel1);

        }
        #endregion


        #region DataEvents
        /// <summary>
        /// Reads the new field's type code the same way btnAccept_Click does, then shows the
        /// matching value editor and a hint about the expected value. A type outside 1 to 4 changes
        /// nothing.
        /// </summary>
        protected void cmbFields_SelectedIndexChanged(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
        {
            int accessType = Convert.ToInt32(m_dtFields.Rows.Find(cmbFields.SelectedValue)["type"]);

            switch (accessType)
            {
                case 1:
                    showFieldInputControl(1);
                    this.lblValueInfo.Text = LanguageLoader.GetText("String_Input_Numeric_Value");
                    break;
                case 2:
                    showFieldInputControl(2);
                    this.lblValueInfo.Text = LanguageLoader.GetText("String_Input_Text_Value");
                    break;
                case 3:
                    showFieldInputControl(3);
                    this.lblValueInfo.Text = LanguageLoader.GetText("String_Input_Logical_Value");
                    break;
                case 4:
                    showFieldInputControl(4);
                    this.lblValueInfo.Text = LanguageLoader.GetText("String_Input_Date_Value");
                    break;
            }

        }
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Displays input control of the filter fields by the fieldType parameter
        /// </summary>
        /// <param name="fieldType">The filter field type</param>
        private void showFieldInputControl(int fieldType)
        {
            // All four editors are hidden first, so at most one is visible afterwards; an unknown
            // type leaves them all hidden.
            this.spinFieldValue.Visible = false;
            this.txtFieldValue.Visible = false;
            this.cmbFieldValue.Visible = false;
            this.dateFieldValue.Visible = false;

            switch (fieldType)
            {
                case 1:
                    this.spinFieldValue.Visible = true;
                    break;
                case 2:
                    this.txtFieldValue.Visible = true;
                    break;
                case 3:
                    this.cmbFieldValue.Visible = true;
                    break;
                case 4:
                    this.dateFieldValue.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Tells whether the given text is one of the comparison operators offered in the condition list
        /// </summary>
        /// <param name="text">The condition text</param>
        private static bool isComparisonOperator(string text)
        {
            // The operator names are stored as HTML entities, for example &lt;= for <=. They are
            // decoded before comparing so that the selected text matches the plain operator.
            string op = System.Web.HttpUtility.HtmlDecode(text).Trim();
            // Only these six plain operators pass; the caller checks Like and Containing
            // separately.
            return op == "=" || op == "<" || op == "<=" || op == ">" || op == ">=" || op == "<>";
        }

        /// <summary>
        /// Clears all input filter control values
        /// </summary>
        private void clearFieldInputControls()
        {
            // The number editor goes back to 0, a value the numeric check accepts.
            this.dateFieldValue.Value = "";
            this.spinFieldValue.Text = "0";
            this.txtFieldValue.Text = "";
        }

        /// <summary>
        /// Binds DataTable to Condition Filter List control
        /// </summary>
        private void setListConditionDataSource()
        {
            // ListText is shown and ValueMember becomes each item's value. Storing the table again
            // after binding means every caller of this method also persists its change to Session.
            this.lbConditions.DataSource = this.m_dtConditions;
            this.lbConditions.DataTextField = "ListText";
            this.lbConditions.DataValueField = "ValueMember";
            this.lbConditions.DataBind();
            Session["RL_Badge_AS-Conditions"] = this.m_dtConditions;
        }

        /// <summary>
        /// Binds DataTable to Field Combo control
        /// </summary>
        private void setFieldComboDataSource()
        {
            // CurrentValue is cleared so that no field appears chosen when the page first opens.
            DoComboEditor(m_dtFields, "DisplayMember", "ValueMember", this.cmbFields, true);
            this.cmbFields.CurrentValue = string.Empty;
        }

        /// <summary>
        /// Enables and selects the operators allowed for the given state
        /// </summary>
        /// <param name="state">State of filter access</param>
        private void rbGroupState(int state)
        {
            // Every item is reset first, so only the items of the requested state end up enabled
            // and exactly one is selected.
            foreach (ListItem lsi in rgOperators.Items)
            {
                lsi.Selected = false;
                lsi.Enabled = false;
            }
            // State 1 is used when the condition list is empty: the first two items are enabled
            // and the first is selected.
            if (state == 1)
            {
                this.rgOperators.Items[0].Enabled = true;
                this.rgOperators.Items[1].Enabled = true;
                this.rgOperators.Items[0].Selected = true;
                return;
            }
            // Any other state enables items 2 to 5 and selects item 2.
            this.rgOperators.Items[2].Enabled = true;
            this.rgOperators.Items[3].Enabled = true;
            this.rgOperators.Items[4].Enabled = true;
            this.rgOperators.Items[5].Enabled = true;
            this.rgOperators.Items[2].Selected = true;
        }
        #endregion

        #region helper methods
        /// <summary>
        /// Builds the field table with a display name, an auto-increment ValueMember key, the
        /// database field name and a type code. Rows are added in a fixed order, so with the
        /// default seed 0 and step 1 the first access group gets key 0, the second key 1, and so
        /// on. Keys shift if the access group count or the report content differs between requests.
        /// </summary>
        private DataTable populateFieldDataTable()
        {
            // Access groups 1 and 2 are always listed, and group n for n from 3 to 16 is added
            // only when this count exceeds n - 1. For example, a count of 4 lists groups 1 to 4,
            // and any count above 16 still stops at group 16.
            int noOfAccessGroups = ClientData.MaxAccessGroups();
            DataTable dt = new DataTable();

            DataColumn c = new DataColumn("DisplayMember");
            dt.Columns.Add(c);

            c = new DataColumn("ValueMember", typeof(int));
            c.AutoIncrement = true;
            dt.Columns.Add(c);

            // The primary key on ValueMember lets Rows.Find look up a field by the value posted
            // from cmbFields.
            dt.PrimaryKey = new DataColumn[] { c };

            c = new DataColumn("DBFieldName");
            dt.Columns.Add(c);

            c = new DataColumn("Type", typeof(int));
            dt.Columns.Add(c);

            DataRow dr = dt.NewRow();
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup1");
            dr["DBFieldName"] = "BA.accessgroup1";
            dr["Type"] = 1;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup2");
            dr["DBFieldName"] = "BA.accessgroup2";
            dr["Type"] = 1;
            dt.Rows.Add(dr);
            if (noOfAccessGroups > 2)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup3");
                dr["DBFieldName"] = "BA.accessgroup3";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            if (noOfAccessGroups > 3)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup4");
                dr["DBFieldName"] = "BA.accessgroup4";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            if (noOfAccessGroups > 4)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup5");
                dr["DBFieldName"] = "BA.accessgroup5";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            if (noOfAccessGroups > 5)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup6");
                dr["DBFieldName"] = "BA.accessgroup6";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            if (noOfAccessGroups > 6)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup7");
                dr["DBFieldName"] = "BA.accessgroup7";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            if (noOfAccessGroups > 7)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup8");
                dr["DBFieldName"] = "BA.accessgroup8";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            if (noOfAccessGroups > 8)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup9");
                dr["DBFieldName"] = "BA.accessgroup9";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            if (noOfAccessGroups > 9)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup10");
                dr["DBFieldName"] = "BA.accessgroup10";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            if (noOfAccessGroups > 10)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup11");
                dr["DBFieldName"] = "BA.accessgroup11";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            if (noOfAccessGroups > 11)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup12");
                dr["DBFieldName"] = "BA.accessgroup12";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            if (noOfAccessGroups > 12)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup13");
                dr["DBFieldName"] = "BA.accessgroup13";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            if (noOfAccessGroups > 13)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup14");
                dr["DBFieldName"] = "BA.accessgroup14";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            if (noOfAccessGroups > 14)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup15");
                dr["DBFieldName"] = "BA.accessgroup15";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            if (noOfAccessGroups > 15)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup16");
                dr["DBFieldName"] = "BA.accessgroup16";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            // The fields from here through SSN are listed for every report content.
            dr = dt.NewRow();
            dr["DisplayMember"] = "Activation Date";
            dr["DBFieldName"] = "ValidateOn";
            dr["Type"] = 4;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "Alarm Shunt";
            dr["DBFieldName"] = "DoorShunt";
            dr["Type"] = 1;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "Changed";
            dr["DBFieldName"] = "LastEdited";
            dr["Type"] = 4;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "Department";
            dr["DBFieldName"] = "DepartmentName";
            dr["Type"] = 2;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "Enabled";
            dr["DBFieldName"] = "IsEnabled";
            dr["Type"] = 3;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "Escorted";
            dr["DBFieldName"] = "IsEscort";
            dr["Type"] = 3;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "Expiration Date";
            dr["DBFieldName"] = "InvalidateOn";
            dr["Type"] = 4;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "Facility";
            dr["DBFieldName"] = "FacilityID";
            dr["Type"] = 1;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "First Name";
            dr["DBFieldName"] = "FirstName";
            dr["Type"] = 2;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "Last Name";
            dr["DBFieldName"] = "LastName";
            dr["Type"] = 2;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "License";
            dr["DBFieldName"] = "License";
            dr["Type"] = 2;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "Location";
            dr["DBFieldName"] = "Location";
            dr["Type"] = 2;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "Point Access";
            dr["DBFieldName"] = "IsDedicated";
            dr["Type"] = 3;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "Resident";
            dr["DBFieldName"] = "IsResident";
            dr["Type"] = 3;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "Shunt";
            dr["DBFieldName"] = "IsDoorShunt";
            dr["Type"] = 3;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "Track";
            dr["DBFieldName"] = "IsTracked";
            dr["Type"] = 3;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayMember"] = "SSN";
            dr["DBFieldName"] = "SSN";
            dr["Type"] = 2;
            dt.Rows.Add(dr);

            // Report content 1 or 2 adds the access and usage fields and 4 adds the user fields;
            // any other value, 0 included, adds none.
            if (this.reportContent == 1 || this.reportContent == 2)
            {
                dr = dt.NewRow();
                dr["DisplayMember"] = "Access Time";
                dr["DBFieldName"] = "AccessTime";
                dr["Type"] = 1;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "APB Setting";
                dr["DBFieldName"] = "APBSet";
                dr["Type"] = 1;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "Company";
                dr["DBFieldName"] = "CompanyName";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "Duration Use";
                dr["DBFieldName"] = "DurUse";
                dr["Type"] = 3;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "Embossed No";
                dr["DBFieldName"] = "Embossed";
                dr["Type"] = 1;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "Initial Download";
                dr["DBFieldName"] = "IsInitLoad";
                dr["Type"] = 3;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "Issue Level";
                dr["DBFieldName"] = "ReIssue";
                dr["Type"] = 1;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "Last Valid use date";
                dr["DBFieldName"] = "LVAccessDate";
                dr["Type"] = 4;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "Last Valid Panel";
                dr["DBFieldName"] = "LVAccessPanelID";
                dr["Type"] = 1;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "Last Valid Reader";
                dr["DBFieldName"] = "LVAccessReaderID";
                dr["Type"] = 1;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "Phone";
                dr["DBFieldName"] = "Phone";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "Use Count";
                dr["DBFieldName"] = "UseCount";
                dr["Type"] = 1;
                dt.Rows.Add(dr);
            }
            else if (this.reportContent == 4)
            {
                // User fields 1 to 48 are all text fields (type 2), so Like and Containing are
                // allowed on each of them.
                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 1";
                dr["DBFieldName"] = "FieldValue1";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 2";
                dr["DBFieldName"] = "FieldValue2";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 3";
                dr["DBFieldName"] = "B.FieldValue3";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 4";
                dr["DBFieldName"] = "B.FieldValue4";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 5";
                dr["DBFieldName"] = "B.FieldValue5";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 6";
                dr["DBFieldName"] = "B.FieldValue6";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 7";
                dr["DBFieldName"] = "B.FieldValue7";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 8";
                dr["DBFieldName"] = "B.FieldValue8";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 9";
                dr["DBFieldName"] = "B.FieldValue9";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 10";
                dr["DBFieldName"] = "B.FieldValue10";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 11";
                dr["DBFieldName"] = "B.FieldValue11";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 12";
                dr["DBFieldName"] = "B.FieldValue12";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 13";
                dr["DBFieldName"] = "B.FieldValue13";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 14";
                dr["DBFieldName"] = "B.FieldValue14";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 15";
                dr["DBFieldName"] = "B.FieldValue15";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 16";
                dr["DBFieldName"] = "B.FieldValue16";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 17";
                dr["DBFieldName"] = "B.FieldValue17";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 18";
                dr["DBFieldName"] = "B.FieldValue18";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 19";
                dr["DBFieldName"] = "B.FieldValue19";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 20";
                dr["DBFieldName"] = "B.FieldValue20";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 21";
                dr["DBFieldName"] = "B.FieldValue21";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 22";
                dr["DBFieldName"] = "B.FieldValue22";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 23";
                dr["DBFieldName"] = "B.FieldValue23";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 24";
                dr["DBFieldName"] = "B.FieldValue24";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 25";
                dr["DBFieldName"] = "B.FieldValue25";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 26";
                dr["DBFieldName"] = "B.FieldValue26";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 27";
                dr["DBFieldName"] = "B.FieldValue27";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 28";
                dr["DBFieldName"] = "B.FieldValue28";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 29";
                dr["DBFieldName"] = "B.FieldValue29";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 30";
                dr["DBFieldName"] = "B.FieldValue30";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 31";
                dr["DBFieldName"] = "B.FieldValue31";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 32";
                dr["DBFieldName"] = "B.FieldValue32";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 33";
                dr["DBFieldName"] = "B.FieldValue33";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 34";
                dr["DBFieldName"] = "B.FieldValue34";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 35";
                dr["DBFieldName"] = "B.FieldValue35";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 36";
                dr["DBFieldName"] = "B.FieldValue36";
                dr["Type"] = 2;
                dt.Rows.Add(dr);
                
                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 37";
                dr["DBFieldName"] = "B.FieldValue37";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 38";
                dr["DBFieldName"] = "B.FieldValue38";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 39";
                dr["DBFieldName"] = "B.FieldValue39";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 40";
                dr["DBFieldName"] = "B.FieldValue40";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 41";
                dr["DBFieldName"] = "B.FieldValue41";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 42";
                dr["DBFieldName"] = "B.FieldValue42";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 43";
                dr["DBFieldName"] = "B.FieldValue43";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 44";
                dr["DBFieldName"] = "B.FieldValue44";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 45";
                dr["DBFieldName"] = "B.FieldValue45";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 46";
                dr["DBFieldName"] = "B.FieldValue46";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 47";
                dr["DBFieldName"] = "B.FieldValue47";
                dr["Type"] = 2;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["DisplayMember"] = "User Field 48";
                dr["DBFieldName"] = "B.FieldValue48";
                dr["Type"] = 2;
                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// Creates the empty conditions table: an auto-increment ValueMember column serving as
        /// primary key and list item value, and a ListText column holding the condition text.
        /// </summary>
        private DataTable populateConditionDataTable()
        {
            DataTable dt = new DataTable();

            DataColumn c = new DataColumn("ValueMember", typeof(int));
            c.AutoIncrement = true;
            dt.Columns.Add(c);

            dt.PrimaryKey = new DataColumn[] { c };

            c = new DataColumn("ListText");
            dt.Columns.Add(c);

            return dt;
        }

        /// <summary>
        /// Fills the visible captions and the BadgeAdvanceSearch text from the language resources;
        /// Page_Load calls this only on the first request.
        /// </summary>
        private void SetLanguageResource()
        {
            this.lblField.Text = LanguageLoader.GetText("String_Field");
            this.lblCondition.Text = LanguageLoader.GetText("String_Condition");
            this.lblValue.Text = LanguageLoader.GetText("String_Value");
            this.btnAccept.Text = LanguageLoader.GetText("String_Accept");
            this.gboConditions.Text = LanguageLoader.GetText("String_Conditions");
            this.btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");
            this.btnClearSelected.Text = LanguageLoader.GetText("Report_Badges_ClearSelected");
            this.btnOK.Text = LanguageLoader.GetText("String_Ok");
            this.BadgeAdvanceSearch = LanguageLoader.GetText("String_Badge_Advance_Search");
            this.gboFieldSelection.Text = LanguageLoader.GetText("Web_FieldSelection");
        }

        /// <summary>
        /// Holds the localized badge advance search text assigned by SetLanguageResource.
        /// </summary>
        public string BadgeAdvanceSearch { get; set; }
        #endregion

        protected System.Web.UI.ScriptManager ScriptManager1;

        /// <summary>
        /// Fills the comparison combo and the yes-or-no combo from one reused two-column table.
        /// Comparison names containing &lt; or &gt; are stored HTML-encoded, so the handlers decode
        /// the selected text before matching it.
        /// </summary>
        private void PopulateCondition()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Name");

            DataRow dr = dt.NewRow();
            dr["ID"] = "1";
            dr["Name"] = "=";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ID"] = "2";
            dr["Name"] = "&lt;";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ID"] = "3";
            dr["Name"] = "&lt;=";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ID"] = "4";
            dr["Name"] = "&gt;";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ID"] = "5";
            dr["Name"] = "&gt;=";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ID"] = "6";
            dr["Name"] = "&lt;&gt;";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ID"] = "7";
            dr["Name"] = "Like";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ID"] = "8";
            dr["Name"] = "Containing";
            dt.Rows.Add(dr);

            // The comparison items get IDs 1 to 8, but the handlers match on each item's text, not
            // its ID.
            DoComboEditor(dt, "Name", "ID", cmbConditions);

            // The same table is emptied and refilled for the yes-or-no combo.
            dt.Rows.Clear();

            // No maps to 0 and Yes to 1; btnAccept_Click parses these values and writes them into
            // logical conditions.
            dr = dt.NewRow();
            dr["ID"] = "0";
            dr["Name"] = "No";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ID"] = "1";
            dr["Name"] = "Yes";
            dt.Rows.Add(dr);

            DoComboEditor(dt, "Name", "ID", cmbFieldValue);
        }
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;
        /// <summary>
        /// Field table, rebuilt in Page_Load on every request; handlers look up rows by ValueMember
        /// to get the database name and type code.
        /// </summary>
        private System.Data.DataTable m_dtFields;
        /// <summary>
        /// Conditions table, shared with Session under RL_Badge_AS-Conditions. Each handler that
        /// changes it then calls setListConditionDataSource, which stores it back.
        /// </summary>
        private System.Data.DataTable m_dtConditions;
    }
}
