/*
 * Shows two Infragistics grids, live events and pending alerts, each bound through its
 * CustomDataBinding handler from an EventsController query and reshaped row by row in
 * InitializeRow. Binding reads the selected time format from cboTimeFormat and passes it to
 * DoSetTimeFormat for the date columns; that combo is filled and set to index 1 only on the first
 * load. For events, FormatedResultSet first adds an aAckOpr column holding a readable acknowledge
 * status, resolved against the operator table. InitializeRow hides every column, reveals up to
 * eight by key in a fixed order with fixed headers, and formats the date cells. The refresh button
 * rebinds both grids.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.LayoutControls;
using VelriRex.Languages;

public partial class View_EventsPendingAlerts : BasePage
{
    #region Constructor
    /// <summary>
    /// A new controller is created on each binding. FormatedResultSet reads the operators from it,
    /// so it must be set before that call.
    /// </summary>
    private EventsController _controller;

    #endregion
    #region Page Event Handler
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", this.cboTimeFormat);
            // This is set only on the first load, so postbacks keep the user's choice. Both
            // binding methods parse its value as an int.
            this.cboTimeFormat.SelectedItemIndex = 1;
        }
        ((Label)Page.Master.FindControl("pageName")).Text = LanguageLoader.GetText("String_EventsPendingAlerts") + "";

        Master.ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Grid.ico");
        EventsGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
        PendingAlertsGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }

    protected void btnRefreshEvents_Click(object sender, EventArgs e)
    {
        this.EventsGrid.DataBind();
        this.PendingAlertsGrid.DataBind();
    }
    #endregion
    #region Protected Event Handler
    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, DropDownSelectionChangedEventArgs e)
    {
    }

    protected void Timer1_Tick(object sender, EventArgs e)
    {
    }

    protected void EventsGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        // All columns start hidden, so only the keys passed to initializeGrid are shown.
        // MakeEqualSizeColumun runs before SetDateTimeFormat, so the 170-pixel width of the date
        // columns is the last width this handler sets.
        EventsGrid.HideAllColumns(e.Row);
        initializeGrid(e.Row, "Class", "Description", "Name", "EDate", "AckTStamp", "aAckOpr", "Priority", "");
        EventsGrid.MakeEqualSizeColumun(e.Row);
        SetDateTimeFormat(e.Row, "EDate");
        SetDateTimeFormat(e.Row, "AckTStamp");
    }


    protected void EventsGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        this.SetLiveEventsDataBindings();
    }


    protected void PendingAlertsGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        PendingAlertsGrid.HideAllColumns(e.Row);
        // Pending alerts map their a-prefixed columns into the class, description, location, date
        // and priority slots.
        initializeGrid(e.Row, "aClass", "aDescription", "aName", "aEDate", "", "", "aPriority", "");
        PendingAlertsGrid.MakeEqualSizeColumun(e.Row);
        SetDateTimeFormat(e.Row, "aEDate");
    }

    protected void PendingAlertsGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        this.SetLivePendingAlertsDataBindings();
    }
    #endregion
    #region Private Method

    /// <summary>
    /// Each parameter is a column key for one fixed slot, and the slot decides the header text and
    /// the VisibleIndex. For example, column2 gets the Location header and index 2 whatever its key
    /// is. A key with no item in the row is skipped, so that column stays hidden.
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7)
    {
        GridRecordItem giTemp = (GridRecordItem)gr.Items.FindItemByKey(column0);
        if (giTemp != null)
        {
            giTemp.Column.Hidden = false;
            giTemp.Column.Header.Text = LanguageLoader.GetText("String_Class");
            giTemp.Column.VisibleIndex = 0;
        }
        giTemp = (GridRecordItem)gr.Items.FindItemByKey(column1);
        if (giTemp != null)
        {
            giTemp.Column.Hidden = false;
            giTemp.Column.Header.Text = LanguageLoader.GetText("String_Description");
            giTemp.Column.VisibleIndex = 1;
        }
        giTemp = (GridRecordItem)gr.Items.FindItemByKey(column2);
        if (giTemp != null)
        {
            giTemp.Column.Hidden = false;
            giTemp.Column.Header.Text = LanguageLoader.GetText("String_Location");
            giTemp.Column.VisibleIndex = 2;
        }
        giTemp = (GridRecordItem)gr.Items.FindItemByKey(column3);
        if (giTemp != null)
        {
            giTemp.Column.Hidden = false;
            giTemp.Column.Header.Text = LanguageLoader.GetText("String_PanelDateTime");
            giTemp.Column.VisibleIndex = 3;
        }
        giTemp = (GridRecordItem)gr.Items.FindItemByKey(column4);
        if (giTemp != null)
        {
            giTemp.Column.Hidden = false;
            giTemp.Column.Header.Text = LanguageLoader.GetText("String_AcknowledgedAt");
            giTemp.Column.VisibleIndex = 4;
        }
        giTemp = (GridRecordItem)gr.Items.FindItemByKey(column5);
        if (giTemp != null)
        {
            giTemp.Column.Hidden = false;
            giTemp.Column.Header.Text = LanguageLoader.GetText("String_Operator");
            giTemp.Column.VisibleIndex = 5;
        }
        giTemp = (GridRecordItem)gr.Items.FindItemByKey(column6);
        if (giTemp != null)
        {
            giTemp.Column.Hidden = false;
            giTemp.Column.Header.Text = LanguageLoader.GetText("String_Priority");
            giTemp.Column.VisibleIndex = 6;
        }
        giTemp = (GridRecordItem)gr.Items.FindItemByKey(column7);
        if (giTemp != null)
        {
            giTemp.Column.Hidden = false;
            giTemp.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit");
            giTemp.Column.VisibleIndex = 7;
        }

    }

    private void SetLiveEventsDataBindings()
    {

        DataView dv = null;
        _controller = new EventsController();
        DataSet dsRecords = _controller.GetLiveEventsData();
        // This must run after _controller is set above, because it reads the operator table from
        // it. It also adds aAckOpr before the grid sees the data.
        FormatedResultSet(dsRecords);
        DoSetTimeFormat(dsRecords.Tables[0], int.Parse(this.cboTimeFormat.SelectedValue), "EDate");
        DoSetTimeFormat(dsRecords.Tables[0], int.Parse(this.cboTimeFormat.SelectedValue), "AckTStamp");


        dv = new DataView(dsRecords.Tables[0]);

        // An empty result binds a new empty DataTable instead of the view. TotalRowCount is the
        // row count either way, so it is 0 in that case.
        if (dsRecords.Tables[0].Rows.Count > 0)
        {
            this.EventsGrid.DataSet = dv;
        }
        else
        {
            this.EventsGrid.DataSet = new DataTable();
        }
        this.EventsGrid.TotalRowCount = dsRecords.Tables[0].Rows.Count;
    }

    private void SetLivePendingAlertsDataBindings()
    {

        _controller = new EventsController();
        DataSet dsRecords = _controller.GetLivePendingAlertsData();
        DoSetTimeFormat(dsRecords.Tables[0], int.Parse(this.cboTimeFormat.SelectedValue), "aEDate");
        // Unlike the events grid, this table is bound directly and gets no aAckOpr column. The
        // label shows the same row count, for example "Pending Alerts : 3".
        if (dsRecords.Tables[0].Rows.Count > 0)
        {
            this.PendingAlertsGrid.DataSet = dsRecords.Tables[0];
        }
        else
        {
            this.PendingAlertsGrid.DataSet = new DataTable();
        }
        this.PendingAlertsGrid.TotalRowCount = dsRecords.Tables[0].Rows.Count;
        this.lblPendingAlerts.Text = "Pending Alerts : " + dsRecords.Tables[0].Rows.Count.ToString();
    }
    private void FormatedResultSet(DataSet ds)
    {
        // aAckOpr is added only when the query did not return it, so the Add never meets a
        // duplicate column.
        if (!ds.Tables[0].Columns.Contains("aAckOpr"))
        {
            DataColumn col = new DataColumn("aAckOpr", typeof(string));
            ds.Tables[0].Columns.Add(col);
        }
        DataTable Operatortable = _controller.GetAllOperators;

        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            string aAckOpr = string.Empty;
            // Only the low four bits of Arch select the text. For example, Arch 18 gives 18 & 15 =
            // 2 and the auto-acknowledged text, while Arch 20 gives 4. Arch must parse as an int,
            // or int.Parse throws.
            switch (int.Parse(dr["Arch"].ToString()) & 15)
            {
                case 2:
                    aAckOpr = LanguageLoader.GetText("String_AutoAcked");
                    break;

                case 4:
                    // In this case AckOpr is parsed with no empty check, so a value that is not a
                    // GUID throws FormatException.
                    aAckOpr = LanguageLoader.GetText("String_UnAckedBy") + " " + GetLocalOperatorName(new Guid(dr["AckOpr"].ToString()), Operatortable);
                    break;

                default:
                    // An empty AckOpr leaves the cell empty; any other value is parsed as a GUID
                    // and resolved to an operator name.
                    aAckOpr = string.IsNullOrEmpty(dr["AckOpr"].ToString()) ? string.Empty : GetLocalOperatorName(new Guid(dr["AckOpr"].ToString()), Operatortable);
                    break;
            }
            dr["aAckOpr"] = aAckOpr;
        }
    }

    private string GetLocalOperatorName(Guid operatorid, DataTable tblOperators)
    {
        if (tblOperators != null)
        {
            // Rows are matched on OperatorID with a string filter, and the second column of the
            // first match is returned. A missing table or no match gives the Unseen text.
            DataRow[] dr = tblOperators.Select("OperatorID='" + operatorid + "'");
            if (dr != null && dr.Length > 0)
            {
                for (int i = 0; i < dr.Length; i++)
                {
                    return dr[i][1].ToString();
                }
            }
        }
        return LanguageLoader.GetText("String_Unseen");
    }

    private void SetDateTimeFormat(GridRecord rec, string columnName)
    {
        if (rec.Items.Count > 0)
        {
            // hh with tt is a 12-hour clock, so 14:05:09 shows as 02:05:09 PM. The cell value is
            // parsed with DateTime.Parse under the current culture, and only cells with non-empty
            // text are rewritten.
            string format = "dd/MM/yyyy hh:mm:ss tt";
            GridRecordItem gri = null;
            if (rec.Items.FindItemByKey(columnName) != null)
            {
                gri = rec.Items.FindItemByKey(columnName);
            }
            if (gri != null)
            {
                if (!String.IsNullOrEmpty(gri.Text))
                {
                    gri.Text = DateTime.Parse(gri.Value.ToString()).ToString(format);
                }
                gri.Column.Width = Unit.Pixel(170);  //for date time column wider
            }

        }
    }
    #endregion
}
