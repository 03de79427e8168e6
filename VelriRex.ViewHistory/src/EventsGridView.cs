/*
 * Shows event history in a grid, with a category tree, a date range, a badge filter and a
 * time-format choice that together narrow the query. The single shared `filter` object gathers all
 * of these settings. Selecting a tree node runs LoadFilters, which loads a category's classes on
 * first use and calls FilterSelectionChange to set `filter.Cat` and `filter.Status` and the grid
 * caption. The screen then reconnects through the base class. ListPagingLegacyMode returns true
 * here, so connecting goes through SetupGrid and the paged field mappings rather than
 * SetDataBindings. Right-clicking a row can open a modal photo window filled from the badge image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Telratix.Common;
using Infragistics.Win.UltraWinToolbars;
using VelriRex.Languages;
using VelriRex.KnownObjects;

namespace VelriRex.ViewHistory
{
	public partial class EventsGridView : BaseDataViewScreen
	{
		#region Private Members

		/// <summary>
		/// Codes from the last tree selection. A value of -1 means "any" for that part, and 0 for
		/// both means every event. SetGridFilter compares the grid's Status and Cat columns against
		/// these values.
		/// </summary>
		private int StatusCode;
		private int DeviceCode;

		private IContainer components;

		private DataSet dsEvents;

		private DataTable dataEvents;
		/// <summary>
		/// Operator lookup table loaded once by GetAllOperatorNames. It is null when the service
		/// returns nothing, and then every operator name resolves to the "String_Unseen" text.
		/// </summary>
		private DataTable dsOpers;

		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem mnuShowPhoto;
		private ToolStripMenuItem mnuShowVideo;

        /// <summary>
        /// Each row holds a device code, a status and a language key. AddPrefix uses the first row
        /// whose two numbers both match. For example, device 4 with status 7 yields the text for
        /// "String_Firmware" followed by " - ", and device 4 with status 5 yields an empty string.
        /// </summary>
        private readonly object[,] LockSpecificTextMapping = new object[,] { { 4, 6, "String_Firmware" }, { 4, 7, "String_Firmware" }, { 4, 8, "String_Firmware" }, { 4, 9, "String_Firmware" }, { 4, 10, "String_Firmware" } };
        
        /// <summary>
        /// One instance carries the date range, the category and status, and the badge criteria
        /// into GetLiveEventsData. It is also exposed through the Filter override, so the dialog,
        /// the tree and the date editors all edit the same object.
        /// </summary>
        private BadgeFilterClass filter = new BadgeFilterClass();

        /// <summary>
        /// The form and picture box are created once and reused for every photo; ShowPhotoDialog
        /// reapplies their layout each time.
        /// </summary>
        private Form photoForm = new Form();
        private PictureBox PhotoPicBox = new PictureBox();
        /// <summary>
        /// Used as the key for loading the schema, translating columns and setting the base
        /// ScreenName.
        /// </summary>
        private string screenName = "HistoryGrid";
		#endregion

		#region Constructor

		public EventsGridView()
		{
			InitializeComponent();
			// The designer values are applied first; the runtime lines below then override some of
			// them, such as the header click action and the date masks.
			if (!DesignMode)
			{
                GridFormatter.ApplyVisualStyleToGrid(ref grdDeviceView);
                // Called with no server or database; it does work only when ListPagingLegacyMode
                // is false.
                SetDataBindings(null, null);
				// Caches operator names for GetLocalOperatorName, which later event fetches use to
				// fill the Operator column.
				GetAllOperatorNames();

				// The column-set handler is attached before LoadEventsFilter assigns the tree's
				// DataSource, so the first generated column set already gets the visibility rules.
				treeViewFilter.ColumnSetGenerated += new ColumnSetGeneratedEventHandler(tvFilter_ColumnSetGenerated);
				treeViewFilter.MouseClick += new MouseEventHandler(tvFilter_MouseClick);
				grdDeviceView.MouseDown += new MouseEventHandler(grdDeviceView_MouseDown);
				// Replaces the designer's multi-column sort on header click with column selection.
				grdDeviceView.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;

				LoadEventsFilter();

                mnuShowPhoto.Text = LanguageLoader.GetText("Mapping_ShowPhoto");
                mnuShowPhoto.Click += new EventHandler(mnuShowPhoto_Click);

				// The video item is shown and wired to its handler only when ClientData.UseVideo
				// returns true.
				mnuShowVideo.Visible = ClientData.UseVideo();
				if (mnuShowVideo.Visible)
				{
                    mnuShowVideo.Text = LanguageLoader.GetText("Mapping_ShowVideo");
					mnuShowVideo.Click += new EventHandler(mnuShowVideo_Click);
				}

                lblTimeFrom.Text = LanguageLoader.GetText("SchedulesView_Time_From");
                lblThru.Text = LanguageLoader.GetText("String_Thru");
                // Replaces the designer's fixed mask with the localized date, hour and minute
                // format; both editors share it.
                dteFrom.MaskInput = "{LOC}" + LanguageHelper.GLOBAL_ULTRA_FORMAT_DATE_HOUR_MINUTE;
                dteThru.MaskInput = "{LOC}" + LanguageHelper.GLOBAL_ULTRA_FORMAT_DATE_HOUR_MINUTE;

			    base.UpdateLiveServerList("Events");
                grdDeviceView.Text = LanguageLoader.GetText("HistoryView_EventsHistory");
           }
		}

        /// <summary>
        /// These overrides make the base toolbar show a Badge Filter button; DoCustomButton handles
        /// its clicks.
        /// </summary>
        protected override bool CustomButton { get { return true; }  }

        protected override string CustomButtonCaption { get { return "String_BadgeFilter"; } }

        protected override string CustomButtonImage { get { return "BadgeFilter"; } }

        protected override bool AsReported { get { return true; } }

        /// <summary>
        /// Caption suffix that describes the badge filter; it is empty when no badge filter is set.
        /// </summary>
        private string CurrentFilter { get; set; }

        /// <summary>
        /// Display text of the current tree selection, reused when the badge filter rebuilds the
        /// caption.
        /// </summary>
        private string CurrentEventType { get; set; }

        /// <summary>
        /// Last caption built by FilterSelectionChange. DoCustomButton restores it when the badge
        /// filter ends up empty.
        /// </summary>
        private string PreviousFilter { get; set; }

		#endregion

		#region Live Data Table  Definition

        protected override bool IsLiveEvents { get { return true; } }

	    /// <summary>
	    /// Badge number of the first selected row, or 0 when no row is selected. The photo lookup
	    /// uses it.
	    /// </summary>
	    public long BadgeNumber
		{
			get
			{
				long badgeno = 0;
				if (grdDeviceView.Selected.Rows.Count > 0)
				{
					badgeno = Convert.ToInt64(grdDeviceView.Selected.Rows[0].GetCellValue(grdDeviceView.Selected.Rows[0].Band.Columns["Badge"]));
				}
				return badgeno;
			}
		}

		/// <summary>
		/// Facility number from the FacNo column of the first selected row, or 0 when no row is
		/// selected.
		/// </summary>
		public int Facility
		{
			get
			{
				int facility = 0;
				if (grdDeviceView.Selected.Rows.Count > 0)
				{
					facility = Convert.ToInt32(grdDeviceView.Selected.Rows[0].GetCellValue(grdDeviceView.Selected.Rows[0].Band.Columns["FacNo"]));
				}
				return facility;
			}
		}

		/// <summary>
		/// Reads the first selected row, so it assumes a selection, such as the one
		/// grdDeviceView_MouseDown makes before the context menu opens.
		/// </summary>
		public string EventDescription
		{
			get
			{
				return grdDeviceView.Selected.Rows[0].GetCellValue(grdDeviceView.Selected.Rows[0].Band.Columns["Description"]).ToString();
			}
		}

		/// <summary>
		/// The HasPhoto cell is converted through its string form; grdDeviceView_MouseDown uses the
		/// result to show or hide the photo menu item.
		/// </summary>
		public bool EventPhoto
		{
			get
			{
				return Convert.ToBoolean(grdDeviceView.Selected.Rows[0].GetCellValue(grdDeviceView.Selected.Rows[0].Band.Columns["HasPhoto"]).ToString());
			}
		}

		void mnuShowVideo_Click(object sender, EventArgs e)
		{
			MessageBox.Show("To be implemented");
		}

		void mnuShowPhoto_Click(object sender, EventArgs e)
		{
			// Fetches the photo for the selected row's badge and facility. Nothing is shown unless
			// the first table has at least one row.
			DataSet photodataset = ClientData.GetPhoto(BadgeNumber, Facility);
			if ((photodataset.Tables.Count > 0) && (photodataset.Tables[0].Rows.Count > 0))
			{
				DataRow photoRow = photodataset.Tables[0].Rows[0];

				byte[] photos = ((byte[])photoRow["BadgeImage"]);

				// The order matters: the form is laid out first, then the image is loaded, then
				// the caption is set, and only then is the modal dialog shown.
				ShowPhotoDialog();
				GetPhoto(photos);
				photoForm.Text = EventDescription;
				photoForm.ShowDialog();
			}
		}

		#region Show Photo Dialog

		/// <summary>
		/// Applies a fixed layout with a 292x266 client area and an image stretched to fill it.
		/// Adding the same picture box again on later calls leaves it as the only control.
		/// </summary>
		public void ShowPhotoDialog()
		{
			photoForm.AutoScaleDimensions = new SizeF(6F, 13F);
			photoForm.AutoScaleMode = AutoScaleMode.Font;
			photoForm.ClientSize = new Size(292, 266);
			photoForm.Controls.Add(PhotoPicBox);
			photoForm.MaximizeBox = false;
			photoForm.MinimizeBox = false;
			photoForm.Name = "PhotoForm";
			photoForm.ShowInTaskbar = false;
			photoForm.Text = "Photo";
			photoForm.TopMost = true;

			photoForm.StartPosition = FormStartPosition.CenterScreen;

			PhotoPicBox.Dock = DockStyle.Fill;
			PhotoPicBox.Location = new Point(0, 0);
			PhotoPicBox.Name = "PhotoPicBox";
			PhotoPicBox.Size = new Size(292, 266);
			PhotoPicBox.SizeMode = PictureBoxSizeMode.StretchImage;
			PhotoPicBox.TabIndex = 0;
			PhotoPicBox.TabStop = false;
		}

		/// <summary>
		/// passing byte array
		/// </summary>
		public void GetPhoto(byte[] photo)
		{
			PhotoPicBox.Controls.Clear();

			PhotoPicBox.Visible = false;
			PhotoPicBox.Visible = true;

			Stream stream = new MemoryStream(photo);
			stream.Read(photo, 0, photo.Length);
			stream.Position = 0;
			// The previous image is detached and disposed before the new one is set, so each
			// photo's bitmap is released when it is replaced.
			Image previousImage = PhotoPicBox.Image;
			PhotoPicBox.Image = null;
			if (previousImage != null)
				previousImage.Dispose();
			try
			{
                // Image.FromStream needs its stream to stay open for the image's lifetime, so the
                // decoded image is copied into a new Bitmap; the stream can then be closed in the
                // finally block.
                using (Image decoded = Image.FromStream(stream))
                {
                    PhotoPicBox.Image = new Bitmap(decoded);
                }
			}
			catch
			{
                // Bytes that cannot be decoded leave the picture box empty instead of raising an
                // error.
                PhotoPicBox.Image = null;
			}
			finally
			{
				stream.Close();
				stream.Dispose();

			}
		}

        #endregion

        /// <summary>
        /// Hides raw and key fields after a non-paged bind. EDate and AckTStamp stay in the table
        /// because SetTimeFormat derives the visible date columns from them.
        /// </summary>
        public void HideColumns()
        {       
           HideColumn("Seqno");
           HideColumn("HasPhoto");
           HideColumn("HasVideo");
           HideColumn("EDate");
           HideColumn("AckTStamp");
		   HideColumn("UTCOffSet");
		   HideColumn("Cat");
		   HideColumn("PnlNo");
		   HideColumn("DeviceNo");
		   HideColumn("Status");
		   HideColumn("Facno");
		   HideColumn("Badge");
		   HideColumn("Arch");
		   HideColumn("Actions");
		   HideColumn("RespReq");
		   HideColumn("caObjectId");
		   HideColumn("Tag");
		   HideColumn("AckOpr");
        }

		private void SetDataBindings(string server, string database)
		{
			// The whole method does nothing while ListPagingLegacyMode is true, which is the case
			// in this class.
			if (!ListPagingLegacyMode)
			{
				DataSet livedata = GetLiveEventsData(server, database);
				if (livedata.GotTable())
				{
					// Binds the first table's DefaultView. DoChangeTimeFormat later casts
					// DataSource back to a DataView, so the source type must stay a DataView.
					grdDeviceView.DataSource = livedata.Tables[0].DefaultView;

					grdDeviceView.DataBind();

                    grdDeviceView.DisplayLayout.Bands[0].Columns["Panel_DateTime"].Header.Caption = LanguageLoader.GetText("String_PanelDateTime");
                    grdDeviceView.DisplayLayout.Bands[0].Columns["Ack_DateTime"].Header.Caption = LanguageLoader.GetText("String_AcknowledgedAt");

                    // Fixes the display order from Class at position 0 to Priority at position 6.
                    grdDeviceView.DisplayLayout.Bands[0].Columns["Class"].Header.VisiblePosition = 0;
                    grdDeviceView.DisplayLayout.Bands[0].Columns["Description"].Header.VisiblePosition = 1;
                    grdDeviceView.DisplayLayout.Bands[0].Columns["Location"].Header.VisiblePosition = 2;
                    grdDeviceView.DisplayLayout.Bands[0].Columns["Panel_DateTime"].Header.VisiblePosition = 3;
                    grdDeviceView.DisplayLayout.Bands[0].Columns["Ack_DateTime"].Header.VisiblePosition = 4;
                    grdDeviceView.DisplayLayout.Bands[0].Columns["Operator"].Header.VisiblePosition = 5;
                    grdDeviceView.DisplayLayout.Bands[0].Columns["Priority"].Header.VisiblePosition = 6;

                    // This has to run after DataBind, because it reads the rows through the bound
                    // DataView.
                    DoChangeTimeFormat();

                    TranslateColumns(screenName, grdDeviceView);
                    HideColumns();
                }
			}
		}

		private void tmDataView_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "Filter":
					break;
				case "Server":
				case "cboServer":
				case "cboDatabase":
				case "Connect":
					break;
				case "Find":
					break;
				default:
					break;
			}
		}
		#endregion

		/// <summary>
		/// Determines whether toolbar is ListPagingLegacyMode for viewhistory reports.
		/// </summary>
		public virtual bool ShowGridInLegacyMode
		{
			get { return false; }
		}

        #region SetText functions

        /// <summary>
        /// Leaves the value unchanged when the UI culture's LCID is 1033. For any other culture it
        /// asks CommonUtils for the class description, passing true when the column is ColName1
        /// ("Class"); an empty answer also keeps the original value.
        /// </summary>
        protected override string TranslateEvents(string pValue, string pColKey, int pCat, int pStatus)
        {
            string retVal = pValue;
            if (Thread.CurrentThread.CurrentUICulture.LCID != 1033)
            {
                string description = CommonUtils.GetClassDescText(pCat, pStatus, pColKey.Equals(ColName1));
                if (!string.IsNullOrEmpty(description))
                    retVal = description;
            }
			return retVal;
		}

        #endregion

		#region Event handlers

        /// <summary>
        /// After the base saves settings, it cancels the token on `pird` when that object exists.
        /// </summary>
        public override void SaveUserSettings()
        {
            base.SaveUserSettings();
            if (pird != null)
            {
            pird.CancelCancellationToken();
            }
        }

        /// <summary>
        /// Recalculates only when the format actually changes, so choosing the current format again
        /// leaves the rows untouched.
        /// </summary>
        protected override void ChangeTimeFormat(int pTimeFormat)
		{
            if (TimeFormat != pTimeFormat)
		    {
		        TimeFormat = pTimeFormat;
                DoChangeTimeFormat();
            }
		}

        /// <summary>
        /// In paged mode the grid is only repainted and the offset column is toggled. Otherwise
        /// every row of the bound table gets its two display dates rewritten.
        /// </summary>
        private void DoChangeTimeFormat()
        {
			if (ListPagingLegacyMode)
			{
                grdDeviceView.Invalidate();
		        ShowUTCOffSetColumn();
		    }
		    else
		    {
		        var datasource = grdDeviceView.DataSource as DataView;
                DataTable tbl = datasource.Table;

                if (tbl != null)
		        {
				    foreach (DataRow dr in tbl.Rows)
				    {
                        SetTimeFormat(dr);
				    }
			    }
            }
        }


        /// <summary>
        /// The display dates are always recomputed from EDate and AckTStamp, so repeated calls do
        /// not add up. Format 0 adds MiscUtils.GetUTCOffset minutes, format 1 adds the row's own
        /// UTCOffSet, and format 2 copies the stored values. For example, an EDate of 10:00 with
        /// UTCOffSet -300 gives a Panel_DateTime of 05:00 in format 1. Any other format value
        /// leaves the row as it is.
        /// </summary>
        private void SetTimeFormat(DataRow dr)
        {
            var UTCOffSet = MiscUtils.CheckIntNull("UTCOffSet", dr);
            DateTime EDate = Convert.ToDateTime(dr["EDate"]);
            DateTime AckTStamp = Convert.ToDateTime(dr["AckTStamp"]);

            switch (TimeFormat)
            {
                case 0:         /* Computer */
                    dr["Panel_DateTime"] = EDate.AddMinutes(MiscUtils.GetUTCOffset);
                    dr["Ack_DateTime"] = AckTStamp.AddMinutes(MiscUtils.GetUTCOffset);
                    ShowUTCOffSetColumn();
                    break;

                case 1:         /* Panel */
                    dr["Panel_DateTime"] = EDate.AddMinutes(UTCOffSet);
                    dr["Ack_DateTime"] = AckTStamp.AddMinutes(UTCOffSet);
                    ShowUTCOffSetColumn();
                    break;

                case 2:         /* Database */
                    dr["Panel_DateTime"] = EDate;
                    dr["Ack_DateTime"] = AckTStamp;
                    ShowUTCOffSetColumn();
                    break;
            }
        }

        /// <summary>
        /// The offset column is visible only for the Panel format (1). Formats 0 and 2 hide it, and
        /// other values leave it unchanged.
        /// </summary>
        private void ShowUTCOffSetColumn()
	    {
            switch (TimeFormat)
            {
                case 0:         /* Computer */
                    grdDeviceView.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = true;
                    break;

                case 1:         /* Panel */
                    grdDeviceView.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = false;
                    break;

                case 2:         /* Database */
                    grdDeviceView.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = true;
                    break;
            }
	    }

        #endregion

        #region Live event Filter

        /// <summary>
        /// Stores the schema result in `bc` and reports success when the call produced no error
        /// text.
        /// </summary>
        public bool LoadSchema()
		{
			string errorText = null;
            bc = ClientData.GetLiveEventData(screenName, null, ref errorText);
			return string.IsNullOrEmpty(errorText);
		}

		/// <summary>
		/// Shows only column 1 by default. Column sets with more than four columns also hide
		/// columns 3 to 6 and EventClassName, so that branch assumes at least seven columns exist.
		/// The loop then forces the EventClassCatName and EventDescription columns visible, with
		/// fixed label widths and text.
		/// </summary>
		private void tvFilter_ColumnSetGenerated(object sender, ColumnSetGeneratedEventArgs e)
		{
			e.ColumnSet.Columns[0].Visible = false;
			e.ColumnSet.Columns[1].Visible = true;
			e.ColumnSet.Columns[2].Visible = false;

			if (e.ColumnSet.Columns.Count > 4)
			{
				e.ColumnSet.Columns[3].Visible = false;
				e.ColumnSet.Columns[4].Visible = false;
				e.ColumnSet.Columns[5].Visible = false;
				e.ColumnSet.Columns[6].Visible = false;
				e.ColumnSet.Columns["EventClassName"].Visible = false;
			}

			for (int idx = 0; idx < e.ColumnSet.Columns.Count; idx++)
			{
                if (e.ColumnSet.Columns[idx].Key == "EventClassCatName")
                {
                    e.ColumnSet.Columns[idx].LayoutInfo.PreferredLabelSize = new Size(200, 0);
                    e.ColumnSet.Columns[idx].Text = "Event Type";
                    e.ColumnSet.Columns[idx].Visible = true;
                }
                if (e.ColumnSet.Columns[idx].Key == "EventDescription")
                {
                    e.ColumnSet.Columns[idx].LayoutInfo.PreferredLabelSize = new Size(280, 0);
                    e.ColumnSet.Columns[idx].Text = "Event Description";
                    e.ColumnSet.Columns[idx].Visible = true;
                }
			}
		}

		/// <summary>
		/// Binding list given to the tree as its data source; each item becomes a root node.
		/// </summary>
		public class EventsFilterList : BindingList<EventClassCategoryDefs>
		{
		}

		/// <summary>
		/// A category at tree level 0. Its _Eventclassdefs list starts empty and is filled on first
		/// selection by LoadFilters, which makes the children appear under the node.
		/// </summary>
		public class EventClassCategoryDefs
		{
			public int EventClassCatID { get; set; }

			public string EventClassCatName { get; set; }

			public string caObjectID { get; set; }

			private BindingList<EventClassDefs> _eventclassDefs = new BindingList<EventClassDefs>();
			public BindingList<EventClassDefs> _Eventclassdefs
			{
				get { return _eventclassDefs; }
				set { _eventclassDefs = value; }
			}
		}

		/// <summary>
		/// A class at tree level 1. Its Status and DeviceCode become the event filter when the node
		/// is chosen.
		/// </summary>
		public class EventClassDefs
		{
			public int EventClassID { get; set; }

			public string EventClassName { get; set; }

			public string EventDescription { get; set; }

            public int Status { get; set; }

            public int DeviceCode { get; set; }

			public int EventClassCategoryID { get; set; }

			public int EventCode { get; set; }

		}

		/// <summary>
		/// SetGridFilter acts only on EventStatus, EventCat and EventStatusAndCat; any other value
		/// just clears the filters.
		/// </summary>
		private enum SelectedGridColumn
		{
			EventClass = 0,
			EventDescription = 1,
			EventLocation = 2,
			EventDateTime = 3,
			EventPriority = 4,
			EventAcknowledgeTime = 5,
			EventAcknowledgeOperator = 6,
			EventPhoto = 7,
			EventStatus = 8,
			EventCat = 9,
			EventStatusAndCat = 10,
			EventBadge = 11,
			EventFacility = 12,
			EventBadgeAndFacility = 13,
		}

		/// <summary>
		/// Only the first tab of tcMain is used here; tabs 1 and 2 are hidden.
		/// </summary>
		private void LoadEventsFilter()
		{
			//Get all Event Categories
			GetFilterTextData();
			FilterHeaderText(LanguageLoader.GetText("EventGridView_FilterEvents"));
            tcMain.Tabs[0].Text = LanguageLoader.GetText("HistoryView_EventsHistory");
			tcMain.Tabs[1].Visible = false;
			tcMain.Tabs[2].Visible = false;
		}

        private void GetFilterTextData()
		{
			var ds = new DataSet {Locale = CultureInfo.InvariantCulture};
			// The category rows come from the "eventclasscategorydefs" query.
			ds = GetEventsFilterData();
			LoadEventClassCategoryDefs(ds);
		}

		/// <summary>
		/// Builds one category per row of the first table. The name comes from its language key;
		/// when that text is blank, the raw name is used with " *nt" appended. Assigning DataSource
		/// regenerates the nodes, and then the first root node is expanded.
		/// </summary>
		private void LoadEventClassCategoryDefs(DataSet ds)
		{
			var eList = new EventsFilterList();
			DataTable dt1 = ds.Tables[0];
			for (int i = 0; i < dt1.Rows.Count ; i++)
			{
				DataRow dr1 = dt1.Rows[i];
				var e = new EventClassCategoryDefs();

				e.EventClassCatID = Convert.ToInt32(dr1["EventClassCatID"]);
                e.EventClassCatName = LanguageLoader.GetText(dr1["LangEventClassCatName"].ToString());
                if (String.IsNullOrWhiteSpace(e.EventClassCatName))
                {
                    e.EventClassCatName = dr1["EventClassCatName"].ToString() + " *nt";
                }
				e.caObjectID = dr1["caObjectID"].ToString();
				
				eList.Add(e);
			}
			treeViewFilter.DataSource = eList;
			if (treeViewFilter.Nodes.Count > 0)
				treeViewFilter.Nodes[0].Expanded = true;
		}

		/// <summary>
		/// Builds the classes of one category from the query rows, sorts them by EventDescription,
		/// and appends them to the category's list so that they appear as child nodes.
		/// </summary>
		private void LoadEventClassNameByCatID(DataTable dt, EventClassCategoryDefs ed)
		{
			var lstEventclassdef = new List<EventClassDefs>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				var dr = dt.Rows[i];
				var event1 = new EventClassDefs();
                event1.Status = Convert.ToInt32(dr["Status"]);
                event1.DeviceCode = Convert.ToInt32(dr["DeviceCode"]);
				event1.EventClassCategoryID = Convert.ToInt32(dr["EventClassCategoryID"]);
				event1.EventClassID = Convert.ToInt32(dr["EventClassID"]);
                event1.EventClassName = LanguageLoader.GetText(dr["LangEventClassName"].ToString());
                if (String.IsNullOrWhiteSpace(event1.EventClassName))
                {
                    event1.EventClassName = dr["EventClassName"].ToString() + " *nt";
                }

                // The prefix comes first. For example, device 4 with status 6 gives the firmware
                // text, then " - ", then the translated description. The " *nt" fallback therefore
                // applies only when both the prefix and the translation are blank.
                event1.EventDescription = AddPrefix(event1.DeviceCode, event1.Status) + LanguageLoader.GetText(dr["LangEventDescription"].ToString());
                if (String.IsNullOrWhiteSpace(event1.EventDescription))
                {
                    event1.EventDescription = dr["EventDescription"].ToString() + " *nt";
                }
				lstEventclassdef.Add(event1);
			}

			foreach (var od in lstEventclassdef.OrderBy(od => od.EventDescription).ToList())
			{
				ed._Eventclassdefs.Add(od);
			}
		}

        private string AddPrefix(int pDeviceCode, int pStatus)
        {
            return GetTextByCatAndStatus(pDeviceCode, pStatus, LockSpecificTextMapping);
        }

        /// <summary>
        /// Scans the first dimension of the array in order and stops at the first row matching both
        /// codes. It returns an empty string when no row matches.
        /// </summary>
        private static string GetTextByCatAndStatus(int pDeviceCode, int pStatus, object[,] pArray)
        {
            string retValue = string.Empty;

            int arraySize = pArray.GetLength(0);
            for (int i = 0; i < arraySize; i++)
            {
                if ((Convert.ToInt32((pArray[i, 0]))) == pDeviceCode && Convert.ToInt32(pArray[i, 1]) == pStatus)
                {
                    retValue = LanguageLoader.GetText(pArray[i, 2].ToString()) + " - ";
                    break;
                }
            }
            return retValue;
        }

        private void tvFilter_AfterSelect(object sender, SelectEventArgs e)
		{             
			// Uses base.DoConnect rather than the override, so LoadFilters is not run a second
			// time for the same node.
			foreach (var node in e.NewSelections)
			{
				LoadFilters(node);
                base.DoConnect();    //auto loaded when filter node is selected
			}
		}

		private void tvFilter_MouseClick(object sender, MouseEventArgs e)
		{
			// When the click point hits no node, it retries 20 pixels to the right, so a click
			// just left of a node's content still reaches it. Direct hits are left to AfterSelect.
			UltraTreeNode node = treeViewFilter.GetNodeFromPoint(new Point(e.X, e.Y));
            if (node == null)
            {
                node = treeViewFilter.GetNodeFromPoint(new Point(e.X + 20, e.Y));
				if (node != null)
				{
					LoadFilters(node);
                    base.DoConnect(); //auto loaded when filter node is selected                        
                }
            }
        }

        #endregion	

        #region GRID Right Click event handler

        private void grdDeviceView_MouseDown(object sender, MouseEventArgs e)
        {
			// A right-click first selects the data row under the cursor, so the context menu and
			// the properties it reads act on that row.
			if (e.Button == MouseButtons.Right)
			{
				//Get active row
				var r = grdDeviceView.DisplayLayout.UIElement.ElementFromPoint(e.Location).
							GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridRow))
							as Infragistics.Win.UltraWinGrid.UltraGridRow;

				//Set to selected.
				if (r != null && r.IsDataRow)
					r.Selected = true;

				//Clear right click, then set mnuShowPpoto
				if (grdDeviceView.Selected.Rows.Count > 0)
				{
                    // The photo item follows the row's HasPhoto flag, while the video item is
                    // always hidden here.
                    mnuShowPhoto.Visible = EventPhoto;		//Visible in Get property
                    mnuShowVideo.Visible = false;
				}
			}      
        }
        #endregion

        #region Load Filter

		/// <summary>
		/// Set the grid filter based upon user selection.
		/// </summary>
		private void LoadFilters(UltraTreeNode node)
		{
			int catID = 0;
			// Root nodes are categories; deeper nodes are classes.
			if (node.Level == 0)
			{                
				var eventClassCatDefs = (node).ListObject as EventClassCategoryDefs;
				catID = eventClassCatDefs.EventClassCatID;
				//all events

				if (node.Nodes.Count == 0)
				{
					DataTable dt = GetEventClassNameById(catID).Tables[0];
					if (dt.Rows.Count > 0)
					{
						LoadEventClassNameByCatID(dt, eventClassCatDefs);
						node.ExpandAll();
						foreach (var node1 in node.Nodes)
						{
							node1.Expanded = true;
						}
					}
				}
				// A category with no classes clears the filter (0, 0). Otherwise the status is -1
				// ("any") and the device code comes from the first class in description order. For
				// example, if that class has device code 4, filter.Cat becomes "4" and
				// filter.Status becomes empty.
				if (eventClassCatDefs._Eventclassdefs.Count == 0)
				{
					FilterSelectionChange(0, 0, "All Events");
				}
				else
				{
					var eventClassDefs = eventClassCatDefs._Eventclassdefs[0];
					FilterSelectionChange(-1, eventClassDefs.DeviceCode, eventClassCatDefs.EventClassCatName);
				}
			}
			else
			{
                // A class node filters on its exact status and device code, and its description is
                // used as the caption text.
                var eventClassDefs = (node).ListObject as EventClassDefs;
                FilterSelectionChange(eventClassDefs.Status, eventClassDefs.DeviceCode, eventClassDefs.EventDescription);				
			}
		}

		/// <summary>
		/// Get all the Events Filter Data  
		/// </summary>
		private DataSet GetEventsFilterData()
		{
			var dsAlarm = new DataSet { Locale = CultureInfo.InvariantCulture };
			// The category query takes no parameters.
			var query = new QueryParamList();
			return ClientData.GetLiveEventResultSet("eventclasscategorydefs", query);

		}

		/// <summary>
		/// Get Events Classnames by ID 
		/// </summary>
		/// <param name="EventCatID"> Event category ID</param>
		private DataSet GetEventClassNameById(int EventCatID)
		{
			var dsAlarm = new DataSet { Locale = CultureInfo.InvariantCulture };
			var query = new QueryParamList();
			// The category ID is passed as an Int32 parameter named "CategoryID" to the
			// "eventclassnamebyid" query.
			query.AddParam("CategoryID", DbType.Int32, EventCatID);

			return ClientData.GetLiveEventResultSet("eventclassnamebyid", query);


		}
		/// <summary>
		/// Turns a selection into filter strings and a caption. For 0 and 0, both filter fields are
		/// cleared and the caption is the plain history title. Otherwise a -1 becomes an empty
		/// string, meaning no constraint, and any other value becomes its number as text. In both
		/// cases the badge suffix is appended, and the caption is saved in PreviousFilter for
		/// DoCustomButton.
		/// </summary>
		private void FilterSelectionChange(Int32 status, Int32 device, string EventType)
		{
			StatusCode = status;
			DeviceCode = device;	
			//Clear Filter
			if (StatusCode == 0 && DeviceCode == 0)
			{
                filter.Cat = string.Empty;
                filter.Status = string.Empty;
				EventType = " ";
				CurrentEventType = EventType;
				grdDeviceView.Text = LanguageLoader.GetText("HistoryView_EventsHistory") + (!string.IsNullOrEmpty(CurrentFilter) ? CurrentFilter : "");
				PreviousFilter = grdDeviceView.Text;
			}
			else
			{
                filter.Cat = DeviceCode.Equals(-1) ? string.Empty : DeviceCode.ToString();
                filter.Status = StatusCode.Equals(-1) ? string.Empty : StatusCode.ToString();
				CurrentEventType = EventType;
				grdDeviceView.Text = LanguageLoader.GetText("EventGridView_FilterEvents") + ":  " + EventType + (!string.IsNullOrEmpty(CurrentFilter) ? CurrentFilter : "");
				PreviousFilter = grdDeviceView.Text;
			}
		}

		private void SetGridFilter(bool bclearfilter, SelectedGridColumn column)
		{
			// Filters rows inside the grid itself, on band 0, using the stored StatusCode and
			// DeviceCode.
			var filterBand = grdDeviceView.DisplayLayout.Bands[0];
			if (bclearfilter)
			{
				grdDeviceView.Text = LanguageLoader.GetText("HistoryView_EventsHistory");
				// Clearing the existing conditions first makes each call replace the filter
				// instead of adding to it.
				DisableFiltering(filterBand);
				switch (column)
				{
					case SelectedGridColumn.EventStatus:
						filterBand.ColumnFilters["Status"].ClearFilterConditions();
						break;
					case SelectedGridColumn.EventCat:
						filterBand.ColumnFilters["Cat"].ClearFilterConditions();
						break;
				}
			}
			else
			{
				filterBand.Override.AllowRowFiltering = DefaultableBoolean.True;
				filterBand.Override.RowFilterMode = RowFilterMode.AllRowsInBand;

				DisableFiltering(filterBand);
				switch (column)
				{
					case SelectedGridColumn.EventCat:
						filterBand.ColumnFilters["Cat"].FilterConditions.Add(FilterComparisionOperator.Equals, DeviceCode);
						break;
					case SelectedGridColumn.EventStatusAndCat:
						filterBand.ColumnFilters["Status"].FilterConditions.Add(FilterComparisionOperator.Equals, StatusCode);
						// Status and Cat must both match, so the row must have the exact status
						// and device code.
						filterBand.ColumnFilters["Status"].LogicalOperator = FilterLogicalOperator.And;
						filterBand.ColumnFilters["Cat"].FilterConditions.Add(FilterComparisionOperator.Equals, DeviceCode);
						break;
				}
			}
		}

		/// <summary>
		/// Assumes that band 0 has the Status, Cat, Class, Description, EDate and Priority columns.
		/// It also turns off row filtering for the band and for those columns.
		/// </summary>
		private static void DisableFiltering(UltraGridBand band)
		{
			band.ColumnFilters["Status"].FilterConditions.Clear();
			band.ColumnFilters["Cat"].FilterConditions.Clear();
			band.Override.AllowRowFiltering = DefaultableBoolean.False;
			band.Columns["Class"].AllowRowFiltering = DefaultableBoolean.False;
			band.Columns["Status"].AllowRowFiltering = DefaultableBoolean.False;
			band.Columns["Description"].AllowRowFiltering = DefaultableBoolean.False;
			band.Columns["EDate"].AllowRowFiltering = DefaultableBoolean.False;
			band.Columns["Priority"].AllowRowFiltering = DefaultableBoolean.False;
		}

		private string GetLocalOperatorName(Guid operatorid)
		{
			// Looks up the operator by ID and returns column 1 of the first match. With no table
			// or no match, it returns the "String_Unseen" text.
			if (dsOpers != null)
			{
				var dr = dsOpers.Select("OperatorID='" + operatorid + "'");
				if (dr.Length != 0)
				{
					for (var i = 0; i < dr.Length; i++)
					{
						return dr[i][1].ToString();
					}
				}
			}
			return LanguageLoader.GetText("String_Unseen");
		}

		private string GetLocalOperatorName(Guid operatorid, int Arch)
		{
			// Only the low four bits of Arch count. For example, Arch 0x12 masks to 0x2 and gives
			// the auto-acknowledged text, 0x4 puts the "un-acked by" text before the operator
			// name, and any other value gives the plain name.
			switch (Arch & 0xF)
			{
				case 0x2:
					return LanguageLoader.GetText("String_AutoAcked");
				case 0x4:
					return LanguageLoader.GetText("String_UnAckedBy") + " " + GetLocalOperatorName(operatorid);
				default:
					return GetLocalOperatorName(operatorid);
			}
		}

		private void GetAllOperatorNames()
		{
			DataSet ds = ClientData.GetAllOperatorNames();
			// A missing dataset, a missing table or an empty table all leave dsOpers null.
			if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
			{
				dsOpers = null;
			}
			else
			{
				dsOpers = ds.Tables[0];
			}
		}

		#endregion

		protected override void ConnectClick(string server, string database)
        {

			// The base connect runs first, then the grid is rebuilt for the active mode. The
			// offset column's visibility is set last, to match TimeFormat.
			base.ConnectClick(server, database);
			if (ListPagingLegacyMode)
			{
				SetupGrid();
			}
			else
			{
				SetDataBindings(server, database);
			}
            ShowUTCOffSetColumn();
		}

        protected override BadgeFilterClass Filter
        {
            get { return filter; }
        }

        /// <summary>
        /// The dialog starts from the current filter. OK copies its values back into `filter` and
        /// builds a summary, Retry clears the filter, and any other result skips the reconnect. The
        /// summary joins the non-empty parts with ", " and wraps them in parentheses. For example,
        /// badge 123 and department Ops give "(&lt;for&gt;: &lt;Badge&gt;: 123, &lt;Dept&gt;:
        /// Ops)". A partition is included only when filter.Partition is not the string form of
        /// Guid.Empty.
        /// </summary>
        protected override void DoCustomButton()
        {
            BadgeFilter badgeFilter = new BadgeFilter();
            if (filter != null)
                badgeFilter.SetFilter(filter);
            DialogResult result = badgeFilter.ShowDialog();
            bool connect = true;
            switch (result)
            {
                case DialogResult.OK:
                    {
                        badgeFilter.GetFilter(filter);

                        string sfilter = !string.IsNullOrEmpty(filter.Badge) ? LanguageLoader.GetText("String_Badge") +": " + filter.Badge : "";
                        sfilter = !string.IsNullOrEmpty(sfilter) ? sfilter + (!string.IsNullOrEmpty(filter.Last) ? ", " + LanguageLoader.GetText("String_Last_Name")+ ": " + filter.Last : "") : (!string.IsNullOrEmpty(filter.Last) ? LanguageLoader.GetText("String_Last_Name") +": " + filter.Last : "");
                        sfilter = !string.IsNullOrEmpty(sfilter) ? sfilter + (!string.IsNullOrEmpty(filter.First) ? ", " + LanguageLoader.GetText("String_First_Name") +": " + filter.First : "") : (!string.IsNullOrEmpty(filter.First) ? LanguageLoader.GetText("String_First_Name") +": " + filter.First : "");
                        sfilter = !string.IsNullOrEmpty(sfilter) ? sfilter + (!string.IsNullOrEmpty(filter.Dept) ? ", " + LanguageLoader.GetText("String_Dept")+": " + filter.Dept : "") : (!string.IsNullOrEmpty(filter.Dept) ? LanguageLoader.GetText("String_Dept") +": " + filter.Dept : "");
                        string partitionF = filter.Partition;
                        if (!partitionF.Equals(Guid.Empty.ToString()))
                            sfilter = !string.IsNullOrEmpty(sfilter) ? sfilter + (!string.IsNullOrEmpty(filter.PartitionName) ? ", " + LanguageLoader.GetText("String_Partition") + ": " + filter.PartitionName : "") : (!string.IsNullOrEmpty(filter.PartitionName) ? LanguageLoader.GetText("String_Partition") + ": " + filter.PartitionName : "");
                        sfilter = !string.IsNullOrEmpty(sfilter) ? "(" + LanguageLoader.GetText("String_Badge_Filter_for") + ": " + sfilter + ")" : "";
                        CurrentFilter = sfilter;
                        break;
                    }
                case DialogResult.Retry:
                    {
                        filter.Clear();
                        CurrentFilter = "";
                        break;
                    }
                default:
                    connect = false;
                    break;
            }
            // A non-empty summary produces a new caption made of the current event type and the
            // summary. Otherwise the caption saved by FilterSelectionChange is restored.
            if (!string.IsNullOrEmpty(CurrentFilter))
            {
                grdDeviceView.Text = LanguageLoader.GetText("EventGridView_FilterEvents") + ":  " + (!string.IsNullOrEmpty(CurrentEventType) ? CurrentEventType : "") + CurrentFilter;

            }
            else
            {
                grdDeviceView.Text = PreviousFilter;
            }
            if (connect)
            {
                DoConnect();
            }
        }

        /// <summary>
        /// Reapplies the selected tree node before the base connect. This restores filter.Cat and
        /// filter.Status after other code, such as dteFrom_ValueChanged, has cleared them.
        /// </summary>
        protected override void DoConnect()
        {
            if (treeViewFilter.SelectedNodes.Count > 0 && treeViewFilter.SelectedNodes[0] != null)
            {
                LoadFilters(treeViewFilter.SelectedNodes[0]);
            }
            base.DoConnect();    
        }

        public override void DoRefresh()
        {
            DoConnect();
        }

		/// <summary>
		/// Copies the date range and time format into the shared filter before the "historygrid"
		/// query, then replaces dsEvents with the result.
		/// </summary>
		public DataSet GetLiveEventsData(string server, string database)
		{
			var query = new QueryParamList();
            filter.FromDate = dteFrom.DateTime;
            filter.ThruDate = dteThru.DateTime;
            filter.TimeFormat = TimeFormat;
            dsEvents = ClientData.GetAlternateLiveEventResultSet(server, database, "historygrid", query, filter);
			if (dsEvents.GotData())
			{
				foreach (DataRow dr in dsEvents.Tables[0].Rows)
				{
					// Fills Operator using the Arch-aware lookup. The cast requires AckOpr to hold
					// a Guid. AcceptChanges keeps this display edit from showing as a pending
					// change.
					dr["Operator"] = GetLocalOperatorName((Guid)dr["AckOpr"],Convert.ToInt32(dr["Arch"]));
					dr.AcceptChanges();
				}
			}
			return dsEvents;
		}


        /// <summary>
        /// Both editors raise this handler. The seconds are dropped, so 10:15:42 becomes 10:15:00.
        /// Cat and Status are cleared, and DoConnect refills them from the selected tree node, if
        /// there is one.
        /// </summary>
        private void dteFrom_ValueChanged(object sender, EventArgs e)
        {
            filter.FromDate = dteFrom.DateTime.AddSeconds(-dteFrom.DateTime.Second);
            filter.ThruDate = dteThru.DateTime.AddSeconds(-dteThru.DateTime.Second);            
			filter.Cat = string.Empty;
			filter.Status = string.Empty;
            DoConnect();
            
        }


        #region Paged grid settings

        /// <summary>
        /// Returning true sends ConnectClick and DoChangeTimeFormat down the paged path.
        /// </summary>
        protected override bool ListPagingLegacyMode { get { return true; } }

        protected override string GetDataItemName { get { return "eventgrid"; } }

        /// <summary>
        /// Maps each grid column to a generic paged result field. The type map is cleared before it
        /// is refilled, so repeated calls do not add the same key twice; only the four date columns
        /// are typed DateTime.
        /// </summary>
        protected override void SetFieldMappings()
        {
            FieldMappings.Add("SeqNo", PagedItemResultField.caObjectId);
            FieldMappings.Add("Class", PagedItemResultField.ItemName);
            FieldMappings.Add("Facno", PagedItemResultField.KeyValue1);
            FieldMappings.Add("Badge", PagedItemResultField.KeyValue2);
            FieldMappings.Add("Panel_DateTime", PagedItemResultField.LastModified);
            FieldMappings.Add("Operator", PagedItemResultField.LastModifiedBy);
            FieldMappings.Add("Priority", PagedItemResultField.ItemField1);
            FieldMappings.Add("Cat", PagedItemResultField.ItemField2);
            FieldMappings.Add("EDate", PagedItemResultField.ItemField3);
            FieldMappings.Add("AckTStamp", PagedItemResultField.ItemField4);
            FieldMappings.Add("Status", PagedItemResultField.ItemField5);
            FieldMappings.Add("Description", PagedItemResultField.ItemField6);
            FieldMappings.Add("Location", PagedItemResultField.ItemField7);
            FieldMappings.Add("Ack_DateTime", PagedItemResultField.ItemField8);
            FieldMappings.Add("UTCOffset", PagedItemResultField.ItemField9);
            FieldMappings.Add("HasPhoto", PagedItemResultField.IsEnabled);

            FieldMappingTypes.Clear();
            FieldMappingTypes.Add("Panel_DateTime", typeof(DateTime));
            FieldMappingTypes.Add("EDate", typeof(DateTime));
            FieldMappingTypes.Add("AckTStamp", typeof(DateTime));
            FieldMappingTypes.Add("Ack_DateTime", typeof(DateTime));

        }

        /// <summary>
        /// Lists the seven visible columns with their positions and captions. The two date columns
        /// also get a width of 135 and a date and time format. grdDeviceView_VisibleChanged applies
        /// this list.
        /// </summary>
        protected override ColumnCollection PagedColumnsArray()
        {
            var columns = new ColumnCollection();
            columns.AddColumn("Class", 0, LanguageLoader.GetText("String_Class"));
            columns.AddColumn("Description", 1, LanguageLoader.GetText("String_Description_Text"));
            columns.AddColumn("Location", 2, LanguageLoader.GetText("String_Location"));
            columns.AddColumn("Panel_DateTime", 3, LanguageLoader.GetText("String_PanelDateTime"), 135, LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
            columns.AddColumn("Ack_DateTime", 4, LanguageLoader.GetText("String_AcknowledgedAt"), 135, LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
            columns.AddColumn("Operator", 5, LanguageLoader.GetText("String_Operator"));
            columns.AddColumn("Priority", 6, LanguageLoader.GetText("String_Priority"));
            return columns;

        }

        /// <summary>
        /// The two date columns and two name columns used by the base class. ColName1 also decides
        /// the flag that TranslateEvents passes.
        /// </summary>
        protected override string DateCol1 { get { return "Panel_DateTime"; } }
        protected override string DateCol2 { get { return "Ack_DateTime"; } }
        protected override string ColName1 { get { return "Class"; } }
        protected override string ColName2 { get { return "Description"; } }

        /// <summary>
        /// Override not to no-op it in <see cref="BaseDataViewScreen"/> class.
        /// </summary>
        protected override void SetupGrid()
        {            
            ScreenName = screenName;

            // Removing the handler before adding it keeps exactly one subscription, even though
            // ConnectClick calls SetupGrid on every connect.
            grdDeviceView.VisibleChanged -= new EventHandler(grdDeviceView_VisibleChanged);
            grdDeviceView.VisibleChanged += new EventHandler(grdDeviceView_VisibleChanged);

            SetColumnDateTimeFormat(grdDeviceView, LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);

            base.SetupGrid();
        }

        /// <summary>
        /// Preferences may change TimeFormat, so the dates are formatted again after they load.
        /// </summary>
        public override void LoadUserPreferences(Type t)
        {
            base.LoadUserPreferences(t);
            DoChangeTimeFormat();
        }

        protected override void btnClearAllFilters_Click(object sender, EventArgs e)
        {
            // Clears the badge filter and selects the first root node. When that changes the
            // selection, AfterSelect runs and applies the new filter.
            filter.Clear();
            CurrentFilter = "";
            if (treeViewFilter.Nodes.Count > 0)
                treeViewFilter.Nodes[0].Selected = true;
            treeViewFilter.CollapseAll();
            CurrentEventType = "";
            grdDeviceView.Text = LanguageLoader.GetText("EventGridView_FilterEvents");
        }

		private void grdDeviceView_VisibleChanged(object sender, EventArgs e)
		{

			// A visible SeqNo column means the paged layout has not been applied yet. In that case
			// every column is hidden, and only the columns from PagedColumnsArray are shown again,
			// with their captions, positions and any width or format.
			if (!grdDeviceView.DisplayLayout.Bands[0].Columns["SeqNo"].Hidden)
			{
				foreach (var column in grdDeviceView.DisplayLayout.Bands[0].Columns)
				{
					column.Hidden = true;
				}

				var cols = PagedColumnsArray();

				foreach (var col in cols)
				{
					grdDeviceView.DisplayLayout.Bands[0].Columns[col.ColumnName].Hidden = false;
					grdDeviceView.DisplayLayout.Bands[0].Columns[col.ColumnName].Header.Caption = col.DisplayText;
					grdDeviceView.DisplayLayout.Bands[0].Columns[col.ColumnName].Header.VisiblePosition = col.Position;
					if (col.Width > 0)
						grdDeviceView.DisplayLayout.Bands[0].Columns[col.ColumnName].Width = col.Width;

					if (!string.IsNullOrEmpty(col.Format))
						grdDeviceView.DisplayLayout.Bands[0].Columns[col.ColumnName].Format = col.Format;
				}
			}
		}

        #endregion

        private void EventsGridView_Load(object sender, EventArgs e)
        {
            // Applies toolbar and field security when the control loads. If security hides the
            // filter tree, the left panel of the splitter collapses.
            ToolbarHelper.ApplyCustomButtonPrivilege(CustomButtons, SecurityScreenName);
            fieldSecurityComponent.ApplySecurity();
			if (!treeViewFilter.Visible)
			{
				scDevice.Panel1Collapsed = true;
			}
        }

        /// <summary>
        /// Security name used by ApplyCustomButtonPrivilege when the control loads.
        /// </summary>
        public override string SecurityScreenName { get { return "View History"; } }
    }
}
