/*
 * Builds a filter expression for an event report from conditions the user adds one at a time. Each
 * condition is a field, a comparison, a value and a joining operator. The selectable fields live
 * in a table kept in view state, built on the first request from fixed rows, rows per enabled
 * access group and custom fields. The chosen field's type code decides which value control is
 * shown and how the value is quoted. Each accepted condition becomes a text fragment appended to a
 * conditions table held in session and rebound to the list after every change, while the operator
 * radio group switches between a first-condition state and a joining state.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Infragistics.Web.UI.ListControls;
using Infragistics.WebUI.WebDataInput;
using Infragistics.WebUI.Misc;
using Infragistics.Web.UI.EditorControls;

public partial class ReportLayer_EventAdvanceSearch : BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Rows of accepted condition fragments, tied to the session key "RL_Event_AS-Conditions".
    /// Page_Load restores or creates this table before any click handler runs, and every handler
    /// here depends on it being set.
    /// </summary>
    private DataTable m_dtConditions;
    /// <summary>
    /// Plain comparison texts that btnAccept accepts after HTML-decoding the combo text, trimmed
    /// and compared without regard to case. The combo shows these same operators with &lt; and &gt;
    /// escaped as entities.
    /// </summary>
    private static readonly string[] s_conditionOperators = new string[] { "=", "<", "<=", ">", ">=", "<>", "Like", "Containing" };
    /// <summary>
    /// Field list kept in view state so it survives postbacks without being rebuilt. btnAccept and
    /// the field combo handler look rows up in it with Rows.Find on the combo's selected value,
    /// which is the ValueMember key.
    /// </summary>
    private DataTable m_dtFields
    {
        get { return (DataTable)ViewState["dtFields"]; }
        set { ViewState["dtFields"] = value; }
    }
    #region Page Event Handling
    /// <summary>
    /// Applies the style set name stored in session to the shared styling settings before
    /// rendering. With no session value the current setting is only read, not changed.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        String sStyleSetName = string.Empty;
        if (Session["Style"] != null)
        {
            sStyleSetName = Session["Style"].ToString();
            Infragistics.WebUI.Shared.AppStyling.AppStylingManager.Settings.StyleSetName = sStyleSetName;
        }
        else
        {
            sStyleSetName = Infragistics.WebUI.Shared.AppStyling.AppStylingManager.Settings.StyleSetName;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Session lets conditions added on earlier postbacks outlive each page instance. The
        // as-cast yields null for any other stored type, and that case falls through to a new
        // empty table.
        if(Session["RL_Event_AS-Conditions"] != null)
            m_dtConditions = Session["RL_Event_AS-Conditions"] as DataTable;

        if (m_dtConditions == null)
        {
            m_dtConditions = populateConditionDataTable();
            Session["RL_Event_AS-Conditions"] = m_dtConditions;
        }
        // The field table, combos and captions are built on the first load only and are then
        // carried by view state. If session already holds conditions, the radio group starts in
        // its joining state because any new fragment follows the existing ones.
        if (!IsPostBack)
        {
            m_dtFields = populateFieldDataTable();
            PopulateCondition();
            if (m_dtConditions != null && m_dtConditions.Rows.Count > 0)
                rbGroupState(2);
            else
                rbGroupState(1);
            setFieldComboDataSource();
            setListConditionDataSource();
            SetLanguageResource();
        }            
    }
    /// <summary>
    /// Sets captions from the language loader by resource key. It runs only on the first load, so
    /// later postbacks rely on the controls keeping their text between requests.
    /// </summary>
    void SetLanguageResource()
    {
        lblField.Text = VelriRex.Languages.LanguageLoader.GetText("String_Field");
        lblCondition.Text = VelriRex.Languages.LanguageLoader.GetText("String_Condition");
        lblValue.Text = VelriRex.Languages.LanguageLoader.GetText("String_Value");
        btnAccept.Text = VelriRex.Languages.LanguageLoader.GetText("String_Accept");
        gboConditions.Text = VelriRex.Languages.LanguageLoader.GetText("String_Conditions");
        btnClearAll.Text = VelriRex.Languages.LanguageLoader.GetText("String_ClearAll");
        btnClearSelected.Text = VelriRex.Languages.LanguageLoader.GetText("Report_Badges_ClearSelected");
        btnOK.Text = VelriRex.Languages.LanguageLoader.GetText("String_Ok");
    }
    #endregion

    #region Private Functions
    /// <summary>
    /// Fills the comparison combo with eight entries keyed "1" to "8". Their texts are HTML-escaped
    /// so &lt; and &gt; display literally, and btnAccept decodes them back before checking. The
    /// table is then cleared and refilled with No/Yes keyed "0"/"1" for the logical value combo,
    /// whose selected key becomes the value of a type 3 condition.
    /// </summary>
    private void PopulateCondition()
    {
        DataTable dtCondition = new DataTable();
        dtCondition.Columns.Add("ID");
        dtCondition.Columns.Add("Name");

        DataRow drCondition = dtCondition.NewRow();
        drCondition["ID"] = "1";
        drCondition["Name"] = "=";
        dtCondition.Rows.Add(drCondition);

        drCondition = dtCondition.NewRow();
        drCondition["ID"] = "2";
        drCondition["Name"] = "&lt;";
        dtCondition.Rows.Add(drCondition);

        drCondition = dtCondition.NewRow();
        drCondition["ID"] = "3";
        drCondition["Name"] = "&lt;=";
        dtCondition.Rows.Add(drCondition);

        drCondition = dtCondition.NewRow();
        drCondition["ID"] = "4";
        drCondition["Name"] = "&gt;";
        dtCondition.Rows.Add(drCondition);

        drCondition = dtCondition.NewRow();
        drCondition["ID"] = "5";
        drCondition["Name"] = "&gt;=";
        dtCondition.Rows.Add(drCondition);

        drCondition = dtCondition.NewRow();
        drCondition["ID"] = "6";
        drCondition["Name"] = "&lt;&gt;";
        dtCondition.Rows.Add(drCondition);

        drCondition = dtCondition.NewRow();
        drCondition["ID"] = "7";
        drCondition["Name"] = "Like";
        dtCondition.Rows.Add(drCondition);

        drCondition = dtCondition.NewRow();
        drCondition["ID"] = "8";
        drCondition["Name"] = "Containing";
        dtCondition.Rows.Add(drCondition);

        BasePage.DoComboEditor(dtCondition,"Name","ID",cmbConditions);

        dtCondition.Rows.Clear();
        drCondition = dtCondition.NewRow();
        drCondition["ID"] = "0";
        drCondition["Name"] = "No";
        dtCondition.Rows.Add(drCondition);

        drCondition = dtCondition.NewRow();
        drCondition["ID"] = "1";
        drCondition["Name"] = "Yes";
        dtCondition.Rows.Add(drCondition);

        BasePage.DoComboEditor(dtCondition, "Name", "ID", cmbFieldValue);
    }
    /// <summary>
    /// Builds the field list. Each row holds a display text, the column expression placed into the
    /// filter and a type code: 1 numeric, 2 text, 3 logical or 4 date, as btnAccept and the field
    /// combo handler treat them. Access groups follow the client maximum, each adding a group row
    /// and its activation and expiration date rows, so a maximum of 4 yields 12 such rows. Fixed
    /// rows follow, and custom fields come last.
    /// </summary>
    private DataTable populateFieldDataTable()
    {
        Int32 maxag = VelriRex.BL.ClientDataHandler.ClientData.MaxAccessGroups();

        DataTable m_dtField = new DataTable();
        DataColumn dc = new DataColumn("DisplayMember"); m_dtField.Columns.Add(dc);
        // ValueMember auto-increments from the default seed 0 in steps of 1, so rows are numbered
        // in insertion order. It is the primary key behind Rows.Find and the combo's value, so
        // rows are added without setting it.
        dc = new DataColumn("ValueMember", typeof(System.Int32)); dc.AutoIncrement = true; m_dtField.Columns.Add(dc);
        m_dtField.PrimaryKey = new DataColumn[] { dc };
        dc = new DataColumn("DBFieldName"); m_dtField.Columns.Add(dc);
        dc = new DataColumn("Type", typeof(System.Int32)); m_dtField.Columns.Add(dc);
        // Filled only for custom fields and left null on every built-in row.
        dc = new DataColumn("UserFieldId", typeof(System.Int32)); m_dtField.Columns.Add(dc);

        DataRow drField = m_dtField.NewRow();
        drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup1");
        drField["DBFieldName"] = "BA.accessgroup1";
        drField["Type"] = 1;
        m_dtField.Rows.Add(drField);
        AddRowToField(m_dtField, "BA.AGActivationDate1", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup1Date"), 4);
        AddRowToField(m_dtField, "BA.AGExpirationDate1", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup1Date"), 4);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup2");
        drField["DBFieldName"] = "BA.accessgroup2";
        drField["Type"] = 1;
        m_dtField.Rows.Add(drField);
        AddRowToField(m_dtField, "BA.AGActivationDate2", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup2Date"), 4);
        AddRowToField(m_dtField, "BA.AGExpirationDate2", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup2Date"), 4);

        // Groups 1 and 2 are always added. Each further group is added only when the maximum
        // exceeds the previous group's number, so a maximum of 2 or less keeps just the first two
        // groups and 16 or more adds all sixteen.
        if (maxag > 2)
        {
            drField = m_dtField.NewRow();
            drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup3");
            drField["DBFieldName"] = "BA.accessgroup3";
            drField["Type"] = 1;
            m_dtField.Rows.Add(drField);
            AddRowToField(m_dtField, "BA.AGActivationDate3", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup3Date"), 4);
            AddRowToField(m_dtField, "BA.AGExpirationDate3", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup3Date"), 4);
        }
        if (maxag > 3)
        {

            drField = m_dtField.NewRow();
            drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup4");
            drField["DBFieldName"] = "BA.accessgroup4";
            drField["Type"] = 1;
            m_dtField.Rows.Add(drField);
            AddRowToField(m_dtField, "BA.AGActivationDate4", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup4Date"), 4);
            AddRowToField(m_dtField, "BA.AGExpirationDate4", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup4Date"), 4);
        }

        if (maxag > 4)
        {
            drField = m_dtField.NewRow();
            drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup5");
            drField["DBFieldName"] = "BA.accessgroup5";
            drField["Type"] = 1;
            m_dtField.Rows.Add(drField);
            AddRowToField(m_dtField, "BA.AGActivationDate5", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup5Date"), 4);
            AddRowToField(m_dtField, "BA.AGExpirationDate5", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup5Date"), 4);
        }
        if (maxag > 5)
        {

            drField = m_dtField.NewRow();
            drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup6");
            drField["DBFieldName"] = "BA.accessgroup6";
            drField["Type"] = 1;
            m_dtField.Rows.Add(drField);
            AddRowToField(m_dtField, "BA.AGActivationDate6", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup6Date"), 4);
            AddRowToField(m_dtField, "BA.AGExpirationDate6", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup6Date"), 4);
        }
        if (maxag > 6)
        {

            drField = m_dtField.NewRow();
            drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup7");
            drField["DBFieldName"] = "BA.accessgroup7";
            drField["Type"] = 1;
            m_dtField.Rows.Add(drField);
            AddRowToField(m_dtField, "BA.AGActivationDate7", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup7Date"), 4);
            AddRowToField(m_dtField, "BA.AGExpirationDate7", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup7Date"), 4);
        }
        if (maxag > 7)
        {

            drField = m_dtField.NewRow();
            drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup8");
            drField["DBFieldName"] = "BA.accessgroup8";
            drField["Type"] = 1;
            m_dtField.Rows.Add(drField);
            AddRowToField(m_dtField, "BA.AGActivationDate8", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup8Date"), 4);
            AddRowToField(m_dtField, "BA.AGExpirationDate8", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup8Date"), 4);
        }
        if (maxag > 8)
        {

            drField = m_dtField.NewRow();
            drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup9");
            drField["DBFieldName"] = "BA.accessgroup9";
            drField["Type"] = 1;
            m_dtField.Rows.Add(drField);
            AddRowToField(m_dtField, "BA.AGActivationDate9", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup9Date"), 4);
            AddRowToField(m_dtField, "BA.AGExpirationDate9", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup9Date"), 4);
        }
        if (maxag > 9)
        {

            drField = m_dtField.NewRow();
            drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup10");
            drField["DBFieldName"] = "BA.accessgroup10";
            drField["Type"] = 1;
            m_dtField.Rows.Add(drField);
            AddRowToField(m_dtField, "BA.AGActivationDate10", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup10Date"), 4);
            AddRowToField(m_dtField, "BA.AGExpirationDate10", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup10Date"), 4);
        }
        if (maxag > 10)
        {

            drField = m_dtField.NewRow();
            drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup11");
            drField["DBFieldName"] = "BA.accessgroup11";
            drField["Type"] = 1;
            m_dtField.Rows.Add(drField);
            AddRowToField(m_dtField, "BA.AGActivationDate11", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup11Date"), 4);
            AddRowToField(m_dtField, "BA.AGExpirationDate11", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup11Date"), 4);
        }
        if (maxag > 11)
        {

            drField = m_dtField.NewRow();
            drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup12");
            drField["DBFieldName"] = "BA.accessgroup12";
            drField["Type"] = 1;
            m_dtField.Rows.Add(drField);
            AddRowToField(m_dtField, "BA.AGActivationDate12", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup12Date"), 4);
            AddRowToField(m_dtField, "BA.AGExpirationDate12", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup12Date"), 4);
        }
        if (maxag > 12)
        {

            drField = m_dtField.NewRow();
            drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup13");
            drField["DBFieldName"] = "BA.accessgroup13";
            drField["Type"] = 1;
            m_dtField.Rows.Add(drField);
            AddRowToField(m_dtField, "BA.AGActivationDate13", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup13Date"), 4);
            AddRowToField(m_dtField, "BA.AGExpirationDate13", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup13Date"), 4);
        }
        if (maxag > 13)
        {

            drField = m_dtField.NewRow();
            drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup14");
            drField["DBFieldName"] = "BA.accessgroup14";
            drField["Type"] = 1;
            m_dtField.Rows.Add(drField);
            AddRowToField(m_dtField, "BA.AGActivationDate14", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup14Date"), 4);
            AddRowToField(m_dtField, "BA.AGExpirationDate14", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup14Date"), 4);
        }
        if (maxag > 14)
        {

            drField = m_dtField.NewRow();
            drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup15");
            drField["DBFieldName"] = "BA.accessgroup15";
            drField["Type"] = 1;
            m_dtField.Rows.Add(drField);
            AddRowToField(m_dtField, "BA.AGActivationDate15", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup15Date"), 4);
            AddRowToField(m_dtField, "BA.AGExpirationDate15", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup15Date"), 4);
        }
        if (maxag > 15)
        {

            drField = m_dtField.NewRow();
            drField["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AccessGroup16");
            drField["DBFieldName"] = "BA.accessgroup16";
            drField["Type"] = 1;
            m_dtField.Rows.Add(drField);
            AddRowToField(m_dtField, "BA.AGActivationDate16", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_AAccessGroup16Date"), 4);
            AddRowToField(m_dtField, "BA.AGExpirationDate16", VelriRex.Languages.LanguageLoader.GetText("BatchModifyView_XAccessGroup16Date"), 4);
        }

        drField = m_dtField.NewRow();
        // From here on the captions are literal strings rather than texts loaded by key.
        drField["DisplayMember"] = "Access Time";
        drField["DBFieldName"] = "B.AccessTime";
        drField["Type"] = 1;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Activation Date";
        drField["DBFieldName"] = "B.ActvDate";
        drField["Type"] = 4;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Alarm Shunt";
        drField["DBFieldName"] = "B.ShuntId";
        drField["Type"] = 1;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "APB Setting";
        drField["DBFieldName"] = "B.APBSet";
        drField["Type"] = 1;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Changed";
        drField["DBFieldName"] = "B.LastUpdated";
        drField["Type"] = 4;
        m_dtField.Rows.Add(drField);

        // Company, Department, Location and Supervisor use bare column names without a table
        // prefix. They are typed as text, so their values are quoted and may use Like or
        // Containing.
        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Company";
        drField["DBFieldName"] = "CompanyID";
        drField["Type"] = 2;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Department";
        drField["DBFieldName"] = "DeptID";
        drField["Type"] = 2;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Duration Use";
        drField["DBFieldName"] = "B.DurUse";
        drField["Type"] = 3;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Embossed No";
        drField["DBFieldName"] = "B.Embossed";
        drField["Type"] = 1;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Enabled";
        drField["DBFieldName"] = "B.Enabled";
        drField["Type"] = 3;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Escorted";
        drField["DBFieldName"] = "B.Escort";
        drField["Type"] = 3;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Expiration Date";
        drField["DBFieldName"] = "B.ExprDate";
        drField["Type"] = 4;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Facility";
        drField["DBFieldName"] = "B.Facility";
        drField["Type"] = 1;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "First Name";
        drField["DBFieldName"] = "P.FrstName";
        drField["Type"] = 2;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Hire Date";
        drField["DBFieldName"] = "B.SDate";
        drField["Type"] = 4;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Initial Download";
        drField["DBFieldName"] = "B.InitLoad";
        drField["Type"] = 3;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Issue Level";
        drField["DBFieldName"] = "B.Issue";
        drField["Type"] = 1;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Last Name";
        drField["DBFieldName"] = "P.LastName";
        drField["Type"] = 2;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Last Valid Use Date";
        drField["DBFieldName"] = "BU.LVDate";
        drField["Type"] = 4;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "License";
        drField["DBFieldName"] = "P.License";
        drField["Type"] = 2;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Location";
        drField["DBFieldName"] = "Location";
        drField["Type"] = 2;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Last Valid Panel";
        drField["DBFieldName"] = "BU.LVPnl";
        drField["Type"] = 1;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Last Valid Reader";
        drField["DBFieldName"] = "BU.LVRdr";
        drField["Type"] = 1;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Phone";
        drField["DBFieldName"] = "P.Phone";
        drField["Type"] = 2;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Point Access";
        drField["DBFieldName"] = "B.IsDedicated";
        drField["Type"] = 3;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Resident";
        drField["DBFieldName"] = "B.Resident";
        drField["Type"] = 3;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Shunt";
        drField["DBFieldName"] = "B.Shunt";
        drField["Type"] = 3;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "SSN";
        drField["DBFieldName"] = "P.SSN";
        drField["Type"] = 2;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Supervisor";
        drField["DBFieldName"] = "SupervisorID";
        drField["Type"] = 2;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Supervisor Ext";
        drField["DBFieldName"] = "P.Supervisor";
        drField["Type"] = 3;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Track";
        drField["DBFieldName"] = "B.Track";
        drField["Type"] = 3;
        m_dtField.Rows.Add(drField);

        drField = m_dtField.NewRow();
        drField["DisplayMember"] = "Use Count";
        drField["DBFieldName"] = "B.UseCount";
        drField["Type"] = 1;
        m_dtField.Rows.Add(drField);

        // Custom fields are appended after all built-in rows, so their keys follow the built-in
        // keys.
        PopulateCustomFieldsInFieldCollection(m_dtField);

        return m_dtField;
    }

    // Add Custom Field
    private void PopulateCustomFieldsInFieldCollection(DataTable m_dtField)
    {
        // Appends one row per custom field, naming its column "UF." plus the field name. Custom
        // type 1 is treated as numeric and every other type as text. Any exception is swallowed,
        // so a failure leaves the built-in rows, plus any custom rows already added, in place.
        try
        {
            if (m_dtField != null)
            {
                // Get the custom fields
                DataSet dsCustomFields = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("customfields");
                if (Telratix.Common.MiscUtils.GotData(dsCustomFields))
                {
                    foreach (DataRow dr in dsCustomFields.Tables[0].Rows)
                    {
                        int UserFieldId = Telratix.Common.MiscUtils.CheckIntNull("UserFieldID", dr);

                        // Rows whose id does not read as a positive number are skipped.
                        if (UserFieldId > 0)
                        {
                            DataRow drField = m_dtField.NewRow();
                            drField["UserFieldId"] = UserFieldId;
                            drField["DisplayMember"] = dr["UserFieldName"].ToString();
                            drField["DBFieldName"] = string.Format("UF.{0}", dr["UserFieldName"].ToString());
                            drField["Type"] = (Telratix.Common.MiscUtils.CheckIntNull("UserFieldType", dr) == 1) ? 1 : 2;
                            m_dtField.Rows.Add(drField);
                        }
                    }
                }
            }
        }
        catch (System.Exception)
        {
            // Throw away
        }
    }

    /// <summary>
    /// Adds a row without a UserFieldId, and its ValueMember comes from auto-increment. Every call
    /// in this file uses it for the per-group date rows, all with type 4.
    /// </summary>
    private void AddRowToField(DataTable m_dtField, string dbFieldName, string displayName, int type)
    {
        DataRow drField = m_dtField.NewRow();
        drField["DisplayMember"] = displayName;
        drField["DBFieldName"] = dbFieldName;
        drField["Type"] = type;
        m_dtField.Rows.Add(drField);
    }

    /// <summary>
    /// Creates the empty conditions table. Its auto-increment integer key is the list's item value,
    /// which lets btnClearSelected Find the row behind a selected item. ListText holds the fragment
    /// that is shown and later joined.
    /// </summary>
    private DataTable populateConditionDataTable()
    {
        DataTable m_dtConditions = new DataTable();
        DataColumn dc = new DataColumn("ValueMember", typeof(System.Int32)); dc.AutoIncrement = true; m_dtConditions.Columns.Add(dc);
        m_dtConditions.PrimaryKey = new DataColumn[] { dc };
        dc = new DataColumn("ListText"); m_dtConditions.Columns.Add(dc);
        return m_dtConditions;
    }

    protected void btnClearSelected_Click(object sender, EventArgs e)
    {
        // With no selected item there is nothing to delete.
        if (lbConditions.SelectedItem == null)
            return;
        bool bRemovedIndex0 = false;
        // Deleting the first fragment while others remain makes the second fragment the first, so
        // its leading AND or OR must be removed. The list items still reflect the data before
        // deletion, so Items[1] is that second fragment.
        if (lbConditions.SelectedIndex == 0 && lbConditions.Items.Count > 1)
            bRemovedIndex0 = true;
        m_dtConditions.Rows.Find(Convert.ToInt32(lbConditions.SelectedItem.Value)).Delete();
        if (bRemovedIndex0)
        {
            DataRow drRelaced = m_dtConditions.Rows.Find(Convert.ToInt32(lbConditions.Items[1].Value));
            string sTemp = drRelaced["ListText"].ToString();
            // Keeps "NOT " only if the text before the first parenthesis contains NOT, then
            // appends the text from that parenthesis on. For example, " OR NOT (P.Phone = '5')"
            // becomes "NOT (P.Phone = '5')", and " AND (B.UseCount > '3')" becomes "(B.UseCount >
            // '3')".
            sTemp = (sTemp.Substring(0, sTemp.IndexOf('(')).Contains("NOT") ? "NOT " : "") + sTemp.Substring(sTemp.IndexOf('(')).Trim();
            drRelaced["ListText"] = sTemp;
        }
        // Items still counts the list as it was before the deletion. A count of 1 therefore means
        // the list is now empty, and the next condition is a first one again.
        if (lbConditions.Items.Count == 1)
            rbGroupState(1);
        // Rebinding shows the change and stores the table back in session.
        setListConditionDataSource();
    }
    protected void btnClearAll_Click(object sender, EventArgs e)
    {
        // Empties the table and drops the session entry. setListConditionDataSource then stores
        // the emptied table back under the same key, and the radio group returns to the
        // first-condition state.
        if (m_dtConditions != null && m_dtConditions.Rows.Count != 0)
        {
            m_dtConditions.Clear();
            Session["RL_Event_AS-Conditions"] = null;
        }
        setListConditionDataSource();
        rbGroupState(1);
    }
    protected void btnAccept_Click(object sender, EventArgs e)
    {
        // Each failed check writes a message to lblValueInfo and returns without adding a
        // fragment.
        if (cmbFields.SelectedItem == null)
        {
            lblValueInfo.Text = "Select a field";
            return;
        }
        // Type code of the chosen field, found by its ValueMember key.
        int iType = Convert.ToInt32(m_dtFields.Rows.Find(cmbFields.SelectedValue)["type"]);
        // Combo texts are entity-escaped, so decoding turns "&lt;=" back into "<=". The decoded
        // text is used both for the operator check and in the fragment itself.
        string sCondition = Server.HtmlDecode(cmbConditions.SelectedItem.Text);
        if (!s_conditionOperators.Contains(sCondition.Trim(), StringComparer.OrdinalIgnoreCase))
        {
            lblValueInfo.Text = "Select a condition";
            return;
        }
        // Numeric, logical and date fields allow only the six comparison operators. Like and
        // Containing are rejected before any value is read, so only text fields can use them.
        switch (iType)
        {
            case 1://Index
            case 3://Bit
            case 4://Date
                if (sCondition.Equals("Like", StringComparison.CurrentCultureIgnoreCase) ||
                   sCondition.Equals("Containing", StringComparison.CurrentCultureIgnoreCase))
                {
                    lblValueInfo.Text = "Like/Containing is not allowed for this field";
                    return;
                }
                else
                    break;
            default:
                break;
        }
        string sValue = "";
        switch (iType)
        {
            case 1:
                // A numeric value must be present and not negative. It is then rewritten through
                // Convert.ToInt32, so "007" becomes "7".
                if (string.IsNullOrEmpty(spinFieldValue.Text) || Convert.ToInt32(spinFieldValue.Text) < 0)
                {
                    lblValueInfo.Text = "Value cannot be empty or negative";
                    return;
                }
                sValue = Convert.ToInt32(spinFieldValue.Text).ToString();
                break;
            case 2:
                if (string.IsNullOrEmpty(txtFieldValue.Text))
                {
                    lblValueInfo.Text = "Value cannot be empty";
                    return;
                }
                // Doubling single quotes keeps the text inside its quoted literal, so O'Neil
                // becomes O''Neil.
                sValue = txtFieldValue.Text.Replace("'", "''");
                break;
            case 3:
                if (cmbFieldValue.SelectedItem == null)
                {
                    lblValueInfo.Text = "Select a logical value";
                    return;
                }
                // The logical combo key is "0" or "1", as set up in PopulateCondition.
                sValue = cmbFieldValue.SelectedValue.ToString().Replace("'", "''");
                break;
            case 4:
                // The date must parse to something other than DateTime.MinValue. It is rewritten
                // as the current culture's short date, which keeps only the day part.
                if (string.IsNullOrEmpty(dateFieldValue.Text) || Convert.ToDateTime(dateFieldValue.Text) == DateTime.MinValue)
                {
                    lblValueInfo.Text = "Select a date";
                    return;
                }
                sValue = Convert.ToDateTime(dateFieldValue.Text).ToShortDateString();
                break;
            default:
                break;
        }
        System.Text.StringBuilder sbExpression = new System.Text.StringBuilder();
        // The selected operator value picks the opening text. Values 1 and 2 carry no joiner and
        // suit the first fragment, while 3 to 6 join the new fragment to the ones before it.
        switch (Convert.ToInt32(rgOperators.SelectedItem.Value))
        {
            case 1:
                sbExpression.Append(" (");
                break;
            case 2:
                sbExpression.Append(" NOT (");
                break;
            case 3:
                sbExpression.Append(" AND (");
                break;
            case 4:
                sbExpression.Append(" AND NOT (");
                break;
            case 5:
                sbExpression.Append(" OR (");
                break;
            case 6:
                sbExpression.Append(" OR NOT (");
                break;
        }
        string sFieldName = m_dtFields.Rows.Find(cmbFields.SelectedValue)["DBFieldName"].ToString();
        // Activation and expiration dates, both per access group and on B, are shifted by
        // B.UTCOffset minutes and cut to a date before comparison. Other date fields, such as
        // B.SDate, are compared as stored.
        if (sFieldName.StartsWith("BA.AGActivationDate") || sFieldName.StartsWith("BA.AGExpirationDate")
            || sFieldName.StartsWith("B.ActvDate") || sFieldName.StartsWith("B.ExprDate"))
            sFieldName = string.Format("CAST(DATEADD(MINUTE, B.UTCOffset, {0}) AS date)", sFieldName);
        sbExpression.Append(sFieldName);
        // Like matches a prefix and Containing matches a substring. A text value Sm gives "LIKE
        // 'Sm%'" or "LIKE '%Sm%'".
        if (cmbConditions.SelectedItem.Text.Equals("Like", StringComparison.CurrentCultureIgnoreCase))
            sbExpression.Append(" LIKE '" + sValue + "%'");
        else if (cmbConditions.SelectedItem.Text.Equals("Containing", StringComparison.CurrentCultureIgnoreCase))
            sbExpression.Append(" LIKE '%" + sValue + "%'");
        else
        {
            sbExpression.Append(" ");
            // For dates, "=" and "<>" become a one-day range around the chosen day D, with the
            // field expression repeated. "= D" turns into ">= 'D' AND field < 'D+1'", and "<> D"
            // into "< 'D' OR field >= 'D+1'". The operator text is not appended in these two cases
            // because the range already carries it.
            if (iType == 4)
                if (sCondition.Trim().Equals("=", StringComparison.CurrentCultureIgnoreCase))
                    sValue = ">= '" + sValue + "' AND " + sFieldName + " < '" + Convert.ToDateTime(sValue).AddDays(1).ToShortDateString() + "'";
                else if (sCondition.Trim().Equals("<>", StringComparison.CurrentCultureIgnoreCase))
                    sValue = "< '" + sValue + "' OR " + sFieldName + " >= '" + Convert.ToDateTime(sValue).AddDays(1).ToShortDateString() + "'";
                else
                {
                    sbExpression.Append(sCondition);
                    sValue = "'" + sValue + "'";
                }
            else
            {
                // Every other comparison puts the operator before a quoted value, numbers
                // included. Use Count, ">" and 5 as a first condition give " (B.UseCount > '5')".
                sbExpression.Append(sCondition);
                sValue = "'" + sValue + "'";
            }
            sbExpression.Append(" ");
            sbExpression.Append(sValue);
        }
        sbExpression.Append(")");

        // The new row's ListText is the fragment, and its key comes from auto-increment.
        DataRow dr = m_dtConditions.NewRow();
        dr["ListText"] = sbExpression.ToString();
        m_dtConditions.Rows.Add(dr);
        setListConditionDataSource();
        // Once a fragment exists, the next one must be joined with AND or OR.
        rbGroupState(2);
        clearFieldInputControls();
    }
    protected void cmbFields_SelectedIndexChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        // Choosing a field resets the comparison to its first entry, "=".
        if (cmbFields.SelectedItemIndex > -1)
            cmbConditions.SelectedItemIndex = 0;
        // The field's type code picks both the value control shown and the hint text.
        int iType = Convert.ToInt32(m_dtFields.Rows.Find(cmbFields.SelectedValue)["type"]);
        switch (iType)
        {
            case 1:
                showFieldInputControl(1);
                lblValueInfo.Text = "Input a numeric value";
                break;
            case 2:
                showFieldInputControl(2);
                lblValueInfo.Text = "Input text value";
                break;
            case 3:
                showFieldInputControl(3);
                lblValueInfo.Text = "Input a logical value";
                break;
            case 4:
                showFieldInputControl(4);
                lblValueInfo.Text = "Input a date value";
                break;
            default:
                break;
        }
    }
    private void showFieldInputControl(int fieldType)
    {
        // Hides all four value controls and then shows only the one for the type code. An unknown
        // code leaves all of them hidden.
        spinFieldValue.Visible = false;
        txtFieldValue.Visible = false;
        cmbFieldValue.Visible = false;
        dateFieldValue.Visible = false;
        switch (fieldType)
        {
            case 1:
                spinFieldValue.Visible = true;
                break;
            case 2:
                txtFieldValue.Visible = true;
                break;
            case 3:
                cmbFieldValue.Visible = true;
                break;
            case 4:
                dateFieldValue.Visible = true;
                break;
            default:
                break;
        }
    }
    private void clearFieldInputControls()
    {
        // Resets the typed values after a condition is accepted. The logical combo keeps its
        // selection.
        dateFieldValue.Value = "";
        spinFieldValue.Text = "0";
        txtFieldValue.Text = "";
    }
    private void setListConditionDataSource()
    {
        // Binds the list text to the fragment and the item value to the row key. The table is
        // stored in session again so the next request sees the change.
        lbConditions.DataSource = m_dtConditions;
        lbConditions.DataTextField = "ListText";
        lbConditions.DataValueField = "ValueMember";
        lbConditions.DataBind();
        Session["RL_Event_AS-Conditions"] = m_dtConditions;
    }
    private void setFieldComboDataSource()
    {
        // Binds the field combo by display text and key, and also places the field table in
        // session under its own key.
        BasePage.DoComboEditor(m_dtFields, "DisplayMember", "ValueMember", cmbFields);
        Session["EVENT_REPORT_FIELD_LIST"] = m_dtFields;
        cmbFields.DropDownContainerWidth = Unit.Pixel(250);
    }
    private void rbGroupState(int state)
    {
        // Clears selection and enabling on every option first. State 1 then enables only the first
        // two options and selects the first, for a first condition. Any other state enables
        // options three to six and selects the third, so the list must hold at least six items.
        foreach (ListItem li in rgOperators.Items)
        {
            li.Selected = false;
            li.Enabled = false;
        }
        if (state == 1)
        {
            rgOperators.Items[0].Enabled = true;
            rgOperators.Items[1].Enabled = true;
            rgOperators.Items[0].Selected = true;
        }
        else
        {
            rgOperators.Items[2].Enabled = true;
            rgOperators.Items[3].Enabled = true;
            rgOperators.Items[4].Enabled = true;
            rgOperators.Items[5].Enabled = true;
            rgOperators.Items[2].Selected = true;
        }
    }
    #endregion
}
