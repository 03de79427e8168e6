/*
 * Shows two live grids on one page, recent events and pending alerts, both loaded from an
 * EventsController when the grids ask for data through their CustomDataBinding handlers. Page_Load
 * fills the time-format combo on the first request only, then sets the page title and empty-row
 * messages on every request. Each grid's InitializeRow handler hides every column, reveals and
 * relabels a fixed set by key, and reformats date cells. The refresh button rebinds both grids.
 * Each binding method replaces the shared _controller, and FormatedResultSet reads operators
 * through it.
 */
using System;
using System.Data;
using Infragistics.Web.UI.GridControls;
using Languages = VelriRex.Languages;


public partial class View_EventsPendingAlerts : BasePage
{
    /// <summary>
    /// Replaced with a new instance on every binding; FormatedResultSet uses it, so it only works
    /// after SetLiveEventsDataBindings has assigned it.
    /// </summary>
    private EventsController _controller;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The combo is filled only on the first request so the user's choice survives postbacks;
        // item 1 is the default, and its SelectedValue is later parsed as an int.
        if (!IsPostBack)
        {
            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", cboTimeFormat);
            cboTimeFormat.SelectedItemIndex = 1;
        }

        // The as-cast gives null if the master has no Label with this ID, and the next line would
        // then throw.
        System.Web.UI.WebControls.Label pageName = this.Page.Master.FindControl("pageName") as System.Web.UI.WebControls.Label;
        pageName.Text = Languages.LanguageLoader.GetText("String_EventsPendingAlerts");
        ((MasterPage)this.Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Grid.ico");

        EventsGrid.EmptyRowTemplateMsg = VelriRex.Languages.LanguageLoader.GetText("Mapping_SearchResult");
        PendingAlertsGrid.EmptyRowTemplateMsg = VelriRex.Languages.LanguageLoader.GetText("Mapping_SearchResult");

    }

