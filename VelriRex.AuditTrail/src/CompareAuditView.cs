/*
 * Shows an audit record's before and after values side by side in two card-view grids. A caller
 * passes old and new XML fragments to SetupCompareAuditData. Each fragment is wrapped in a root
 * element and parsed into a DataSet. Its LastUpdated values are then reformatted for the chosen
 * time display, Pin or SSN values are masked when client settings ask for it, and the data is
 * bound to grdOld or grdNew. Which input is empty decides the insert, delete or update mode kept
 * in screenMode, and the comma list in Description decides which columns HideColumns leaves
 * visible. Cell activation is mirrored between the grids, and row scrolling in grdNew is copied to
 * grdOld.
 */
using System;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


using VelriRex.BL.ClientDataHandler;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;





// Time Zone
using Telratix.Common;

using VelriRex.Languages;





namespace VelriRex.AuditTrail

{
	/// <summary>
	/// Compares Audit Trail data.
	/// </summary>
	public class CompareAuditView : System.Windows.Forms.Form
	{
        /// <summary>
        /// Chosen in SetupCompareAuditData from which XML input is empty; HideOperatorWorkStation
        /// reads it to pick the single populated grid.
        /// </summary>
        private enum CompareMode
        {
            Insert,
            Update,
            Delete
        }

        // Members
        private CompareAuditView.CompareMode screenMode;
        /// <summary>
        /// Comma-separated column names; when only changed columns are shown, HideColumns leaves
        /// exactly these visible, except LastOperator and LastWorkStation.
        /// </summary>
        private string description;
		/// <summary>
		/// HideColumns sets this to the opposite of its pHide argument, so it is true after a call
		/// that showed every column.
		/// </summary>
		private bool allColumns;
        /// <summary>
        /// Backing fields for OldData and NewData; SetupCompareAuditData works from its own
        /// parameters and does not read these.
        /// </summary>
        private string oldData;
        private string newData;

		#region Window Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraButton btnClose;
        private UltraGrid grdOld;
        private UltraGrid grdNew;
        private UltraCheckEditor chkAllColumns;
        private UltraButton btnClose2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public CompareAuditView()
		{
		
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Must follow InitializeComponent, because SetLanguageResource writes to controls that
            // only exist once the designer code has created them.
            SetLanguageResource();
            this.Text = LanguageLoader.GetText("String_Audit_Trail");
		}

		#endregion

		/// <summary>
		/// Indicates the changes made on the audited object.
		/// </summary>
		public string Description
		{
			get 
			{
				return description;
			}
			set
			{
				description = value;
			}
		}


		/// <summary>
		/// Indicates if it displays all the columns for comparison.
		/// </summary>
		public bool AllColumns
		{
			get 
			{
				return allColumns;
			}
			set
			{
				allColumns = value;
			}
		}

        private void SetLanguageResource()
        {
            // Replaces the designer's fixed English captions with the texts found under these
            // LanguageLoader keys.
            this.btnClose.Text = LanguageLoader.GetText("String_CloseShortCut");
            this.grdNew.Text = LanguageLoader.GetText("String_Toolbar_New");
            this.grdOld.Text = LanguageLoader.GetText("CompareAuditView_Old");
            this.chkAllColumns.Text = LanguageLoader.GetText("CompareAuditView_AllColumns");
        }

		/// <summary>
		/// Closes the form.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}


		/// <summary>
		/// Creates an xml string with a root element. This will be used to validate the xml string for XML 
		/// compliance.
		/// </summary>
		private string FormalXml(string pXml)
		{
            // An audit fragment need not have a single root element, so it is wrapped in one
            // before parsing; "<Badge><Pin>12</Pin></Badge>" becomes
            // "<Audit><Badge><Pin>12</Pin></Badge></Audit>", from which DataSet.ReadXml infers a
            // table Badge with a column Pin.
            System.Text.StringBuilder lXml = new System.Text.StringBuilder();
            lXml.Append("<Audit>");
            lXml.Append(pXml);
            lXml.Append("</Audit>");
			return lXml.ToString();
		}

        /// <summary>
        /// Reader settings that refuse DTDs and external resources.
        /// </summary>
        private static XmlReaderSettings SafeXmlSettings()
        {
            // With DtdProcessing.Prohibit, a DOCTYPE in the input raises XmlException, which
            // SetupCompareAuditData catches and turns into a false result; the null resolver means
            // no external reference is fetched.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return settings;
        }

