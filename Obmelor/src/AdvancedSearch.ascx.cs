/*
 * Lets an operator build an SQL-style filter fragment from a list of field conditions and hands it
 * to the hosting page when the filter is applied. On the first request Page_Load fills the
 * condition and Yes/No lists, the partition list and the field list, which is cached in
 * application state per ScreenName, then shows the value editor for the first field. Each Accept
 * click checks the value against the field's type, builds one parenthesised condition prefixed by
 * the chosen joining operator and appends it to lbConditions. The operator radio group is then
 * re-enabled to suit the list and the field type. AdvancedSearchString joins the listed conditions
 * and, when a partition is selected, puts a DevicePartitions subquery in front; btnOK raises
 * ApplyFilter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Telratix.Common;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.EditorControls;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using Infragistics.WebUI.Misc;
using Infragistics.WebUI.WebDataInput;


/// <summary>
///		This is User Conrol named AdvancedSearch
///		Provides the advanced search methodoligies for all the grids that has this user control
/// </summary>
public partial class Configuration_UserControl_AdvancedSearch : BaseUserControl
{
    #region global Declarations

    /// <summary>
    /// Both messages are looked up through LanguageLoader when the control instance is constructed,
    /// so once per request; ConMessage and FieldMessage only expose them.
    /// </summary>
    private string _message = LanguageLoader.GetText("CategoryCounterView_SelectCondition");
    private string _fmessage = LanguageLoader.GetText("SearchCriteriaView_Select");
    /// <summary>
    /// Shared backing field for AdvancedSearchFields and TableAndTypeArray, so setting either
    /// replaces the table both return. It is an instance field, and Page_Load only loads it on the
    /// first request, so on a postback it starts as an empty table unless the host sets it.
    /// </summary>
    private DataTable m_DT = new DataTable();
    /// <summary>
    /// Scratch field that is reset and rebuilt on every read of AdvancedSearchString.
    /// </summary>
    private string advancedSearchString = "";
    public string ConMessage
    {
        get { return _message; }
    }
    public string FieldMessage
    {
        get { return _fmessage; }
    }
    /// <summary>
    /// Raised by btnOK_Click with this control as sender; a host subscribes to it to run the
    /// filter.
    /// </summary>
    public event System.EventHandler ApplyFilter;
    private string m_ScreenName = "";

    /// <summary>
    /// Used both as the suffix of the application-state key that caches the field table and as the
    /// table name passed to BuildFieldColumnDataTable, so it has to be set before Page_Load runs on
    /// the first request.
    /// </summary>
    public string ScreenName
    {
        get
        {
            return m_ScreenName;
        }
        set
        {
            m_ScreenName = value;
        }
    }

    /// <summary>
    /// Compared against fixed grid names in AdvancedSearchString; "operatorgrid" switches the
    /// partition column from caObjectID to OperatorID.
    /// </summary>
    public string GetDataItemName { get; set; }
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the Advance Search DataTable.
    /// </summary>
    public DataTable AdvancedSearchFields
    {
        get { return m_DT; }
        set { m_DT = value; }
    }

    /// <summary>
    /// Gets or sets Device Type
    /// </summary>
    public Int32 ScreenDeviceType { get; set; }

    /// <summary>
    /// Constructs and returns the "BuiltFilterString" which contains the filter string formed from Advance Search User Control.
    /// </summary>
    [Bindable(true),
    Category("Appearance"), DefaultValue(""), Localizable(true)]
    public string BuiltFilterString
    {
        get
        {
            // Kept in view state under "QueryString" so it survives postbacks; a value that was
            // never set reads as String.Empty rather than null.
            string s = (string)ViewState["QueryString"];
            if (s != null)
                return s;
            return String.Empty;
        }
        set
        {
            ViewState["QueryString"] = value;
        }
    }

    [ListBindable(true),
    Bindable(true),
    Category("Appearance"), DefaultValue(""), Localizable(true)]
    public System.Data.DataTable TableAndTypeArray
    {
        // Reads and writes the same m_DT as AdvancedSearchFields.
        get { return m_DT; }
        set { m_DT = value; }
    }

    /// <summary>
    /// Constructs and returns the "AdvancedSearchString" which contains the "Advance Search query string" formed from Advance Search User Control.
    /// </summary>
    public string AdvancedSearchString
    {
        get
        {
            // The string is rebuilt on each read from the current items of lbConditions, so it
            // reflects conditions added or removed on earlier postbacks.
            advancedSearchString = string.Empty;
            string firsttable = string.Empty;
            string partitionColumn = GetDataItemName == "operatorgrid" ? "OperatorID" : "caObjectID";
            string middletbl = partitionColumn;
            if (GetDataItemName == "activitylinksgrid" && firsttable == null)
            {
                firsttable = "m.";
            }
            else if (GetDataItemName == "facilitycodegrid" && firsttable == null)
            {
                firsttable = "f.";
            }
            // Conditions are joined in list order, each followed by one space. For example, items
            // "(Name = 'A')" and "AND (Age > 3)" with partition P selected on a grid other than
            // operatorgrid give " caObjectID in (select caObjectID from DevicePartitions where
            // PartitionID='P') AND (Name = 'A') AND (Age > 3) ".
            if (lbConditions.Items.Count > 0)
            {
                foreach (ListItem item in lbConditions.Items)
                {
                    advancedSearchString = advancedSearchString + item.Text + " ";
                }
                // The partition restriction is only added when the joined text is not blank and a
                // partition is selected; otherwise the conditions are returned unrestricted.
                if (!string.IsNullOrEmpty(advancedSearchString.Trim()) && cboPartitionGroup.SelectedItem != null)
                {
                    // Single quotes in the partition id are doubled because the id is placed
                    // inside a quoted SQL literal.
                    string partitionId = cboPartitionGroup.SelectedValue == null ? null : cboPartitionGroup.SelectedValue.Replace("'", "''");
                    advancedSearchString = " " + firsttable + partitionColumn + " in (select " + middletbl + " from DevicePartitions where PartitionID='" + partitionId + "') AND " + advancedSearchString;
                }
                return advancedSearchString;
            }

            // An empty condition list gives an empty string even when a partition is selected.
            return string.Empty;
        }
    }
    #endregion

    #region Events

    /// <summary>
    /// Handles the Page Load Event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // All list and field setup happens only on the first request; on postbacks the controls
        // keep their items and selections from view state.
        if (!IsPostBack)
        {
            PopulateCondition();
            LoadPartitionts();
            // The field table is cached in application state, which every session shares, under
            // "AdvanceSearchFields" plus ScreenName. BuildFieldColumnDataTable therefore runs only
            // while no table is cached for that screen name.
            if (Application["AdvanceSearchFields" + ScreenName] != null)
            {
                m_DT = (DataTable)Application["AdvanceSearchFields" + ScreenName];
            }
            else
            {

                DataTable dt = BuildFieldColumnDataTable(ScreenName);
                if (dt != null)
                {
                    // When the table has a Name column, the rows named LastWorkStation,
                    // LastOperator and AreaNo are dropped before caching, so those fields are
                    // never offered.
                    if (dt.Columns.Contains("Name"))
                    {
                        m_DT = dt.Select("Name <> 'LastWorkStation'").CopyToDataTable();
                        m_DT = m_DT.Select("Name <> 'LastOperator'").CopyToDataTable();
                        m_DT = m_DT.Select("Name <> 'AreaNo'").CopyToDataTable();
                    }
                    else
                    {
                        m_DT = dt;
                    }
                    Application["AdvanceSearchFields" + ScreenName] = m_DT;
                }
            }
            // The first two columns are passed to DoComboEditor, so the table needs more than one
            // column. Index 0 is then selected and the change handler is called directly with null
            // arguments, so the matching value editor and hint appear without a user action.
            if (m_DT != null && m_DT.Columns.Count > 1)
            {
                DoComboEditor(m_DT, m_DT.Columns[0].ToString(), m_DT.Columns[1].ToString(), cmbFields);
                cmbFields.SelectedItemIndex = 0;
                cmbFields_SelectedIndexChanged(null, null);
            }
            // The condition list is empty on the first request, so this leaves only None and Not
            // enabled, with None selected.
            SetRadioGroupState();

        }
        // Reset on every request so the red colour of a validation message from a previous
        // postback does not carry into the next one.
        lblValueInfo.ForeColor = Color.Black;
    }

    /// <summary>
    /// "SetLanguageResource" to Page_PreRender
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        // Texts are assigned only on the first request; on postbacks the controls rely on view
        // state to keep them.
        if (!Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }

    /// <summary>
    /// Set Native Language Resource for all the controls present in User Control.
    /// </summary>
    private void SetLanguageResource()
    {
        btnAccept.Text = LanguageLoader.GetText("String_Accept");
        btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");
        btnClearSelected.Text = LanguageLoader.GetText("Report_Badges_ClearSelected");
        btnOK.Text = LanguageLoader.GetText("Web_ApplyFilter");
        gpConditions.Text = LanguageLoader.GetText("String_Conditions");
        pnlLogicalOperation.Text = LanguageLoader.GetText("String_LogicalOperation");
        pnlFieldSelection.Text = LanguageLoader.GetText("SearchCriteriaView_Expression");
        lblCondition.Text = LanguageLoader.GetText("String_Condition");
        lblValue.Text = LanguageLoader.GetText("String_Value");
        lblField.Text = LanguageLoader.GetText("String_Field");
        // The six operator items are addressed by position here and in both SetRadioGroupState
        // overloads (0 None, 1 Not, 2 AND, 3 OR, 4 AND NOT, 5 OR NOT), so the radio list must keep
        // that order.
        rgOperators.Items[0].Text = LanguageLoader.GetText("String_None");
        rgOperators.Items[1].Text = LanguageLoader.GetText("SearchCriteriaView_Not");
        rgOperators.Items[2].Text = LanguageLoader.GetText("String_AND");
        rgOperators.Items[3].Text = LanguageLoader.GetText("String_OR");
        rgOperators.Items[4].Text = LanguageLoader.GetText("String_ANDNOT");
        rgOperators.Items[5].Text = LanguageLoader.GetText("String_ORNOT");
        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
    }

    /// <summary>
    /// Handles the selected Index Changed Event of the cmbFields control.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void cmbFields_SelectedIndexChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        if (cmbFields.SelectedItemIndex >= 0)
        {
            // As read here, the selected value is a '*'-separated descriptor. Segment 1 is the
            // column name used in the SQL text, segments 2 and 3 are the numeric maximum and
            // minimum, and segment 4 is the text length. The field type is everything after the
            // first '#'.
            String[] flds = (cmbFields.SelectedValue.ToString().Split('*'));
            String strFieldType = cmbFields.SelectedValue.ToString().Substring(cmbFields.SelectedValue.ToString().IndexOf("#") + 1);
            switch (strFieldType)
            {
                case "Text":
                    ShowFieldInputControl(0, "0", "0", flds[4]);
                    SetRadioGroupState();
                    // A length of "0" means no limit, so the hint mentions a maximum length only
                    // for other values.
                    if (flds[4] != "0")
                        lblValueInfo.Text = LanguageLoader.GetText("String_Input") + " " + LanguageLoader.GetText("BadgeDesignerView_lblText") + " " + LanguageLoader.GetText("String_Value") +
                        "(" + LanguageLoader.GetText("String_Maximum") + " " + LanguageLoader.GetText("BadgeFormatView_Length") + "=" + flds[4] + ")";
                    else
                        lblValueInfo.Text = LanguageLoader.GetText("String_Input") + " " + LanguageLoader.GetText("BadgeDesignerView_lblText") + " " + LanguageLoader.GetText("String_Value");
                    break;
                case "Date":
                    ShowFieldInputControl(1, "0", "0", "0");
                    SetRadioGroupState();
                    lblValueInfo.Text = LanguageLoader.GetText("String_Input") + " " + LanguageLoader.GetText("SearchCriteriaView_ADate") + " " + LanguageLoader.GetText("String_Value");
                    break;
                case "Numeric":
                    ShowFieldInputControl(2, flds[2], flds[3], "0");
                    SetRadioGroupState();
                    // Equal maximum and minimum mean no range. Otherwise the hint shows the range
                    // from the minimum (segment 3) to the maximum (segment 2).
                    if (flds[2] != flds[3])
                        lblValueInfo.Text = LanguageLoader.GetText("String_Input") + " " + LanguageLoader.GetText("String_Numeric") + " " + LanguageLoader.GetText("String_Value") + " "
                     + LanguageLoader.GetText("String_Range") + "(" + flds[3] + " " + LanguageLoader.GetText("String_To") + " " + flds[2] + ")";
                    else
                        lblValueInfo.Text = LanguageLoader.GetText("String_Input") + " " + LanguageLoader.GetText("String_Numeric") + " " + LanguageLoader.GetText("String_Value");
                    break;
                case "Boolean":
                    ShowFieldInputControl(3, "0", "0", "0");
                    // Boolean fields get the reduced operator set from the bool overload.
                    SetRadioGroupState(true);
                    lblValueInfo.Text = LanguageLoader.GetText("String_Input") + " " + LanguageLoader.GetText("SearchCriteriaView_ALogical");
                    break;
            }
        }
    }

    /// <summary>
    /// Event Handler for Accept button Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAccept_Click(object sender, EventArgs e)
    {
        // Nothing is added unless a condition is selected. Each failed check below shows a red
        // message in lblValueInfo and returns without touching the list.
        if (cmbConditions.SelectedItem != null)
        {
            String strCondition = cmbConditions.SelectedItem.Text;
            // A selected value whose first character parses to a number below 1 is treated as no
            // field chosen; a first character that is not a digit makes Convert.ToInt32 throw.
            if (Convert.ToInt32(cmbFields.SelectedValue.ToString().Substring(0, 1)) < 1)
            {
                lblValueInfo.ForeColor = Color.Red;
                lblValueInfo.Text = LanguageLoader.GetText("BadgeDesignerView_Select") + " " + LanguageLoader.GetText("String_Field");
                return;
            }

            String strFilterType = cmbFields.SelectedValue.ToString().Substring(cmbFields.SelectedValue.ToString().IndexOf("#") + 1);
            string FieldValue = "";

            switch (strFilterType)
            {
                case "Text":
                    if (string.IsNullOrEmpty(tbFieldValue.Text.Trim()))
                    {
                        lblValueInfo.ForeColor = Color.Red;
                        lblValueInfo.Text = LanguageLoader.GetText("String_Value") + " " + LanguageLoader.GetText("String_CannotBeBlank");
                        return;
                    }
                    else
                    {
                        string condition = cmbConditions.SelectedItem.Text;

                        // Like and Containing values have their single quotes doubled but are left
                        // unquoted, because the LIKE branch below wraps them in quotes and
                        // wildcards. Other conditions get a quoted literal with quotes doubled.
                        if (condition.Equals("Like", StringComparison.CurrentCultureIgnoreCase))
                        {
                            FieldValue = tbFieldValue.Text.Trim().Replace("'", "''");

                        }
                        else if (condition.Equals("Containing", StringComparison.CurrentCultureIgnoreCase))
                        {
                            FieldValue = tbFieldValue.Text.Trim().Replace("'", "''");

                        }
                        else
                        {
                            FieldValue = "'" + tbFieldValue.Text.Trim().Replace("'", "''") + "'";
                        }

                    }
                    break;
                case "Date":
                    DateTime cdate;
                    // The date is parsed and rewritten with ToShortDateString, so the SQL text
                    // uses the current culture's short date format.
                    if (!DateTime.TryParse(dateFieldValue.Text, out cdate))
                    {
                        lblValueInfo.ForeColor = Color.Red;
                        lblValueInfo.Text = LanguageLoader.GetText("Web_ValidDateMessage");
                        return;
                    }
                    else
                    {
                        FieldValue = cdate.ToShortDateString();
                        lblValueInfo.Text = "";
                        lblValueInfo.Visible = false;
                    }
                    break;
                case "Numeric":
                    spinFieldValue.Text.Trim(",".ToCharArray());
                    // Empty or negative values are rejected; Convert.ToInt32 throws
                    // FormatException for text that is not a whole number.
                    if (string.IsNullOrEmpty(spinFieldValue.Text) || Convert.ToInt32(spinFieldValue.Text) < 0)
                    {
                        lblValueInfo.ForeColor = Color.Red;
                        lblValueInfo.Text = LanguageLoader.GetText("Web_EmptyNegCheckMessage");
                        return;
                    }
                    else
                        FieldValue = spinFieldValue.Text;

                    break;
                case "Boolean":
                    // The Yes/No items from PopulateCondition carry the values "1" and "0", which
                    // end up in the SQL text unquoted.
                    if (null == cmbFieldValue.SelectedValue)
                    {
                        lblValueInfo.ForeColor = Color.Red;
                        lblValueInfo.Text = LanguageLoader.GetText("BadgeDesignerView_Select") + " " + LanguageLoader.GetText("SearchCriteriaView_ALogical");
                        return;
                    }
                    else
                        FieldValue = cmbFieldValue.SelectedValue.ToString();

                    break;

            }
            StringBuilder SQLString = new StringBuilder();

            // The operator text is the prefix that joins this condition to the previous one; an
            // item whose value is -1 contributes no text.
            int op = Convert.ToInt32(rgOperators.SelectedItem.Value);
            if (op != -1)
                SQLString.Append(rgOperators.SelectedItem.Text);
            SQLString.Append(" (");
            // Segment 1 of the field descriptor is the column name written into the condition.
            String[] ss = cmbFields.SelectedValue.ToString().Split('*');
            SQLString.Append(ss[1]);
            // Like matches values that start with the input (value%), while Containing matches the
            // input anywhere (%value%).
            if (strCondition.Equals("Like", StringComparison.CurrentCultureIgnoreCase))
            {
                SQLString.Append(" LIKE '" + FieldValue + "%'");
            }
            else if (strCondition.Equals("Containing", StringComparison.CurrentCultureIgnoreCase))
            {
                SQLString.Append(" LIKE '%" + FieldValue + "%'");
            }
            else
            {
                SQLString.Append(" ");
                if (strFilterType.Equals("Date", StringComparison.CurrentCultureIgnoreCase))
                {

                    // Equality on a date becomes a one-day range, from the date up to but not
                    // including the next day, so rows with a time on that day also match. For date
                    // D the text reads col >= 'D' AND col < 'D+1'.
                    if (strCondition.Equals("=", StringComparison.CurrentCultureIgnoreCase))
                    {
                        FieldValue = ">= '" + FieldValue + "' AND " + ss[1] + " < '" + Convert.ToDateTime(FieldValue).AddDays(1).ToShortDateString() + "'";
                    }
                    else if (strCondition.Equals("<>", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // For <> the same range is negated. "(NOT" is inserted before the last
                        // opening parenthesis, and the extra ")" at the end of FieldValue closes
                        // it, so the final text reads like AND (NOT(col  >= 'D' AND col < 'D+1')).
                        SQLString.Insert(SQLString.ToString().LastIndexOf("("), "(NOT");
                        FieldValue = ">= '" + FieldValue + "' AND " + ss[1] + " < '" + Convert.ToDateTime(FieldValue).AddDays(1).ToShortDateString() + "')";
                    }
                    else
                    {
                        // Other date comparisons put the chosen operator before the quoted date.
                        SQLString.Append(cmbConditions.SelectedItem.Text);
                        FieldValue = "'" + FieldValue + "'";
                    }
                }
                else
                {
                    // Non-date types use FieldValue as prepared above: a quoted text, a bare
                    // number or 1/0.
                    SQLString.Append(cmbConditions.SelectedItem.Text);
                }
                SQLString.Append(" ");
                SQLString.Append(FieldValue);
            }
            SQLString.Append(")");
            // Inserting at Count appends, so conditions stay in the order they were accepted,
            // which is the order AdvancedSearchString joins them.
            int pos = lbConditions.Items.Count;
            lbConditions.Items.Insert(pos, SQLString.ToString());
            btnOK.Enabled = true;
            btnClearAll.Enabled = true;
            btnClearSelected.Enabled = true;
            // Now that the list is non-empty, this moves the radio group from the first-condition
            // choices to the joining operators.
            SetRadioGroupStateBasedOnSelectedFieldType();
        }
    }

    /// <summary>
    /// Event Handler for Clear Selected Button Cliack.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnClearSelected_Click(object sender, EventArgs e)
    {
        if (lbConditions.SelectedItem == null)
        {
            return;
        }
        bool split = false;
        // When the first of several conditions is removed, the new first item still starts with a
        // joining operator. The split flag strips its text up to the first space, so "OR (Age >
        // 3)" becomes "(Age > 3)".
        if (lbConditions.SelectedIndex == 0 && lbConditions.Items.Count > 1)
        {
            split = true;
        }
        lbConditions.Items.Remove(lbConditions.SelectedItem);
        if (split)
        {
            lbConditions.Items[0].Text = lbConditions.Items[0].Text.Substring(lbConditions.Items[0].Text.IndexOf(' ')).Trim();
        }
        // Selection is cleared, so another Clear Selected click does nothing until an item is
        // picked again.
        lbConditions.SelectedIndex = -1;
        SetRadioGroupStateBasedOnSelectedFieldType();
        // With the list empty there is nothing to apply or clear, so all three buttons are
        // disabled.
        if (lbConditions.Items.Count <= 0)
        {
            btnOK.Enabled = false;
            btnClearAll.Enabled = false;
            btnClearSelected.Enabled = false;
        }
    }

    /// <summary>
    /// Event Handler for Clear All Button Click.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnClearAll_Click(object sender, EventArgs e)
    {
        // Clearing an already empty list is skipped, but the radio group and the buttons are reset
        // in every case.
        if (lbConditions.Items.Count > 0)
            lbConditions.Items.Clear();
        SetRadioGroupStateBasedOnSelectedFieldType();
        btnOK.Enabled = false;
        btnClearAll.Enabled = false;
        btnClearSelected.Enabled = false;
    }

    /// <summary>
    /// Event Handler For Button OK Click.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnOK_Click(object sender, EventArgs e)
    {
        // Passes the click's event arguments on unchanged.
        ApplyFilter(this, e);
    }
    #endregion // Events
    #region Private Functions

    /// <summary>
    /// Fills cboPartitionGroup with the partitions returned for the current operator and
    /// ScreenDeviceType, then selects the first one. An error string from the lookup or the message
    /// of a thrown exception ends up in errString and is shown as a browser alert.
    /// </summary>
    private void LoadPartitionts()
    {
        string errString = null;
        try
        {
            DataSet dsObjects = new DataSet();
            QueryParamList param = new QueryParamList();
            param.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            param.AddParam("DeviceType", DbType.Int32, ScreenDeviceType);
            // Operators whose role id equals this fixed GUID use the global-admin lookup
            // procedure, and all others use the assigned-partition one; both receive the operator
            // id and the device type.
            if (ClientData.CurrentOperator.RoleId == new Guid("82B19834-4EF0-405B-9AD1-23860AAF4139"))
            {
                dsObjects = ClientData.GetResultSet("GetGlobalAdminPartitionLookup", param, ref errString);
            }
            else
            {
                dsObjects = ClientData.GetResultSet("assignedPartitionLookup", param, ref errString);
            }
            // Binding happens only when MiscUtils.GotTable accepts the result set, and
            // SetLookupDisplayMember runs only when MiscUtils.GotData does; the first item is
            // selected in both cases.
            if (MiscUtils.GotTable(dsObjects))
            {
                //reload labels to ensure that the label end user sees will be meaningful in their
                //selected native language
                cboPartitionGroup.DataSource = null;

                //Set the value member to be a minus zero and display mem bers to be 
                //native language dependent
                if (MiscUtils.GotData(dsObjects))
                {
                    DataTable aTable = dsObjects.Tables[0];
                    LanguageHelper.SetLookupDisplayMember(ref aTable,
                        "ValueMember", //this is defined in the stored procedure
                        "DisplayMember", //this is defined in the stored procedure
                        "0"); //this is stored English value as defined by the sql statement in the store procedure
                }

                cboPartitionGroup.DataSource = dsObjects.Tables[0].DefaultView;
                cboPartitionGroup.TextField = "DisplayMember";
                cboPartitionGroup.ValueField = "ValueMember";
                cboPartitionGroup.DataBind();
                cboPartitionGroup.SelectedItemIndex = 0;
            }

        }
        catch (Exception ex)
        {
            errString = ex.Message;
        }
        // A failed lookup leaves the partition list empty, so searches would not be restricted to
        // a partition: the operator is told.
        if (!string.IsNullOrEmpty(errString))
            Page.ClientScript.RegisterStartupScript(GetType(), "PartitionError", "alert(" + System.Web.HttpUtility.JavaScriptStringEncode(errString, true) + ");", true);
    }

    /// <summary>
    /// The method determines which value control to use when displaying an value for user input.
    /// </summary>
    /// <param name="fieldType"></param>
    /// <param name="max"></param>
    /// <param name="min"></param>
    /// <param name="length"></param>
    private void ShowFieldInputControl(int fieldType, string max, string min, string length)
    {
        // All four value editors are hidden first, so exactly one is visible afterwards for codes
        // 0 to 3, and any other code leaves none visible.
        spinFieldValue.Visible = false;
        tbFieldValue.Visible = false;
        cmbFieldValue.Visible = false;
        dateFieldValue.Visible = false;
        switch (fieldType)
        {
            case 0:
                tbFieldValue.Visible = true;
                int len;
                // A length of "0", or one that does not parse, leaves MaxLength as it was.
                if (length != "0" && int.TryParse(length, out len))
                {
                    tbFieldValue.MaxLength = len;
                }
                break;
            case 1:
                dateFieldValue.Visible = true;
                break;
            case 2:
                spinFieldValue.Visible = true;
                int maxVal, minVal;
                // Bounds are set only when maximum and minimum differ and both parse as integers.
                // The Date and Boolean calls pass "0" for both, as does a Numeric field without a
                // range, so the editor's bounds are left untouched.
                if (max != min && int.TryParse(max, out maxVal) && int.TryParse(min, out minVal))
                {
                    spinFieldValue.MaxValue = maxVal;
                    spinFieldValue.MinValue = minVal;
                }
                break;
            case 3://fileds  of type boolean.
                cmbFieldValue.Visible = true;
                break;
        }
    }

    /// <summary>
    /// Sets the Radio Group State based on selected field is boolean or not.
    /// </summary>
    private void SetRadioGroupStateBasedOnSelectedFieldType()
    {
        // Index 0 is not treated as Boolean here, so it falls through to the parameterless
        // overload, which repeats the Boolean check with >= 0.
        if (cmbFields.SelectedItemIndex > 0 && cmbFields.SelectedValue.ToString().Substring(cmbFields.SelectedValue.ToString().
                        IndexOf("#") + 1).Equals("Boolean", StringComparison.CurrentCultureIgnoreCase))
        {
            SetRadioGroupState(true);
            return;
        }
        SetRadioGroupState();
    }

    /// <summary>
    /// Sets The Radio Group State.
    /// </summary>
    private void SetRadioGroupState()
    {
        // Every operator is disabled and deselected before the allowed ones are enabled again.
        foreach (ListItem li in rgOperators.Items)
        {
            li.Selected = false;
            li.Enabled = false;
        }
        // With no conditions yet there is nothing to join to, so only None and Not are offered and
        // None is selected.
        if (lbConditions.Items.Count == 0)
        {
            rgOperators.Items[0].Enabled = true;
            rgOperators.Items[1].Enabled = true;
            rgOperators.Items[0].Selected = true;
            return;
        }
        // With a non-empty list but no field selected, every item stays disabled and none is
        // selected.
        if (cmbFields.SelectedItemIndex >= 0)
        {
            if (cmbFields.SelectedValue.ToString().Substring(cmbFields.SelectedValue.ToString().
                IndexOf("#") + 1).Trim().Equals("Boolean", StringComparison.CurrentCultureIgnoreCase))
            {
                SetRadioGroupState(true);
                return;
            }
            // Non-Boolean fields with existing conditions can be joined by AND, OR, AND NOT or OR
            // NOT, with AND as the default.
            rgOperators.Items[2].Enabled = true;
            rgOperators.Items[3].Enabled = true;
            rgOperators.Items[4].Enabled = true;
            rgOperators.Items[5].Enabled = true;
            rgOperators.Items[2].Selected = true;
        }
    }

    /// <summary>
    /// Sets The Radio Group State.
    /// </summary>
    /// <param name="ForBooleanType"></param>
    private void SetRadioGroupState(bool ForBooleanType)
    {
        foreach (ListItem li in rgOperators.Items)
        {
            li.Enabled = false;
            li.Selected = false;
        }

        // Passing false only clears the group. For Boolean fields Not, AND NOT and OR NOT are
        // never enabled: None is offered for the first condition, then AND or OR, with AND
        // selected.
        if (ForBooleanType)
        {
            if (lbConditions.Items.Count == 0)
            {
                rgOperators.Items[0].Enabled = true;
                rgOperators.Items[0].Selected = true;
                return;
            }
            rgOperators.Items[2].Enabled = true;
            rgOperators.Items[3].Enabled = true;
            rgOperators.Items[2].Selected = true;
        }
    }

    /// <summary>
    /// Builds Field Column Rows.
    /// </summary>
    /// <param name="tablename">Table Name</param>
    /// <seealso cref="CardAccess.BL.ClientDataHandler.ClientData.BuildFieldColumnDataTableForAdvanceSearch"/>
    /// <returns></returns>
    protected DataTable BuildFieldColumnDataTable(string tablename)
    {
        // Page_Load calls this with ScreenName only when application state holds no table for that
        // name.
        return ClientData.BuildFieldColumnDataTableForAdvanceSearch(tablename);
    }

    /// <summary>
    /// Populates the Conditions.
    /// </summary>
    private void PopulateCondition()
    {
        // One two-column table is built for the condition operators and then reused for the Yes/No
        // values. btnAccept_Click compares the selected condition text with "=", "<>" and "Like",
        // so those Name values must stay as written.
        DataTable dTable = new DataTable();
        dTable.Columns.Add("ID");
        dTable.Columns.Add("Name");

        //Populating the rows
        DataRow dr = dTable.NewRow();
        dr["ID"] = "1";
        dr["Name"] = "=";
        dTable.Rows.Add(dr);

        dr = dTable.NewRow();
        dr["ID"] = "2";
        dr["Name"] = "<";
        dTable.Rows.Add(dr);

        dr = dTable.NewRow();
        dr["ID"] = "3";
        dr["Name"] = "<=";
        dTable.Rows.Add(dr);

        dr = dTable.NewRow();
        dr["ID"] = "4";
        dr["Name"] = ">";
        dTable.Rows.Add(dr);

        dr = dTable.NewRow();
        dr["ID"] = "5";
        dr["Name"] = ">=";
        dTable.Rows.Add(dr);

        dr = dTable.NewRow();
        dr["ID"] = "6";
        dr["Name"] = "<>";
        dTable.Rows.Add(dr);

        dr = dTable.NewRow();
        dr["ID"] = "7";
        dr["Name"] = "Like";
        dTable.Rows.Add(dr);

        DoComboEditor(dTable, "Name", "ID", cmbConditions);

        // The rows are cleared and refilled with Yes (ID 1) and No (ID 0) for Boolean values.
        dTable.Rows.Clear();
        dr = dTable.NewRow();
        dr["ID"] = "1";
        dr["Name"] = "Yes";
        dTable.Rows.Add(dr);

        dr = dTable.NewRow();
        dr["ID"] = "0";
        dr["Name"] = "No";
        dTable.Rows.Add(dr);

        DoComboEditor(dTable, "Name", "ID", cmbFieldValue);
    }
    #endregion
}
