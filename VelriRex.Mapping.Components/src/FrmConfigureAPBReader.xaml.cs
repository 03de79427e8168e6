/*
 * Lets the user assign an entry area and an exit area to each reader of an APB configuration,
 * through a grid bound to ReaderType rows. The loading constructor reads reader and area tables
 * through MapFacade, overlays the area ids already held in the passed APBCollection, and turns ids
 * into area descriptions for display. On OK the edited descriptions are turned back into ids and
 * written onto the matching APBCollection items, found by the Description column and then by
 * PnlRef and RdrNo. The area list in comboresource drives both directions of that translation.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using VelriRex.Mapping.Facade;
using Infragistics.Windows.DataPresenter.Events;

namespace VelriRex.Mapping.Components
{
    public partial class FrmConfigureAPBReader
    {
        #region Field Region
        /// <summary>
        /// The "Reader" table of the loaded data set itself, not a copy; kept so OK can map each
        /// grid row back to its PnlRef and RdrNo.
        /// </summary>
        System.Data.DataTable Reader_dt;
        /// <summary>
        /// Grid data source, built once in the loading constructor; it stays null when that
        /// constructor did not bind anything.
        /// </summary>
        private ObservableCollection<ReaderType> reader_collection;
        /// <summary>
        /// Area id and description pairs used to translate in both directions; only assigned when
        /// the "comboSource" resource was not yet present.
        /// </summary>
        ObservableCollection<TypeInfo> comboresource;
        /// <summary>
        /// While true, the next CellChanged event is ignored once and the flag is cleared.
        /// </summary>
        bool internalChangeofCombo = false;
        string NewComboSelectedValue;
        private ComboBox activecombo;
        private APBCollection aPBlist;

        #endregion

        #region Constructor
        /// <summary>
        /// Chained first by the loading constructor, so the controls exist and the handlers are
        /// attached before any data is bound.
        /// </summary>
        public FrmConfigureAPBReader()
        {
            InitializeComponent();
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            this.WindowStyle = System.Windows.WindowStyle.ToolWindow;
            this.grdType.Width = this.Width;
            this.btnok.Click += new RoutedEventHandler(btnok_Click);
            this.btncancel.Click += new RoutedEventHandler(btncancel_Click);
            this.grdType.CellChanged += new System.EventHandler<Infragistics.Windows.DataPresenter.Events.CellChangedEventArgs>(grdType_CellChanged);
        }
        private void grdType_CellChanged(object sender, CellChangedEventArgs e)
        {
            // Consumes exactly one change event for each time the flag has been set.
            if (internalChangeofCombo)
            {
                internalChangeofCombo = false;
                return;
            }
            if (!ReferenceEquals(e.Cell, e.Cell.Record.Cells[2]))
            {
                var name2 = e.Cell.Record.Cells[2].Value.ToString();
                var name1 = e.Cell.Record.Cells[1].Value.ToString();
            }
            else
            {
                var name1 = e.Cell.Record.Cells[1].Value.ToString();
                var name2 = e.Cell.Record.Cells[2].Value.ToString();
            }
        }
        void sd_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The item's text comes from Convert.ToString, which for TypeInfo items is the
            // Description.
            var temp = sender as ComboBox;
            if (temp != null)
            {
                NewComboSelectedValue = Convert.ToString(temp.SelectedItem);
                activecombo = (ComboBox)sender;

            }
        }
        private void btncancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnok_Click(object sender, RoutedEventArgs e)
        {
            if (this.grdType != null)
            {
                // Ending edit mode first pushes a pending cell value into reader_collection before
                // it is read below.
                if (this.grdType.ActiveCell != null)
                this.grdType.ActiveCell.EndEditMode();
            }
            // Closing here leaves DialogResult unset, so ShowDialog returns false.
            if (this.reader_collection == null)
            {
                this.Close();
                return;
            }
            // Every reader is compared with every table row, so a Description shared by several
            // rows updates each matching item. Example: a reader whose entry reads "Lobby", where
            // Lobby has TypeId 3, gets ApbEntry 3 on the item at that row's PnlRef and RdrNo.
            foreach (var reader in this.reader_collection)
            {
                foreach (System.Data.DataRow row in this.Reader_dt.Rows)
                {
                    if (reader.ReaderNo == Convert.ToString(row["Description"]))
                    {
                        var aPbItem = this.APBlist.Item(Convert.ToInt32(row["PnlRef"]), Convert.ToInt32(row["RdrNo"]));
                        // Rows with no item in APBlist are skipped.
                        if (aPbItem == null)
                        {
                            continue;
                        }
                        // A description not found in the area list is written as -1.
                        aPbItem.ApbEntry = this.getApbareaIdFormName(reader.ApbEntry);
                        aPbItem.ApbExit = this.getApbareaIdFormName(reader.ApbExit);
                    }
                }
            }
            this.DialogResult = true;
            this.Close();
        }
        /// <summary>
        /// Linear search for the first area whose Description equals name; returns -1 when none
        /// matches or no area list exists.
        /// </summary>
        int getApbareaIdFormName(string name)
        {
            if (this.comboresource == null)
            {
                return -1;
            }

            foreach (var item in comboresource)
            {
                if (item.Description == name)
                {
                    return item.TypeId;
                }
            }
            return -1;
        }

        #endregion

        #region Properities Region

        public APBCollection APBlist
        {
            get { return aPBlist; }
            set { aPBlist = value; }
        }

        #endregion

        /// <summary>
        /// InitializeComponent runs first through this(), then label1 shows pAPBName. Nothing is
        /// bound unless GetAPBData returns a data set with exactly two tables.
        /// </summary>
        public FrmConfigureAPBReader(string pAPBName, APBCollection pAPBList)
            : this()
        {
            label1.Content = pAPBName;
            this.APBlist = pAPBList;
            var ds = new MapFacade().GetAPBData(this.APBlist);
            ObservableCollection<TypeInfo> comboresource1 = null;
            if (ds != null)
            {
                if (ds.Tables.Count.Equals(2))
                {
                    // The area table is cloned and merged twice, so the two combo collections come
                    // from separate tables holding the same rows.
                    var dt = new System.Data.DataTable();
                    var dt1 = new System.Data.DataTable();
                    dt1 = ds.Tables["APBAreas"].Clone();
                    dt1.Merge(ds.Tables["APBAreas"]);//area
                    dt = ds.Tables["APBAreas"].Clone();
                    dt.Merge(ds.Tables["APBAreas"]);//area
                    // Resources are added only under keys not already present.
                    if (!this.Resources.Contains("comboSource"))
                    {
                        comboresource = this.GetObserableCollectionForCombo(dt1);
                        this.Resources.Add("comboSource", comboresource);
                    }
                    if (!this.Resources.Contains("comboSource1"))
                    {
                        comboresource1 = this.GetObserableCollectionForCombo(dt);
                        this.Resources.Add("comboSource1", comboresource1);
                    }
                    this.Reader_dt = ds.Tables["Reader"];
                    foreach (System.Data.DataRow row in this.Reader_dt.Rows)
                    {
                       
                        // Ids from the collection overwrite the table values, except -1, which
                        // leaves the table's own value in place.
                        var aPbItem = pAPBList.Item(Convert.ToInt32(row["PnlRef"]), Convert.ToInt32(row["RdrNo"]));
                        if (aPbItem != null)
                        {
                            if (!aPbItem.ApbEntry.Equals(-1))
                            {
                                row["ApbEntry"] = aPbItem.ApbEntry;
                            }
                            if (!aPbItem.ApbExit.Equals(-1))
                            {
                                row["ApbExit"] = aPbItem.ApbExit;
                            }
                        }
                    }
                    // Ids become descriptions through comboresource; the comboSource1 collection
                    // is only kept as a resource.
                    this.reader_collection = this.GetObserableCollection(this.Reader_dt, comboresource);
                    this.grdType.DataSource = this.reader_collection;

                }
            }
        }
        /// <summary>
        /// Reads by position: column 0 must convert to int as the id, column 1 is the description.
        /// </summary>
        ObservableCollection<TypeInfo> GetObserableCollectionForCombo(System.Data.DataTable dt)
        {
            var typeInfo_collection_combo = new ObservableCollection<TypeInfo>();
            foreach (System.Data.DataRow row in dt.Rows)
            {
                var typeInfo = new TypeInfo();
                typeInfo.TypeId = Convert.ToInt32(row[0]);
                typeInfo.Description = Convert.ToString(row[1]);
                typeInfo_collection_combo.Add(typeInfo);
            }
            return typeInfo_collection_combo;
        }
        ObservableCollection<ReaderType> GetObserableCollection(System.Data.DataTable dt,
                                                                ObservableCollection<TypeInfo> comboresource)
        {
            var typeInfo_collection = new ObservableCollection<ReaderType>(); ;
            foreach (System.Data.DataRow row in dt.Rows)
            {
                var typeInfo = new ReaderType();
                int result;
                // TryParse leaves 0 when the cell is empty or not numeric, so a missing area
                // becomes id 0 and shows as "0" unless an area has TypeId 0; on OK that "0"
                // becomes -1 when no area has that description.
                int.TryParse(Convert.ToString(row["ApbEntry"]), out result);
                typeInfo.ApbEntry = this.getApbareaNameFormId(result, comboresource);
                int result1;
                int.TryParse(Convert.ToString(row["ApbExit"]), out result1);
                typeInfo.ApbExit = this.getApbareaNameFormId(result1, comboresource);
                typeInfo.ReaderNo = Convert.ToString(row["Description"]);
                typeInfo_collection.Add(typeInfo);
            }
            return typeInfo_collection;
        }
        /// <summary>
        /// Returns the first matching description, or the id as text when no area matches or the
        /// list is null, e.g. id 7 with no area 7 gives "7".
        /// </summary>
        string getApbareaNameFormId(int id, ObservableCollection<TypeInfo> comboresource)
        {
            if (comboresource == null)
            {
                return Convert.ToString(id);
            }
            foreach (var item in comboresource)
            {
                if (item.TypeId == id)
                {
                    return item.Description;
                }
            }
            return Convert.ToString(id);
        }
    }

    
    /// <summary>
    /// An area as id plus description; ToString returns Description, so a control displaying the
    /// object shows the text.
    /// </summary>
    public class TypeInfo
    {
        private int typeId;

        public int TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }
        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        public override string ToString()
        {
            return Description;
        }
        public TypeInfo()
        {
        }
    }
    /// <summary>
    /// One grid row: the reader's Description plus the entry and exit area descriptions as text;
    /// ToString returns ReaderNo.
    /// </summary>
    public class ReaderType
    {
        private string _ReaderNo;

        public string ReaderNo
        {
            get { return _ReaderNo; }
            set { _ReaderNo = value; }
        }

        private string _ApbEntry;

        public string ApbEntry
        {
            get { return _ApbEntry; }
            set { _ApbEntry = value; }
        }

        private string _ApbExit;

        public string ApbExit
        {
            get { return _ApbExit; }
            set { _ApbExit = value; }
        }

        public override string ToString()
        {
            return ReaderNo;
        }
    }
}