		/// <summary>
		/// Sets the data source and the columns to be displayed in the grid.
        /// There will always be one row only in the old and new grid.
		/// </summary>
		public bool SetupCompareAuditData(string pOldData, string pNewData, string pDescription, int timeFormat, string tableName)
		{
			// Empty old data means Insert; otherwise empty new data means Delete; otherwise
			// Update. If both are empty the mode is Insert and neither grid is bound.
			if (string.IsNullOrEmpty(pOldData))
            {
                this.screenMode = CompareMode.Insert;
            }
            else if (string.IsNullOrEmpty(pNewData))
            {
                this.screenMode = CompareMode.Delete;
            }
            else
            {
                this.screenMode = CompareMode.Update;
            }

            // Only XmlException is caught below; any other exception propagates to the caller.
            bool isSuccess = true;
			try
			{
				StringReader stream = null;
				if (!string.IsNullOrEmpty(pOldData))
				{
                    DataSet ds = new DataSet();
                    // Steps run in a fixed order: parse, reformat LastUpdated, mask, then bind, so
                    // the grid never receives the unmasked values. Only Tables[0], the first
                    // inferred table, is processed or bound.
                    stream = new StringReader(FormalXml(pOldData));
                    ds.ReadXml(XmlReader.Create(stream, SafeXmlSettings()));
                    FormatDateTime(ds, timeFormat);
                    //Check if this is from badges/people screen.  Need to display text as * instead of the actual values.
                    if (tableName == "Badge")
                    {
                        // Pin is masked only for the "Badge" table and only when the client
                        // setting asks for it; the SSN check below works the same way for
                        // "Person".
                        if (ClientData.HidePinCode() == true)
                        {
                            if (ds.Tables[0].Columns.Contains("Pin") == true)
                            {
                                if (string.IsNullOrEmpty(ds.Tables[0].Columns.Contains("Pin").ToString()) == false)
                                {
                                    //hide the pin code with *****
                                    ds = hidePinSSN(ds, "Pin");
                                }
                            }
                        }
                    }
                    if (tableName == "Person")
                    {
                        if (ClientData.HideSSN() == true)
                        {
                            if (ds.Tables[0].Columns.Contains("SSN") == true)
                            {
                                if (string.IsNullOrEmpty(ds.Tables[0].Columns.Contains("SSN").ToString()) == false)
                                {
                                    //hide the SSN with *****
                                    ds = hidePinSSN(ds, "SSN");
                                }
                            }
                        }
                    }

                    // DataMember names the first table so that the grid binds to that table rather
                    // than to the DataSet as a whole.
                    this.grdOld.DataSource = ds;
                    this.grdOld.DataMember = ds.Tables[0].TableName;
                }

                // The new data goes through the same parse, format and mask steps as the old data,
                // but ends up in grdNew.
                if (!string.IsNullOrEmpty(pNewData))
                {
					// Create a DataSet containing the xml.
                    DataSet ds = new DataSet();
                    stream = new StringReader(FormalXml(pNewData));
                    ds.ReadXml(XmlReader.Create(stream, SafeXmlSettings()));
                    FormatDateTime(ds, timeFormat);
                    //Check if this is from badges/people screen.  Need to display text as * instead of the actual values.
                    if (tableName == "Badge")
                    {
                        if (ClientData.HidePinCode() == true)
                        {
                            if (ds.Tables[0].Columns.Contains("Pin") == true)
                            {
                                if (string.IsNullOrEmpty(ds.Tables[0].Columns.Contains("Pin").ToString()) == false)
                                {
                                    //hide the pin code with *****
                                    ds = hidePinSSN(ds, "Pin");
                                }
                            }
                        }
                    }
                    if (tableName == "Person")
                    {
                        if (ClientData.HideSSN() == true)
                        {
                            if (ds.Tables[0].Columns.Contains("SSN") == true)
                            {
                                if (string.IsNullOrEmpty(ds.Tables[0].Columns.Contains("SSN").ToString()) == false)
                                {
                                    //hide the SSN with *****
                                    ds = hidePinSSN(ds, "SSN");
                                }
                            }
                        }
                    }

                    this.grdNew.DataSource = ds;
                    this.grdNew.DataMember = ds.Tables[0].TableName;
                }

				// Get the columns to be displayed.
				this.Description = pDescription;
                // When one side is missing there is nothing to compare column by column, so the
                // All Columns checkbox is hidden and only the operator and workstation columns are
                // removed. Otherwise the grids start out showing only the changed columns.
                if (string.IsNullOrEmpty(pNewData) || string.IsNullOrEmpty(pOldData))
                {
					// If a new or delete operation was made, these columns will not be displayed.
                    this.chkAllColumns.Visible = false;
					this.HideOperatorWorkStation();
                }
                else
                {
					// Deltermines a few columns to be displayed.
					this.HideColumns(true);	
                }
			}
			catch (XmlException )
			{
				// The caller gets false for malformed XML. If the old fragment parsed but the new
				// one failed, grdOld stays bound to the old data.
				isSuccess = false;
			}

			return isSuccess;
        }

