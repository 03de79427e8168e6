/*
 * Drives the map editor screen: it creates a new map or loads an existing one into a MappingPanel
 * canvas, lets the user draw APB shapes, place devices and set an image, and then saves the whole
 * map DataSet through MapFacade. The constructors build the panel, a properties dialog and an UnDo
 * object, then InitializeEvent wires the toolbar and panel events. Any edit raises IsMapDirty,
 * which the UI can bind to because the control is its own DataContext and raises PropertyChanged.
 * A checkable partition combo box keeps the partitions loaded from the database apart from the
 * ones the user has ticked. After a successful map update, Save adds or removes the map's
 * partition memberships by comparing those two sets.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq;
using System.Windows.Markup;
using System.Windows.Shapes;

using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Mapping.Components;
using VelriRex.Mapping.Components.UnDoRedo;
using VelriRex.Mapping.Facade;
using VelriRex.Messaging.Common;
using VelriRex.BL.ClientDataHandler;
namespace VelriRex.Mapping.Module.ConfigureMap
{
    /// <summary>
    /// Interaction logic for ConfigureMapView.xaml
    /// </summary>
    public partial class ConfigureMapView : UserControl, INotifyPropertyChanged
    {
        #region  Include for a particular Partition

        /// <summary>
        /// Partition entries bound to cboPartitionGroup. It is filled once by LoadPartitionts and
        /// read by every partition method below, so the ticked state of these items is the only
        /// record of the user's choice.
        /// </summary>
        private ObservableCollection<CheckComboItem> items = new ObservableCollection<CheckComboItem>();
        /// <summary>
        /// Partition ids the map belonged to when it was loaded or last saved. UpdatePartitionNoIds
        /// compares them with the current ticks to decide what to add and what to remove.
        /// </summary>
        protected List<Guid> LoadedCheckedPartitionIds = new List<Guid>();

        /// <summary>
        /// Fills the partition list for the current operator and ticks the partitions the map
        /// already belongs to. The global admin operator gets the GetGlobalAdminPartitionLookup
        /// result and every other operator gets assignedPartitionLookup. The second query reuses
        /// the same parameter list, so it sends OperatorID and DeviceType as well as caObjectID.
        /// The existing ticks, the admin default and the summary text are applied only when that
        /// second query returns a table.
        /// </summary>
        protected void LoadPartitionts(ComboBox pCboPartition, Guid pMapUID)
        {
            try
            {
                DataSet ds = new DataSet();
                DataSet dsGetPartitionId = new DataSet();
                Guid operatorAdmin = ClientData.GetGlobalAdmin();

                QueryParamList paramList = new QueryParamList();
                paramList.Clear();

                paramList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                paramList.AddParam("DeviceType", DbType.Int32, 19);

                // The admin lookup is chosen only when a global admin id exists (is not
                // Guid.Empty) and matches the signed-in operator.
                if (operatorAdmin != Guid.Empty && ClientData.CurrentOperator.OperatorId == operatorAdmin)
                {
                    ds = ClientData.GetResultSet("GetGlobalAdminPartitionLookup", paramList);
                }
                else
                {
                     ds = ClientData.GetResultSet("assignedPartitionLookup", paramList);
                }

                if (Telratix.Common.MiscUtils.GotTable(ds))
                {                    
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {   
                        items.Add(new CheckComboItem() { Name = dr["DisplayMember"].ToString(), Value = dr["ValueMember"].ToString(), IsChecked = false });
                    }
                    
                    cboPartitionGroup.ItemsSource = items;

                    paramList.AddParam("caObjectID", DbType.String, pMapUID.ToString());
                    dsGetPartitionId = ClientData.GetResultSet("assignedPartitionForDeviceLookup", paramList);

                    if (Telratix.Common.MiscUtils.GotTable(dsGetPartitionId))
                    {
                        // Cleared before refilling so that calling this again does not leave
                        // duplicate ids behind.
                        LoadedCheckedPartitionIds.Clear();
                        foreach (DataRow row in dsGetPartitionId.Tables[0].Rows)
                        {
                            foreach (CheckComboItem ccItem in items)
                            {
                                // Matching compares the item's string Value with the row's
                                // ValueMember as text. A row with no matching item is skipped, and
                                // break stops at the first item that matches.
                                if (ccItem.Value == row["ValueMember"].ToString())
                                {
                                    LoadedCheckedPartitionIds.Add(new Guid(ccItem.Value.ToString()));
                                    ccItem.IsChecked = true;
                                    break;
                                }
                            }
                        }
                        // Runs after the loaded ticks are set, so the admin partition ends up
                        // ticked whether or not the map was already in it.
                        SetDefaultAdminChecked(cboPartitionGroup);
                        SetCheckedPartitionGroupText();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ticks the first item whose display name is exactly "Admin Partition" and locks it so the
        /// user cannot untick it. If no item has that name, nothing changes.
        /// </summary>
        private void SetDefaultAdminChecked(ComboBox pCboPartition)
        {
            try
            {
                foreach (CheckComboItem ccItem in items)
                {
                    if (ccItem.Name == "Admin Partition")
                    {
                        ccItem.IsChecked = true;
                        ccItem.IsEnabled = false;
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        protected List<Guid> checkedPartitionIDs = new List<Guid>();
        /// <summary>
        /// Rebuilds the ticked id list from the combo items each time it is read and always returns
        /// the same list instance. A caller that keeps the reference sees it change on the next
        /// read, so Save copies the contents with AddRange. Every item Value must parse as a Guid,
        /// and the parse happens inside the try.
        /// </summary>
        protected virtual List<Guid> CheckedPartitionIDs
        {
            get
            {
                checkedPartitionIDs.Clear();
                try
                {
                    foreach (CheckComboItem ccItem in items)
                    {
                        if (ccItem.IsChecked)
                            checkedPartitionIDs.Add(new Guid(ccItem.Value.ToString()));
                    }                   
                }
                catch
                {
                }
                return checkedPartitionIDs;
            }
        }

        string tString = string.Empty;
        /// <summary>
        /// Summary text for the partition combo. The setter raises PropertyChanged so a binding to
        /// TString refreshes.
        /// </summary>
        public string TString
        {
            get
            {
                return tString;
            }
            set
            {
                tString = value;
                OnPropertyChanged("TString");
            }
        }
        /// <summary>
        /// Handler for CheckComboItem.OnItemChecked, which is subscribed through the type name. Any
        /// tick change marks the map as unsaved and rebuilds the summary text.
        /// </summary>
        void Flag_OnItemChecked(CheckComboItem pf)
        {
            IsMapDirty = true;
            SetCheckedPartitionGroupText();
        }
        /// <summary>
        /// Sets the selection back to null on every change, so picking a row does not leave it
        /// selected as the combo's value.
        /// </summary>
        private void cboPartitionGroup_SelectionChanged(object sender, RoutedEventArgs e)
        {
            cboPartitionGroup.SelectedItem = null;
        }

        /// <summary>
        /// Marks every key press as handled before the combo box processes it.
        /// </summary>
        private void cboPartitionGroup_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Joins the names of the ticked items with " | ". The text starts as a single space, which
        /// IsNullOrWhiteSpace treats as empty, so the first name is appended right after that
        /// space. Example: with "Admin Partition" and "North" ticked, the result is " Admin
        /// Partition | North".
        /// </summary>
        string SetCheckedPartitionGroupText()
        {
            TString = " "; // added extra space intentionally
            foreach (CheckComboItem ccItem in items)
            {
                if (ccItem.IsChecked)
                {
                    if (string.IsNullOrWhiteSpace(TString))
                        TString += ccItem.Name;
                    else
                        TString = TString + " | " + ccItem.Name;
                }
            }
            return TString;
        }

        /// <summary>
        /// Adds the map with id g to every partition that is ticked now. It passes Guid.Empty as
        /// the first argument and returns the message from ClientData.AddToPartition, which Save
        /// treats as success when it is null or empty.
        /// </summary>
        protected string AddToPartitionNoId(Guid g)
        {
            Guid empID = Guid.Empty;
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("id", DbType.Guid, g);
            return ClientData.AddToPartition(empID, paramList, ClientData.CurrentOperator.OperatorId, CheckedPartitionIDs);
        }

        /// <summary>
        /// Brings the map's partition membership from the loaded set to the ticked set and returns
        /// the joined messages, or null when nothing had to change. Example: loaded {A,B} and
        /// ticked {B,C} give Differences {A,C}, so A is removed and C is added. When only one of
        /// the two sets is non-empty, the whole set is added or removed.
        /// </summary>
        protected string UpdatePartitionNoIds(Guid g)
        {
            string message = null;
            try
            {
                List<Guid> Differences = null;
                List<Guid> ForDeletion = null;

                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("id", DbType.Guid, g);
                if (CheckedPartitionIDs.Count > 0 && LoadedCheckedPartitionIds.Count > 0)
                {
                    // Symmetric difference: the union minus the intersection, which is the ids in
                    // exactly one of the two sets.
                    Differences = new List<Guid>(CheckedPartitionIDs.Union(LoadedCheckedPartitionIds).Except(CheckedPartitionIDs.Intersect(LoadedCheckedPartitionIds)));
                    if (Differences.Count > 0)
                    {
                        // Loaded ids that are no longer ticked are the ones to remove.
                        ForDeletion = new List<Guid>(LoadedCheckedPartitionIds.Intersect(Differences));
                        if (ForDeletion.Count > 0)
                            message = ClientData.RemoveFromPartition(ForDeletion, paramList);
                        // The variable is reused here for the other direction: ticked ids that
                        // were not loaded, which are the ones to add.
                        ForDeletion = new List<Guid>(CheckedPartitionIDs.Intersect(Differences));
                        if (ForDeletion.Count > 0)
                            message = (message ?? string.Empty) + ClientData.AddToPartition(Guid.Empty, paramList, ClientData.CurrentOperator.OperatorId, ForDeletion);
                    }
                }
                else if (CheckedPartitionIDs.Count > 0 && LoadedCheckedPartitionIds.Count <= 0)
                {
                    message = AddToPartitionNoId(g);

                }
                else if (CheckedPartitionIDs.Count <= 0 && LoadedCheckedPartitionIds.Count > 0)
                {
                    message = ClientData.RemoveFromPartition(LoadedCheckedPartitionIds, paramList);
                }
            }
            catch (Exception ex)
            {
                // An exception is turned into a non-empty message. Save then keeps the old loaded
                // set, so the next save compares against it again.
                message = ex.Message;
            }

            return message;

        }


        #endregion


        /// <summary>
        /// Gives each toolbar and shape button its security key under the "Edit Map" screen key,
        /// then applies the rules to all of them in one ApplySecurity call.
        /// </summary>
        private void ApplyFieldSecurity()
        {
            FieldSecurity fs = new FieldSecurity();

            fs.ScreenKey = SecurityScreenName;
            fs.SetSecurityKey(btnSave, "Save");
            fs.SetSecurityKey(btnMapProperties, "Map Properties");
            fs.SetSecurityKey(btnSelectMap, "Import Map File");
            fs.SetSecurityKey(btnUndo, "Undo");
            fs.SetSecurityKey(btnRedo, "Redo");
            fs.SetSecurityKey(btnDelete, "Delete");
            fs.SetSecurityKey(btnClear, "Clear");
            fs.SetSecurityKey(btnHelp, "Help");
            fs.SetSecurityKey(btnRectangle, "Rectangle");
            fs.SetSecurityKey(btnPolygon, "Polygon");
            fs.SetSecurityKey(btnOrthoPolygon, "OrthoPolygon");
            fs.SetSecurityKey(btnOval, "Oval");
            fs.SetSecurityKey(btnCircle, "Circle");
           
            fs.ApplySecurity();
        }

        private string SecurityScreenName
        {
            get
            {
                return "Edit Map";
            }
        }

        #region Event

        public event ViewPropertyDelegate ShowProperty;
        public event EventHandler ClearPropertyGrid;
        /// <summary>
        /// Static event raised with MapUID as the sender each time the events are wired and each
        /// time a map is deleted.
        /// </summary>
        public static event EventHandler ResetDeviceList;
        /// <summary>
        /// Static event raised after a successful save.
        /// </summary>
        public static event EventHandler UpdatesAvailable;
        public event EventHandler<PropertyNotificationEventArgs> OnMapPropertyChanged;
        public delegate void MapSavedSucessfully();
        public event MapSavedSucessfully MapSavedSucessfullyEvent;
        #endregion

        #region Delegate
        public delegate void ViewPropertyDelegate(object sender, ShowPropertyEventArgs e);
        #endregion
        #region Declaration
        /// <summary>
        /// True for a map created by the parameterless constructor and not yet saved. Save uses it
        /// to choose between adding partition membership and updating it.
        /// </summary>
        bool _addingNew = false;
        FrmMapPropertiesDialog mapProperties;
        bool isMapDirty = false;
        private UnDo _unDoObject;
        private MappingPanel _mappingPanel;
        /// <summary>
        /// Set when the user cancels the properties dialog in the parameterless constructor.
        /// ViewDisposed exposes it.
        /// </summary>
        private bool m_Disposed = false;
        private string _MapName;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new map. The properties dialog is shown first, and only if the user confirms
        /// is the empty schema loaded and one Map row added with a fresh MapUID. If the user
        /// cancels, nothing past the dialog is set up and only m_Disposed is set.
        /// </summary>
        public ConfigureMapView()
        {            
            InitializeComponent();
            setLanguage();
            
            mappingPanel = new MappingPanel();            
            // The control binds to its own properties, such as IsMapDirty and TString.
            this.DataContext = this;
            new ScrollController(sclViewer, vbPanel, mappingPanel.GetType());
            mapProperties = new FrmMapPropertiesDialog(false);
            mapProperties.PropertyChanged += mapProperties_PropertyChanged;
            mapProperties.Owner = Application.Current.MainWindow;
            if(mapProperties.ShowDialog().Value)
            {
                MapName = mapProperties.MapName;
                MapFacade mf = new MapFacade();
                DataSet ds = new DataSet("MapDataSet");
                mf.GetSchema(ref ds);
                mappingPanel.MapDataSet = ds;
                // SetMappingPanel must run before the row is built, because it sizes the panel
                // from the dialog and MapWidth and MapHeight are read from the panel.
                SetMappingPanel();
                DataRow NewRow = mappingPanel.MapDataSet.Tables["Map"].NewRow();
                NewRow["MapUID"] = Guid.NewGuid();
                // The MapID value -99 is kept only until the first successful save, which reads
                // the stored MapID back from the returned DataSet.
                NewRow["MapID"] = -99;
                NewRow["MapName"] = mapProperties.MapName;
                NewRow["MapDescription"] = mapProperties.MapDescription;
                // caObjectID is given the same Guid as MapUID, and LoadPartitionts below queries
                // the assigned partitions with that id.
                NewRow["caObjectID"] = NewRow["MapUID"];
                NewRow["MapWidth"] = mappingPanel.Width;
                NewRow["MapHeight"] = mappingPanel.Height;
                mappingPanel.MapDataSet.Tables["Map"].Rows.Add(NewRow);
                InitializeEvent();
                ApplyFieldSecurity();
                // A new map starts out unsaved.
                IsMapDirty = true;
                _addingNew = true;
                LoadPartitionts(cboPartitionGroup, new Guid(NewRow["MapUID"].ToString()));
                CheckComboItem.OnItemChecked += new CheckComboItem.ItemCheked(Flag_OnItemChecked);
            }
            else
            {
                m_Disposed = true;
            }
        }

        /// <summary>
        /// Passes property changes from the dialog on to OnMapPropertyChanged subscribers, with
        /// this view as the sender.
        /// </summary>
        private void mapProperties_PropertyChanged(object sender, PropertyNotificationEventArgs e)
        {
            if (OnMapPropertyChanged != null)
            {
                OnMapPropertyChanged(this, e);
            }
        }
		
        /// <summary>
        /// Opens an existing map. The map row is read from MapFacade.GetMap, so the map must exist
        /// and its Map table must have at least one row. Partitions are loaded first because that
        /// step only needs the id, not the panel.
        /// </summary>
        public ConfigureMapView(Guid mapUID)
        {
            InitializeComponent();
            setLanguage();
            
            LoadPartitionts(cboPartitionGroup, mapUID);
            CheckComboItem.OnItemChecked += new CheckComboItem.ItemCheked(Flag_OnItemChecked);
            
            mappingPanel = new MappingPanel();
            this.DataContext = this;
            new ScrollController(sclViewer, vbPanel, mappingPanel.GetType());
            MapFacade mf = new MapFacade();
            mappingPanel.MapDataSet = mf.GetMap(mapUID);

            mapProperties = new FrmMapPropertiesDialog();
            mapProperties.PropertyChanged += mapProperties_PropertyChanged;
            mapProperties.Owner = Application.Current.MainWindow;
            mapProperties.MapName = mappingPanel.MapDataSet.Tables["Map"].Rows[0]["MapName"].ToString();
            mapProperties.MapID = Convert.ToInt32(mappingPanel.MapDataSet.Tables["Map"].Rows[0]["MapID"]);
            mapProperties.MapDescription = mappingPanel.MapDataSet.Tables["Map"].Rows[0]["MapDescription"].ToString();
            int mapheight = SystemFacade.IsNull32(mappingPanel.MapDataSet.Tables["Map"].Rows[0], "MapHeight");
            int mapwidth = SystemFacade.IsNull32(mappingPanel.MapDataSet.Tables["Map"].Rows[0], "MapWidth");
            // The stored size is copied into the dialog only when both sides are positive.
            // Otherwise the dialog keeps its own values, and SetMappingPanel then sizes the panel
            // with them.
            if (mapheight > 0 && mapwidth > 0)
            {
                mapProperties.MapHeight = mapheight;
                mapProperties.MapWidth = mapwidth;
            }
            MapName = mapProperties.MapName;
            // The panel is sized and its undo object attached before LoadMap draws the stored
            // content.
            SetMappingPanel();
            mappingPanel.LoadMap();
            InitializeEvent();
            ApplyFieldSecurity();
        } 
        #endregion      
        #region Properties        
        /// <summary>
        /// Unsaved-changes flag. Its setter raises PropertyChanged even when the value has not
        /// changed.
        /// </summary>
        public bool IsMapDirty
        {
            get { return isMapDirty; }
            set
            {
                isMapDirty = value;
                OnPropertyChanged("IsMapDirty");
            }                        
        }
        public UnDo UnDoObject
        {
            get { return _unDoObject; }
            set
            {
                _unDoObject = value;
                OnPropertyChanged("UnDoObject");
            }
        }
        public MappingPanel mappingPanel
        {
            get { return _mappingPanel; }
            set
            {
                _mappingPanel = value;
                OnPropertyChanged("mappingPanel");
            }
        }
        #endregion        
        #region method--> Events
        /// <summary>
        /// Delete removes the selection, Ctrl+Z undoes and Ctrl+G redoes. Escape is checked in its
        /// own if, apart from the other keys, and cancels any drawing in progress, unticks the
        /// shape buttons and re-enables the toolbar.
        /// </summary>
        private void ConfigureMapView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Delete)
            {
                mappingPanel.delete();
            }
            else if (Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control && e.Key == System.Windows.Input.Key.Z)
            {
                Undo();
            }
            else if (Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control && e.Key == System.Windows.Input.Key.G)
            {
                Redo();
            }
            if (e.Key == Key.Escape)  
            {
                mappingPanel.CancelDrawing();
                ToggleButton(false);
            }
        }
        /// <summary>
        /// Loads the localised captions and tooltips from LanguageLoader by key.
        /// </summary>
        private void setLanguage()
        {
            btnSave_Text.Text = LanguageLoader.GetText("String_Toolbar_Save");
            btnMapProperties_Text.Text = LanguageLoader.GetText("Mapping_MapProperties");
            btnSelectMap_Text.Text = LanguageLoader.GetText("Mapping_SelectMapFile");
            btnUndo_Text.Text = LanguageLoader.GetText("BadgeDesignerView_Undo");
            btnRedo_Text.Text = LanguageLoader.GetText("Mapping_Redo");
            btnDelete_Text.Text = LanguageLoader.GetText("String_Toolbar_Delete");
            btnClear_Text.Text = LanguageLoader.GetText("String_Clear");
            btnHelp_Text.Text = LanguageLoader.GetText("MenuItem_Help");
            lblZoom.Content = LanguageLoader.GetText("Mapping_Zoom");

            lblPartitionGroup.Content = LanguageLoader.GetText("String_Partitions");
            
            btnRectangle.ToolTip = LanguageLoader.GetText("Mapping_APBRectangle_Title");
            btnPolygon.ToolTip = LanguageLoader.GetText("Mapping_APBPolygon_Title");
            btnOrthoPolygon.ToolTip = LanguageLoader.GetText("Mapping_OrthoPolygonAPB_Title");
            btnOval.ToolTip = LanguageLoader.GetText("Mapping_OvalAPB_Title");
            btnCircle.ToolTip = LanguageLoader.GetText("Mapping_CircleAPB_Title");
        }
        /// <summary>
        /// Resets the panel for use. It gives the panel a new UnDo object, sizes the panel and its
        /// viewbox from the properties dialog, and attaches the panel's event handlers. Each
        /// handler is removed before it is added, so calling this more than once does not attach it
        /// twice. Because UnDoObject is replaced each time, a caller that needs changeEvent must
        /// subscribe again afterwards, as btnClear_Click does.
        /// </summary>
        private void SetMappingPanel()
        {
            // The localised text holds a literal backslash-r-backslash-n sequence, which is
            // replaced with a real line break.
            epdShape.Header = " " + LanguageLoader.GetText("Mapping_APBShape").Replace("\\r\\n", Environment.NewLine);
            UnDoObject = new UnDo();
            mappingPanel.UnDoObject = UnDoObject;
            mappingPanel.Width = mapProperties.MapWidth;
            mappingPanel.Height = mapProperties.MapHeight;
            vbPanel.Width = mapProperties.MapWidth;
            vbPanel.Height = mapProperties.MapHeight;
            vbPanel.Child = mappingPanel;
            mappingPanel.InitializeData();
            mappingPanel.MouseWheel -= mappingPanel_MouseWheel;
            mappingPanel.MouseWheel += mappingPanel_MouseWheel;
            mappingPanel.ShowProperty -= mappingPanel_ShowProperty;
            mappingPanel.ShowProperty += mappingPanel_ShowProperty;
            mappingPanel.OnMapManuallyChanged -= mappingPanel_OnMapManuallyChanged;
            mappingPanel.OnMapManuallyChanged += mappingPanel_OnMapManuallyChanged;
            mappingPanel.OnRemoveDeviceEvent -= mappingPanel_OnRemoveDeviceEvent;
            mappingPanel.OnRemoveDeviceEvent += mappingPanel_OnRemoveDeviceEvent;
            this.Background = (LinearGradientBrush)Application.Current.Resources["UserControlBackground"];
        }

        void mappingPanel_OnRemoveDeviceEvent(object sender, MoveDeviceEventArgs e)
        {
            mappingPanel.delete();
        }

        /// <summary>
        /// A manual change to the map empties the redo history, so a redo cannot apply on top of
        /// the new edit.
        /// </summary>
        void mappingPanel_OnMapManuallyChanged(object sender, EventArgs e)
        {
            UnDoObject.ClearRedoThings();
        }
        private void mappingPanel_EndDrawing(object sender, EventArgs e)
        {
            ToggleButton(false);
        }

        /// <summary>
        /// Sets all five shape buttons to the same checked state and always re-enables the toolbar,
        /// whatever IsCheck is.
        /// </summary>
        private void ToggleButton(bool IsCheck)
        {
            EnabDisabToolbar(true);
            btnPolygon.IsChecked = IsCheck;
            btnRectangle.IsChecked = IsCheck;
            btnOval.IsChecked = IsCheck;
            btnOrthoPolygon.IsChecked = IsCheck;
            btnCircle.IsChecked = IsCheck;
        }

        private void EnabDisabToolbar(bool IsEnable)
        {
            tlbMain.IsEnabled = IsEnable;
            stkShape.IsEnabled = IsEnable;
        }
        
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            mappingPanel.delete();
        }
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(null, LoadSystem.HelpFileName(),"html\\ConfigureMapView.htm");
        }
        #region mappingPanel

        /// <summary>
        /// Passes the panel's request on to ShowProperty only when the sender is a
        /// BaseDeviceObject. Other senders are ignored.
        /// </summary>
        void mappingPanel_ShowProperty(object sender, ShowPropertyEventArgs e)
        {
            if (ShowProperty != null)
            {
                BaseDeviceObject bdo = sender as BaseDeviceObject;
                if (bdo != null)
                {
                    ShowProperty(bdo, e);
                }
            }
        } 
        #endregion


        private void btnCircle_Click(object sender, RoutedEventArgs e)
        {
            mappingPanel.DrawCircleApbMode();
            btnCircle.IsChecked = false;
        }
       
        /// <summary>
        /// After the user confirms, marks every point, APB area and event filter row as deleted,
        /// resets the panel and its undo history, removes the background image and clears the
        /// property grid. The undo subscription is made again because SetMappingPanel has just
        /// created a new UnDo object.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show(LanguageLoader.GetText("Mapping_ClearDrawingMessage"), LanguageLoader.GetText("String_Clear"), MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                deleteRows(mappingPanel.MapDataSet.Tables["MapPoints"]);
                deleteRows(mappingPanel.MapDataSet.Tables["MapAPBArea"]);
                deleteRows(mappingPanel.MapDataSet.Tables["MapEventFilter"]);
                deleteRows(mappingPanel.MapDataSet.Tables["MapPointsEventFilter"]);
                SetMappingPanel();
                UnDoObject.changeEvent += new EventHandler(mappingPanel_DataChanged);
                mappingPanel.Children.Clear();
                mappingPanel.MapDataSet.Tables["Map"].Rows[0]["MapImage"] = null;
                mappingPanel.SetDefaultBackground();
                UnDoObject.clearUnRedo();
                if (ClearPropertyGrid != null)
                {
                    ClearPropertyGrid(null, null);
                }
                IsMapDirty = true;
            }

        }

        /// <summary>
        /// Deletes each row through the table's DefaultView. A row that came from the database is
        /// only marked Deleted, so the update that follows can send the delete to the store.
        /// </summary>
        void deleteRows(DataTable dt)
        {
            foreach (DataRowView dr in dt.DefaultView)
            {
                dr.Delete();
            }
        }



        private void btnOrthoPolygon_Click(object sender, RoutedEventArgs e)
        {
            mappingPanel.DrawOrthoPolygonApbMode();
            btnOrthoPolygon.IsChecked = false;
        }

        private void btnOval_Click(object sender, RoutedEventArgs e)
        {
            mappingPanel.DrawEllipseApbMode();
            btnOval.IsChecked = false;
        }

        private void btnRectangle_Click(object sender, RoutedEventArgs e)
        {
            mappingPanel.DrawRectangleApbMode();
            btnRectangle.IsChecked = false;
        }

        private void btnRedo_Click(object sender, RoutedEventArgs e)
        {
            Redo();
        }
        private void btnUndo_Click(object sender, RoutedEventArgs e)
        {            
            Undo();
        }

        /// <summary>
        /// Opens a new properties dialog that starts with the current panel size and the previous
        /// dialog's name, description and id. Width and height can be edited only while the map has
        /// no image. The new size and name are applied only when the user confirms and the dialog
        /// reports a change.
        /// </summary>
        private void btnMapProperties_Click(object sender, RoutedEventArgs e)
        {
            string mapName = string.Empty;
            string mapDescription = string.Empty;
            int MapID = 0;
            if (mapProperties != null)
            {
                mapName = mapProperties.MapName;
                mapDescription = mapProperties.MapDescription;
                MapID = mapProperties.MapID;
            }
            mapProperties = new FrmMapPropertiesDialog();
            mapProperties.PropertyChanged += mapProperties_PropertyChanged;
            mapProperties.Owner = Application.Current.MainWindow;
            mapProperties.MapWidth = mappingPanel.Width;
            mapProperties.MapHeight = mappingPanel.Height;
            mapProperties.MapID = MapID;
            mapProperties.MapName = mapName;
            mapProperties.MapDescription = mapDescription;
            if (mappingPanel.MapImage != null)
            {
                mapProperties.EnableSize(false);
            }
            else
            {
                mapProperties.EnableSize(true);
            }
            if (mapProperties.ShowDialog().Value)
            {
                if (mapProperties.Isdirty)
                {
                    mappingPanel.Width = mapProperties.MapWidth;
                    mappingPanel.Height = mapProperties.MapHeight;
                    vbPanel.Width = mapProperties.MapWidth;
                    vbPanel.Height = mapProperties.MapHeight;
                    MapName = mapProperties.MapName;
                    IsMapDirty = true;
                    
                    
                }
            }
        }
        private void btnPolygon_Click(object sender, RoutedEventArgs e)
        { 
            mappingPanel.InitPolygonApb();
            btnPolygon.IsChecked = false;
        }
        #endregion

        /// <summary>
        /// Common handler for the five shape buttons. It clears every shape button, disables the
        /// toolbar while drawing, ticks the clicked button, and starts the drawing mode that
        /// matches the button's Name. The toolbar is enabled again by EndDrawing or Escape.
        /// </summary>
        private void Shape_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton(false);
            EnabDisabToolbar(false);
            ((ToggleButton)sender).IsChecked = true;

            switch (((ToggleButton)sender).Name)
            {
                case "btnPolygon":
                    mappingPanel.InitPolygonApb();
                    break;

                case "btnRectangle":
                    mappingPanel.DrawRectangleApbMode();
                    break;

                case "btnOval":
                    mappingPanel.DrawEllipseApbMode();
                    break;

                case "btnOrthoPolygon":
                    mappingPanel.DrawOrthoPolygonApbMode();
                    break;

                case "btnCircle":
                    mappingPanel.DrawCircleApbMode();
                    break;
                default:
                    break;
            } //End of Switch
        }
        /// <summary>
        /// Attaches the undo, toolbar, panel, map browser and keyboard handlers. It runs once per
        /// constructor, after SetMappingPanel has created UnDoObject. It then raises
        /// ResetDeviceList with this map's MapUID as the sender.
        /// </summary>
        private void InitializeEvent()
        {
            UnDoObject.changeEvent += new EventHandler(mappingPanel_DataChanged);

            btnPolygon.Click += new RoutedEventHandler(Shape_Click);
            btnRectangle.Click += new RoutedEventHandler(Shape_Click);
            btnOval.Click += new RoutedEventHandler(Shape_Click);
            btnOrthoPolygon.Click += new RoutedEventHandler(Shape_Click);
            btnCircle.Click += new RoutedEventHandler(Shape_Click);

            btnClear.Click += new RoutedEventHandler(btnClear_Click);
            btnDelete.Click += new RoutedEventHandler(btnDelete_Click);
            btnUndo.Click += new RoutedEventHandler(btnUndo_Click);
            btnRedo.Click += new RoutedEventHandler(btnRedo_Click);
            btnSelectMap.Click += new RoutedEventHandler(btnSelectMap_Click);
            btnSave.Click += new RoutedEventHandler(btnSave_Click);
            btnMapProperties.Click += new RoutedEventHandler(btnMapProperties_Click);
            btnHelp.Click += btnHelp_Click;
            mappingPanel.EndDrawing += new EventHandler(mappingPanel_EndDrawing);
            mappingPanel.DataChanged += mappingPanel_DataChanged;
            // MapBrowser.MapDeleted is reached through the type name, so this view is told about a
            // deleted map even when another view deleted it.
            MapBrowser.MapDeleted += MapBrowser_MapDeleted;
            this.KeyDown += new KeyEventHandler(ConfigureMapView_KeyDown);
            mappingPanel.ConfigureAPB += new EventHandler(ApbGrid_ConfigureAPB);
            mappingPanel.ConfigureAPBReaders += new MappingPanel.ConfigureAPBReadersType(ConfigureAPBReaders);
            if (ResetDeviceList != null)
            {
                ResetDeviceList(MapUID, EventArgs.Empty);
            }            
        }
        /// <summary>
        /// Removes the deleted map's content from the panel by its UID and asks subscribers to
        /// reset the device list for this map.
        /// </summary>
        void MapBrowser_MapDeleted(object sender, MapMonitorEventArgs e)
        {
            mappingPanel.deleteMap(e.MapUID);
            if (ResetDeviceList != null)
            {
                ResetDeviceList(MapUID, EventArgs.Empty);
            }
            
        }
        void mappingPanel_DataChanged(object sender, EventArgs e)
        {
            IsMapDirty = true;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            Save();
        }
        /// <summary>
        /// Checks the map name, then writes drawing codes, device APB links, name, description,
        /// size, a canvas snapshot and any image into the Map row, and saves the DataSet with the
        /// APB list in one UpdateMap call. Partition membership is changed only after the map
        /// update has succeeded. The loaded partition set is moved forward only when the partition
        /// call returns an empty message.
        /// </summary>
        public void Save()
        {
            //    Check validatation map name
            if (!MapUtility.ValidateMapName(mapProperties.MapName, mapProperties.MapID, true))
            {
                // Returns before the control is disabled, so a failed name check changes nothing
                // on screen.
                return;
            }

            this.Cursor = Cursors.Wait;
            this.IsEnabled = false;
            ApplicationHelper.showStatus(LanguageLoader.GetText("Mapping_EditMapSaveStatus"));
            bool status = false;
            try
            {
                // These two steps copy the shapes and device positions on the canvas into the
                // DataSet, and must run before UpdateMap reads it.
                SetDrawingCode();
                SetAPBOnDevice();
                mappingPanel.MapDataSet.Tables["Map"].Rows[0]["MapName"] = mapProperties.MapName;
                mappingPanel.MapDataSet.Tables["Map"].Rows[0]["MapDescription"] = mapProperties.MapDescription;
                mappingPanel.MapDataSet.Tables["Map"].Rows[0]["MapWidth"] = mappingPanel.Width;
                mappingPanel.MapDataSet.Tables["Map"].Rows[0]["MapHeight"] = mappingPanel.Height;
                mappingPanel.MapDataSet.Tables["Map"].Rows[0]["Snapshot"] = ApplicationHelper.GetByteCodeFromCanvas(mappingPanel);
                if (mappingPanel.MapImage != null)
                {
                    mappingPanel.MapDataSet.Tables["Map"].Rows[0]["MapImage"] = mappingPanel.MapImage;
                }
                MapFacade mp = new MapFacade();
                APBCollection apbList = new APBCollection();
                mappingPanel.GetApbInfo(apbList);
                DataSet dsMap = mappingPanel.MapDataSet;
                
                // The DataSet is passed by ref, and the MapID read back later comes from dsMap
                // after this call.
                status = mp.UpdateMap(ref dsMap, apbList);
                if (status)
                {
                    // Called only after a successful update, so a failed save keeps its row states
                    // and can be sent again.
                    mappingPanel.MapDataSet.AcceptChanges();
                    if (_addingNew)
                    {
                        if (string.IsNullOrEmpty(AddToPartitionNoId(this.MapUID)))
                        {
                            _addingNew = false;
                            LoadedCheckedPartitionIds.Clear();
                            LoadedCheckedPartitionIds.AddRange(CheckedPartitionIDs);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(UpdatePartitionNoIds(this.MapUID)))
                        {
                            LoadedCheckedPartitionIds.Clear();
                            LoadedCheckedPartitionIds.AddRange(CheckedPartitionIDs);
                        }
                    }

                    ApplicationHelper.showStatus(LanguageLoader.GetText("Mapping_EditMapSaveStatus"));
                    MessageBox.Show(LanguageLoader.GetText("Mapping_MapSavedMessage"), LanguageLoader.GetText("Mapping_MapSave"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    IsMapDirty = false;
                    // Reads back the MapID stored by the update, which replaces the value a new
                    // map started with.
                    mapProperties.MapID = Convert.ToInt32(dsMap.Tables["Map"].Rows[0]["MapID"]);
                    MapFacade.updateMapList();
                    if (UpdatesAvailable != null)
                    {
                        UpdatesAvailable(this, EventArgs.Empty);
                    }
                    
                    mappingPanel.refreshMap(MapUID);
                    if (MapSavedSucessfullyEvent != null)
                    {
                        MapSavedSucessfullyEvent();
                    }

                }
                else
                {
                    MessageBox.Show(LanguageLoader.GetText("Mapping_MapNotSavedMessage"), LanguageLoader.GetText("Mapping_MapSave"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch(System.Data.DBConcurrencyException)
            {
                MessageBox.Show(LanguageLoader.GetText("Mapping_MapSaveConcurrency"), LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception exp)
            {
                // A save error whose message contains "duplicate" gets the localised
                // duplicate-name text. Any other error shows its raw message.
                if(exp.Message.Contains("duplicate"))
                    MessageBox.Show(LanguageLoader.GetText("Mapping_MapSaveDuplicate"), LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                else
                MessageBox.Show(exp.Message, LanguageLoader.GetText("String_Error"));
            }
            finally
            {
                ApplicationHelper.hideStatus();
                ApplicationHelper.SetConnectionStatus();
                this.Cursor = Cursors.Arrow;
            }
            // Runs after finally, so the control is enabled again after both success and a handled
            // error.
            this.IsEnabled = true;
            if (status)
                IsMapDirty = false;
        }

        /// <summary>
        /// Writes each APB shape's geometry into its MapApbArea row as a comma-separated
        /// DrawingCode. The Tag is split on '|' and its second part is used as a numeric ApbAreasID
        /// filter value. A Rectangle gives "1,left,top,width,height". An Ellipse gives the first
        /// comma field of its Tag followed by the same four numbers. A Polygon gives "2" followed
        /// by every point and then the first point again, so the triangle (0,0),(10,0),(10,10)
        /// becomes "2,0,0,10,0,10,10,0,0".
        /// </summary>
        private void SetDrawingCode()
        {
            
            foreach (FrameworkElement item in mappingPanel.Children)
            {
                // Only Shapes with a Tag are handled, and Shapes whose Tag is itself a Shape are
                // skipped.
                if (item.Tag != null && item is Shape && !(item.Tag is Shape))
                {
                    Shape shape = (Shape)item;
                    string[] tag = shape.Tag.ToString().Split('|');

                    DataRow[] row = mappingPanel.MapDataSet.Tables["MapApbArea"].Select("ApbAreasID = " + tag[1]);
                    string dc = "";


                    if (shape is Rectangle)
                    {
                        dc = "1," + shape.Margin.Left + "," + shape.Margin.Top + "," + shape.Width + "," + shape.Height;
                    }

                    if (shape is Ellipse)
                    {

                        dc = shape.Tag.ToString().Split(',')[0];
                        dc += "," + shape.Margin.Left + "," + shape.Margin.Top + "," + shape.Width + "," + shape.Height;
                    }

                    if (shape is Polygon)
                    {
                        StringBuilder sb = new StringBuilder("2");
                        Polygon p = shape as Polygon;
                        foreach (Point pt in p.Points)
                        {
                            sb.Append("," + pt.X + "," + pt.Y + "");
                        }
                        sb.Append("," + p.Points[0].X + "," + p.Points[0].Y);
                        dc = sb.ToString();
                    }

                    if (row[0]["DrawingCode"] != null)
                    {
                        row[0]["DrawingCode"] = dc;
                    }
                }
            }
        }
        /// <summary>
        /// Links each device icon on the canvas to the APB area it is in. After SetApbZone, the
        /// icon's ApbArea name is looked up in MapApbArea, and that area's UID goes into the
        /// device's MapPoints row, or Guid.Empty when no area matches. An area row without a UID is
        /// given a new Guid here, so the device row and the area row are saved with the same value.
        /// </summary>
        private void SetAPBOnDevice()
        {
            foreach (object o in mappingPanel.Children)
            {
                BaseDeviceIcon di = o as BaseDeviceIcon;
                if (di != null)
                {
                    di.SetApbZone();
                    DataRow[] row = mappingPanel.MapDataSet.Tables["MapPoints"].Select("MapPointsUID = '" + di.MapPointsUID + "'");
                    // Single quotes in the area name are doubled, as DataTable.Select filter
                    // syntax requires. A null name is searched for as an empty string.
                    DataRow[] drApb = mappingPanel.MapDataSet.Tables["MapApbArea"].Select("APBAreaName = '" + (di.ApbArea ?? string.Empty).Replace("'", "''") + "'");
                    if (row.Length < 0 || drApb.Length < 0)
                        return;
                    if (drApb.Length > 0)
                    {
                        if (Convert.IsDBNull(drApb[0]["MapApbAreaUID"]))
                        {
                            drApb[0]["MapApbAreaUID"] = Guid.NewGuid();
                        }
                        row[0]["MapApbAreaUID"] = (Guid)drApb[0]["MapApbAreaUID"];
                    }
                    else
                    {
                        row[0]["MapApbAreaUID"] = Guid.Empty;
                    }

                }
            }
        }
        /// <summary>
        /// Replaces the map image with one chosen by the user and does nothing if no image is
        /// returned. The panel's current Background is pushed onto the undo stack first, so an undo
        /// can restore the previous background.
        /// </summary>
        private void btnSelectMap_Click(object sender, RoutedEventArgs e)
        {
            ImportImage ip = new ImportImage();
            Byte[] image = ip.getImage();
            if (image == null) return;
            mappingPanel.UnDoObject.PushInUnDoForDelete(-1, VelriRex.Mapping.Components.ApplicationHelper.CopySelectedProperties<MappingPanel>(mappingPanel, new List<string> { "Background" }));
            mappingPanel.MapImage = image;
            IsMapDirty = true;
        }

        public bool ViewDisposed
        {
            get
            {
                return m_Disposed;
            }
            set
            {
                m_Disposed = value;
            }
        }
        public string MapName
        {
            get
            {
                return _MapName;
            }
            set
            {
                _MapName = value;
            }
        }
        /// <summary>
        /// UID of the first Map row. It returns Guid.Empty when the panel, the DataSet, the Map
        /// table or its first row is missing, and it is recomputed on every read.
        /// </summary>
        public Guid MapUID
        {
            get
            {
                if (mappingPanel != null&&mappingPanel.MapDataSet != null && mappingPanel.MapDataSet.Tables.Count > 0 && mappingPanel.MapDataSet.Tables["Map"] != null && mappingPanel.MapDataSet.Tables["Map"].Rows.Count > 0)
                {
                    return new Guid(mappingPanel.MapDataSet.Tables["Map"].Rows[0]["MapUID"].ToString());
                }
                else
                {
                    return Guid.Empty;
                }
            }
        }

        /// <summary>
        /// Scales the viewbox by the ratio of the new zoom value to the old one. Example: a width
        /// of 800 with a zoom change from 1.0 to 1.1 becomes 800 / 1.0 * 1.1 = 880.
        /// </summary>
        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (mappingPanel == null) return;
            Double newvalue = e.NewValue;
            Double oldvalue = e.OldValue;
            vbPanel.Width = (vbPanel.Width / oldvalue) * newvalue;
            vbPanel.Height = (vbPanel.Height / oldvalue) * newvalue;
        }

        /// <summary>
        /// Each wheel notch changes the zoom slider by 0.1. It only steps up while the value is
        /// below the maximum and only steps down while it is above the minimum. The slider's
        /// ValueChanged handler then resizes the view.
        /// </summary>
        void mappingPanel_MouseWheel(object sender, MouseWheelEventArgs e)
        {

            if (e.Delta > 0)
            {
                if (sldPanel.Value < sldPanel.Maximum)
                    sldPanel.Value += 0.1;
            }
            else if (e.Delta < 0)
            {
                if (sldPanel.Value > sldPanel.Minimum)
                    sldPanel.Value -= 0.1;
            }
        }
        /// <summary>
        /// Makes sure the grid's ConfigureAPB handler is attached only on the first assignment, so
        /// assigning the grid again does not add a second handler.
        /// </summary>
        bool isFirstTime = true;
        public APBList ApbGrid
        {
            get
            {
                return mappingPanel.ApbGrid;
            }
            set
            {
                mappingPanel.ApbGrid = value;
                if (isFirstTime)
                {
                    mappingPanel.ApbGrid.ConfigureAPB += new EventHandler<APBSelectionEventArgs>(ApbGrid_ConfigureAPB);
                    isFirstTime = false;
                }

            }
        }
        /// <summary>
        /// Handler for the APB grid. Requests for APBs that belong to another map are ignored. The
        /// APBID is looked up by ValueMember in apblookup1 to get the display name passed to
        /// ConfigureAPBReaders, and a message is shown when that APB has no readers.
        /// </summary>
        void ApbGrid_ConfigureAPB(object sender, APBSelectionEventArgs e)
        {
            if (!mappingPanel.IsAPBForThisMAP(e))
                return;
            DataRow[] rows = mappingPanel.MapDataSet.Tables["apblookup1"].Select("ValueMember = " + e.APBID);
            if (!ConfigureAPBReaders(rows[0]["DisplayMember"].ToString()))
            {
                MessageBox.Show(LanguageLoader.GetText("Mapping_APBAreaReader"));
            }
        }
        /// <summary>
        /// Handler for the panel's request, where the sender itself is the APB id. It is placed
        /// into the apblookup1 filter as it is, and the same reader dialog follows.
        /// </summary>
        void ApbGrid_ConfigureAPB(object sender, EventArgs e)
        {
            DataRow[] rows = mappingPanel.MapDataSet.Tables["apblookup1"].Select("ValueMember = " + sender);
            if (!ConfigureAPBReaders(rows[0]["DisplayMember"].ToString()))
            {
                MessageBox.Show(LanguageLoader.GetText("Mapping_APBAreaReader"));
            }
        }
        /// <summary>
        /// Collects the readers of the named APB and, if there are any, shows the reader dialog. It
        /// returns true whenever readers exist, even if the user cancels the dialog. Changes are
        /// applied and the map marked dirty only when the user confirms and the list is still
        /// non-empty.
        /// </summary>
        private bool ConfigureAPBReaders(string aPBName)
        {
            bool isConfigured = false;
            APBCollection APBReaderList = new APBCollection();
            mappingPanel.GetApbReaders(aPBName, APBReaderList);
            if (APBReaderList.Count > 0)
            {
                Window pm = new FrmConfigureAPBReader(aPBName, APBReaderList);
                pm.Owner = Application.Current.MainWindow;
                if (pm.ShowDialog().Value)
                {
                    mappingPanel.SetApbReaders(APBReaderList);
                    if (APBReaderList.Count > 0)
                    {
                        mappingPanel_DataChanged(null, null);
                    }
                }
                isConfigured = true;
            }
            return isConfigured;
        }
        private void Window_Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(null, LoadSystem.HelpFileName(), "ConfigureMapView.htm");
        }
        /// <summary>
        /// Undoes one step on the canvas. The colour change for APBs and devices is reverted first.
        /// IsAutoChange is set true only for the duration of UnDo.Undo and then cleared. Because
        /// UnDo gets the canvas by ref, its background is copied back to the panel if it differs.
        /// The selection is cleared afterwards.
        /// </summary>
        private void Undo()
        {
            mappingPanel.UndoColorChangeForApbAndDevice();
            Canvas cnvs = mappingPanel;
            mappingPanel.IsAutoChange = true;
            UnDoObject.Undo(ref cnvs);
            mappingPanel.IsAutoChange = false;
            if (mappingPanel.Background != cnvs.Background)
            {
                mappingPanel.Background = cnvs.Background;
            }
            mappingPanel.SelectdeObject = null;
        }
        /// <summary>
        /// Mirror of Undo that replays one undone step, with the same IsAutoChange handling,
        /// background copy-back and clearing of the selection.
        /// </summary>
        private void Redo()
        {
            mappingPanel.UndoColorChangeForApbAndDevice();
            Canvas cnvs = mappingPanel;
            mappingPanel.IsAutoChange = true;
            UnDoObject.Redo(ref cnvs);
            mappingPanel.IsAutoChange = false;
            if (mappingPanel.Background != cnvs.Background)
            {
                mappingPanel.Background = cnvs.Background;
            }
            mappingPanel.SelectdeObject = null;
        }

        #region PropertChangedRegion
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name. It does nothing when nothing is subscribed.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
