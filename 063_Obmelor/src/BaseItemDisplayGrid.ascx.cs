/*
 * Wraps a WebDataGrid in a user control that binds, pages and formats records for a host page.
 * Page_Init looks up the custom pager inside the grid's bottom paging template and hooks it so its
 * page changes move the grid. When the grid raises custom data binding, the host's handler runs
 * first, and then the control hands the grid DataSet and TotalRowCount. The host must therefore
 * set those values in that handler or before binding. After binding, the pager is rebuilt from the
 * grid's paging state, and the per-row helpers hide columns, equalize widths and format date and
 * boolean cells.
 */
using System;
using System.Collections.Generic;
using ASP;
using System.Linq;
using Infragistics.Web.UI.GridControls;
using VelriRex.Logging;
using System.Web.UI;
using System.Web.UI.WebControls;
using VelriRex.Web.UI.Infrastructure;
using System.Web;

public partial class Configuration_UserControl_BaseItemDisplayGrid : System.Web.UI.UserControl
{

    /// <summary>
    /// Default key column name. It is applied to the grid both in custom binding and when
    /// DataSource is set, so a change through DataKeyField takes effect at the next of those.
    /// </summary>
    private string _DataKeyField = "caObjectID";
    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
    private Controls_CustomerPagerControl pagerControl;
    
    //Custom event signature.
    public event DataBindingEventHandler CustomDataBinding;

    public event InitializeRowEventHandler InitializeRow;

    protected void Page_Init( object sender, EventArgs e )
    {
        // The pager is found by ID inside the paging template. If it is missing or of another
        // type, the cast yields null and page changes are never wired.
        pagerControl = grdConfiguration.Behaviors.Paging.PagerTemplateContainerBottom.FindControl("CustomerPager") as Controls_CustomerPagerControl;

        if( pagerControl != null )
            pagerControl.PageChanged += new EventHandler<PageChangedEventArgs>( currentPageControl_PageChanged );
    }

    private void currentPageControl_PageChanged( object sender, PageChangedEventArgs e )
    {
        // Only moves the grid to the reported page. The pager's own list and current page are
        // refreshed afterwards in grdConfiguration_DataBound.
        grdConfiguration.Behaviors.Paging.PageIndex = e.PageNumber;
    }

    protected void Page_Load( object sender, EventArgs e )
    {
        // Gives the grid an empty list on every load, so it has a source to bind even when none
        // has been set.
        grdConfiguration.DataSource = new System.Collections.Generic.List<object>();
    }

    //Grid events
    protected void grdConfiguration_CustomDataBinding( object sender, DataBindingEventArgs e )
    {
        //Call custom event handler if from outer page
        if( CustomDataBinding != null )
            CustomDataBinding( sender, e );

        //Reset the vertical scroll, so the grid start displaying records from the first one.
        grdConfiguration.ScrollTop = 0;

        //Clear the grid selection.
        grdConfiguration.Behaviors.Selection.SelectedRows.Clear();

        // Cancelling makes the grid use the source and total given here instead of selecting data
        // itself. The host's handler above is the place to set DataSet and TotalRowCount so that
        // they are current.
        e.Cancel = true;
        e.DataSource = DataSet;
        e.SelectArguments.TotalRowCount = TotalRowCount;
        grdConfiguration.DataKeyFields = _DataKeyField;
    }
    
    /// <summary>
    /// Forwards each row to the host, whose handler receives the row record that helpers such as
    /// HideColumn or MakeEqualSizeColumun take.
    /// </summary>
    protected void grdConfiguration_InitializeRow( object sender, RowEventArgs e )
    {
        if( InitializeRow != null )
            InitializeRow( sender, e );
    }

    protected void grdConfiguration_DataBound( object sender, EventArgs e )
    {
        if( pagerControl != null )
        {
            // Both values are read after binding. For example, 100 total rows at a PageSize of 20
            // give the pager 5 pages.
            pagerControl.SetupPageList( grdConfiguration.Behaviors.Paging.PageCount );
            pagerControl.SetCurrentPageNumber( grdConfiguration.Behaviors.Paging.PageIndex ) ;
        }
    }
    
    /// <summary>
    /// Passed to the grid as the total row count during custom binding, so page counts can exceed
    /// the rows actually held in DataSet.
    /// </summary>
    public int TotalRowCount { get; set; }

    private object _dataset1;
    public object DataSet
    {
        get
        {
            // An unset DataSet yields a new plain object rather than null.
            if( _dataset1 == null )
                return new object();
            return _dataset1;
        }
        set { _dataset1 = value; }
    }

    private void setPatern()
    {
    }

    public string DataKeyField
    {
        get { return _DataKeyField; }
        set { _DataKeyField = value; }
    }
    public Unit Height
    {
        get { return grdConfiguration.Height; }
        set { grdConfiguration.Height = value; }
    }

    private int _PageSize;
    public int PageSize
    {
        get { return _PageSize; }
        set
        {
            _PageSize = value;
            // Pushed straight into the grid's paging behavior. The backing field only serves the
            // getter.
            grdConfiguration.Behaviors.Paging.PageSize = _PageSize;
        }
    }

    public bool EnabledPaging
    {
        set { grdConfiguration.Behaviors.Paging.Enabled = value; }
    }

