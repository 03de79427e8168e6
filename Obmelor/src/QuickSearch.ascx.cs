/*
 * Provides a device search bar with a numeric ID box, a name box, a Show All button and a UTC or
 * local time drop-down, and raises ApplySearch, ShowAllData and TimeFormat for the host page to
 * handle. The host sets PKFieldName and DeviceFieldName, which become the column names in
 * QuickSearchString. It reads the filter, the time choice and ClientUTCOffset back through
 * properties. The drop-down's selected index is kept in Session["SelectedIndex"], so the next
 * first load in the same session restores it.
 */
using System;
using System.Data;
using System.Web.UI;
using VelriRex.Languages;
using Infragistics.Web.UI.ListControls;

public partial class Configuration_UserControl_QuickSearch : System.Web.UI.UserControl
{
    /// <summary>
    /// Initialized in the current language each time the control object is created.
    /// </summary>
    private string _search = LanguageLoader.GetText("String_Toolbar_Search");
    private string _enterSearchCliteria = LanguageLoader.GetText("Web_EnterSearchCriteria");

    private void setLanguage()
    {
        btnBasicSearch.Text = LanguageLoader.GetText("Web_EnterSearchCriteria");
        btnShowAll.Text = LanguageLoader.GetText("String_Show_All");
        lblDescription.Text = LanguageLoader.GetText("String_Device_Name");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!(IsPostBack))
        {
            // On the first request the drop-down gets two rows, UTC then local time, and the index
            // saved in session is restored, with 0 as the default.
            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember",
                               this.cboTimeFormat);
            //get the selected index based on previously selected value:
            if (Session["SelectedIndex"] == null)
            {
                Session["SelectedIndex"] = 0;
            }
            cboTimeFormat.SelectedItemIndex = Convert.ToInt32(Session["SelectedIndex"].ToString());
            setLanguage();
        }
    }

    private System.Data.DataTable GetTimeFormatTypes()
    {
        DataTable tbl = new System.Data.DataTable();
        tbl.Columns.Add("DisplayMember");
        tbl.Columns.Add("ValueMember", typeof (int));
        DataRow row = tbl.NewRow();
        row["DisplayMember"] = LanguageLoader.GetText("String_AsUTC");
        row["ValueMember"] = 1;
        tbl.Rows.Add(row);
        row = tbl.NewRow();
        row["DisplayMember"] = LanguageLoader.GetText("String_AsLocalTime");
        row["ValueMember"] = 2;
        tbl.Rows.Add(row);
        return tbl;
    }

    /// <summary>
    /// Pressing Enter moves focus to the search button and raises ApplySearch as a click would.
    /// </summary>
    protected void OnEnterKeyPress(object sender, EventArgs e)
    {
        btnBasicSearch.Focus();
        btnBasicSearch_Click(sender, e);
    }

    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender,
                                                             DropDownSelectionChangedEventArgs e)
    {
        // The index is saved before TimeFormat is raised so later first loads reselect it, and
        // with no subscriber only the save happens.
        Session["SelectedIndex"] = cboTimeFormat.SelectedItemIndex;
        if (this.TimeFormat != null)
        {
            this.TimeFormat(this, e);    
        }
        
    }

    protected void Page_Init(object sender, EventArgs e)
    {
        // Sets the ID editor's upper limit to the largest double.
        txtBasicSearchDeviceID.MaxValue = Double.MaxValue;
    }

    #region event handlers

    protected void btnBasicSearch_Click(Object sender, EventArgs e)
    {
        // Nothing happens when the host has not subscribed.
        if (this.ApplySearch != null)
            this.ApplySearch(this, e);
    }

    #endregion

    ///<summary>
    /// Fills up Combo with data from datatable
    ///</summary> 
    protected static void DoComboEditor(DataTable tbl, string displaycolumn,
                                        string valuecolumn, Control c)
    {
        (c as WebDropDown).DataSource = tbl.DefaultView;
        (c as WebDropDown).TextField = displaycolumn;
        (c as WebDropDown).ValueField = valuecolumn;
        // c must be a WebDropDown, because for any other control the as casts yield null and the
        // assignments above throw.
        WebDropDown webCombo = (c as WebDropDown);
        webCombo.DataBind();
        // Set default Properties!
        SetComboDefaultProperties(webCombo, displaycolumn);
    }

    ///<summary>
    /// Makes the drop-down container as wide as the combo
    ///</summary> 
    private static void SetComboDefaultProperties(WebDropDown webCombo, string displaycolumn)
    {
        // The drop-down list is made as wide as the combo itself.
        webCombo.DropDownContainerWidth = webCombo.Width;
    }

    public event EventHandler ApplySearch;
    public event EventHandler ShowAllData;
    public event EventHandler TimeFormat;

    protected void btnShowAll_Click(object sender, EventArgs e)
    {
        // With both boxes empty the search button is disabled and shows the prompt text.
        if (string.IsNullOrEmpty(txtBasicSearchDescription.Text) &&
            (string.IsNullOrEmpty(txtBasicSearchDeviceID.Text)))
        {
            btnBasicSearch.Enabled = false;
            btnBasicSearch.Text = EnterSearchCliteria;
        }
        btnShowAll.Enabled = false;
        if (this.ShowAllData != null)
            this.ShowAllData(this, e);
        // Set again after the event, so a handler that re-enables Show All is overridden.
        btnShowAll.Enabled = false;
    }

    private string deviceFieldName;

    public string DeviceFieldName
    {
        set { deviceFieldName = value; }
    }

    private string _deviceLabelId;

    public string DeviceLabelId
    {
        set
        {
            _deviceLabelId = value;
            // Also writes the value straight into the device label.
            lblDeviceName.Text = _deviceLabelId;
        }
    }

    private string pkFieldName;

    public string PKFieldName
    {
        set { pkFieldName = value; }
    }

    public string QuickSearchString
    {
        get
        {
            // Builds a filter from the trimmed boxes: with PKFieldName "Id", DeviceFieldName
            // "Name", ID 42 and name O'Neil it returns "Id=42 AND Name LIKE 'O''Neil%'"; with only
            // one box filled only that part is returned, and with both empty it returns the empty
            // string.
            string ID = txtBasicSearchDeviceID.Text.Trim();
            // Single quotes are doubled so the name stays inside the quoted LIKE text.
            string name = txtBasicSearchDescription.Text.Trim().Replace("'", "''");
            string quickSearch = string.Empty;

            if (!string.IsNullOrEmpty(ID) && !string.IsNullOrEmpty(name))
            {
                quickSearch = string.Format("{2}={0} AND {3} LIKE '{1}%'", ID, name, pkFieldName, deviceFieldName);
            }
            else if (!string.IsNullOrEmpty(ID))
            {
                quickSearch = string.Format("{1}={0}", ID, pkFieldName);
            }
            else if (!String.IsNullOrEmpty((name)))
                quickSearch = string.Format("{1} LIKE '{0}%'", name, deviceFieldName);
            return quickSearch;
        }
    }

    public int TimeFormatSelectedValue
    {
        get
        {
            // Returns the zero-based selected index, so UTC gives 0 and local time gives 1, and
            // the rows' ValueMember numbers 1 and 2 are not read.
            return Convert.ToInt32(cboTimeFormat.SelectedItemIndex);
        }
    }

    public int ClientUTCOffset
    {
        get
        {
            // Reads Session["UTCOffset"] as an integer and returns 0 when it is absent.
            int UTCTime = 0;
            if (Session["UTCOffset"] != null)
            {
                UTCTime = Convert.ToInt32(Session["UTCOffset"].ToString());
            }
            return UTCTime;
        }
    }

    public bool ShowAllButtonEnabled
    {
        set { btnShowAll.Enabled = value; }
    }

    public string ShowAllButtonText
    {
        set { btnShowAll.Text = value; }
    }

    public string SearchButtonText
    {
        set { btnBasicSearch.Text = value; }
    }

    public bool SearchButtonEnabled
    {
        set { btnBasicSearch.Enabled = value; }
    }

    public string DeviceID
    {
        get { return txtBasicSearchDeviceID.Text; }
    }

    public string Description
    {
        get { return txtBasicSearchDescription.Text; }
    }

    public string Search
    {
        get { return _search; }
    }

    public string EnterSearchCliteria
    {
        get { return _enterSearchCliteria; }
    }
}
