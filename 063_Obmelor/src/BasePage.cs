/*
 * Serves as the shared base for the application's web pages, supplying culture setup, client-side
 * alerts and redirects, data-bound editor setup, report loading and display, time formatting,
 * facility map and photo rendering, and security and partition handling. InitializeCulture picks
 * the thread culture from the session operator or a cookie and builds the two date-time format
 * strings that the time-formatting methods later read. SetUpControls and the DoComboEditor
 * overloads copy the first row of a business-layer write table into editors and drop-downs, using
 * static lookup tables for their lists. LoadPartitionts fills the LoadedCheckedPartition fields,
 * which GetRestrictionLevel and ApplySubPrivLevel read later in the same request. Screen
 * permissions are cached in session state, while restriction levels are queried again on each
 * call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

using VelriRex.KnownObjects;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.WebUI;
using Infragistics.WebUI.Misc;

using CrystalDecisions.CrystalReports.Engine;

using VelriRex.Languages;
using System.Configuration;
using Telratix.Common;

using VelriRex.BL.ClientDataHandler;
using VelriRex.Paging;
using System.IO;
using VelriRex.WebApp.UI;


public class BasePage : System.Web.UI.Page
{
	private bool _AddingNew;
	/// <summary>
	/// Title written into the report's two title text objects by every PrepareReport overload; null
	/// or empty leaves the report's own title.
	/// </summary>
	protected string _sreportTitle;
	/// <summary>
	/// Value passed to the report's ShowReportStructure parameter by PrepareReport.
	/// </summary>
	protected bool _bShowReportStructure;

    protected int ScreenDeviceType { get; set; }
    protected Guid CurrentObjectId { get; set; }
    protected string OperatorLoginName { get; set; }

    /// <summary>
    /// Localized toolbar and navigation captions, fetched from the language loader on each read;
    /// derived pages may override them.
    /// </summary>
    protected virtual String Save
    {
        get { return VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Save"); }
    }
    protected virtual String Cancel
    {
        get { return VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Cancel"); }
    }
    protected virtual String Back
    {
        get { return VelriRex.Languages.LanguageLoader.GetText("String_Back"); }
    }

	protected int MaxReportRecToView = 1000;
    /// <summary>
    /// Ids of the partitions ticked by LoadPartitionts for the current object; cleared and refilled
    /// only when that lookup returns a table.
    /// </summary>
    protected List<Guid> LoadedCheckedPartitionIds = new List<Guid>();
    /// <summary>
    /// Every partition and restriction returned for the operator and object, filled by
    /// LoadPartitionts and reduced to one level by the private GetRestrictionLevel.
    /// </summary>
    protected List<RolePartition> LoadedCheckedPartitionList = new List<RolePartition>();

	public BasePage()
	{
        // Reads the login name while the page object is built, so the request's user must already
        // be set at construction.
        OperatorLoginName = Context.User.Identity.Name;
    }
    /// <summary>
    /// The global date format is set only once, from the culture current before this page changes
    /// it; a session operator wins over the cookie, and a language id of 0 or a blank cookie falls
    /// back to LCID 1033.
    /// </summary>
    protected override void InitializeCulture() {

        if (LanguageHelper.GLOBAL_FORMAT_DATE_HOUR == null) LanguageHelper.InitGlobalDateTimeFormat(CultureInfo.CurrentCulture);

        if (HttpContext.Current.Session["CurrentOperator"] != null) {
            try {
                CurrentOperatorClass co = (CurrentOperatorClass)HttpContext.Current.Session["CurrentOperator"];
                // Any failure in this branch, such as a session object of another type or an
                // unknown LCID, is swallowed and the culture stays as it was.
                SetCurrentCulture(co.LanguageId == 0 ? 1033 : co.LanguageId);
            } catch { }
        } else if (Request.Cookies["LanguageId"] != null) {
            string s = Request.Cookies["LanguageId"].Value;
            if (String.IsNullOrWhiteSpace(s) || s.Equals("0")) s = "1033";
            // Unlike the session branch, the cookie branch has no catch, so a failure while
            // parsing or setting the culture leaves this method.
            SetCurrentCulture(Convert.ToInt16(s));
        }
        base.InitializeCulture();

    }
    /// <summary>
    /// Sets both thread cultures and derives the 12- and 24-hour composite format strings; when
    /// neither session nor cookie supplies a language, these strings are never set for the request.
    /// </summary>
    private void SetCurrentCulture(int lanId) {
        CultureInfo cultureInfo = System.Globalization.CultureInfo.GetCultureInfo(lanId);
        if (cultureInfo != null) {
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
            FormatStringFor12Hours = "{0:" + cultureInfo.DateTimeFormat.ShortDatePattern + " " + cultureInfo.DateTimeFormat.LongTimePattern + "}";
            // For en-US the 12-hour string is "{0:M/d/yyyy h:mm:ss tt}"; uppercasing h and
            // removing tt gives "H:mm:ss " and Trim leaves "{0:M/d/yyyy H:mm:ss}".
            FormatStringFor24Hours = "{0:" + cultureInfo.DateTimeFormat.ShortDatePattern + " " + cultureInfo.DateTimeFormat.LongTimePattern.Replace("h", "H").Replace("tt", "").Trim() + "}";
        }
    }

	/// <summary>
	/// Alert for partial postbacks, registered against the panel; the message is inserted unchanged
	/// into a single-quoted JavaScript literal.
	/// </summary>
	protected void ShowMessage(String message, UpdatePanel RefreshPanel)
	{
		String script = "<script type='text/javascript'>alert('" + message + "')</script>";
		// The key is always the empty Guid text, so a later registration of the same type and key
		// in one request counts as a duplicate.
		ScriptManager.RegisterStartupScript(RefreshPanel, RefreshPanel.GetType(), Guid.Empty.ToString(), script, false);
	}
	/// <summary>
	/// Alert for the whole page; the message is escaped so it can sit in a single-quoted JavaScript
	/// literal, e.g. It's becomes It\'s.
	/// </summary>
	protected void ShowMessage(String message)
	{
        // Adding single and double quotes escapes to character
		if (message.Contains("\""))
			message = message.Replace("\"", "\\\"");
		if (message.Contains("'"))
			message = message.Replace("'", "\\'");
        
		// Each line feed becomes a backslash followed by the line feed, a line continuation inside
		// the literal, so the script stays valid but the alert shows no line break there.
		if (message.Contains("\n"))
			message = message.Replace("\n", "\\\n");
		// Carriage returns cannot be continued the same way, so each one becomes a space.
		if (message.Contains("\r"))
			message = message.Replace("\r", " ");

		String script = "<script type='text/javascript'>alert('" + message + "');</script>";
		ScriptManager.RegisterClientScriptBlock(this.Page, GetType(), Guid.Empty.ToString(), script, false);
	}

	/// <summary>
	/// Navigates the browser after an asynchronous postback, where a server redirect would not
	/// reach the page; the url goes into a single-quoted literal as given.
	/// </summary>
	protected void RedirectFromRefreshPanel(String url, UpdatePanel refreshPanel)
	{
		String script = "<script type='text/javascript'>window.location.href='" + url + "';</script>";
		ScriptManager.RegisterStartupScript(refreshPanel, refreshPanel.GetType(), Guid.Empty.ToString(), script, false);
	}

	/// <summary>
	/// Wraps caller-supplied script in script tags and registers it as a startup script tied to the
	/// panel, with the same fixed key as ShowMessage.
	/// </summary>
	protected void RegisterClientScriptBlockInWARP(String script, UpdatePanel RefreshPanel)
	{
		String script1 = "<script type='text/javascript'>" + script + "</script>";
		ScriptManager.RegisterStartupScript(RefreshPanel, RefreshPanel.GetType(), Guid.Empty.ToString(), script1, false);
	}

	/// <summary>
	/// Matches by column Caption, which ADO.NET defaults to the column name; a null table or one
	/// with no rows gives -1 even when the column exists.
	/// </summary>
	protected int GetIndexofColumn(string pColName, DataTable dt)
	{
		if (dt == null || dt.Rows.Count < 1)
			return -1;

		int counter = 0;
		foreach (DataColumn c in dt.Columns)
		{
			if (c.Caption.Equals(pColName, StringComparison.CurrentCultureIgnoreCase))
				return counter;
			counter++;
		}
		return -1;
	}
	/// <summary>
	/// Matches the record's cells by their column header text, case ignored; a null record or one
	/// with no cells gives -1.
	/// </summary>
	protected int GetIndexofColumn(string pColName, GridRecord row)
	{
		if (row == null || row.Items.Count < 1)
			return -1;

		int counter = 0;
		foreach (GridRecordItem c in row.Items)
		{
			if (c.Column.Header.Text.Equals(pColName, StringComparison.CurrentCultureIgnoreCase))
				return counter;
			counter++;
		}
		return -1;
	}
	/// <summary>The index of the list's first item with that text (case ignored), or -1.</summary>
	protected static int GetItemIndex(ListControl list, string text)
	{
		for (int i = 0; i < list.Items.Count; i++)
			if (list.Items[i].Text.Equals(text, StringComparison.CurrentCultureIgnoreCase))
				return i;
		return -1;
	}
    

	#region Control Setting
	/// <summary>
	/// Fills one editor from the first row of the write table and sets its limits from the field
	/// metadata; the type checks run in order and the first matching branch returns.
	/// </summary>
	protected static void SetUpControls(Control control, BusinessLayerClass bc, String tableName, String column)
	{

		if (bc != null && control != null)
		{
			Type t = control.GetType();
			FieldObj fieldObj = bc.WriteData.FieldList.Item(column, tableName);
			GuiFieldObj guiFieldObj = (GuiFieldObj)bc.StaticData.GuiFieldList.Item(column, tableName);
			// A drop-down is filled only when its lookup table exists in the static data;
			// otherwise no later branch applies to it and it is left untouched.
			if (typeof(WebDropDown).IsAssignableFrom(t) && bc.StaticData.Data.Tables[guiFieldObj.LookUp] != null)
			{
				DoComboEditor(bc, tableName, column, control, guiFieldObj);
				return;
			}

			// This editor type is tested first, so a control of it gets range, spin step and
			// enabled state here but no value.
			if (typeof(AELControls.WebNumericEditor).IsAssignableFrom(t))
			{
				AELControls.WebNumericEditor webNumberEditor = (AELControls.WebNumericEditor)control;
				if (fieldObj == null)
                    return;
				webNumberEditor.MinValue = fieldObj.Min;
				webNumberEditor.MaxValue = fieldObj.Max;
				if (guiFieldObj.Increment != 0)
					webNumberEditor.SpinDelta = guiFieldObj.Increment;
				webNumberEditor.Enabled = !guiFieldObj.ReadOnly;
                return;
			}
			
			if (typeof(WebNumericEditor).IsAssignableFrom(t))
			{
				WebNumericEditor webNumberEditor = (WebNumericEditor)control;
                if (fieldObj == null)
                    return;
                webNumberEditor.MinValue = fieldObj.Min;
                webNumberEditor.MaxValue = fieldObj.Max;
                if (guiFieldObj.Increment != 0)
                    webNumberEditor.SpinDelta = guiFieldObj.Increment;
                webNumberEditor.Enabled = !guiFieldObj.ReadOnly;
                // The value is copied only when a row exists and the cell is not DBNull, so an
                // empty cell keeps the editor's current value.
                if (bc.WriteData.Data.Tables[tableName].Rows.Count > 0)
                {
                    if (bc.WriteData.Data.Tables[tableName].Rows[0][column] != DBNull.Value)
                        webNumberEditor.Value = bc.WriteData.Data.Tables[tableName].Rows[0][column];
                }
                return;
			}
            if (typeof(CheckBox).IsAssignableFrom(t))
            {
                CheckBox chkBox = (CheckBox)control;
                bool chkBoxValue = false;
                // When the cell is DBNull the field's default is written into the data row as well
                // as shown, so a later save sees the default, not DBNull.
                if (bc.WriteData.Data.Tables[tableName].Rows.Count > 0 && bc.WriteData.Data.Tables[tableName].Rows[0][column] != DBNull.Value)
                    chkBoxValue = Convert.ToBoolean(bc.WriteData.Data.Tables[tableName].Rows[0][column]);
                else if (guiFieldObj != null && bc.WriteData.Data.Tables[tableName].Rows.Count > 0)
                    if (bc.WriteData.Data.Tables[tableName].Rows[0][column] == DBNull.Value)
                        bc.WriteData.Data.Tables[tableName].Rows[0][column] = chkBoxValue = Convert.ToBoolean(guiFieldObj.DefaultVal);
                chkBox.Checked = chkBoxValue;
                return;
            }
			if (typeof(WebDatePicker).IsAssignableFrom(t))
			{
				WebDatePicker webDate = (WebDatePicker)control;
				// Reads row 0 without checking the row count, so the write table must hold a row
				// when a date picker is set up.
				webDate.Value = bc.WriteData.Data.Tables[tableName].Rows[0][column];
				return;
			}
			if (typeof(WebTextEditor).IsAssignableFrom(t))
			{
				WebTextEditor webTxt = (WebTextEditor)control;
				webTxt.Enabled = !guiFieldObj.ReadOnly;
				// Max length comes from the digit count of Max (e.g. Max 9999 gives 4), else from
				// Len, else from the DB type's limit; a non-positive type limit leaves MaxLength
				// unchanged.
				if (fieldObj.Max>0)
                    webTxt.MaxLength = fieldObj.Max.ToString().Length;
                else if(fieldObj.Len > 0)
                    webTxt.MaxLength =fieldObj.Len;
                else
                {
                    int size = MaxFieldLength(fieldObj.DBType);
                    if (size > 0)
                        webTxt.MaxLength = size;
                }
                
                if (bc.WriteData.Data.Tables[tableName].Rows.Count > 0)
                    webTxt.Text = bc.WriteData.Data.Tables[tableName].Rows[0][column].ToString();
				return;
			}
			if (typeof(TextBox).IsAssignableFrom(t))
			{
				TextBox webTxt = (TextBox)control;
				webTxt.Enabled = !guiFieldObj.ReadOnly;
				if (bc.WriteData.Data.Tables[tableName].Rows.Count > 0)
					webTxt.Text = bc.WriteData.Data.Tables[tableName].Rows[0][column].ToString();
				return;
			}
			
		}
	}

    /// <summary>
    /// Digit count allowed for integer types: Int16 32767 gives 5-1 = 4 and Int32 2147483647 gives
    /// 10-1 = 9, so every number with that many digits fits; Int64 keeps all 19; unsigned types
    /// share the signed limits; other types give -1.
    /// </summary>
    private static int MaxFieldLength(System.Data.DbType dtype)
    {
        int size = -1;
        switch (dtype)
        {
            case System.Data.DbType.Int16:
            case System.Data.DbType.UInt16:
                size = Int16.MaxValue.ToString().Length - 1;
                break;
            case System.Data.DbType.Int32:
            case System.Data.DbType.UInt32:
                size = Int32.MaxValue.ToString().Length - 1;
                break;

            case System.Data.DbType.Int64:
            case System.Data.DbType.UInt64:
                size = Int64.MaxValue.ToString().Length;
                break;
            default:
                size = -1;
                break;
        }
        return size;
    }
	
	/// <summary>
	/// Filtered variant: the drop-down list is narrowed by filterString, and unlike the overload
	/// above it has no separate numeric, date picker or plain text box branch and no Len fallback.
	/// </summary>
	protected static void SetUpControls(Control control, BusinessLayerClass bc, String tableName, String column, String filterString)
	{
		if (bc != null && control != null)
		{
			Type t = control.GetType();
			FieldObj fieldObj = bc.WriteData.FieldList.Item(column, tableName);
			GuiFieldObj guiFieldObj = (GuiFieldObj)bc.StaticData.GuiFieldList.Item(column, tableName);
			if (typeof(WebDropDown).IsAssignableFrom(t) && bc.StaticData.Data.Tables[guiFieldObj.LookUp] != null)
			{
				DoComboEditor(bc, tableName, column, control, guiFieldObj, filterString);
				return;
			}
			if (typeof(WebNumericEditor).IsAssignableFrom(t))
			{
				WebNumericEditor webNumberEditor = (WebNumericEditor)control;
                if (fieldObj == null)
                    return;
				webNumberEditor.MinValue = fieldObj.Min;
				webNumberEditor.MaxValue = fieldObj.Max;
				if (guiFieldObj.Increment != 0)
					webNumberEditor.SpinDelta = guiFieldObj.Increment;
				webNumberEditor.Enabled = !guiFieldObj.ReadOnly;
				if (bc.WriteData.Data.Tables[tableName].Rows.Count <= 0)
					return;
				// Here the cell is copied even when it is DBNull.
				webNumberEditor.Value = bc.WriteData.Data.Tables[tableName].Rows[0][column];
				return;
			}
            if (typeof(CheckBox).IsAssignableFrom(t))
            {
                CheckBox chkBox = (CheckBox)control;
                bool chkBoxValue = false;
                if (bc.WriteData.Data.Tables[tableName].Rows.Count > 0)
                    Boolean.TryParse(bc.WriteData.Data.Tables[tableName].Rows[0][column].ToString(), out chkBoxValue);
                
                chkBox.Checked = chkBoxValue;
                return;
            }
			if (typeof(WebTextEditor).IsAssignableFrom(t))
			{
				WebTextEditor webTxt = (WebTextEditor)control;
				webTxt.Enabled = !guiFieldObj.ReadOnly;
				if (fieldObj.Max>0)
					webTxt.MaxLength = fieldObj.Max.ToString().Length;
                else
                {
                    int size = MaxFieldLength(fieldObj.DBType);
                    if (size > 0)
                        webTxt.MaxLength = size;
                }
				if (bc.WriteData.Data.Tables[tableName].Rows.Count > 0)
					webTxt.Text = bc.WriteData.Data.Tables[tableName].Rows[0][column].ToString();
				return;
			}
		}
	}

    /// <summary>
    /// Binds a filtered copy of the lookup table and selects the row's value; the copy keeps the
    /// RowFilter off the shared static table, and ToTable materializes only the filtered rows.
    /// </summary>
    protected static void DoComboEditor(BusinessLayerClass bc, string tableName, string column, Control c,
    GuiFieldObj guiFieldObj, string filterString)
    {
        WebDropDown cbo = (WebDropDown)c;
        DataTable dt = bc.StaticData.Data.Tables[guiFieldObj.LookUp].Copy();
        dt.DefaultView.RowFilter = filterString;
        cbo.DataSource = dt.DefaultView.ToTable();
        cbo.TextField = "DisplayMember";
        cbo.ValueField = "ValueMember";
        cbo.DataBind();
        SetComboDefaultProperties(cbo, "DisplayMember");
        cbo.Enabled = !guiFieldObj.ReadOnly;
        // No row or a DBNull value means no selection.
        if (bc.WriteData.Data.Tables[tableName].Rows.Count == 0 || bc.WriteData.Data.Tables[tableName].Rows[0][column] == DBNull.Value)
        {
            cbo.SelectedItemIndex = -1;
            return;
        }
        if (cbo.SelectedItemIndex == -1)
        {
            DataRow row = bc.WriteData.Data.Tables[tableName].Rows[0];
            if (row[column] != DBNull.Value)
            {
                Object idValue = row[column];
                DataTable tbl = bc.StaticData.Data.Tables[guiFieldObj.LookUp];
                // The value is checked against the unfiltered lookup table with an unquoted
                // filter, e.g. "ValueMember=5", so this suits numeric keys.
                DataRow[] data = tbl.Select("ValueMember=" + idValue.ToString());
                if (data.Length > 0)
                {
                    // A value removed by the filter is in the lookup table but not among the
                    // items, so the item is null and nothing is selected.
                    DropDownItem item = cbo.Items.FindItemByValue(idValue.ToString());
                    if (item != null)
                        cbo.SelectedItemIndex = item.Index;
                }
            }
        }
    }
    
    /// <summary>
    /// Unfiltered variant of the above; Guid values are quoted in the lookup filter, while other
    /// values are inserted bare.
    /// </summary>
    protected static void DoComboEditor(BusinessLayerClass bc, string tableName, string column, Control c,
    GuiFieldObj guiFieldObj)
    {
        WebDropDown cbo = (WebDropDown)c;
        DataTable dt = bc.StaticData.Data.Tables[guiFieldObj.LookUp].Copy();
        cbo.DataSource = dt.DefaultView;
        cbo.TextField = "DisplayMember";
        cbo.ValueField = "ValueMember";
        cbo.DataBind();
        SetComboDefaultProperties(cbo, "DisplayMember");
        cbo.Enabled = !guiFieldObj.ReadOnly;
        if (bc.WriteData.Data.Tables[tableName].Rows.Count == 0 || bc.WriteData.Data.Tables[tableName].Rows[0][column] == DBNull.Value)
        {
            cbo.SelectedItemIndex = -1;
            return;
        }
        if (cbo.SelectedItemIndex == -1)
        {
            DataRow row = bc.WriteData.Data.Tables[tableName].Rows[0];
            if (row[column] != DBNull.Value)
            {
                Object idValue = row[column];
                DataTable tbl = bc.StaticData.Data.Tables[guiFieldObj.LookUp];
                DataRow[] data = idValue is Guid ? tbl.Select("ValueMember='" + idValue.ToString() + "'") : tbl.Select("ValueMember=" + idValue.ToString());
                if (data.Length > 0)
                    cbo.SelectedItemIndex = cbo.Items.FindItemByValue(data[0]["ValueMember"].ToString()).Index;
            }
        }
    }

    /// <summary>
    /// Binds a caller-supplied table instead of a static lookup; the empty check tests that table's
    /// rows, and the row value is then read from row 0 of the write table.
    /// </summary>
    protected static void DoComboEditor(BusinessLayerClass bc, DataTable disTable, string tableName, string column,
    Control c)
    {
        if (disTable == null)
            return;
        Type t = c.GetType();
        FieldObj fieldObj = bc.WriteData.FieldList.Item(column, tableName);
        GuiFieldObj guiFieldObj = (GuiFieldObj)bc.StaticData.GuiFieldList.Item(column, tableName);
        WebDropDown cbo = (WebDropDown)c;
        cbo.DataSource = disTable.DefaultView; 
        cbo.TextField = "DisplayMember";
        cbo.ValueField = "ValueMember";
        cbo.DataBind();
        SetComboDefaultProperties(cbo, "DisplayMember");
        cbo.Enabled = !guiFieldObj.ReadOnly;
        if (disTable.Rows.Count == 0 || bc.WriteData.Data.Tables[tableName].Rows[0][column] == DBNull.Value)
        {
            cbo.SelectedItemIndex = -1;
            return;
        }
        if (cbo.SelectedItemIndex == -1)
        {
            DataRow row = bc.WriteData.Data.Tables[tableName].Rows[0];
            if (row[column] != DBNull.Value)
            {
                Object idValue = row[column];
                DataTable tbl = disTable;
                // Guid and string values are quoted and other values are bare: a Guid gives
                // "ValueMember='…'", "A" gives "ValueMember='A'", and 3 gives "ValueMember=3".
                DataRow[] data = idValue is Guid ? tbl.Select("ValueMember='" + idValue.ToString() + "'") : (row[column].GetType() == typeof(string) ? tbl.Select("ValueMember='" + idValue.ToString() + "'") : tbl.Select("ValueMember=" + idValue.ToString()));
                 
                if (data.Length > 0)
                    cbo.SelectedItemIndex = cbo.Items.FindItemByValue(data[0]["ValueMember"].ToString()).Index;
            }
        }
    }
    /// <summary>
    /// Translates the table's DisplayMember column in place before binding, so the caller's table
    /// is changed; the translation always targets DisplayMember whatever displaycolumn names.
    /// </summary>
    protected static void DoComboEditor(DataTable tbl, string displaycolumn, string valuecolumn, Control c)
    {
        LanguageLoader.TranslateTable(tbl, "List", "DisplayMember");
        WebDropDown cbo = (WebDropDown)c;
        cbo.DataSource = tbl.DefaultView;
        cbo.TextField = displaycolumn;
        cbo.ValueField = valuecolumn;
        cbo.DataBind();
        SetComboDefaultProperties(cbo, displaycolumn);
    }

    /// <summary>
    /// Binds tableName and selects the write row's mainValue; when that value is not among the
    /// items, the first row of the JLookUp static table supplies the selected value and the shown
    /// text, so a value outside the list can still be displayed.
    /// </summary>
    protected static void DoComboEditor(BusinessLayerClass bc, DataTable tableName, string DisplayValue, string valuecolumn,
    string mainValue, Control c, string mainTable, string JLookUp, string TxtName)
    {
        WebDropDown cbo = (WebDropDown)c;
        GuiFieldObj guiFieldObj = (GuiFieldObj)bc.StaticData.GuiFieldList.Item(mainValue, mainTable);
        
        cbo.DataSource = tableName.DefaultView;
        cbo.TextField = DisplayValue;
        cbo.ValueField = valuecolumn;
        cbo.DataBind();
        SetComboDefaultProperties(cbo, DisplayValue);
        if (bc.WriteData.Data.Tables[mainTable].Rows.Count == 0 || bc.WriteData.Data.Tables[mainTable].Rows[0][mainValue] == DBNull.Value)
            cbo.SelectedItemIndex = -1;
        else if (cbo.SelectedItemIndex == -1)
        {
            DataRow row = bc.WriteData.Data.Tables[mainTable].Rows[0];
            if (row[mainValue] != DBNull.Value)
            {
                Object idValue = row[mainValue];
                // Unquoted filter, so valuecolumn is expected to hold numbers.
                DataRow[] data = tableName.Select(valuecolumn + "=" + idValue.ToString());
                if (data.Length > 0)
                {
                    if (cbo.Items.FindItemByValue(idValue.ToString()) != null)
                        cbo.SelectedItemIndex = cbo.Items.FindItemByValue(idValue.ToString()).Index;
                    else if (bc.StaticData.Data.Tables[JLookUp].Rows.Count > 0)
                    {
                        cbo.SelectedValue = bc.StaticData.Data.Tables[JLookUp].Rows[0][mainValue].ToString();
                        cbo.CurrentValue = bc.StaticData.Data.Tables[JLookUp].Rows[0][TxtName].ToString();
                    }
                }
                else
                    if (bc.StaticData.Data.Tables[JLookUp] != null && bc.StaticData.Data.Tables[JLookUp].Rows.Count > 0)
                    {
                        cbo.SelectedValue = bc.StaticData.Data.Tables[JLookUp].Rows[0][mainValue].ToString();
                        cbo.CurrentValue = bc.StaticData.Data.Tables[JLookUp].Rows[0][TxtName].ToString();
                    }
            }
        }
        // Applied on every path, including the early no-selection path.
        cbo.Enabled = !guiFieldObj.ReadOnly;
    }

	 
	

	/// <summary>
	/// Plain ASP.NET drop-down binding with no selection and no translation.
	/// </summary>
	protected static void DoComboEditor(DataTable tbl, string displaycolumn, string valuecolumn, System.Web.UI.WebControls.DropDownList dropDownControl)
	{
		dropDownControl.DataSource = tbl.DefaultView;
		dropDownControl.DataTextField = displaycolumn;
		dropDownControl.DataValueField = valuecolumn;
		dropDownControl.DataBind();
	}

	protected static void DoComboEditor(DataTable tbl, string displaycolumn, string valuecolumn, System.Web.UI.WebControls.DropDownList dropDownControl, int dataValue)
	{
	    int index = 0;
		dropDownControl.DataSource = tbl.DefaultView;
		dropDownControl.DataTextField = displaycolumn;
		dropDownControl.DataValueField = valuecolumn;
		dropDownControl.DataBind();
        // The index counts tbl.Rows, which matches the bound item order only when tbl.DefaultView
        // has no sort or filter; when no row matches dataValue the selection is left as bound.
        foreach (DataRow row in tbl.Rows)
        {
            if (Convert.ToInt32(row[valuecolumn]) == dataValue)
            {
                dropDownControl.SelectedIndex = index;
                break;
            }
            index++;
        }

	}

	/// <summary>
	/// Sets the sources and can delay DataBind when bIsBind is false; the container is sized to the
	/// control, and the current text is not cleared here.
	/// </summary>
	protected static void DoComboEditor(DataTable tbl, string displaycolumn, string valuecolumn, Control c, bool bIsBind)
	{
		WebDropDown cbo = (WebDropDown)c;
		cbo.DataSource = tbl.DefaultView;
		cbo.TextField = displaycolumn;
		cbo.ValueField = valuecolumn;
		if (bIsBind)
			cbo.DataBind();
        cbo.DropDownContainerHeight = cbo.Height;
        cbo.DropDownContainerWidth = cbo.Width;
	}

	/// <summary>
	/// Makes the list as wide as the control and clears the typed text, so a selection made
	/// afterwards supplies what is shown.
	/// </summary>
	private static void SetComboDefaultProperties(WebDropDown webCombo, string displaycolumn)
	{
		webCombo.DropDownContainerWidth = webCombo.Width;
		webCombo.CurrentValue = string.Empty;
	}

	protected static void DoComboEditor(DataView dv, string displaycolumn, string valuecolumn, Control c)
	{
		WebDropDown cbo = (WebDropDown)c;
		cbo.DataSource = dv;
		cbo.TextField = displaycolumn;
		cbo.ValueField = valuecolumn;
		cbo.DataBind();
		SetComboDefaultProperties(cbo, displaycolumn);
	}
	#endregion

	/// <summary>
	/// Localized confirmation text; derived pages may override it.
	/// </summary>
	public virtual String DeletePrompt()
	{
		return VelriRex.Languages.LanguageLoader.GetText("String_DeletePrompt");
	}

    public bool AddingNew
    {
        // True whenever the request has no query-string parameters, e.g. "Page.aspx" but not
        // "Page.aspx?id=…".
        get { return Request.QueryString.Count == 0; }
        set { _AddingNew = value; }
    }

	#region
	/// <summary>
	/// Only the first table is checked: null, no tables or an empty first table shows the localized
	/// no-records alert and returns false.
	/// </summary>
	protected bool IsDataExist(DataSet oSet, UpdatePanel RefreshPanel)
	{
		if (oSet == null || oSet.Tables.Count <= 0 || oSet.Tables[0].Rows.Count <= 0)
		{
			ShowMessage(LanguageLoader.GetText("PersonnelView_NoRecordsFound"), RefreshPanel);
			return false;
		}
		else
		{
			return true;
		}
	}
	protected bool IsDataExist(DataSet oSet)
	{
		if (oSet == null || oSet.Tables.Count <= 0 || oSet.Tables[0].Rows.Count <= 0)
		{
			ShowMessage(LanguageLoader.GetText("PersonnelView_NoRecordsFound"));
			return false;
		}
		else
		{
			return true;
		}
	}

	/// <summary>
	/// Loads the report DLL from the ReportLocation setting and builds the first type whose direct
	/// base type is ReportClass; null is returned when none qualifies.
	/// </summary>
	protected ReportClass PrepareReport(DataSet reportData, String sReportDllName)
	{
        Assembly reportAsm = null;  //Assembly for report dll
        String strReportPath;
        try
        {
            // Any failure here, including a missing ReportLocation key, is rethrown as
            // InvalidOperationException with the cause as its inner exception.
            strReportPath = ConfigurationManager.AppSettings["ReportLocation"].ToString();
            reportAsm = Assembly.LoadFrom(strReportPath + "\\" + sReportDllName + ".dll");
        }
        catch(Exception ex)
        {
            throw new InvalidOperationException("Report assembly could not be loaded: " + sReportDllName, ex);
        }
		ReportClass rptClass = null;

		foreach (Type t in reportAsm.GetTypes())
		{
			// Only direct subclasses qualify, because the test compares BaseType exactly.
			if (t.BaseType == typeof(ReportClass))
			{
				#region Set Common Data to reports

				rptClass = (ReportClass)Activator.CreateInstance(t);
				// Only the first table of the data set is given to the report.
				rptClass.SetDataSource(reportData.Tables[0]); //Assign DataSource to Report
				rptClass.SetParameterValue("ShowReportStructure", _bShowReportStructure);

				#endregion


				//set common report title
				if (_sreportTitle == null || _sreportTitle.Equals(""))
					break;

				// The report must contain text objects named tbReportTitleA and tbReportTitleB,
				// since both get the same title.
				TextObject txt = rptClass.ReportDefinition.ReportObjects["tbReportTitleA"] as TextObject;
				txt.Text = _sreportTitle;
				txt = rptClass.ReportDefinition.ReportObjects["tbReportTitleB"] as TextObject;
				txt.Text = _sreportTitle;
				break;
			}
		}

		return rptClass;
	}


	/// <summary>
	/// This version of function added to control showing of Report Structure.
	/// This will be needed for Time and attendance reports
	/// </summary>
	protected ReportClass PrepareReport(DataSet reportData, String sReportDllName,Boolean showRptStructure)
	{
        Assembly reportAsm = null;  //Assembly for report dll
        String strReportPath;
        try
        {
            strReportPath = ConfigurationManager.AppSettings["ReportLocation"].ToString();
            reportAsm = Assembly.LoadFrom(strReportPath + "\\" + sReportDllName + ".dll");
        }
        catch(Exception ex)
        {
            throw new InvalidOperationException("Report assembly could not be loaded: " + sReportDllName, ex);
        }
		ReportClass rptClass = null;

		foreach (Type t in reportAsm.GetTypes())
		{
			if (t.BaseType == typeof(ReportClass))
			{
				#region Set Common Data to reports

				rptClass = (ReportClass)Activator.CreateInstance(t);
				rptClass.SetDataSource(reportData.Tables[0]); //Assign DataSource to Report
				if(showRptStructure)
					rptClass.SetParameterValue("ShowReportStructure", _bShowReportStructure);

				#endregion


				//set common report title
				if (_sreportTitle == null || _sreportTitle.Equals(""))
					break;

				TextObject txt = rptClass.ReportDefinition.ReportObjects["tbReportTitleA"] as TextObject;
				txt.Text = _sreportTitle;
				txt = rptClass.ReportDefinition.ReportObjects["tbReportTitleB"] as TextObject;
				txt.Text = _sreportTitle;
				break;
			}
		}

		return rptClass;
	}
    /// <summary>
    /// This version of function added to control showing of Report Structure and report template. 
    /// This will be needed for adhoc reports
    /// </summary>
    protected ReportClass PrepareReport(DataSet reportData, String sReportDllName, String sTemplateName)
    {
        Assembly reportAsm = null;  //Assembly for report dll
        String strReportPath;
        try
        {
            strReportPath = ConfigurationManager.AppSettings["ReportLocation"].ToString();
            reportAsm = Assembly.LoadFrom(strReportPath + "\\" + sReportDllName + ".dll");
        }
        catch(Exception ex)
        {
            throw new InvalidOperationException("Report assembly could not be loaded: " + sReportDllName, ex);
        }
        ReportClass rptClass = null;

        foreach (Type t in reportAsm.GetTypes())
        {
            if (t.BaseType == typeof(ReportClass) && t.FullName.Equals(sTemplateName))
            {
                #region Set Common Data to reports

                rptClass = (ReportClass)Activator.CreateInstance(t);
                rptClass.SetDataSource(reportData.Tables[0]); //Assign DataSource to Report
                rptClass.SetParameterValue("ShowReportStructure", this._bShowReportStructure);

                #endregion


                //set common report title
                if (_sreportTitle == null || _sreportTitle.Equals(""))
                    break;

                TextObject txt = rptClass.ReportDefinition.ReportObjects["tbReportTitleA"] as TextObject;
                txt.Text = _sreportTitle;
                txt = rptClass.ReportDefinition.ReportObjects["tbReportTitleB"] as TextObject;
                txt.Text = _sreportTitle;
                break;
            }
        }

        return rptClass;
    }

    /// <summary>
    /// As above, but IsSetFullDataSet binds every table of the data set instead of only the first
    /// one.
    /// </summary>
    protected ReportClass PrepareReport(DataSet reportData, String sReportDllName, string sTemplateName, bool IsSetFullDataSet)
    {
        Assembly reportAsm = null;  //Assembly for report dll
        String strReportPath;
        try
        {
            strReportPath = ConfigurationManager.AppSettings["ReportLocation"].ToString();
            reportAsm = Assembly.LoadFrom(strReportPath + "\\" + sReportDllName + ".dll");
        }
        catch(Exception ex)
        {
            throw new InvalidOperationException("Report assembly could not be loaded: " + sReportDllName, ex);
        }
        ReportClass rptClass = null;

        foreach (Type t in reportAsm.GetTypes())
        {
            if (t.BaseType == typeof(ReportClass) && t.FullName.Equals(sTemplateName))
            {
                #region Set Common Data to reports

                rptClass = (ReportClass)Activator.CreateInstance(t);
                if (IsSetFullDataSet)
                    rptClass.SetDataSource(reportData); //Assign DataSource to Report
                else
                    rptClass.SetDataSource(reportData.Tables[0]); //Assign DataSource to Report
                rptClass.SetParameterValue("ShowReportStructure", this._bShowReportStructure);

                #endregion


                //set common report title
                if (_sreportTitle == null || _sreportTitle.Equals(""))
                    break;

                TextObject txt = rptClass.ReportDefinition.ReportObjects["tbReportTitleA"] as TextObject;
                txt.Text = _sreportTitle;
                txt = rptClass.ReportDefinition.ReportObjects["tbReportTitleB"] as TextObject;
                txt.Text = _sreportTitle;
                break;
            }
        }

        return rptClass;
    }
	
	#region ReportSection
	/// <summary>
	/// Keeps the document in session under a unique key, "ReportDocument" plus a new Guid, and
	/// opens ReportViewer.aspx with that key as the Name parameter in a new window.
	/// </summary>
	protected void ReportViewerShow(ReportDocument rptClass)
	{
		Guid sessionKey = Guid.NewGuid();
		string rptName = "ReportDocument" + sessionKey.ToString();
		Session[rptName] = rptClass;
		// sparams is the window.open argument list: url, an empty window name and the features
		// string.
		string sparams = "'ReportViewer.aspx?Name=" + rptName + "','','menubar=no,toolbar=no,resizable =yes '";
		WindowOpen(sparams);
	}
	protected void ReportViewerShow(ReportDocument rptClass,UpdatePanel RefreshPanel)
	{
		Guid sessionKey = Guid.NewGuid();
		string rptName = "ReportDocument" + sessionKey.ToString();
		Session[rptName] = rptClass;
		string sparams = "'ReportViewer.aspx?Name=" + rptName + "','','menubar=no,toolbar=no,resizable =yes '";
		WindowOpen(sparams, RefreshPanel);
	}

	/// <summary>
	/// Colors only objects whose exact type is TextObject or FieldObject, so subclasses are
	/// skipped.
	/// </summary>
	protected void SetColor(ref ReportDocument rptClass, int nSectionNo, Color oColor)
	{
		foreach (ReportObject rptObj in rptClass.ReportDefinition.Sections[nSectionNo].ReportObjects)
		{
			// A failure on one object is swallowed so the rest of the section is still colored.
			try
			{
				#region TextObject
				if (rptObj.GetType() == typeof(TextObject))
					(rptObj as TextObject).Color = oColor;
				#endregion
				#region FieldObject
				else if (rptObj.GetType() == typeof(FieldObject))
					(rptObj as FieldObject).Color  = oColor;
				#endregion

			}
			catch
			{
			}
		}
	}
	/// <summary>
	/// Colors section nSectionNos[i] with oColors[i]; an invalid section number throws, while a
	/// missing color is caught inside the per-object try and skipped.
	/// </summary>
	protected void SetColor(ref ReportDocument rptClass, int[] nSectionNos, Color[] oColors)
	{
		for (int i = 0; i < nSectionNos.Length; i++)
			foreach (ReportObject rptObj in rptClass.ReportDefinition.Sections[nSectionNos[i]].ReportObjects)
			{
				try
				{
					#region TextObject
					if (rptObj.GetType() == typeof(TextObject))
						(rptObj as TextObject).Color = oColors[i];
					#endregion
					#region FieldObject
					else if (rptObj.GetType() == typeof(FieldObject))
						(rptObj as FieldObject).Color = oColors[i];
					#endregion

				}
				catch
				{
				}
			}
	}
	#endregion

	protected void WindowOpen(string sparams)
	{
		string myjs = "window.open(" + sparams + ");";
		// Registered through ClientScript under the fixed key "ReportViewer", so in one request
		// only the first window.open with this type is kept.
		ClientScript.RegisterClientScriptBlock(this.GetType(), "ReportViewer", myjs, true);
	}

	/// <summary>
	/// For partial postbacks the script goes into the panel's content as a literal, so it is sent
	/// when the panel renders.
	/// </summary>
	protected void WindowOpen(string message,UpdatePanel RefreshPanel)
	{
		Literal l = new Literal();
		l.Text = "<script type='text/javascript'>window.open(" + message + ")</script>";
		RefreshPanel.ContentTemplateContainer.Controls.Add(l);
	}

    /// <summary>
    /// Applies SetTimeFormat to each row; a null or empty table does nothing.
    /// </summary>
    public void DoSetTimeFormat(DataTable dt, int nTimeFormat, int nClientUTCOffset)
	{
		if (dt == null || dt.Rows.Count <= 0)
			return;
		foreach (DataRow dr in dt.Rows)
		{
			SetTimeFormat(dr, nTimeFormat, nClientUTCOffset);
		}
	}


    /// <summary>
    /// Writes UTCTime into "Last Edit": format 0 copies it, 1 adds the client offset in minutes
    /// (e.g. -300 turns 14:00 into 09:00), and any other value leaves "Last Edit" unchanged.
    /// </summary>
    public void SetTimeFormat(DataRow dr, int nTimeFormat, int nClientUTCOffset)
    {
        DateTime DB = Convert.ToDateTime(dr["UTCTime"]);
        switch (nTimeFormat)
        {
            case 0:
                {
                    dr["Last Edit"] = DB;
                    break;
                }
            case 1:
                {
                    dr["Last Edit"] = DB.AddMinutes(nClientUTCOffset);
                    break;
                }
        }
    }

    /// <summary>
    /// Each row supplies its own offset from its UTCOffSet column, which is passed on to the case 2
    /// branch below.
    /// </summary>
    protected virtual 
    void DoSetTimeFormat(DataTable dt, int nTimeFormat, string lastEditColName)
    {
        if (dt == null || dt.Rows.Count <= 0)
            return;
        foreach (DataRow dr in dt.Rows)
        {
            int operatorOffset = MiscUtils.CheckIntNull("UTCOffSet", dr);
            SetTimeFormat(dr, lastEditColName, nTimeFormat, operatorOffset);
        }
    }
    
    protected virtual
    void SetTimeFormat(DataRow dr, string lastEditColName, int nTimeFormat, int nClientUTCOffset)
    {
        // The cell's text is parsed with the invariant culture and the result is written back as
        // text, so the column must accept strings.
        DateTime DB = Convert.ToDateTime(dr[lastEditColName].ToString(), CultureInfo.InvariantCulture);
        switch (nTimeFormat)
        {
            case 0: // As UTC, convert to Local
                {
                    DB = DB.AddMinutes(MiscUtils.GetUTCOffset);
                    dr[lastEditColName] = String.Format(Is24HourTimeFormat ? FormatStringFor24Hours : FormatStringFor12Hours, DB);
                    break;
                }
            // Case 2 shifts by the row's offset in minutes, while case 0 shifts by the
            // process-wide MiscUtils.GetUTCOffset.
            case 2:
                {
                    DB = DB.AddMinutes(nClientUTCOffset);
                    dr[lastEditColName] = String.Format(Is24HourTimeFormat ? FormatStringFor24Hours : FormatStringFor12Hours, DB);
                    break;
                }
            // Values other than 0, 1 and 2 leave the cell unchanged; these numbers match
            // GetTimeFormatTypes, where 1 means As UTC and 0 means As Local Time.
            case 1: // When not to change
                {
                    dr[lastEditColName] = String.Format(Is24HourTimeFormat ? FormatStringFor24Hours : FormatStringFor12Hours, DB);
                    break;
                }
        }
    }
    /// <summary>
    /// False by default, which selects the 12-hour format string.
    /// </summary>
    protected Boolean Is24HourTimeFormat { get; set; }

	#region Gridcontrol
	/// <summary>
	/// Hides the grid column behind each cell of the record, so the whole column is hidden, not
	/// just this record's cells.
	/// </summary>
	public void HideAllColumns(GridRecord rec)
	{
		for (int iq = 0; iq < rec.Items.Count; iq++)
			rec.Items[iq].Column.Hidden = true;
	}

    /// <summary>
    /// Page index that KeepGridPageIndex saves to and restores from session.
    /// </summary>
    public int PageIndex { get; set; }
    public int PageSize { get; set; }
    public string Sort { get; set; }

    protected void SetDropDownField(WebDropDown wdd)
    {
        wdd.TextField = "DisplayMember";
        wdd.ValueField = "ValueMember";
    }
    /// <summary>
    /// Starts at the first page and shows eight items per page.
    /// </summary>
    protected void SetDropDownPagingSetting(WebDropDown wdd) {
        wdd.CurrentPage=0;
        wdd.PageSize = 8;
        wdd.EnablePaging = true;
    
}

    protected String FormatStringFor12Hours { get; set; }
    protected String FormatStringFor24Hours { get; set; }
	#endregion
	#endregion
	#region  Get Lookup Tables

	/// <summary>
	/// Runs the named query without parameters and returns its first table, or null when there is
	/// no data.
	/// </summary>
	protected DataTable GetTableZero(string pTableName)
	{
		DataTable table = null;

		DataSet ds = ClientData.GetResultSet(pTableName, null);

		if (MiscUtils.GotData(ds))
			table = ds.Tables[0];

		return table;
	}

	/// <summary>
	/// Same as above with one Int32 parameter, named by pParam.
	/// </summary>
	protected DataTable GetTableZero(string pTableName, string pParam, int pVal)
	{
		DataTable table = null;
		QueryParamList pQPL = new QueryParamList();
		pQPL.AddParam(pParam, DbType.Int32, pVal);

		DataSet ds = ClientData.GetResultSet(pTableName, pQPL);

		if (MiscUtils.GotData(ds))
			table = ds.Tables[0];

		return table;

	}
	/// <summary>
	/// Builds the two choices of the time-format drop-down, with values 1 for As UTC and 0 for As
	/// Local Time, matching the cases of SetTimeFormat.
	/// </summary>
	protected DataTable GetTimeFormatTypes()
	{
		DataTable table = new DataTable();
		table.Columns.Add("DisplayMember");
		table.Columns.Add("ValueMember", typeof(Int32));

		DataRow row = table.NewRow();
		row["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("String_AsUTC");
		row["ValueMember"] = 1;
		table.Rows.Add(row);

		row = table.NewRow();
		row["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("String_AsLocalTime");
		row["ValueMember"] = 0;
		table.Rows.Add(row);

		return table;
	}
	#endregion
	/// <summary>The level of an object that is restricted for the operator (read only), as GetRestrictionLevel's callers set it.</summary>
	public const int SecurityExceptionLevel = 99;
	/// <summary>
	/// One of the two ways SetDefaultAdminChecked recognizes the partition that is always ticked.
	/// </summary>
	protected static Guid AdminPartitionId = Guid.Parse("3DC78C7B-C9CE-4485-A835-63D577F623E6");
	/// <summary>
	/// Returns -1 without an operator in session, 0 when the screen has no permission row, else the
	/// SecurityLevel of the first row for the screen.
	/// </summary>
	protected static int GetSecurityLevel(string screenName)
	{
		CurrentOperatorClass opClass = HttpContext.Current.Session["CurrentOperator"] as CurrentOperatorClass;
		if (opClass != null)
		{
			DataSet operatorScreenPermissions = new DataSet();

			//It is possible that return operator screen permissions from cache
			if (HttpContext.Current.Session["OperatorScreenPermissions"] == null)
			{
				// Loaded once for the operator's role and kept in session, so later permission
				// changes are not seen until that session entry is removed.
				operatorScreenPermissions = ToolbarHelper.GetOperatorScreenPermissions(opClass.RoleId);
				HttpContext.Current.Session["OperatorScreenPermissions"] = operatorScreenPermissions;
			}
			else
				operatorScreenPermissions = (DataSet)HttpContext.Current.Session["OperatorScreenPermissions"];

			// The screen name is placed in a quoted filter expression as given.
			DataRow[] rows = operatorScreenPermissions.Tables[0].Select("ScreenName = '" + screenName + "'");
			if (rows != null && rows.Length > 0)
				return MiscUtils.CheckIntNull("SecurityLevel", rows[0]);

			return 0;
		}
		return -1;
	}

	/// <summary>
	/// The screen's level, as above; 99 (read only) when the object is restricted for the operator.
	/// </summary>
	protected static int GetSecurityLevel(string screenName, string caObjectId, int screenDeviceType)
	{
		// The restriction query runs only for a non-empty object id, and a positive level replaces
		// whatever the screen level was, even -1.
		int securityLevel = GetSecurityLevel(screenName);
		if (!string.IsNullOrEmpty(caObjectId) && GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
			securityLevel = SecurityExceptionLevel;
		return securityLevel;
	}

	protected bool IsMappingEnabled
	{
		// Asks the data layer on each read; nothing is cached here.
		get { return ClientData.UseFacilityMaps(); }
	}
	protected DataSet FacilityMapDS { get; set; }

	/// <summary>
	/// Renders the facility map as a fixed-size div whose background comes from GetImage.ashx with
	/// the same type, panel and device, plus an optional marker image; the div id map_image is what
	/// ApplySubPrivLevel later looks for.
	/// </summary>
	protected void ShowFacilityMapImageWithDevice(int type, int panel, int device, HtmlControl map_cell_image)
	{
		FacilityMap fm = new FacilityMap(type, panel, device);
		// The fetched data set is also kept in FacilityMapDS for the page's later use.
		DataSet ds = FacilityMapDS = fm.GetFacilityMap();
		 System.Web.UI.HtmlControls.HtmlGenericControl img = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
			
		img.ID = "map_image";
        

		if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
		{
			Byte[] image = (byte[])ds.Tables[0].Rows[0]["MapImage"];
			// The image bytes are decoded only to get the width and height for scaling; the stream
			// and image are disposed at once, and the browser loads the picture through the
			// handler.
			using (MemoryStream mstream = new MemoryStream(image))
			using (System.Drawing.Image flImage = System.Drawing.Image.FromStream(mstream))
				fm.CalculateImageLocationAndScale(flImage.Width, flImage.Height);

			img.Attributes.Add("class", "map-image");
			string rImgUrl = ResolveClientUrl("~/GetImage.ashx");
			img.Style.Add("background-image", "url(" + rImgUrl + "?type=" + type + "&&panel=" + panel + "&&device=" + device + ");");
			img.Style.Add("width", FacilityMap.MAP_IMAGE_WIDTH + FacilityMap.CSS_PIXELS);
			img.Style.Add("height", FacilityMap.MAP_IMAGE_HEIGHT + FacilityMap.CSS_PIXELS);

			MapPoint point = fm.MapPoint;
			if (point != null)
			{
				
				System.Web.UI.HtmlControls.HtmlGenericControl pointImage = new System.Web.UI.HtmlControls.HtmlGenericControl("img");
				pointImage.ID = "map_point";
				string pointImgUrl = ResolveClientUrl("~/images/led_yellow.png");
				pointImage.Attributes.Add("src", pointImgUrl);
				pointImage.Attributes.Add("class", "map-point");
				pointImage.Attributes.Add("title", point.Description);
             
				// Runs after CalculateImageLocationAndScale above.
				Point pointLoc = fm.GetPointerLocationOnMapView();
				pointImage.Style.Add("top", pointLoc.Y.ToString() + FacilityMap.CSS_PIXELS);
				pointImage.Style.Add("left", pointLoc.X.ToString() + FacilityMap.CSS_PIXELS);
				img.Controls.Add(pointImage);
			}
		}
		else
			img.InnerHtml = LanguageLoader.GetText("ReadOnlyMapViewWithDetails_NoFacilityMapConfigured");

		map_cell_image.Controls.Add(img);
	}

	/// <summary>
	/// Runs a test query on the chosen server; on failure the localized cannot-connect alert is
	/// shown and false is returned.
	/// </summary>
	protected bool isAlternativeServerOK(string alternativeServer, UpdatePanel RefreshPanel) {

        bool returnVal = true;
        string message = string.Empty;
        if (!ClientData.TestQuery(alternativeServer, ref message)) {
            ShowMessage(LanguageLoader.GetText("String_Report") + " " + LanguageLoader.GetText("String_CannotConnectAlternativeDB") + " "+LanguageLoader.GetText("String_SelectDifferentAlternativeDatasource"), RefreshPanel);
            returnVal = false;
        }

        return returnVal;
    }

    /// <summary>
    /// Tests each distinct archive server other than the live one, e.g. rows A, A, Live, B test A
    /// then B; the first failure shows one alert and stops. A null list passes.
    /// </summary>
    protected bool isArchivedServerOK(DataTable dtArchiveDatabaseList, UpdatePanel RefreshPanel)
    {

        bool returnVal = true;
        if (dtArchiveDatabaseList != null)
        {

            string liveServer = string.Empty;
            string liveDatabase = string.Empty;
            ClientData.GetLiveConfigDBSettings(ref liveServer, ref liveDatabase);
            var archiveServerList = dtArchiveDatabaseList.Select("ServerName <> '" + liveServer + @"'").Select(x => x.Field<string>("ServerName")).Distinct();

            foreach (var server in archiveServerList)
            {
                string message = string.Empty;
                if (!ClientData.TestQuery(server, ref message))
                {
                    ShowMessage(LanguageLoader.GetText("String_Report") + " " + LanguageLoader.GetText("String_findout_archive_server"), RefreshPanel);
                    returnVal = false;
                    break;
                }
            }
        }

        return returnVal;
    }
	
	/// <summary>
	/// Shows the badge photo from GetBadgingPhoto.ashx in a div with the map's size and id, so
	/// ApplySubPrivLevel applies to it as well.
	/// </summary>
	protected void ShowBadgingImage(long badgeNo, int facilityNo, HtmlControl baddging_image)
	{
		System.Web.UI.HtmlControls.HtmlGenericControl photo = new System.Web.UI.HtmlControls.HtmlGenericControl("div");

		photo.ID = "map_image";
		photo.Attributes.Add("class", "map-image");
		string rImgUrl = ResolveClientUrl("~/GetBadgingPhoto.ashx");
		photo.Style.Add("background-image",
			"url(" + rImgUrl + "?badgeNo=" + badgeNo + "&&facNo=" + facilityNo + ");");
		photo.Style.Add("width", FacilityMap.MAP_IMAGE_WIDTH + FacilityMap.CSS_PIXELS);
		photo.Style.Add("height", FacilityMap.MAP_IMAGE_HEIGHT + FacilityMap.CSS_PIXELS);
    
		baddging_image.Controls.Add(photo);
	}

    #region For Category Counters
	private DataTable CategoryCounters(int pPnlNo)
	{
		return GetTableZero("categorycounterlookup", "PnlNo", pPnlNo);
	}

	/// <summary>
	/// Ignores its argument and builds the sixteen default categories with values 1 to 16; only the
	/// sixteenth gets the extra 2Man text.
	/// </summary>
	private DataTable ResetCategories(DataTable dt)
	{
		dt = new DataTable("categorycounterlookup");

		DataColumn dc = new DataColumn();
		dc.DataType = Type.GetType("System.Int32");
		dc.ColumnName = "ValueMember";
		dt.Columns.Add(dc);

		dc = new DataColumn();
		dc.DataType = Type.GetType("System.String");
		dc.ColumnName = "DisplayMember";
		dt.Columns.Add(dc);

		string DispMem = null;
		for (int i = 1; i <= 16; i++)
		{
			DataRow dr = dt.NewRow();
			dr["ValueMember"] = i;
			DispMem = LanguageLoader.GetText("String_Category") + i.ToString();
			if (i == 16)
				DispMem = DispMem + " " + LanguageLoader.GetText("String_2Man");
			dr["DisplayMember"] = DispMem;
			dt.Rows.Add(dr);
		}

		return dt;
	}

	private DataTable ThreatLevelCategories
	{
		get { return GetTableZero("threatlevelcategories"); }
	}

	/// <summary>
	/// Labels the chkCategory1 to chkCategory16 boxes of the group box, then disables and relabels
	/// those used for threat levels; this pass runs second so its label wins.
	/// </summary>
	protected virtual void DisplayCatCounterDescriptions(int pnlRef, WebGroupBox gboCategoryCounters)
	{
		//get the current category counter settings for the given panel....
		DataTable dtTemp = CategoryCounters(pnlRef);

		//if the return dataset is null, then display defaults else display the data found
		if (dtTemp == null)
			dtTemp = ResetCategories(dtTemp);

		//display the data found...   
		if (dtTemp != null && dtTemp.Rows.Count > 0)
		{
			int catNum;

			//loop thru       
			foreach (DataRow dr in dtTemp.Rows)
			{
				catNum = MiscUtils.CheckIntNull("ValueMember", dr);

				var chk = gboCategoryCounters.FindControl("chkCategory" + catNum.ToString()) as CheckBox;

				if (chk != null)
					chk.Text = MiscUtils.CheckNull("DisplayMember", dr);
			}
		}

		dtTemp = ThreatLevelCategories;

		if (dtTemp != null && dtTemp.Rows.Count > 0)
		{
			int catNum;

			//loop thru       
			foreach (DataRow dr in dtTemp.Rows)
			{
				catNum = MiscUtils.CheckIntNull("CatNumber", dr);

				var chk = gboCategoryCounters.FindControl("chkCategory" + catNum.ToString()) as CheckBox;

				if (chk != null)
				{
					chk.Enabled = false;
					chk.Text = LanguageLoader.GetText("ReaderView_UsedForThreatLevel");
				}
			}
		}
	}
    #endregion


    #region Control Security

    /// <summary>
    /// This method sets the core control html security if any
    /// </summary>
    protected void SetSecurityToHtmlControl(FieldSecurityLevel fieldSecurityLevel, HtmlGenericControl map_image)
    {
        // Hidden adds display:none and ReadOnly adds a readonly entry to the style attribute; any
        // other level leaves the control unchanged.
        switch (fieldSecurityLevel)
        {
            case FieldSecurityLevel.Hidden:
                map_image.Style.Add("display", "none");
                break;
            case FieldSecurityLevel.ReadOnly:
                map_image.Style.Add("readonly", "readonly");
                break;
            default:
                break;
        }
    }
    #endregion
	/// <summary>
	/// Lists the partitions assigned to the operator for the table and device type, with display
	/// names set by the language helper; null when there is no data.
	/// </summary>
	protected DataTable GetPartitionsList(string tableName, int deviceType)
	{
		DataSet ds = new DataSet();

		QueryParamList pQPL = new QueryParamList();
		pQPL.AddParam("TableName", DbType.String, tableName);
		pQPL.AddParam("DeviceType", DbType.Int32, deviceType);
		pQPL.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);

		ds = ClientData.GetResultSet("OperatorAssignPartition", pQPL);

		if (MiscUtils.GotData(ds))
		{
			DataTable dt = ds.Tables[0];
			LanguageHelper.SetLookupDisplayMember(ref dt, "PartitionID", "PartitionName", "0");
			return dt;
		}

		return null;
	}

	/// <summary>
	/// Converts schedule dates to UTC when changeMade is true and to local time otherwise, but only
	/// when the first table is SchedEvent or scheduledchangegrid; calling it twice in the same
	/// direction converts twice.
	/// </summary>
	protected void ConvertScheActExpUTC(DataSet ds, bool changeMade)
    {
        if (ds.Tables[0].TableName == "SchedEvent" && MiscUtils.GotData(ds, "SchedEvent"))
        {
            if (ds.Tables["SchedEvent"].Columns.IndexOf("StartDate") > -1)
            {
                // SchedEvent dates are overwritten in place; DBNull cells are skipped.
                foreach (DataRow dr in ds.Tables["SchedEvent"].Rows)
                    if (dr["StartDate"] != DBNull.Value)
                        dr["StartDate"] = changeMade ? Convert.ToDateTime(dr["StartDate"]).ToUniversalTime() : Convert.ToDateTime(dr["StartDate"]).ToLocalTime();
            }
            if (ds.Tables["SchedEvent"].Columns.IndexOf("EndDate") > -1)
            {
                foreach (DataRow dr in ds.Tables["SchedEvent"].Rows)
                    if (dr["EndDate"] != DBNull.Value)
                        dr["EndDate"] = changeMade ? Convert.ToDateTime(dr["EndDate"]).ToUniversalTime() : Convert.ToDateTime(dr["EndDate"]).ToLocalTime();
            }
        }

        if (ds.Tables[0].TableName == "scheduledchangegrid" && MiscUtils.GotData(ds, "scheduledchangegrid"))
        {
            // For the grid table the results go into added StartDateModify and EndDateModify
            // columns, so the original Start Date and End Date values stay as they were.
            if (!ds.Tables["scheduledchangegrid"].Columns.Contains("StartDateModify"))
                ds.Tables["scheduledchangegrid"].Columns.Add(new DataColumn("StartDateModify", typeof(DateTime)));

            if (ds.Tables["scheduledchangegrid"].Columns.IndexOf("Start Date") > -1)
            {
                foreach (DataRow dr in ds.Tables["scheduledchangegrid"].Rows)
                    if (dr["Start Date"] != DBNull.Value)
                    {
                        DateTime dbTime = Convert.ToDateTime(dr["Start Date"]);
                        dr["StartDateModify"] = changeMade ? dbTime.ToUniversalTime() : dbTime.ToLocalTime();
                    }
            }

            if (!ds.Tables["scheduledchangegrid"].Columns.Contains("EndDateModify"))
                ds.Tables["scheduledchangegrid"].Columns.Add(new DataColumn("EndDateModify", typeof(DateTime)));

            if (ds.Tables["scheduledchangegrid"].Columns.IndexOf("End Date") > -1)
            {
                foreach (DataRow dr in ds.Tables["scheduledchangegrid"].Rows)
                    if (dr["End Date"] != DBNull.Value)
                    {
                        DateTime dbTime = Convert.ToDateTime(dr["End Date"]);
                        dr["EndDateModify"] = changeMade ? dbTime.ToUniversalTime() : dbTime.ToLocalTime();
                    }
            }
        }
    }

	/// <summary>
	/// Passes an empty person id, so the object id is used to find the ticked partitions.
	/// </summary>
	protected void LoadPartitionts(Control pCboPartition, int screenDeviceType, Guid currentObjectId)
	{
		LoadPartitionts(pCboPartition, Guid.Empty, screenDeviceType, currentObjectId);
	}

	/// <summary>
	/// Binds the partitions the operator may use, ticks those assigned to the object, and loads
	/// their restrictions. Any error ends loading, leaving what was done so far; an error of the
	/// partition lookup or one thrown is shown to the operator.
	/// </summary>
	protected void LoadPartitionts(Control pCboPartition, Guid pCurrentPersonID, int screenDeviceType, Guid currentObjectId)
	{
		string errString = null;
		try
		{

			DataSet ds = new DataSet();
			DataSet ds1 = new DataSet();

			QueryParamList pQPL = new QueryParamList();
			pQPL.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
			pQPL.AddParam("DeviceType", DbType.Int32, screenDeviceType);

			//if logged in user is admin then he can not be restricted load all and select
			if (ClientData.CurrentOperator.RoleId == Guid.Parse("82B19834-4EF0-405B-9AD1-23860AAF4139"))
				ds = ClientData.GetResultSet("GetGlobalAdminPartitionLookup", pQPL, ref errString);
			else
				ds = ClientData.GetResultSet("assignedPartitionLookup", pQPL, ref errString);

			if (MiscUtils.GotTable(ds))
			{
				// This overload also translates the DisplayMember column of the result.
				DoComboEditor(ds.Tables[0], "DisplayMember", "ValueMember", pCboPartition);

				// Added to the same parameter list after the first query, so both following
				// queries get it; a non-empty person id takes precedence over the object id.
				pQPL.AddParam("caObjectID", DbType.String, pCurrentPersonID == Guid.Empty ? currentObjectId.ToString() : pCurrentPersonID.ToString());

				ds1 = ClientData.GetResultSet("assignedPartitionForDeviceLookup", pQPL);

				// The cast yields null for any other control type, and the resulting exception
				// ends loading through the catch.
				WebDropDown pCboPartition1 = pCboPartition as WebDropDown;

				DropDownItem ddl;
				if (MiscUtils.GotTable(ds1))
				{
					LoadedCheckedPartitionIds.Clear();
					foreach (DataRow dr in ds1.Tables[0].Rows)
					{
						ddl = pCboPartition1.Items.FindItemByValue(dr["ValueMember"].ToString());
						if (ddl != null)
						{
							LoadedCheckedPartitionIds.Add(new Guid(ddl.Value.ToString()));
							ddl.Selected = true;
						}
					}
				}
				//Load the RolePartition list
				DataSet dsLoadedCheckedPartitionList = ClientData.GetResultSet("getAssignedPartitionsByOperator", pQPL);

				if (MiscUtils.GotData(dsLoadedCheckedPartitionList))
				{
					LoadedCheckedPartitionList.Clear();
					RolePartition rolePartition = null;

					foreach (DataRow dr in dsLoadedCheckedPartitionList.Tables[0].Rows)
					{
						// Every returned partition is recorded with its restriction, ticked or
						// not, for the private GetRestrictionLevel.
						Guid partitionId = Guid.Parse(MiscUtils.CheckNull("PartitionID", dr));

						Guid tempGuid = LoadedCheckedPartitionIds.Where(w => w.Equals(partitionId)).FirstOrDefault();

						rolePartition = new RolePartition()
						{
							PartitionId = partitionId,
							Restriction = MiscUtils.CheckIntNull("Restriction", dr)
						};
						LoadedCheckedPartitionList.Add(rolePartition);
					}
				}

				// Runs last, so the admin item ends up ticked and disabled whatever the lookups
				// returned.
				SetDefaultAdminChecked(pCboPartition1);
			}
		}
		catch (Exception ex)
		{
			errString = ex.Message;
		}
		if (!string.IsNullOrEmpty(errString))
			ShowMessage(errString);
	}

	/// <summary>
	/// Queries the operator's partitions for the object and returns 0 when there are none or any
	/// has restriction 0, else the highest restriction; e.g. {1, 2} gives 2 and {0, 2} gives 0.
	/// </summary>
	public static int GetRestrictionLevel(int screenDeviceType, string caObjectID)
	{
		List<RolePartition> partitionList = new List<RolePartition>();
		int restrictionlevel = 0;

		QueryParamList pQPL = new QueryParamList();
		pQPL.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
		pQPL.AddParam("DeviceType", DbType.Int32, screenDeviceType);
		pQPL.AddParam("caObjectID", DbType.String, caObjectID);
		DataSet dsLoadedCheckedPartitionList = ClientData.GetResultSet("getAssignedPartitionsByOperator", pQPL);

		if (MiscUtils.GotData(dsLoadedCheckedPartitionList))
		{
			
			RolePartition rolePartition = null;

			foreach (DataRow dr in dsLoadedCheckedPartitionList.Tables[0].Rows)
			{
				Guid partitionId = Guid.Parse(MiscUtils.CheckNull("PartitionID", dr));

				rolePartition = new RolePartition()
				{
					PartitionId = partitionId,
					Restriction = MiscUtils.CheckIntNull("Restriction", dr)
				};
				partitionList.Add(rolePartition);
			}

			if (partitionList != null && partitionList.Count > 0)
			{
				if (partitionList.Where(w => w.Restriction.Equals(0)).FirstOrDefault() == null)
					restrictionlevel = partitionList.Max(w => w.Restriction);
			}
			
		}
		return restrictionlevel;
	}

	/// <summary>
	/// Collects the Guid values of all selected items; an empty selection gives an empty list, and
	/// any failure, such as a value that is not a Guid, returns the ids gathered so far.
	/// </summary>
	protected List<Guid> GetCheckedPartitionIDs(WebDropDown pCboPartition)
	{
		List<Guid> selectedGuids = new List<Guid>();

		try
		{
			if (pCboPartition.SelectedItems.Count > 0)
			{
				foreach (DropDownItem chk in pCboPartition.Items)
				{
					if (chk.Selected)
						selectedGuids.Add(new Guid(chk.Value.ToString()));
				}
			}
		}
		catch
		{
		}

		return selectedGuids;
	}

	/// <summary>
	/// Finds the item by its display text or the admin partition id. The item is ticked and disabled so it cannot be
	/// unticked.
	/// </summary>
	private static void SetDefaultAdminChecked(WebDropDown pCboPartition)
	{
		try
		{
			foreach (DropDownItem chk in pCboPartition.Items)
			{
				// Stops at the first match; exceptions are ignored so a failure here never stops
				// partition loading.
				if (chk.Text == "Admin Partition" || string.Equals(Convert.ToString(chk.Value), AdminPartitionId.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					chk.Selected = true;
					chk.Disabled = true;
					break;
				}
			}
		}
		catch
		{ }
	}

	/// <summary>
	/// Same rule as the static overload, applied to the list LoadPartitionts filled in this
	/// request; before that it returns 0.
	/// </summary>
	private int GetRestrictionLevel()
	{
		int restrictionlevel = 0;

		if (LoadedCheckedPartitionList != null && LoadedCheckedPartitionList.Count > 0)
		{
			if (LoadedCheckedPartitionList.Where(w => w.Restriction.Equals(0)).FirstOrDefault() == null)
				restrictionlevel = LoadedCheckedPartitionList.Max(w => w.Restriction);
		}
		return restrictionlevel;
	}

	/// <summary>
	/// Applies the combined restriction to the map_image child created by
	/// ShowFacilityMapImageWithDevice or ShowBadgingImage; the level is cast directly to
	/// FieldSecurityLevel, and 0 or a missing child changes nothing.
	/// </summary>
	public void ApplySubPrivLevel(HtmlControl map_cell_image)
	{
		int restriction = GetRestrictionLevel();

		if (restriction > 0)
		{
			HtmlGenericControl img = map_cell_image.FindControl("map_image") as HtmlGenericControl;

			if (img != null)
			{
				FieldSecurityLevel fieldSecurityLevel = (FieldSecurityLevel)restriction;
				SetSecurityToHtmlControl(fieldSecurityLevel, img);
			}
		}
	}
	

	#region keep gridpageIndex after scheduled change proceessor & facilitymap

	/// <summary>
	/// This method keep the gridview page index if the user selects various items in a view during ISM session
	/// </summary>
	protected void KeepGridPageIndex(WebDataGrid grid, string gridSessionName)
	{
		// While the IU flag is not true the current PageIndex is saved; once IU is true and a
		// saved index exists, it is put back on the grid and IU is reset, so the restore happens
		// once. E.g. page 3 is saved, then a request with IU true shows page 3.
		if (Session["IU"] == null || Session["IU"] != null && !Convert.ToBoolean(Session["IU"]))
			Session[gridSessionName] = PageIndex;
		if (Session["IU"] != null && Session[gridSessionName] != null && Convert.ToBoolean(Session["IU"]))
		{
			PageIndex = grid.Behaviors.Paging.PageIndex = Convert.ToInt32(Session[gridSessionName]);
			Session["IU"] = false;
		}
	}
	#endregion

	/// <summary>
	/// Loads system settings before workstation settings.
	/// </summary>
	protected void LoadWorkstationSystemSettings()
	{
		ClientData.LoadSystemSettings();
		ClientData.LoadWorkstationSettings();
	}

	protected bool HasConfiguredSoftwareElevCtrl()
	{
		return UtilityData.HasConfiguredSoftwareElevCtrl();
	}

	#region CONTROLS SECURITY LEVEL
	/// <summary>
	/// Sets each listed control from the screen's ObjectLabel rows: 0 enables, 1 disables and 2
	/// hides; other levels, unlisted labels, a returned message or no data leave controls as they
	/// are, and any exception stops the pass where it was.
	/// </summary>
	protected void ApplyControlsPriv(Dictionary<String, List<WebControl>> dicObjectList, string screenName)
	{
		try
		{
			//clear the security level cache first to make sure that updated settings are returned every time
			ClientData.RemoveSecurityLevelCache(screenName);


			String msg = string.Empty;
			DataSet ds = ClientData.GetSecurityLevel(screenName, ref msg);

			if (string.IsNullOrEmpty(msg))
			{
				if (MiscUtils.GotData(ds))//means security tables are configured
				{
					foreach (KeyValuePair<String, List<WebControl>> pair in dicObjectList)
					{
						foreach (WebControl control in pair.Value)
						{
							// The row is looked up again for every control of the key, giving the
							// same first row each time.
							DataRow[] dr = ds.Tables[0].Select("ObjectLabel = '" + pair.Key + "'");
							if (dr != null && dr.Length > 0)
							{
								int securityLevel = MiscUtils.CheckIntNull("SecurityLevel", dr[0]);
								// 'not in use' security level is treated as editable
								if (securityLevel.Equals(-1))
									securityLevel = 0;

								if (securityLevel == 0) //can edit
									control.Enabled = true;
								else if (securityLevel == 1) //readonly- enabled will be false
									control.Enabled = false;
								else if (securityLevel == 2)
									control.Visible = false;
							}
						}
					}
				}
			}
		}
		catch (Exception)
		{

		}
	}
	#endregion

    #region EasyBuilder

    /// <summary>
    /// Re-parses the cell as en-US text and rewrites it as a report date-time string in 12- or
    /// 24-hour form; an empty cell is skipped and a parse failure leaves the cell unchanged.
    /// </summary>
    protected void FormatDateTimeExt(DataRow dr, string column)
    {
        try
        {
            if (!string.IsNullOrEmpty(dr[column].ToString()))
            {
                //display date time sorted and formated as client text
                CultureInfo provider = new CultureInfo("en-US", false);
                dr[column] = DateTime.Parse(dr[column].ToString(), provider).ToString(Is24HourTimeFormat ? VelriRex.Languages.LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND : VelriRex.Languages.LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);
            }
        }
        catch (Exception ex)
        {

        }
    }


    /// <summary>
    /// Returns only the time part in report format, or an empty string when the cell is empty or
    /// cannot be parsed as en-US text.
    /// </summary>
    protected string FormatTimeExt(DataRow dr, string column)
    {
        string dateToDisplayAs = string.Empty;
        try
        {
            CultureInfo provider = new CultureInfo("en-US", false);
            DateTime dtTemp = DateTime.Parse(dr[column].ToString(), provider);
            dateToDisplayAs = dtTemp.ToString(Is24HourTimeFormat ? VelriRex.Languages.LanguageHelper.GLOBAL_REPORT_FORMAT_24_HOUR_MINUTE_SECOND : VelriRex.Languages.LanguageHelper.GLOBAL_REPORT_FORMAT_12_HOUR_MINUTE_SECOND);
        }
        catch (Exception ex)
        {

        }
        return dateToDisplayAs;
    }
    #endregion

}
