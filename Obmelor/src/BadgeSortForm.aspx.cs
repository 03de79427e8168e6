/*
 * Builds a sort expression for a badge report from a fixed catalogue of sortable fields held in a
 * DataTable that is kept in Session between postbacks. Each catalogue row carries an InList flag:
 * rows with it false are offered in the field drop-down, and rows with it true are shown in the
 * conditions list box with their ListText such as "LastName DESC ". The accept, clear-selected and
 * clear-all handlers only flip InList or ListText on rows found by primary key, then rebind both
 * controls. Rebinding also writes the table back to Session, so every change must be followed by
 * dataBindToControls or it is lost on the next request. The OK handler joins the listed ListText
 * values with commas, saves the result in Session and hands it to a client-side function in the
 * parent.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;

public partial class BadgeSortForm : BasePage
{
    /// <summary>
    /// Field catalogue for this request, restored from Session in Page_Load or rebuilt by
    /// populateFieldDataTable; the event handlers dereference it without null checks, so they rely
    /// on Page_Load having set it first.
    /// </summary>
    private DataTable dt;

    /// <summary>
    /// Read-only view of Session "txtSortCriteria", a different key from the
    /// "Temp_RL_BadgeSortCriteria" that btnOk_Click writes; Convert.ToString returns an empty
    /// string when the entry is absent.
    /// </summary>
    public string txtSortCriteria { get => Convert.ToString(Session["txtSortCriteria"]); }

    /// <summary>
    /// Set only in SetLanguageResource on the first request; it is a plain auto-property, so on
    /// postbacks it holds null unless something else assigns it.
    /// </summary>
    public string SortOption { get; set; }

    #region page operate events

    /// <summary>
    /// Applies the style set name stored in Session to the Infragistics app-styling settings before
    /// rendering, so the page takes on the session's chosen style.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        string styleName = string.Empty;
        if (Session["Style"] != null)
        {
            styleName = Session["Style"].ToString();
            Infragistics.WebUI.Shared.AppStyling.AppStylingManager.Settings.StyleSetName = styleName;
        }
        else
        {
            styleName = Infragistics.WebUI.Shared.AppStyling.AppStylingManager.Settings.StyleSetName;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing Session entry (first visit or expired session) falls through to a fresh
        // catalogue in which only BadgeID and FacilityID are listed.
        dt = Session["Temp_RL_BadgeSortDataTable"] as DataTable;
        if (dt == null)
        {
            // populateFieldDataTable does not store the table in Session; that happens only when
            // dataBindToControls runs, which on a postback is inside the event handlers.
            populateFieldDataTable();
        }

        // On postbacks the controls keep their state through view state, so rebinding is left to
        // the handlers that change the table.
        if (!IsPostBack)
        {
            dataBindToControls();
            SetLanguageResource();
        }
    }

    private void SetLanguageResource()
    {
        lblField.Text = LanguageLoader.GetText("String_Field");
        btnAccep.Text = LanguageLoader.GetText("String_Accept");
        btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");
        btnClearSelected.Text = LanguageLoader.GetText("Report_Badges_ClearSelected");
        btnOk.Text = LanguageLoader.GetText("String_Ok");
        SortOption = LanguageLoader.GetText("String_Sort_Option");
        gboFieldSelection.Text = LanguageLoader.GetText("Report_Badges_SortExpression");
        gboSelected.Text = LanguageLoader.GetText("String_Conditions");
    }

    /// <summary>
    /// Unlists every row currently shown in the conditions list box and rebinds, which moves them
    /// all back into the field drop-down. The guard tests the ListBox Rows property rather than the
    /// item count.
    /// </summary>
    public void btnClearAll_Click(object sender, EventArgs e)
    {
        if (lbConditions.Rows <= 0)
            return;

        foreach (ListItem item in lbConditions.Items)
        {
            // Each list item's value is the row's ValueMember primary key, as set in
            // dataBindToControls, so Rows.Find locates the catalogue row directly.
            dt.Rows.Find(Convert.ToInt32(item.Value))["InList"] = false;
        }

        dataBindToControls();
    }

    /// <summary>
    /// Unlists only the highlighted condition; with no selection (SelectedIndex -1) nothing changes
    /// and no rebind happens.
    /// </summary>
    public void btnClearSelected_Click(object sender, EventArgs e)
    {
        if (lbConditions.SelectedIndex < 0)
            return;
        int selValue = Convert.ToInt32(lbConditions.SelectedValue);
        dt.Rows.Find(Convert.ToInt32(selValue))["InList"] = false;
        dataBindToControls();
    }

    /// <summary>
    /// Publishes the current sort expression twice: into Session for server-side use and through a
    /// registered script block that passes it to ShowSortCriteriaInParent. getOrderConditions is
    /// evaluated again for the script string, but with no change in between both calls give the
    /// same text.
    /// </summary>
    public void btnOk_Click(object sender, EventArgs e)
    {
        Session["Temp_RL_BadgeSortCriteria"] = getOrderConditions();

        string jsStr = "ShowSortCriteriaInParent('" + getOrderConditions() + "'); ";
        RegisterClientScriptBlockInWARP(jsStr, sortAsyncPanel);
    }

    /// <summary>
    /// Moves the field chosen in the drop-down into the conditions list with the direction chosen
    /// in rgOrder, then rebinds so it leaves the drop-down.
    /// </summary>
    public void btnAccept_Click(object sender, System.EventArgs e)
    {
        if (cmbFields.SelectedItem == null)
        {
            return;
        }
        int valueMember = Convert.ToInt32(cmbFields.SelectedValue);

        DataRow dr = dt.Rows.Find(valueMember);

        // Radio index 0 means ascending and adds nothing; any other index appends " DESC ", so
        // choosing Last Name descending stores "LastName DESC " as ListText and later in the
        // joined expression.
        string item = (dr["DBFieldName"] as string) + (rgOrder.SelectedIndex == 0 ? "" : " DESC ");

        dr["ListText"] = item;
        dr["InList"] = true;

        dataBindToControls();
    }

    #endregion

    #region private methods

    /// <summary>
    /// Creates the catalogue schema with ValueMember as the primary key, then adds the rows. Badge
    /// # and Facility Number start listed with ListText already set; all other rows start unlisted
    /// and get ListText only when accepted.
    /// </summary>
    private void populateFieldDataTable()
    {
        // Decides how many AccessGroupN rows appear: groups 1 and 2 are always added and group N
        // (3 to 16) only when this value exceeds N-1. For example, 4 yields AccessGroup1 to
        // AccessGroup4 with ValueMember 5 to 8, because ValueMember is the group number plus 4.
        int maxAccessGroupDefinedInDB = ClientData.MaxAccessGroups();


        dt = new System.Data.DataTable();
        DataColumn dc = new DataColumn("DisplayMember");
        dt.Columns.Add(dc);

        dc = new DataColumn("InList", typeof(bool));
        dt.Columns.Add(dc);

        dc = new DataColumn("ListText");
        dt.Columns.Add(dc);

        dc = new DataColumn("ValueMember", typeof(int));
        dt.Columns.Add(dc);
        // The primary key lets the handlers use Rows.Find with the integer value from the
        // drop-down or list box. Keys must stay unique, or Rows.Add throws a constraint exception.
        dt.PrimaryKey = new DataColumn[] { dc };

        dc = new DataColumn("DBFieldName");
        dt.Columns.Add(dc);

        DataRow dr;

        dr = dt.NewRow();
        dr["ValueMember"] = 1;
        dr["DisplayMember"] = "Badge #";
        dr["DBFieldName"] = "BadgeID";
        dr["InList"] = true;
        dr["ListText"] = "BadgeID";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["ValueMember"] = 2;
        dr["DisplayMember"] = "Facility Number";
        dr["DBFieldName"] = "FacilityID";
        dr["InList"] = true;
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
        dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup1");
        dr["DBFieldName"] = "AccessGroup1";
        dr["InList"] = false;
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["ValueMember"] = 6;
        dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup2");
        dr["DBFieldName"] = "AccessGroup2";
        dr["InList"] = false;
        dt.Rows.Add(dr);

        if (maxAccessGroupDefinedInDB > 2)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 7;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup3");
            dr["DBFieldName"] = "AccessGroup3";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccessGroupDefinedInDB > 3)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 8;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup4");
            dr["DBFieldName"] = "AccessGroup4";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccessGroupDefinedInDB > 4)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 9;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup5");
            dr["DBFieldName"] = "AccessGroup5";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccessGroupDefinedInDB > 5)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 10;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup6");
            dr["DBFieldName"] = "AccessGroup6";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccessGroupDefinedInDB > 6)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 11;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup7");
            dr["DBFieldName"] = "AccessGroup7";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccessGroupDefinedInDB > 7)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 12;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup8");
            dr["DBFieldName"] = "AccessGroup8";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccessGroupDefinedInDB > 8)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 13;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup9");
            dr["DBFieldName"] = "AccessGroup9";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccessGroupDefinedInDB > 9)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 14;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup10");
            dr["DBFieldName"] = "AccessGroup10";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccessGroupDefinedInDB > 10)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 15;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup11");
            dr["DBFieldName"] = "AccessGroup11";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccessGroupDefinedInDB > 11)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 16;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup12");
            dr["DBFieldName"] = "AccessGroup12";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccessGroupDefinedInDB > 12)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 17;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup13");
            dr["DBFieldName"] = "AccessGroup13";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccessGroupDefinedInDB > 13)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 18;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup14");
            dr["DBFieldName"] = "AccessGroup14";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccessGroupDefinedInDB > 14)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 19;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup15");
            dr["DBFieldName"] = "AccessGroup15";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccessGroupDefinedInDB > 15)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 20;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup16");
            dr["DBFieldName"] = "AccessGroup16";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        // The fixed fields after the access groups have keys 21 and 23 to 29; 22 is not used.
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
    }

    /// <summary>
    /// Splits the catalogue into two views by InList: unlisted rows go into the drop-down (copied
    /// out with ToTable) and listed rows are bound to the list box. It then saves the table to
    /// Session, which is the only place changes are kept across requests.
    /// </summary>
    private void dataBindToControls()
    {
        DataView dv = new DataView(dt);
        dv.RowFilter = "InList=false";

        BasePage.DoComboEditor(dv.ToTable(), "DisplayMember", "ValueMember", cmbFields, true);

        dv = new DataView(dt);
        dv.RowFilter = "InList=true";
        lbConditions.DataSource = dv;
        lbConditions.DataTextField = "ListText";
        lbConditions.DataValueField = "ValueMember";
        lbConditions.DataBind();
        Session["Temp_RL_BadgeSortDataTable"] = dt;
    }

    private string getOrderConditions()
    {
        StringBuilder sb = new StringBuilder();

        sb.Append("");

        // The expression follows the table's row order, not the order in which fields were
        // accepted. With the defaults plus Last Name descending, this gives
        // "BadgeID,FacilityID,LastName DESC ".
        foreach (DataRow dr in dt.Rows)
        {
            if (Convert.ToBoolean(dr["InList"]))
            {
                sb.Append(dr["ListText"].ToString());
                sb.Append(",");
            }
        }

        // Drops the trailing comma; when nothing is listed no comma was added and an empty string
        // is returned.
        if (sb.Length > 0)
        {
            sb.Remove(sb.Length - 1, 1);
        }

        return sb.ToString();
    }

    #endregion
}
