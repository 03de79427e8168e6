/*
 * A dialog for choosing the entry and exit anti-passback areas of one reader. The parameterised
 * constructor shows the reader description and calls LoadData, which fetches the area list and the
 * reader's stored settings from MapFacade.GetAPBData, binds both combo boxes by AreaNo and
 * preselects a value in each. APBEntry and APBExit start as the stored area numbers. After the
 * dialog closes, reading APBChanged compares them with the current combo selections and copies the
 * selections in when they differ, so the properties then hold the chosen areas.
 */
using System;
using System.Windows;
using VelriRex.Mapping.Facade;
using VelriRex.Languages;
using System.Data;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// Interaction logic for FrmAPBSetup.xaml
    /// </summary>
    public partial class FrmAPBSetup : Window
    {
        /// <summary>
        /// Set to the entry combo's AreaNo by cboEntryIntoArea_SelectionChanged; stays -1 until
        /// that handler gets past its checks.
        /// </summary>
        int SelectedValueOfApbEntry = -1;
        int SelectedValueOfApbExit = -1;
        /// <summary>
        /// While set, the next exit SelectionChanged event is ignored and the flag is cleared, so
        /// exactly one event is skipped per set.
        /// </summary>
        private bool changeEventForSelectedValueFromInternal_exit = false;
        private bool changeEventForSelectedValueFromInternal_entry = false;
        /// <summary>
        /// Stored entry area number; -1 until LoadData reads it from the Reader row.
        /// </summary>
        int aPBEntry = -1;

        public int APBEntry
        {
            get { return aPBEntry; }
            set { aPBEntry = value; }
        }
        int aPBExit = -1;

        public int APBExit
        {
            get { return aPBExit; }
            set { aPBExit = value; }
        }

        /// <summary>
        /// The getter has a side effect: when either combo differs from its stored number, both
        /// stored numbers are overwritten, so a second read returns false. Convert.ToInt32 turns a
        /// null SelectedValue into 0, so an empty combo counts as area 0. Example: APBEntry 3 and
        /// the entry combo on 5 returns true, and APBEntry becomes 5.
        /// </summary>
        public bool APBChanged
        {
            get
            {
                bool bAPBChanged = false;
                if (APBExit != Convert.ToInt32(cboExitFromArea.SelectedValue) || APBEntry != Convert.ToInt32(cboEntryIntoArea.SelectedValue))
                {
                    bAPBChanged = true;
                    APBExit = Convert.ToInt32(cboExitFromArea.SelectedValue);
                    APBEntry = Convert.ToInt32(cboEntryIntoArea.SelectedValue);
                }
                return bAPBChanged;
            }
        }

        public FrmAPBSetup()
        {
            InitializeComponent();
            cboEntryIntoArea.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(cboEntryIntoArea_SelectionChanged);
            cboExitFromArea.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(cboExitFromArea_SelectionChanged);

        }

        // Using the description of the apbarea is wrong, because there can be more than one with the same description. Should be
        // using the value/no of the APB Area
        private void cboExitFromArea_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (changeEventForSelectedValueFromInternal_exit)
            {
                changeEventForSelectedValueFromInternal_exit = false;
                return;
            }

            // Nothing is recorded unless both combos have a selection, so a change in one while
            // the other is still empty is ignored.
            if (cboEntryIntoArea == null) return;
            if (cboExitFromArea == null) return;
            if (cboEntryIntoArea.SelectedValue == null) return;
            if (cboExitFromArea.SelectedValue == null) return;

            SelectedValueOfApbExit = Convert.ToInt32(cboExitFromArea.SelectedValue);

        }

        private void cboEntryIntoArea_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (changeEventForSelectedValueFromInternal_entry)
            {
                changeEventForSelectedValueFromInternal_entry = false;
                return;
            }
            if (cboEntryIntoArea == null) return;
            if (cboExitFromArea == null) return;
            if (cboEntryIntoArea.SelectedValue == null) return;
            if (cboExitFromArea.SelectedValue == null) return;

            SelectedValueOfApbEntry = Convert.ToInt32(cboEntryIntoArea.SelectedValue);
        }

        /// <summary>
        /// Chained to the default constructor so the controls and selection handlers exist before
        /// the label is set and data is loaded.
        /// </summary>
        public FrmAPBSetup(string pReaderDescription, int pPanelNo, int pReaderNo, int pAPBEntry, int pAPBExit)
            : this()
        {
            this.lblReader.Text = pReaderDescription;
            this.LoadData(pPanelNo, pReaderNo, pAPBEntry, pAPBExit);
        }

        /// <summary>
        /// A pAPBEntry or pAPBExit of -1 means preselect the stored value. Any other value is only
        /// preselected, while APBEntry/APBExit still take the stored value, so APBChanged reports a
        /// change unless the user puts the stored value back.
        /// </summary>
        private void LoadData(int pPanelNo, int pReaderNo, int pAPBEntry, int pAPBExit)
        {
            DataSet dsMapping = new DataSet();
            dsMapping = new MapFacade().GetAPBData(pPanelNo, pReaderNo);

            if (dsMapping != null)
            {
                // Only a result with exactly two tables, read by the names MapAPBArea and Reader,
                // is used; otherwise both combos stay empty.
                if (dsMapping.Tables.Count.Equals(2))
                {
                    // Each combo gets its own copy of the area rows (Clone gives the schema, Merge
                    // adds the rows), so the two combos do not share one view.
                    DataTable _dtExitReaders = new DataTable();
                    DataTable _dtEntryReaders = new DataTable();
                    _dtEntryReaders = dsMapping.Tables["MapAPBArea"].Clone();
                    _dtEntryReaders.Merge(dsMapping.Tables["MapAPBArea"]);
                    _dtExitReaders = dsMapping.Tables["MapAPBArea"].Clone();
                    _dtExitReaders.Merge(dsMapping.Tables["MapAPBArea"]);
                    // Using the AreaNo instead of the Description (Duplicates could exist)
                    this.cboEntryIntoArea.ItemsSource = _dtEntryReaders.DefaultView;
                    this.cboEntryIntoArea.DisplayMemberPath = "Description";
                    this.cboEntryIntoArea.SelectedValuePath = "AreaNo";
                    this.cboExitFromArea.ItemsSource = _dtExitReaders.DefaultView;
                    this.cboExitFromArea.DisplayMemberPath = "Description";
                    this.cboExitFromArea.SelectedValuePath = "AreaNo";

                    DataTable dtReader = dsMapping.Tables["Reader"];

                    // With no Reader row the combos are filled but nothing is selected, and
                    // APBEntry/APBExit stay -1.
                    if (dtReader.Rows.Count > 0)
                    {
                        this.APBExit = Convert.ToInt32(dtReader.Rows[0]["APBExit"]);
                        // Exit is selected first, so its SelectionChanged handler finds the entry
                        // combo still empty and records nothing; the entry selection made next
                        // passes the checks and is recorded.
                        this.cboExitFromArea.SelectedValue = pAPBExit.Equals(-1) ? this.APBExit : pAPBExit;
                        this.APBEntry = Convert.ToInt32(dtReader.Rows[0]["APBEntry"]);
                        this.cboEntryIntoArea.SelectedValue = pAPBEntry.Equals(-1) ? this.APBEntry : pAPBEntry;
                    }
                }
            }
        }

        protected void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The result reaches the caller through DialogResult; the chosen areas are picked up
            // later through APBChanged.
            this.DialogResult = true;
            this.Close();
        }

        protected void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
