/*
 * Lets an operator build the sort expression for a badge report from a fixed set of candidate
 * fields. Each field is a row in a DataTable kept in session across postbacks. A row's InList flag
 * decides where it shows: false puts it in cmbFields as a choice, true puts it in lbConditions as
 * a chosen condition. Every button handler flips flags and then calls dataBindToControls to rebind
 * both controls and store the table again. btnOk_Click joins the ListText of all flagged rows, in
 * table row order rather than the order they were accepted, and sends that string to session and
 * to the parent window's script.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler; 

public class BadgeSortForm : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected ScriptManager ScriptManager1;
    protected Label lblField;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbFields;
    protected RadioButtonList rgOrder;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnAccep;
    protected Infragistics.WebUI.Misc.WebGroupBox gboFieldSelection;
    protected ListBox lbConditions;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnClearSelected;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnClearAll;
    protected Infragistics.WebUI.Misc.WebGroupBox gboSelected;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnOk;
    protected UpdatePanel sortAsyncPanel;
    protected HtmlForm form1;
    /// <summary>
    /// Candidate sort fields keyed by ValueMember; reloaded from session at the start of each
    /// request, so the click handlers rely on Page_Load having run first.
    /// </summary>
    private DataTable dt;

    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
    /// <summary>
    /// Returns an empty string when the session key is absent, since Convert.ToString turns null
    /// into an empty string.
    /// </summary>
    public string txtSortCriteria { get { return Convert.ToString(Session["txtSortCriteria"]); } }
    /// <summary>
    /// Only assigned in SetLanguageResource on the first load; as a plain auto property it keeps no
    /// value across postbacks.
    /// </summary>
    public string SortOption { get; set; } 

    protected void Page_PreRender(object sender, EventArgs e)
    {
        string sStyle = string.Empty;
        // A style name stored in session overrides the style set name on the shared style manager;
        // otherwise the current setting is left in place.
        if (Session["Style"] != null)
        { 
            sStyle = Session["Style"].ToString();
            Infragistics.WebUI.Shared.AppStyling.AppStylingManager.Settings.StyleSetName = sStyle;
        }
        else
            sStyle = Infragistics.WebUI.Shared.AppStyling.AppStylingManager.Settings.StyleSetName; 
    }

    protected void Page_Load(object sender, EventArgs e) 
    {
        // The table survives postbacks only in session; when it is missing, as on a first visit or
        // after the session ends, a fresh table with the default conditions is built.
        dt = Session["Temp_RL_BadgeSortDataTable"] as DataTable;

        if (dt == null)
            populateFieldDataTable();

        // Binding and localized captions happen once; on postbacks the controls keep their state,
        // and the handlers rebind only after changing flags.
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

    public void btnClearAll_Click(object sender, EventArgs e)
    {
        if (lbConditions.Rows > 0)
        {
            // Each item's Value is a ValueMember key, so Rows.Find uses the primary key set in
            // populateFieldDataTable; every listed row is returned to the dropdown.
            foreach (ListItem li in lbConditions.Items)
            {
                DataRow dr = dt.Rows.Find(Convert.ToInt32(li.Value));
                dr["InList"] = false;
            }
            dataBindToControls();
        } 
    }
    public void btnClearSelected_Click(object sender, EventArgs e)
    {
        // Only the item that SelectedValue reports, the first selected one, is moved back to the
        // dropdown.
        if (lbConditions.SelectedIndex >= 0)
        {
            int keyValue = Convert.ToInt32(lbConditions.SelectedValue); 
            DataRow dr = dt.Rows.Find(Convert.ToInt32(keyValue));
            dr["InList"] = false;
            dataBindToControls();
        }
    }
     
    public void btnOk_Click(object sender, EventArgs e)
    {
        // The conditions are joined once for session and again for the client script; both calls
        // read the same unchanged table, so the two strings match.
        Session["Temp_RL_BadgeSortCriteria"] = getOrderConditions();

        // The joined string is written between single quotes as the argument of the client
        // function ShowSortCriteriaInParent.
        string strScript = "ShowSortCriteriaInParent('" + getOrderConditions() + "'); ";
        RegisterClientScriptBlockInWARP(strScript, sortAsyncPanel); 
    }

    public void btnAccept_Click(object sender, EventArgs e)
    {
        // Nothing happens when no field is picked in the dropdown.
        if (cmbFields.SelectedItem == null)
            return;
 
        int keyValue = Convert.ToInt32(cmbFields.SelectedValue);
        DataRow dr = dt.Rows.Find(keyValue);

        // Radio index 0 means ascending and adds nothing; any other index appends " DESC ".
        // Example: Last Name (key 4) with index 1 gives ListText "LastName DESC ", trailing space
        // included; with index 0 it gives "LastName".
        string s_sort = (dr["DBFieldName"] as string) + (rgOrder.SelectedIndex == 0 ? "" : " DESC ");
        dr["ListText"] = s_sort;
        // Setting InList moves the row from the dropdown to the condition list when the controls
        // are rebound.
        dr["InList"] = true;
        dataBindToControls();
    }

    private void populateFieldDataTable()
    {
        // Decides how many access group rows beyond the first two are added below.
        int maxAccGroup = ClientData.MaxAccessGroups();
        dt = new DataTable();

        DataColumn dc;
        dc = new DataColumn("DisplayMember");
        dt.Columns.Add(dc);

        dc = new DataColumn("InList",typeof(Boolean));
        dt.Columns.Add(dc);

        dc = new DataColumn("ListText");
        dt.Columns.Add(dc);

        dc = new DataColumn("ValueMember", typeof(Int32));
        dt.Columns.Add(dc);
        // ValueMember is the primary key and also the value bound to both controls, so every key
        // added below must be unique; a duplicate makes Rows.Add throw a constraint exception.
        dt.PrimaryKey = new DataColumn[] { dc };

        dc = new DataColumn("DBFieldName");
        dt.Columns.Add(dc);


        DataRow dr;
        //1 
        dr = dt.NewRow();
        dr["ValueMember"] = 1;
        dr["DisplayMember"] = "Badge #";
        dr["DBFieldName"] = "BadgeID";
        // Badge # and Facility Number start in the list in ascending order, so a fresh table
        // yields "BadgeID,FacilityID"; the later rows leave ListText null until they are accepted.
        dr["InList"] = true;
        dr["ListText"] = "BadgeID"; //DBFieldName											
        dt.Rows.Add(dr);

        //2 
        dr = dt.NewRow();
        dr["ValueMember"] = 2;
        dr["DisplayMember"] = "Facility Number";
        dr["DBFieldName"] = "FacilityID";
        dr["InList"] = true;
        dr["ListText"] = "FacilityID"; //DBFieldName												
        dt.Rows.Add(dr);

        //3
        dr = dt.NewRow();
        dr["ValueMember"] = 3;
        dr["DisplayMember"] = "First Name";
        dr["DBFieldName"] = "FirstName";
        dr["InList"] = false;
        dt.Rows.Add(dr);

        // 4
        dr = dt.NewRow();
        dr["ValueMember"] = 4;
        dr["DisplayMember"] = "Last Name";
        dr["DBFieldName"] = "LastName";
        dr["InList"] = false;
        dt.Rows.Add(dr);

        //5
        dr = dt.NewRow();
        dr["ValueMember"] = 5;
        dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup1");
        dr["DBFieldName"] = "AccessGroup1";
        dr["InList"] = false;
        dt.Rows.Add(dr);

        //6 
        dr = dt.NewRow();
        dr["ValueMember"] = 6;
        dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup2");
        dr["DBFieldName"] = "AccessGroup2";
        dr["InList"] = false;
        dt.Rows.Add(dr);

        // Access group N, for N from 3 to 16, gets key N + 4 and is added only when maxAccGroup is
        // at least N. Example: maxAccGroup 4 adds AccessGroup3 with key 7 and AccessGroup4 with
        // key 8 and stops there.
        if (maxAccGroup > 2)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 7;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup3");
            dr["DBFieldName"] = "AccessGroup3";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccGroup > 3)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 8;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup4");
            dr["DBFieldName"] = "AccessGroup4";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        if (maxAccGroup > 4)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 9;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup5");
            dr["DBFieldName"] = "AccessGroup5";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }
        if (maxAccGroup > 5)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 10;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup6");
            dr["DBFieldName"] = "AccessGroup6";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }
        if (maxAccGroup > 6)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 11;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup7");
            dr["DBFieldName"] = "AccessGroup7";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }
        if (maxAccGroup > 7)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 12;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup8");
            dr["DBFieldName"] = "AccessGroup8";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }
        if (maxAccGroup > 8)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 13;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup9");
            dr["DBFieldName"] = "AccessGroup9";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }
        if (maxAccGroup > 9)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 14;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup10");
            dr["DBFieldName"] = "AccessGroup10";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }
        if (maxAccGroup > 10)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 15;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup11");
            dr["DBFieldName"] = "AccessGroup11";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }
        if (maxAccGroup > 11)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 16;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup12");
            dr["DBFieldName"] = "AccessGroup12";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }
        if (maxAccGroup > 12)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 17;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup13");
            dr["DBFieldName"] = "AccessGroup13";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }
        if (maxAccGroup > 13)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 18;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup14");
            dr["DBFieldName"] = "AccessGroup14";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }
        if (maxAccGroup > 14)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 19;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup15");
            dr["DBFieldName"] = "AccessGroup15";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }
        if (maxAccGroup > 15)
        {
            dr = dt.NewRow();
            dr["ValueMember"] = 20;
            dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup16");
            dr["DBFieldName"] = "AccessGroup16";
            dr["InList"] = false;
            dt.Rows.Add(dr);
        }

        //Activation Date
        dr = dt.NewRow();
        // These remaining fields are always added, after any access group rows; their row
        // position, not their key, decides where they fall in the joined sort string.
        dr["ValueMember"] = 21;
        dr["DisplayMember"] = "Activation Date";
        dr["DBFieldName"] = "ValidateOn";
        dr["InList"] = false;
        dt.Rows.Add(dr);

        //hire date 23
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

        //Add Department 
        dr = dt.NewRow();
        dr["ValueMember"] = 29;
        dr["DisplayMember"] = "Department";
        dr["DBFieldName"] = "DepartmentName";
        dr["InList"] = false;
        dt.Rows.Add(dr);
    }
    /// <summary>
    /// Rebinds both controls from the current flags and writes the table back to session, so every
    /// change must pass through here to reach the next postback.
    /// </summary>
    private void dataBindToControls()
    {
        // bind cmbField data
        DataView dv = new DataView(dt);
        dv.RowFilter = "InList=false";
        // ToTable copies the unlisted rows for the dropdown, while the list box binds to the view
        // itself, showing ListText with ValueMember as each item's value.
        DoComboEditor(dv.ToTable(), "DisplayMember", "ValueMember", cmbFields, true);

        dv = new DataView(dt);
        dv.RowFilter = "InList=true";
        lbConditions.DataSource = dv;
        lbConditions.DataTextField = "ListText";
        lbConditions.DataValueField = "ValueMember";
        lbConditions.DataBind();
        Session["Temp_RL_BadgeSortDataTable"] = dt; 
    }

    /// <summary>
    /// Joins the ListText of every InList row with commas, in table row order. Example: the default
    /// rows plus an accepted descending Last Name give "BadgeID,FacilityID,LastName DESC "; with no
    /// rows listed the result is an empty string.
    /// </summary>
    private string getOrderConditions()
    {
        StringBuilder strTmp = new StringBuilder();
        strTmp.Append(string.Empty);
        foreach (DataRow dr in dt.Rows)
        {
            if (Convert.ToBoolean(dr["InList"]) == true)
            { 
                strTmp.Append(dr["ListText"].ToString());
                strTmp.Append(",");
            }
        } 
        // Drops the trailing comma; the length check keeps Remove from running on an empty
        // builder.
        if (strTmp.Length > 0)
            strTmp.Remove(strTmp.Length - 1, 1);
        return strTmp.ToString();
    }
}
