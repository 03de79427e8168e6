/*
 * Shows a modal list of reader or panel access rows for either an access group or a badge and
 * facility, and can print it as a report. The public Execute picks one of two private overloads
 * and records the choice in IsRdrAccessList. Each overload queries a stored result set into
 * dtAccessGroupUsage, binds the grid to its first table, and opens the dialog only when that table
 * has rows. A right-click picks the row, and the context menu raises OnViewRecordRequested for its
 * panel, reader or time schedule, then closes the form. ShowEventReport reads the same table and
 * labels, so it depends on an Execute call having bound data first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using VelriRex.Plugin.Interface;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using Telratix.Common;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Reports;
using VelriRex.Reports.ShowUsage;
using VelriRex.Plugin.ControlLibrary;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;


namespace VelriRex.Shell
{
    /// <summary>
    /// Shows the access list of a badge or an access group.
    /// </summary>
    public class FrmShowAccessList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the last result set from either Execute overload and stays null until one runs.
        /// The grid binds to Tables[0], and ShowEventReport hands that same table to the report.
        /// </summary>
        private System.Data.DataSet dtAccessGroupUsage;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraLabel lblSubTitle;
        private System.Windows.Forms.Panel pnlMain;
        private Infragistics.Win.Misc.UltraLabel lblTitle;
        private UltraGrid grdShowUsage;
        private Infragistics.Win.Misc.UltraButton btnClose;
        private System.Windows.Forms.Timer tmrShowEvents;
        private Infragistics.Win.Misc.UltraButton btnPrint;
        private Infragistics.Win.Misc.UltraLabel lblAgrpName;
        private Infragistics.Win.Misc.UltraLabel lblRecCount;
        private ToolStripMenuItem mnuShowPanel;
        private ToolStripMenuItem mnuShowReader;
        private ToolStripMenuItem mnuShowTimeSchedule;
        /// <summary>
        /// All three items share mnuShow_Click, which tells them apart by their Name strings, so
        /// renaming an item in the designer also means changing the switch cases.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;

        /// <summary>
        /// event to be raised on show menu click
        /// </summary>
        public event ViewRecordRequested OnViewRecordRequested;

        /// <summary>
        /// The handler receives ViewRecordEventArgs built in mnuShow_Click from a DevCatNos
        /// category cast to int, an object id string and a panel number.
        /// </summary>
        public delegate void ViewRecordRequested(ViewRecordEventArgs e);

        /// <summary>
        /// Set by the public Execute: true on the badge path, false on the access group path.
        /// ShowEventReport uses it to choose the report's column captions.
        /// </summary>
        public bool IsRdrAccessList { get; set; }
    
        public FrmShowAccessList()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Clearing the binding here means the DataSource != null checks in Execute and
            // mnuShow_Click pass only after an overload has bound a non-empty result.
            grdShowUsage.DataSource = null;


            // Runs before any Execute, so the labels that Execute writes later overwrite the texts
            // set here.
            SetupLanguageResources();

            GridFormatter.ApplyVisualStyleToGrid(ref grdShowUsage, string.Empty);
        }

        /// <summary>
        /// When isAlart is true, the badge overload runs with the badge, facility, name, device and
        /// panel numbers. When it is false, the access group overload runs with the group number
        /// and name plus the badge number and name for the subtitle.
        /// </summary>
        public void Execute(ShowUGAccessGroupListAgrs e)
        {
            if (e.isAlart)
            {
                IsRdrAccessList = true;
                Execute(e.BadgeNo, e.Facility, e.BadgeName, e.DeviceNo, e.PnlNo);
            }
            else
            {
                IsRdrAccessList = false;
                Execute(e.AgrpNo, e.AgrpName, e.BadgeNo, e.BadgeName);
            }

            // Both overloads call ShowDialog, which blocks, so this check runs after the dialog is
            // dismissed. While the dialog is open, the grid keeps the menu the designer assigned.
            // Outside that, the menu stays attached only for a bound grid whose category equals
            // CatRdr.
            if (grdShowUsage.DataSource != null && e.CatNo == Convert.ToInt32(EventCats.CatRdr))
            {
                grdShowUsage.ContextMenuStrip = contextMenuStrip1;
            }
            else
            {
                grdShowUsage.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Looks up the access list of one access group by its number through ShowAccessList2. On
        /// rows it labels the dialog and shows it; on an empty result it shows a no-records message
        /// and never opens the form.
        /// </summary>
        private void Execute(int pAgrpNo, string pAgrpName, Int64 pBadgeNo, string pName)
        {
            // For example, name N with badge 1234 gives "Name : N (1234)".
            lblSubTitle.Text = "Name : " + pName + " (" + pBadgeNo + ")";
            lblAgrpName.Text = "AccessGroup: " + pAgrpName;
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("AccessGroupID", DbType.Int32, pAgrpNo);

            dtAccessGroupUsage = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("ShowAccessList2", paramList);

            // A non-null set is assumed to have at least one table. A table with zero rows takes
            // the message branch.
            if (dtAccessGroupUsage != null && dtAccessGroupUsage.Tables[0].Rows.Count > 0)
            {
                grdShowUsage.DataSource = dtAccessGroupUsage.Tables[0];

                //Set Column Header Captions
                grdShowUsage.DisplayLayout.Bands[0].Columns["COL1"].Header.Caption = LanguageLoader.GetText("String_Panel_Name") + " / " + LanguageLoader.GetText("String_ReaderName");
                grdShowUsage.DisplayLayout.Bands[0].Columns["COL1"].Width = 250;

                grdShowUsage.DisplayLayout.Bands[0].Columns["COL2"].Header.Caption = LanguageLoader.GetText("String_TimeSchedule");
                grdShowUsage.DisplayLayout.Bands[0].Columns["COL2"].Width = 250;

                // The hidden columns stay in the bound table because mnuShow_Click reads the panel
                // number from COL3, the reader number from COL4 and the time schedule number from
                // COL6 of the active row. The result set must keep supplying them under these
                // names.
                grdShowUsage.DisplayLayout.Bands[0].Columns["COL3"].Hidden = true;
                grdShowUsage.DisplayLayout.Bands[0].Columns["COL4"].Hidden = true;
                grdShowUsage.DisplayLayout.Bands[0].Columns["COL5"].Hidden = true;
                grdShowUsage.DisplayLayout.Bands[0].Columns["COL6"].Hidden = true;

                // For example, 7 rows give the localized count word, then " : 7".
                lblRecCount.Text = String.Format("{0} : {1}", LanguageLoader.GetText("String_Count"), dtAccessGroupUsage.Tables[0].Rows.Count);

                ShowDialog();
            }
            else
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("PersonnelView_NoRecordsFound"), LanguageLoader.GetText("GUI_APP_TITLE") + "-" + LanguageLoader.GetText("String_ShowUsage"));
            }
        }

        /// <summary>
        /// Looks up the access rows of one badge within a facility through ShowAccessGroupList.
        /// This layout adds a Description column captioned as the access group, because one badge
        /// can reach readers through several groups.
        /// </summary>
        private void Execute(Int64 pBadgeNo, int pFacility, string pName, int pDeviceNo, int pPnlNo)
        {
            lblSubTitle.Text = LanguageLoader.GetText("String_Device_Name") + ": " + pName;

            QueryParamList paramList = new QueryParamList();

            paramList.AddParam("Badge", DbType.Int64, pBadgeNo);
            paramList.AddParam("Facility", DbType.Int32, pFacility);

            dtAccessGroupUsage = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("ShowAccessGroupList", paramList);

            if (dtAccessGroupUsage != null && dtAccessGroupUsage.Tables[0].Rows.Count > 0)
            {
                // No single group applies on this path, so the label is emptied and hidden.
                // ShowEventReport copies this empty text into the report's txtAgrpName.
                lblAgrpName.Text = string.Empty;
                lblAgrpName.Visible = false;

                grdShowUsage.DataSource = dtAccessGroupUsage.Tables[0];

                //Set Column Header Captions
                grdShowUsage.DisplayLayout.Bands[0].Columns["COL1"].Header.Caption = LanguageLoader.GetText("String_ReaderName");
                grdShowUsage.DisplayLayout.Bands[0].Columns["COL1"].Width = 200;

                grdShowUsage.DisplayLayout.Bands[0].Columns["COL2"].Header.Caption = LanguageLoader.GetText("String_TimeSchedule");
                grdShowUsage.DisplayLayout.Bands[0].Columns["COL2"].Width = 200;

                grdShowUsage.DisplayLayout.Bands[0].Columns["Description"].Header.Caption = LanguageLoader.GetText("String_AccessGroup");
                grdShowUsage.DisplayLayout.Bands[0].Columns["Description"].Width = 200;

                grdShowUsage.DisplayLayout.Bands[0].Columns["COL3"].Hidden = true;
                grdShowUsage.DisplayLayout.Bands[0].Columns["COL4"].Hidden = true;
                grdShowUsage.DisplayLayout.Bands[0].Columns["COL5"].Hidden = true;
                grdShowUsage.DisplayLayout.Bands[0].Columns["COL6"].Hidden = true;

                lblRecCount.Text = String.Format("{0} : {1}", LanguageLoader.GetText("String_Count"), dtAccessGroupUsage.Tables[0].Rows.Count);

                ShowDialog();
            }
            else
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("PersonnelView_NoRecordsFound"), LanguageLoader.GetText("GUI_APP_TITLE") + "-" + LanguageLoader.GetText("String_ShowUsage"));
            }
        }

        /// <summary>
        /// The menu acts on the active row that grdShowUsage_MouseDown sets. Each case needs a
        /// subscriber and a positive number from the hidden columns. On success it raises
        /// OnViewRecordRequested and closes the form. If any check fails, nothing happens and the
        /// form stays open. Any exception is shown with its full ToString text.
        /// </summary>
        private void mnuShow_Click(object sender, EventArgs e)
        {
            try
            {
                if (grdShowUsage.DataSource != null)
                {
                    UltraGridRow grdRow = grdShowUsage.ActiveRow;

                    if (grdRow != null)
                    {
                        ToolStripMenuItem mnu = sender as ToolStripMenuItem;
                        if (mnu != null)
                        {
                            switch (mnu.Name)
                            {
                                case "mnuShowPanel":
                                    {
                                        if (OnViewRecordRequested != null)
                                        {
                                            // The panel case needs no lookup: it passes the panel
                                            // number as both the target and the panel argument,
                                            // with Guid.Empty's text as the object id.
                                            int intPanelNumber = (grdRow.GetCellValue(grdRow.Band.Columns["COL3"])).NullableIntToInt();
                                            if (intPanelNumber > 0)
                                            {
                                                OnViewRecordRequested(new ViewRecordEventArgs((int)DevCatNos.Panel, Guid.Empty.ToString(), intPanelNumber));
                                                Close();
                                            }
                                        }
                                        break;
                                    }
                                case "mnuShowReader":
                                    {
                                        if (OnViewRecordRequested != null)
                                        {
                                            // A reader is identified by both numbers, so both must
                                            // be positive before the reader lookup runs.
                                            int intPanelNumber = (grdRow.GetCellValue(grdRow.Band.Columns["COL3"])).NullableIntToInt();
                                            int intReaderNumber = (grdRow.GetCellValue(grdRow.Band.Columns["COL4"])).NullableIntToInt();
                                            if (intPanelNumber > 0 && intReaderNumber > 0)
                                            {
                                                // The first row's caObjectID becomes the event's
                                                // object id. Blank ids, or ids equal to
                                                // Guid.Empty.ToString(), are skipped without raising
                                                // the event.
                                                DataSet dsReader = ClientData.GetReaderInfo(intPanelNumber, intReaderNumber);
                                                if (dsReader.GotData())
                                                {
                                                    String strCaObjectId = dsReader.Tables[0].Rows[0]["caObjectID"].ToString();

                                                    if (!String.IsNullOrWhiteSpace(strCaObjectId))
                                                    {
                                                        if (strCaObjectId != Guid.Empty.ToString())
                                                        {
                                                            OnViewRecordRequested(new ViewRecordEventArgs((int)DevCatNos.Reader, strCaObjectId, intPanelNumber));
                                                            Close();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case "mnuShowTimeSchedule":
                                    {
                                        if (OnViewRecordRequested != null)
                                        {
                                            // Time schedules are resolved by number through
                                            // GetTimezoneInfo. The event carries 0 as the panel
                                            // number because a schedule is not tied to a panel.
                                            int intTimeSchedule = (grdRow.GetCellValue(grdRow.Band.Columns["COL6"])).NullableIntToInt();
                                            if (intTimeSchedule > 0)
                                            {
                                                QueryParamList paramList = new QueryParamList();
                                                paramList.AddParam("TzNum", DbType.Int32, intTimeSchedule);
                                                DataSet dsTzInfo = ClientData.GetResultSet("GetTimezoneInfo", paramList);

                                                if (dsTzInfo.GotData())
                                                {
                                                    String strCaObjectId = dsTzInfo.Tables[0].Rows[0]["caObjectID"].ToString();

                                                    if (!String.IsNullOrWhiteSpace(strCaObjectId))
                                                    {
                                                        if (strCaObjectId != Guid.Empty.ToString())
                                                        {
                                                            OnViewRecordRequested(new ViewRecordEventArgs((int)DevCatNos.Timezone, strCaObjectId, 0));
                                                            Close();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)

            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with localized ones. The form title and the
        /// grid title are set here, while the subtitle and group labels are left for Execute.
        /// </summary>
        private void SetupLanguageResources()
        {
            mnuShowPanel.Text  = LanguageLoader.GetText("String_ShowPanel");
            mnuShowReader.Text  = LanguageLoader.GetText("String_ShowReader");
            mnuShowTimeSchedule.Text = LanguageLoader.GetText("String_Show_Time_Schedule");

            btnClose.Text = LanguageLoader.GetText("String_Toolbar_Cancel");
            btnPrint.Text = LanguageLoader.GetText("ShowUsageView_Print");
            lblTitle.Text = LanguageLoader.GetText("Report_Badges_ReaderAccessList");
            this.Text = LanguageLoader.GetText("String_ShowUsage");
        }

        #region Events  Browser Event(s)

        /// <summary>
        /// Print shows a preview inside this form rather than printing directly; ShowEventReport
        /// builds it.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            ShowEventReport();
        }

        /// <summary>
        /// Hides pnlMain and docks a CrystalReportViewer over the whole form, so the preview
        /// replaces the grid in the same window. On failure the report is disposed, the panel is
        /// shown again and the message is displayed. The cursor is reset in either case.
        /// </summary>
        private void ShowEventReport()
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument rptBadgeDoc;

            Cursor = Cursors.WaitCursor;
            pnlMain.Visible = false;
            rptBadgeDoc = new VelriRex.Reports.ShowUsage.ShowAccessList();
            if (rptBadgeDoc != null)
            {
                try
                {
                    // The badge path gets reader, schedule and access group captions. The group
                    // path gets a combined panel/reader caption and an empty third caption,
                    // matching the grid headers set by each Execute overload.
                    if (IsRdrAccessList)
                    {
                        (rptBadgeDoc.ReportDefinition.Sections[1].ReportObjects["txtReadername"] as TextObject).Text = LanguageLoader.GetText("String_ReaderName");
                        (rptBadgeDoc.ReportDefinition.Sections[1].ReportObjects["txtTimeSchedule"] as TextObject).Text = LanguageLoader.GetText("String_TimeSchedule");
                        (rptBadgeDoc.ReportDefinition.Sections[1].ReportObjects["txtAccessGroup"] as TextObject).Text = LanguageLoader.GetText("String_AccessGroup");
                    }
                    else
                    {
                        (rptBadgeDoc.ReportDefinition.Sections[1].ReportObjects["txtReadername"] as TextObject).Text = LanguageLoader.GetText("String_Panel_Name") + " / " + LanguageLoader.GetText("String_ReaderName");
                        (rptBadgeDoc.ReportDefinition.Sections[1].ReportObjects["txtTimeSchedule"] as TextObject).Text = LanguageLoader.GetText("String_TimeSchedule");
                        (rptBadgeDoc.ReportDefinition.Sections[1].ReportObjects["txtAccessGroup"] as TextObject).Text = string.Empty;
                    }

                    // This reads Tables[0] of the current result set, so it needs an earlier
                    // Execute to have filled dtAccessGroupUsage.
                    rptBadgeDoc.SetDataSource(dtAccessGroupUsage.Tables[0]);


                    (rptBadgeDoc.ReportDefinition.ReportObjects["txtTitle"] as TextObject).Text = LanguageLoader.GetText("Report_Badges_ReaderAccessList");
                    (rptBadgeDoc.ReportDefinition.ReportObjects["txtBadgeName"] as TextObject).Text = lblSubTitle.Text;
                    (rptBadgeDoc.ReportDefinition.ReportObjects["txtAgrpName"] as TextObject).Text = lblAgrpName.Text;

                    CrystalReportViewer crViewer = new CrystalReportViewer();
                    crViewer.ToolPanelView = ToolPanelViewType.None;
                    crViewer.ShowGroupTreeButton = false;
                    crViewer.ShowParameterPanelButton = false;
                    crViewer.ReportSource = rptBadgeDoc;
                    crViewer.Dock = DockStyle.Fill;
                    Controls.Add(crViewer);
                    // The viewer keeps rendering the report while the form is open, so disposal
                    // waits until the form closes.
                    FormClosed += (s, a) => rptBadgeDoc.Dispose();
                }
                catch (Exception ex)
                {
                    rptBadgeDoc.Dispose();
                    pnlMain.Visible = true;
                    MessageBox.Show(ex.Message);
                }
            }
            Cursor = Cursors.Default;
        }

        #endregion

        private void grdShowUsage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Hit-tests the grid at the mouse point and walks up to the row that contains the
                // element. Only data rows, not headers or other row kinds, are selected and
                // activated.
                var info = (((UltraGrid)sender).DisplayLayout.UIElement).ElementFromPoint(e.Location);
                var gridrow = info.GetContext(typeof(UltraGridRow)) as UltraGridRow;

                if ((gridrow != null) && gridrow.IsDataRow)
                {
                    // Activating the clicked row is what makes ActiveRow in mnuShow_Click refer to
                    // the row under the menu, rather than whichever row was active before.
                    gridrow.Selected = true;
                    gridrow.Activate();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu and timer, which were created with it as their
            // container. The other controls are released by base.Dispose through the form's
            // Controls collection.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.lblSubTitle = new Infragistics.Win.Misc.UltraLabel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblRecCount = new Infragistics.Win.Misc.UltraLabel();
            this.lblAgrpName = new Infragistics.Win.Misc.UltraLabel();
            this.btnPrint = new Infragistics.Win.Misc.UltraButton();
            this.lblTitle = new Infragistics.Win.Misc.UltraLabel();
            this.grdShowUsage = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuShowPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowReader = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowTimeSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClose = new Infragistics.Win.Misc.UltraButton();
            this.tmrShowEvents = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdShowUsage)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.TextHAlignAsString = "Left";
            this.lblSubTitle.Appearance = appearance1;
            this.lblSubTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubTitle.Location = new System.Drawing.Point(12, 51);
            this.lblSubTitle.Name = "lblSubTitle";
            this.lblSubTitle.Size = new System.Drawing.Size(289, 19);
            this.lblSubTitle.TabIndex = 15;
            this.lblSubTitle.Text = "SubTitle";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblRecCount);
            this.pnlMain.Controls.Add(this.lblAgrpName);
            this.pnlMain.Controls.Add(this.btnPrint);
            this.pnlMain.Controls.Add(this.lblSubTitle);
            this.pnlMain.Controls.Add(this.lblTitle);
            this.pnlMain.Controls.Add(this.grdShowUsage);
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(650, 365);
            this.pnlMain.TabIndex = 1;
            // 
            // lblRecCount
            // 
            this.lblRecCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.TextHAlignAsString = "Left";
            this.lblRecCount.Appearance = appearance2;
            this.lblRecCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecCount.Location = new System.Drawing.Point(154, 338);
            this.lblRecCount.Name = "lblRecCount";
            this.lblRecCount.Size = new System.Drawing.Size(289, 19);
            this.lblRecCount.TabIndex = 18;
            this.lblRecCount.Text = "Count";
            // 
            // lblAgrpName
            // 
            this.lblAgrpName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.TextHAlignAsString = "Left";
            this.lblAgrpName.Appearance = appearance3;
            this.lblAgrpName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAgrpName.Location = new System.Drawing.Point(349, 51);
            this.lblAgrpName.Name = "lblAgrpName";
            this.lblAgrpName.Size = new System.Drawing.Size(289, 19);
            this.lblAgrpName.TabIndex = 17;
            this.lblAgrpName.Text = "AccessGroup:";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrint.Location = new System.Drawing.Point(12, 331);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(109, 27);
            this.btnPrint.TabIndex = 16;
            this.btnPrint.Text = "Preview/Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.TextHAlignAsString = "Center";
            this.lblTitle.Appearance = appearance4;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(626, 19);
            this.lblTitle.TabIndex = 14;
            this.lblTitle.Text = "Title";
            // 
            // grdShowUsage
            // 
            this.grdShowUsage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grdShowUsage.ContextMenuStrip = this.contextMenuStrip1;
            this.grdShowUsage.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdShowUsage.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdShowUsage.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdShowUsage.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdShowUsage.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdShowUsage.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdShowUsage.Location = new System.Drawing.Point(1, 82);
            this.grdShowUsage.Name = "grdShowUsage";
            this.grdShowUsage.Size = new System.Drawing.Size(648, 243);
            this.grdShowUsage.TabIndex = 13;
            this.grdShowUsage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdShowUsage_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowPanel,
            this.mnuShowReader,
            this.mnuShowTimeSchedule});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(182, 70);
            // 
            // mnuShowPanel
            // 
            this.mnuShowPanel.Name = "mnuShowPanel";
            this.mnuShowPanel.Size = new System.Drawing.Size(181, 22);
            this.mnuShowPanel.Text = "Show Panel";
            this.mnuShowPanel.Click += new System.EventHandler(this.mnuShow_Click);
            // 
            // mnuShowReader
            // 
            this.mnuShowReader.Name = "mnuShowReader";
            this.mnuShowReader.Size = new System.Drawing.Size(181, 22);
            this.mnuShowReader.Text = "Show Reader";
            this.mnuShowReader.Click += new System.EventHandler(this.mnuShow_Click);
            // 
            // mnuShowTimeSchedule
            // 
            this.mnuShowTimeSchedule.Name = "mnuShowTimeSchedule";
            this.mnuShowTimeSchedule.Size = new System.Drawing.Size(181, 22);
            this.mnuShowTimeSchedule.Text = "Show TimeSchedule";
            this.mnuShowTimeSchedule.Click += new System.EventHandler(this.mnuShow_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(529, 331);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(109, 27);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "Close";
            // 
            // tmrShowEvents
            // 
            this.tmrShowEvents.Interval = 10000;
            // 
            // FrmShowAccessList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(650, 365);
            this.Controls.Add(this.pnlMain);
            this.Name = "FrmShowAccessList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmShowAccessList";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdShowUsage)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