    public WebDataGrid ConfigGrid
    {
        get { return grdConfiguration; }
    }
    public string ClientSideEvent
    {
        set { grdConfiguration.Behaviors.Selection.SelectionClientEvents.RowSelectionChanged = value; }
    }
    public string ClientEventsInitialize
    {
        set { grdConfiguration.ClientEvents.Initialize = value; }
    }
    public string ClientSideEvent_DoubleClick
    {
        set { grdConfiguration.ClientEvents.DoubleClick = value; }
    }

    private object _dsGrid;
    public object DataSource
    {
        get { return _dsGrid; }
        set
        {
            _dsGrid = value;
            // A null value is stored, but it is not passed on, so the grid keeps its previous
            // source and key fields.
            if(_dsGrid!=null)
            {
                grdConfiguration.DataSource = _dsGrid;
                grdConfiguration.DataKeyFields = _DataKeyField;
            }
        }
    }

    public int RowCount
    {
        get { return grdConfiguration.Rows.Count; }
    }
    public void DataBind()
    {
        grdConfiguration.DataBind();
    }

    public GridRecord SelectedRow
    {
        get
        {
            // Returns only the first selected row, or null when nothing is selected.
            if( grdConfiguration.Behaviors.Selection.SelectedRows != null && grdConfiguration.Behaviors.Selection.SelectedRows.Count>0)
                return grdConfiguration.Behaviors.Selection.SelectedRows[0];
            else
                return null;
        }
    }

    public void HideColumn( string pColName )
    {
    }

    public void HideColumn( string pColName, GridRecord rec )
    {
        // Header text must match exactly, including case. Every matching column is hidden, not
        // just the first one.
        if( rec.Items.Count > 0 )
        {
            for( int i = 0 ; i < rec.Items.Count ; i++ )
            {
                if( rec.Items[ i ].Column.Header.Text.Equals( pColName ) )
                {
                    rec.Items[ i ].Column.Hidden = true;
                }
            }
        }
    }

    public void HideAllColumns( GridRecord rec )
    {
        // Each cell hides its column, so the column is hidden for every row of the grid.
        for( int i = 0 ; i < rec.Items.Count ; i++ )
        {
            rec.Items[ i ].Column.Hidden = true;
        }
    }

    public void HideAllColumns()
    {
    }

    public void MakeEqualSizeColumun( GridRecord rec )
    {
        setPatern();
        int colNum = 0;
        foreach( GridRecordItem recItem in rec.Items )
        {

            if( !recItem.Column.Hidden )
                colNum += 1;
        }

        if( colNum == 0 )
            return;

        // With exactly one visible column, widths are left unchanged but dates are still
        // formatted. With none, the method returns before any formatting is done.
        if( colNum > 1 )
        {

            Unit totalWidth = grdConfiguration.Width;
        
            // For example, a grid 900 wide with 4 visible columns gives 225 per column. A grid
            // 1000 wide with 3 visible columns gives Math.Round(333.3) = 333, so the columns can
            // fall short of the grid width by the rounding.
            double cellWidth = Math.Round( totalWidth.Value / colNum );

            foreach( GridRecordItem recItem in rec.Items )
            {
                if( !recItem.Column.Hidden )
                    recItem.Column.Width = new Unit( cellWidth, grdConfiguration.Width.Type );
            }
        }
        SetDateTimeFormat( rec );
    }

    public void MakeEqualSizeColumun()
    {
    }
    private void SetDateTimeFormat( GridRecord rec )
    {
        if( rec.Items.Count > 0 )
        {
            try
            {
                string formatDate = VelriRex.Languages.LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
                GridRecordItem dateRecItem = null;
                // The keys are tried in this order, and only the first one found is formatted.
                if( rec.Items.FindItemByKey( "LastEdit" ) != null )
                    dateRecItem = ( GridRecordItem )rec.Items.FindItemByKey( "LastEdit" );
                else if( rec.Items.FindItemByKey( "Last Edit" ) != null )
                    dateRecItem = ( GridRecordItem )rec.Items.FindItemByKey( "Last Edit" );
                else if( rec.Items.FindItemByKey( "LastModified" ) != null )
                    dateRecItem = ( GridRecordItem )rec.Items.FindItemByKey( "LastModified" );
                else if( rec.Items.FindItemByKey( "LastUpdated" ) != null )
                    dateRecItem = ( GridRecordItem )rec.Items.FindItemByKey( "LastUpdated" );

                if( dateRecItem != null )
                {
                    // Text is checked, but Value is parsed. If parsing throws, the catch below
                    // logs the message, and the 170-pixel width is then not applied.
                    if( !string.IsNullOrEmpty( dateRecItem.Text ) )
                        dateRecItem.Text = DateTime.Parse( dateRecItem.Value.ToString() ).ToString( formatDate );

                    dateRecItem.Column.Width = Unit.Pixel( 170 );
                }
            }
            catch( Exception ex )
            {
                ILog logger = Logger.GetLogger( "CardAccess.Web.UI" );
                if( logger != null ) logger.ErrorFormat( "- BaseItemDisplayGrid - SetDateTimeFormat {0}", ex.Message );
            }
        }
        // Runs even after a logged date failure. Any cell whose value is a Boolean gives its
        // column the PagerCenter CSS class.
        foreach( GridRecordItem recItem in rec.Items )
        {
            if( recItem.Value != null && recItem.Value.GetType() == typeof( System.Boolean ) ) 
                recItem.Column.CssClass = "PagerCenter";
        }
    }

    public string EmptyRowTemplateMsg { get; set; }

}