    protected void btnRefreshEvents_Click(object sender, EventArgs e)
    {
        EventsGrid.DataBind();
        PendingAlertsGrid.DataBind();
    }

    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
    }

    protected void Timer1_Tick(object sender, EventArgs e)
    {
    }

    #region Events Grid
    protected void EventsGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        // Hiding everything first means only the keys passed to initializeGrid end up visible.
        EventsGrid.HideAllColumns(e.Row);
        // Arguments are by position: the first key gets VisibleIndex 0 and the Class header, the
        // seventh gets index 6 and Priority; the last slot gets an empty key here.
        initializeGrid(e.Row, "Class", "Description", "Name", "EDate", "AckTStamp", "aAckOpr", "Priority", "");

        // Runs before SetDateTimeFormat, which then overrides the width of the two date columns to
        // 170 pixels.
        EventsGrid.MakeEqualSizeColumun(e.Row);

        SetDateTimeFormat(e.Row, "EDate");
        SetDateTimeFormat(e.Row, "AckTStamp");
    }

    // Event handler for the on custom data binding event.
    protected void EventsGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        SetLiveEventsDataBindings();
    }
    #endregion

    #region Pending Alerts Grid
    protected void PendingAlertsGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        PendingAlertsGrid.HideAllColumns(e.Row);
        // This grid's source uses "a"-prefixed column names; the acknowledged-at, operator and
        // last-edit slots get empty keys.
        initializeGrid(e.Row, "aClass", "aDescription", "aName", "aEDate", "", "", "aPriority", "");
        PendingAlertsGrid.MakeEqualSizeColumun(e.Row);
        SetDateTimeFormat(e.Row, "aEDate");

    }

    protected void PendingAlertsGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        SetLivePendingAlertsDataBindings();
    }
    #endregion
    
    #region Methods

    /// <summary>
    /// itialize the gridview
    /// </summary>
    private void initializeGrid(GridRecord gr, String column0, String column1, String column2, String column3, String column4, String column5, String column6, String column7)
    {
        //Class
        GridRecordItem item = gr.Items.FindItemByKey(column0);
        // Each of the eight blocks follows the same pattern: look up the key for its slot, and if
        // the row has it, show the column, set a localized header and use the slot number as
        // VisibleIndex; a key the row lacks is skipped.
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Class");
            item.Column.VisibleIndex = 0;
        }

        //Description
        item = gr.Items.FindItemByKey(column1);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Description");
            item.Column.VisibleIndex = 1;
        }

        //Location
        item = gr.Items.FindItemByKey(column2);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Location");
            item.Column.VisibleIndex = 2;
        }

        //PanelDatetime
        item = gr.Items.FindItemByKey(column3);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_PanelDateTime");
            item.Column.VisibleIndex = 3;
        }

        //AckedAt
        item = gr.Items.FindItemByKey(column4);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_AcknowledgedAt");
            item.Column.VisibleIndex = 4;
        }

        //Operator
        item = gr.Items.FindItemByKey(column5);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Operator");
            item.Column.VisibleIndex = 5;
        }

        //Priority
        item = gr.Items.FindItemByKey(column6);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Priority");
            item.Column.VisibleIndex = 6;
        }


        //Updated At
        item = gr.Items.FindItemByKey(column7);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Last_Edit");
            item.Column.VisibleIndex = 7;
        }
    }

    #region Live Events
    private void SetLiveEventsDataBindings()
    {
        DataView liveEventData = null; //DataView

        _controller = new EventsController();
        DataSet CLEdataSet = _controller.GetLiveEventsData();

        // Must run before binding because it adds and fills the aAckOpr column that the events
        // grid shows as Operator.
        FormatedResultSet(CLEdataSet);
        // int.Parse throws if the combo's selected value isn't numeric.
        DoSetTimeFormat(CLEdataSet.Tables[0], int.Parse(cboTimeFormat.SelectedValue), "EDate");
        DoSetTimeFormat(CLEdataSet.Tables[0], int.Parse(cboTimeFormat.SelectedValue), "AckTStamp");

        liveEventData = new DataView(CLEdataSet.Tables[0]);
        // With no rows, the grid gets a new empty DataTable instead of the empty view.
        if (CLEdataSet.Tables[0].Rows.Count > 0)
            EventsGrid.DataSet = liveEventData;
        else
            EventsGrid.DataSet = new DataTable();

        // The count comes from the source table, matching what was bound.
        EventsGrid.TotalRowCount = CLEdataSet.Tables[0].Rows.Count;
    }
    #endregion 
    #region Pending Alerts
    private void SetLivePendingAlertsDataBindings()
    {
        _controller = new EventsController();
        DataSet CLPdataSet = _controller.GetLivePendingAlertsData();            

        // Only aEDate is passed here; this table has no acknowledgement columns to format.
        DoSetTimeFormat(CLPdataSet.Tables[0], int.Parse(cboTimeFormat.SelectedValue), "aEDate");

        if (CLPdataSet.Tables[0].Rows.Count > 0)
            PendingAlertsGrid.DataSet = CLPdataSet.Tables[0];
        else
            PendingAlertsGrid.DataSet = new DataTable();

        PendingAlertsGrid.TotalRowCount = CLPdataSet.Tables[0].Rows.Count;

        // Updated on every binding, so the label tracks the latest fetch.
        lblPendingAlerts.Text = "Pending Alerts : " + CLPdataSet.Tables[0].Rows.Count.ToString();
    }
    #endregion

    #region General methods
    /// <summary>
    /// adding additional column
    /// </summary>
    /// <param name="ds"></param>
    /// <returns></returns>
    private void FormatedResultSet(DataSet ds)
    {
        //编辑DB中获取到的数据结构
        if (!ds.Tables[0].Columns.Contains("aAckOpr"))
        {
            // Added only when missing, so a table that already has aAckOpr is not given a
            // duplicate column, which would throw.
            DataColumn aAckOpr = new DataColumn("aAckOpr", typeof(System.String));
            ds.Tables[0].Columns.Add(aAckOpr);
        }

        // May be null; GetLocalOperatorName then returns the fallback text.
        DataTable operatorDT = _controller.GetAllOperators;
        foreach (DataRow eventRow in ds.Tables[0].Rows)
        {
            String operators = string.Empty; ;

            //arch
            switch ((int.Parse(eventRow["Arch"].ToString())) & 0x000F)
            {
                // The switch reads the low four bits of Arch, e.g. 0x34 (52) & 0x0F = 4 takes the
                // un-acked branch, while 0x23 (35) gives 3 and falls into the default branch with
                // every other value; Arch must parse as an int.
                case 2:
                    operators = VelriRex.Languages.LanguageLoader.GetText("String_AutoAcked");
                    break;
                case 4:
                    // AckOpr must hold GUID text here, or new Guid throws.
                    operators = VelriRex.Languages.LanguageLoader.GetText("String_UnAckedBy") + " " + GetLocalOperatorName(new Guid(eventRow["AckOpr"].ToString()), operatorDT);
                    break;
                case 3:
                default:
                    // An empty AckOpr leaves the operator text empty; any other value must be GUID
                    // text.
                    if (!String.IsNullOrEmpty(eventRow["AckOpr"].ToString()))
                        operators = GetLocalOperatorName(new Guid(eventRow["AckOpr"].ToString()), operatorDT);
                    break;
            }

            // Every row is written, with an empty string when no branch produced a name.
            eventRow["aAckOpr"] = operators;
        }
    }

    private string GetLocalOperatorName(Guid operatorid, DataTable tblOperators)
    {
        if (tblOperators != null)
        {
            // The filter compares OperatorID with the Guid's default hyphenated text form.
            DataRow[] folders = tblOperators.Select("OperatorID='" + operatorid + "'");
            if (folders != null && folders.Length > 0)
            {
                // The loop returns on its first pass, so the result is column 1 of the first
                // matching row.
                for (int i = 0; i < folders.Length; i++)
                    return folders[i][1].ToString();
            }
        }

        // A null table or no matching row gives this localized fallback.
        return VelriRex.Languages.LanguageLoader.GetText("String_Unseen");
    }

    private void SetDateTimeFormat(GridRecord rec, String columnName)
    {
        // Rows with no items are left untouched.
        if (rec.Items.Count > 0)
        {
            String dateFormat = "dd/MM/yyyy hh:mm:ss tt";
            GridRecordItem item = null;

            if (rec.Items.FindItemByKey(columnName) != null)
                item = rec.Items.FindItemByKey(columnName);

            if (item != null)
            {
                // Empty cells stay empty; otherwise the raw value is reparsed with DateTime.Parse
                // and rendered day-first on a 12-hour clock, so hour 14 shows as 02 with PM. Text
                // that isn't a date throws.
                if(!String.IsNullOrEmpty(item.Text))
                    item.Text = DateTime.Parse(item.Value.ToString()).ToString(dateFormat);

                // The fixed width applies even when the cell text is empty.
                item.Column.Width = System.Web.UI.WebControls.Unit.Pixel(170);
            }
        }
    }
    #endregion 
    #endregion   
}