        //To hide the pin number
        private DataSet hidePinSSN(DataSet ds, string column)
        {
            int length;
            string pin;
            int j;
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                // Writes one asterisk per character, so the length is kept: "1234" becomes "****".
                // A DBNull value turns into an empty string.
                length = Convert.ToInt32(r[column].ToString().Length);

                pin = string.Empty;
                for (j = 0; j < length; j++)
                {
                    pin += "*";
                }
                r[column] = pin.ToString();
            }
            return ds;
        }

        
		private void FormatDateTime(DataSet pData, int timeFormat)
		{
            // Rewrites each row's LastUpdated text in place: it is parsed with Convert.ToDateTime,
            // shifted by SetTimeFormat and written back in the shared date-hour-minute-second
            // format. Tables without that column are left unchanged.
            foreach (DataRow r in pData.Tables[0].Rows)
            {
                if (r.Table.Columns.Contains("LastUpdated"))
                {
                    DateTime dt = Convert.ToDateTime(r["LastUpdated"]);
                    r["LastUpdated"] = SetTimeFormat(dt, timeFormat).ToString(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
                }
            }
		}

        private DateTime SetTimeFormat(DateTime dt, int timeFormat)
        {
            DateTime newTime = new DateTime();
            // ClientLocalTime adds MiscUtils.GetUTCOffset as minutes, so with an offset of -300
            // the time 14:00 becomes 09:00. ServerLocalTime and UTC return dt unchanged. Any other
            // value returns default(DateTime), i.e. DateTime.MinValue.
            int clientOffset = MiscUtils.GetUTCOffset;
            switch ((ClientTimeFormat)timeFormat)
            {
                case ClientTimeFormat.ClientLocalTime:
                    newTime = dt.AddMinutes(clientOffset);
                    break;
                case ClientTimeFormat.ServerLocalTime:
                    newTime = dt;
                    break;
                case ClientTimeFormat.UTC:
                    newTime = dt;
                    break;
            }
            return newTime;
        }

		/// <summary>
		/// Makes the columns visible/invisible.
		/// </summary>
		/// <param name="pHide">Indicates whether to hide the columns or not.</param>
		private void HideColumns(bool pHide)
		{
			// With an empty Description nothing changes. Otherwise every column in both grids is
			// first set to pHide; when hiding, the listed columns are then shown again. For
			// example, "Name,LastOperator,Pin" leaves Name and Pin visible wherever the grid has
			// them, and LastOperator stays hidden.
			if (!string.IsNullOrEmpty(this.Description))
			{
				// Display all columns but the ones that do not belong to this audit.
                foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in this.grdNew.DisplayLayout.Bands[0].Columns)
                {
                    col.Hidden = pHide;
                }

                foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in this.grdOld.DisplayLayout.Bands[0].Columns)
                {
                    col.Hidden = pHide;
                }

                // AllColumns is set before the per-column loop, and the loop runs only in hide
                // mode.
                this.AllColumns = !pHide;
				
				// Show the columns that has changes.
				if (pHide)
				{
                    string[] columns = this.Description.Split(',');
                    foreach (string s in columns)
                    {
						// Do not display these columns.
						int stringCompare = string.Compare(s, "LastOperator", true);
						// The two excluded names are compared case-insensitively; the remaining
						// names are looked up with the grid's own IndexOf, and names that match no
						// column are skipped.
						if (stringCompare == 0)
							continue;
						
						stringCompare = string.Compare(s, "LastWorkStation", true);
						if (stringCompare == 0)
							continue;

						// Show the columns.
                        if (this.grdNew.DisplayLayout.Bands[0].Columns.IndexOf(s) > -1)
                        this.grdNew.DisplayLayout.Bands[0].Columns[s].Hidden = false;

                    
                        if (this.grdOld.DisplayLayout.Bands[0].Columns.IndexOf(s) > -1)
                        this.grdOld.DisplayLayout.Bands[0].Columns[s].Hidden = false;

					}
				}
			}
		}

		/// <summary>
		/// Hides the operator and workstation columns.
		/// </summary>
		private void HideOperatorWorkStation()
		{
            // Update leaves grdResults null, so nothing is hidden in that mode. The method is only
            // called when one side is empty.
            UltraGrid grdResults = null;
            switch (this.screenMode)
            {
                case CompareMode.Insert:
                    grdResults = grdNew;
                    break;
                case CompareMode.Delete:
                    grdResults = grdOld;
                    break;
            }
		
			if (grdResults != null)
			{
				// Hide the 2 columns if it exists.
                if (grdResults.DisplayLayout.Bands[0].Columns.IndexOf("LastOperator") > -1)
                    grdResults.DisplayLayout.Bands[0].Columns["LastOperator"].Hidden = true;

                if (grdResults.DisplayLayout.Bands[0].Columns.IndexOf("LastWorkStation") > -1)
                    grdResults.DisplayLayout.Bands[0].Columns["LastWorkStation"].Hidden = true;
            }
		}

		private void CompareAuditView_Resize(object sender, System.EventArgs e)
		{
			// Each grid gets half the form width minus 18 pixels, with a 4-pixel gap between them.
			// At a width of 800, both grids are 382 wide and grdNew starts 386 pixels right of
			// grdOld.Left.
			this.grdOld.Width = (this.Width / 2) - 18;
			this.grdNew.Width = grdOld.Width;
			this.grdNew.Left = this.grdOld.Left + this.grdOld.Width + 4;
		}

		private void grdNew_AfterCellActivate(object sender, System.EventArgs e)
		{
			// Activating a cell in grdNew activates the cell with the same column index in
			// grdOld's only row and scrolls it into view. The index check stops recursion: setting
			// grdOld.ActiveCell raises grdOld_AfterCellActivate, which sees matching indices and
			// does nothing. The count check keeps the index inside grdOld's columns.
			if (this.grdOld.ActiveCell == null ||
                !this.grdNew.ActiveCell.Column.Index.Equals(this.grdOld.ActiveCell.Column.Index))
			{
				if (this.grdNew.ActiveCell != null)
				{
					if (this.grdNew.ActiveCell.Column.Index < this.grdOld.DisplayLayout.Bands[0].Columns.Count)
					{
						this.grdOld.ActiveCell = 
                            this.grdOld.
                            Rows[0].
                            Cells[this.grdOld.DisplayLayout.Bands[0].Columns[this.grdNew.ActiveCell.Column.Index]];
						this.grdOld.DisplayLayout.
                            ColScrollRegions[0].ScrollCellIntoView(this.grdOld.ActiveCell, this.grdOld.DisplayLayout.RowScrollRegions[0]);
					}
				}
			}
		}

		private void grdOld_AfterCellActivate(object sender, System.EventArgs e)
		{
			// Mirror of grdNew_AfterCellActivate in the other direction; it relies on the same
			// equal-index check to stop the two handlers from calling each other repeatedly.
			if (this.grdNew.ActiveCell == null ||
                !this.grdNew.ActiveCell.Column.Index.Equals(this.grdOld.ActiveCell.Column.Index))
			{
                if (this.grdOld.ActiveCell != null)
                {
                    if (this.grdOld.ActiveCell.Column.Index < this.grdNew.DisplayLayout.Bands[0].Columns.Count)
                    {
                        this.grdNew.ActiveCell =
                            this.grdNew.
                            Rows[0].
                            Cells[this.grdNew.DisplayLayout.Bands[0].Columns[this.grdOld.ActiveCell.Column.Index]];

                        this.grdNew.DisplayLayout.
                            ColScrollRegions[0].ScrollCellIntoView(this.grdNew.ActiveCell, this.grdNew.DisplayLayout.RowScrollRegions[0]);
				     }
			    }
			}
		}

		private void chkAllColumns_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked means show every column, so HideColumns receives the inverse.
			this.HideColumns(!chkAllColumns.Checked);
		}

		private void btnClose2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// OldData passed into the screen
		/// </summary>
		public string OldData
		{
			get { return oldData; }
			set { oldData = value; }
		}

		/// <summary>
		/// NewData passed into the screen
		/// </summary>
		public string NewData
		{
			get { return newData;}
			set { newData = value; }
		}

        // ShortCut
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape closes the form only when no modifier key is held; every other key goes to
            // the base handling.
            if (Control.ModifierKeys == Keys.None)
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        Close();
                        return true;
                }
            }			
            return base.ProcessDialogKey(keyData);
        }

        public string SecurityScreenName
        {
            get
            {
                return "Compare Audit";
            }
        }

        private void grdNew_AfterRowRegionScroll(object sender, RowScrollRegionEventArgs e)
        {
            // Only grdNew has this handler attached, so scrolling grdOld does not move grdNew.
            this.grdOld.ActiveRowScrollRegion.ScrollPosition = e.RowScrollRegion.ScrollPosition;
        }

        private void CompareAuditView_Load(object sender, EventArgs e)
        {
            // Both grids are made as tall as the primary screen; panel1 has AutoScroll on, so the
            // extra height is reached by scrolling the panel.
            this.grdOld.Height = Screen.PrimaryScreen.Bounds.Height;
            this.grdNew.Height = Screen.PrimaryScreen.Bounds.Height;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container is disposed only on an explicit Dispose, not during
            // finalization, and is skipped when it was never created.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }		
        #endregion
        
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            this.btnClose = new Infragistics.Win.Misc.UltraButton();
            this.grdOld = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.grdNew = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.chkAllColumns = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.btnClose2 = new Infragistics.Win.Misc.UltraButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.grdOld)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllColumns)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(718, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(48, 24);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // grdOld
            // 
            ultraGridBand1.CardView = true;
            this.grdOld.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grdOld.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdOld.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdOld.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdOld.Location = new System.Drawing.Point(0, 0);
            this.grdOld.Name = "grdOld";
            this.grdOld.Size = new System.Drawing.Size(376, 370);
            this.grdOld.TabIndex = 7;
            this.grdOld.AfterCellActivate += new System.EventHandler(this.grdOld_AfterCellActivate);
            // 
            // grdNew
            // 
            ultraGridBand2.CardView = true;
            this.grdNew.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.grdNew.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdNew.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdNew.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdNew.Location = new System.Drawing.Point(382, 0);
            this.grdNew.Name = "grdNew";
            this.grdNew.Size = new System.Drawing.Size(363, 370);
            this.grdNew.TabIndex = 8;
            this.grdNew.AfterCellActivate += new System.EventHandler(this.grdNew_AfterCellActivate);
            this.grdNew.AfterRowRegionScroll += new Infragistics.Win.UltraWinGrid.RowScrollRegionEventHandler(this.grdNew_AfterRowRegionScroll);
            // 
            // chkAllColumns
            // 
            this.chkAllColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAllColumns.BackColor = System.Drawing.Color.Transparent;
            this.chkAllColumns.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkAllColumns.Location = new System.Drawing.Point(623, 3);
            this.chkAllColumns.Name = "chkAllColumns";
            this.chkAllColumns.Size = new System.Drawing.Size(89, 26);
            this.chkAllColumns.TabIndex = 9;
            this.chkAllColumns.Text = "All Columns";
            this.chkAllColumns.CheckedChanged += new System.EventHandler(this.chkAllColumns_CheckedChanged);
            // 
            // btnClose2
            // 
            this.btnClose2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose2.Location = new System.Drawing.Point(3, 0);
            this.btnClose2.Name = "btnClose2";
            this.btnClose2.Size = new System.Drawing.Size(22, 24);
            this.btnClose2.TabIndex = 10;
            this.btnClose2.Text = "x";
            this.btnClose2.Visible = false;
            this.btnClose2.Click += new System.EventHandler(this.btnClose2_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.grdNew);
            this.panel1.Controls.Add(this.grdOld);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(769, 377);
            this.panel1.TabIndex = 11;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.chkAllColumns);
            this.panel2.Controls.Add(this.btnClose2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(769, 31);
            this.panel2.TabIndex = 12;
            // 
            // CompareAuditView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(769, 408);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "CompareAuditView";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.CompareAuditView_Load);
            this.Resize += new System.EventHandler(this.CompareAuditView_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.grdOld)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllColumns)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

	}
}
