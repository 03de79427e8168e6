/*
 * Wraps an Infragistics WebDataGrid so a host can drive it through custom data binding and a
 * custom pager. At Init the pager in the grid's bottom pager template is found, and its page
 * changes are written to the grid's page index. When the grid binds, the host's CustomDataBinding
 * handler runs first, and then the grid is given DataSet, TotalRowCount and the key field. After
 * binding, the pager receives the grid's page count and current index. Per-record helpers hide
 * columns, split the grid width among visible columns and format a last-edit date column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using VelriRex.Paging;
using VelriRex.WebApp.UI;

public class Configuration_UserControl_BaseItemDisplayGrid : System.Web.UI.UserControl
{
	#region Member Variables
	protected System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
	protected Infragistics.Web.UI.GridControls.WebDataGrid grdConfiguration;
	private Controls_CustomerPagerControl pagerControl;
	private object _dataset1;
	private int _PageSize;
	/// <summary>
	/// Backing store for DataSource. It is separate from _dataset1, so assigning one does not
	/// change the other.
	/// </summary>
	private object _dsGrid;
	#endregion

	#region Constructors

	public Configuration_UserControl_BaseItemDisplayGrid()
	{

	}
	#endregion

	#region Event Handlers
	protected void Page_Init(object sender, EventArgs e)
	{
		// This runs at Init so the PageChanged handler is attached before postback events are
		// raised. If the template holds no control with this ID and type, pagerControl stays null
		// and every pager step below is skipped.
		pagerControl = grdConfiguration.Behaviors.Paging.PagerTemplateContainerBottom.FindControl("CustomerPager") as Controls_CustomerPagerControl;
		if (pagerControl != null)
		{
			pagerControl.PageChanged += new EventHandler<PageChangedEventArgs>(currentPageControl_PageChanged);
		}
	}

	/// <summary>
	/// The structure of the PageChanged event handler follows.
	/// The sender parameter contains a reference to the class 
	/// that raises the event. The PageChangedEventArgs class defines 
	/// the e parameter in the handler.
	/// PageChangedEventArgs contains the new page number.
	/// </summary> 
	private void currentPageControl_PageChanged(object sender,
	PageChangedEventArgs e)
	{
		// This only sets the grid's page index. The pager's own display is refreshed later in
		// grdConfiguration_DataBound.
		grdConfiguration.Behaviors.Paging.PageIndex = e.PageNumber;
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		// Runs on every request and gives the grid an empty list as its data source until a host
		// assigns DataSource or custom binding supplies DataSet.
		this.grdConfiguration.DataSource = new List<object>();
	}

	protected void grdConfiguration_CustomDataBinding(object sender, DataBindingEventArgs e)
	{
		// The host handler runs first, so any DataSet and TotalRowCount it assigns are the values
		// read below.
		if (null != CustomDataBinding)
		{
			this.CustomDataBinding(sender, e);
		}
		// Each binding pass starts scrolled to the top with no selected rows, so a selection made
		// on one page does not carry over.
		this.grdConfiguration.ScrollTop = 0;
		this.grdConfiguration.Behaviors.Selection.SelectedRows.Clear();
		// Cancelling the default binding and filling e.DataSource and TotalRowCount makes the grid
		// take its rows and total from this control.
		e.Cancel = true;
		e.DataSource = this.DataSet;
		e.SelectArguments.TotalRowCount = TotalRowCount;
		// The key field is reapplied on each pass, so a DataKeyField changed after DataSource was
		// assigned still takes effect here.
		grdConfiguration.DataKeyFields = _DataKeyField;

	}

	protected void grdConfiguration_InitializeRow(object sender, RowEventArgs e)
	{
		if (null != this.InitializeRow)
		{
			this.InitializeRow(sender, e);
		}
	}

	protected void grdConfiguration_DataBound(object sender, EventArgs e)
	{
		if (pagerControl != null)
		{
			// Rebuilds the pager list from the grid's page count and marks the current index, so
			// the pager matches the page just bound.
			pagerControl.SetupPageList(grdConfiguration.Behaviors.Paging.PageCount);
			pagerControl.SetCurrentPageNumber(grdConfiguration.Behaviors.Paging.PageIndex);
		}
	}
	#endregion

	#region Public Properties
	public int TotalRowCount
	{
		get;
		set;
	}
	public object DataSet
	{
		get
		{
			// When no value has been set, a new empty object is returned, so this getter never
			// yields null.
			if (_dataset1 == null)
			{
				return new object();
			}
			return _dataset1;
		}
		set { _dataset1 = value; }
	}


	private void setPatern()
	{
	}

	/// <summary>
	/// Defaults to caObjectID. Set it before DataSource, because the DataSource setter copies it to
	/// the grid at that moment.
	/// </summary>
	public string DataKeyField { get { return _DataKeyField; } set { this._DataKeyField = value; } }

	public System.Web.UI.WebControls.Unit Height
	{
		get { return grdConfiguration.Height; }
		set { grdConfiguration.Height = value; }
	}

	public int PageSize
	{
		get { return _PageSize; }
		set
		{
			_PageSize = value;
			grdConfiguration.Behaviors.Paging.PageSize = _PageSize;
		}
	}

	public bool EnabledPaging
	{
		set { grdConfiguration.Behaviors.Paging.Enabled = value; }
	}

	public Infragistics.Web.UI.GridControls.WebDataGrid ConfigGrid
	{
		get { return grdConfiguration; }
	}
	private string _DataKeyField = "caObjectID";

	public string ClientSideEvent
	{
		set
		{
			grdConfiguration.Behaviors.Selection.SelectionClientEvents.RowSelectionChanged = value;
		}
	}
	public string ClientEventsInitialize
	{
		set
		{
			grdConfiguration.ClientEvents.Initialize = value;
		}
	}

	public string ClientSideEvent_DoubleClick
	{
		set
		{
			grdConfiguration.ClientEvents.DoubleClick = value;
		}
	}

	public object DataSource
	{
		get { return _dsGrid; }
		set
		{
			// A null value is kept in the field but leaves the grid's current data source and key
			// fields unchanged.
			_dsGrid = value;
			if (_dsGrid != null)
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
	public string EmptyRowTemplateMsg { get; set; }
	#endregion

	#region Public Method
	public void DataBind()
	{
		grdConfiguration.DataBind();
	}
	public GridRecord SelectedRow
	{
		get
		{
			// Returns only the first of several selected rows, or null when none is selected.
			if ((null != this.grdConfiguration.Behaviors.Selection.SelectedRows) && (this.grdConfiguration.Behaviors.Selection.SelectedRows.Count > 0))
				return this.grdConfiguration.Behaviors.Selection.SelectedRows[0];
			else
				return null;

		}
	}

	public void HideColumn(string pColName)
	{
	}

	/// <summary>
	/// Hide single column on the passed gridrecord
	/// </summary>
	/// <param name="pColName"></param>
	public void HideColumn(string pColName, GridRecord rec)
	{
		// Matching uses the exact header text, not the column key, and is case-sensitive. Each
		// match hides the whole column, not just this record's cell.
		if (rec.Items.Count > 0)
		{

			for (int b = 0; b < rec.Items.Count; b++)
			{
				if (rec.Items[b].Column.Header.Text.Equals(pColName))
					rec.Items[b].Column.Hidden = true;
			}
		}
	}

	/// <summary>
	/// Hide all columns on the passed gridrecord
	/// </summary>
	public void HideAllColumns(GridRecord rec)
	{
		for (int b = 0; b < rec.Items.Count; b++)
		{
			rec.Items[b].Column.Hidden = true;
		}
	}

	public void HideAllColumns()
	{
	}

	public void MakeEqualSizeColumun(GridRecord rec)
	{
		setPatern();
		int cols = 0;
		foreach (GridRecordItem col in rec.Items)
		{
			if (!(col.Column.Hidden))
				cols += 1;
		}
		// With no visible column the method returns before date formatting. With exactly one,
		// widths are left alone but dates are still formatted.
		if (cols == 0)
			return;
		if (cols > 1)
		{
			// The grid width is divided evenly and rounded, in the grid's own unit. For example, a
			// 1000-pixel grid with 7 visible columns gives Math.Round(142.86) = 143 pixels each.
			var colWidth = Math.Round(grdConfiguration.Width.Value / cols);
			foreach (GridRecordItem col in rec.Items)
			{
				if (!col.Column.Hidden)
				{
					col.Column.Width = new Unit(colWidth, grdConfiguration.Width.Type);
				}
			}
		}
		SetDateTimeFormat(rec);

	}

	public void MakeEqualSizeColumun()
	{
	}

	private void SetDateTimeFormat(GridRecord rec)
	{
		if (rec.Items.Count > 0)
		{
			try
			{
				String shortFormat = VelriRex.Languages.LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
				GridRecordItem pLastUpdateItem = null;
				// The date column is looked up under four keys in this order, and the first one
				// found is used.
				if (rec.Items.FindItemByKey("LastEdit") != null)
				{
					pLastUpdateItem = rec.Items.FindItemByKey("LastEdit");
				}
				else if (rec.Items.FindItemByKey("Last Edit") != null)
				{
					pLastUpdateItem = rec.Items.FindItemByKey("Last Edit");
				}
				else if (rec.Items.FindItemByKey("LastModified") != null)
				{
					pLastUpdateItem = rec.Items.FindItemByKey("LastModified");
				}
				else if (rec.Items.FindItemByKey("LastUpdated") != null)
				{
					pLastUpdateItem = rec.Items.FindItemByKey("LastUpdated");
				}

				if (pLastUpdateItem != null)
				{
					// Only non-empty cells are reformatted. The raw Value is parsed with the
					// current culture and written back as display text.
					if (!String.IsNullOrEmpty(pLastUpdateItem.Text))
					{

						pLastUpdateItem.Text = DateTime.Parse(pLastUpdateItem.Value.ToString()).ToString(shortFormat);
					}
					// Sets a fixed 170-pixel width even when the cell is empty. A parse failure
					// above skips this step.
					pLastUpdateItem.Column.Width = Unit.Pixel(170);
				}
			}
			catch (Exception ex)
			{
				// Any failure, such as a value DateTime.Parse cannot read, is logged and
				// swallowed, so row setup continues.
				VelriRex.Logging.ILog logger = VelriRex.Logging.Logger.GetLogger("CardAccess.Web.UI");
				if (null != logger)
				{
					logger.ErrorFormat("- BaseItemDisplayGrid - SetDateTimeFormat {0}", ex.Message);
				}
			}
		}

		// Runs whether or not date formatting succeeded. Every column whose cell in this record
		// holds a Boolean gets the PagerCenter CSS class.
		foreach (GridRecordItem itm in rec.Items)
		{
			if (itm.Value != null && itm.Value.GetType() == typeof(Boolean))
			{
				itm.Column.CssClass = "PagerCenter";
			}
		}
	}

	private void SetDateTimeFormat()
	{
	}

	private void setAllignment()
	{
	}

	#endregion
	#region Events

	/// <summary>
	/// Raised at the start of each custom binding pass, before DataSet and TotalRowCount are read.
	/// </summary>
	public event Infragistics.Web.UI.GridControls.DataBindingEventHandler CustomDataBinding;
	public event Infragistics.Web.UI.GridControls.InitializeRowEventHandler InitializeRow;

	#endregion
}
