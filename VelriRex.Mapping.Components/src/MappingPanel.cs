using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Mapping.Components.APBAreas;
using VelriRex.Mapping.Components.UnDoRedo;
using VelriRex.Mapping.Facade;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// Panel on which a map is edited. It shows the map's image, its APB areas as movable shapes and
    /// its devices as movable icons (Edit mode), takes devices dropped from a device list, draws new
    /// areas in the chosen drawing mode, and keeps MapDataSet (MapPoints, MapAPBArea,
    /// MapPointsEventFilter) in step with what is shown, undo and redo included.
    /// </summary>
    public class MappingPanel : BasePanel
    {
        public delegate bool ConfigureAPBReadersType(string aPBName);

        /// <summary>
        /// A door was dropped into an area: the readers of that area (by name) are to be set up.
        /// </summary>
        public event ConfigureAPBReadersType ConfigureAPBReaders;
        public event EventHandler<ShowPropertyEventArgs> ShowProperty;
        public event EventHandler OnMapManuallyChanged;
        public event EventHandler<MoveDeviceEventArgs> OnRemoveDeviceEvent;
        public event EventHandler EndDrawing;
        public event EventHandler DataChanged;
        /// <summary>
        /// Raised from an area's menu with the area number (ApbAreasID) as sender.
        /// </summary>
        public event EventHandler ConfigureAPB;

        /// <summary>
        /// What a left press on the panel does; anything but none draws a new area.
        /// </summary>
        public DrawingModes drawingMode = DrawingModes.none;

        private readonly Dictionary<FrameworkElement, DataRow> rowOf = new Dictionary<FrameworkElement, DataRow>();
        private readonly Dictionary<Brush, byte[]> imageOf = new Dictionary<Brush, byte[]>();
        private readonly List<Point> polygonPoints = new List<Point>();
        private readonly Polyline polygonPreview = new Polyline { Stroke = Brushes.Black, StrokeThickness = 1, StrokeDashArray = new DoubleCollection { 2, 2 } };
        private DataTable allDeviceInfo;
        private UnDo unDo;
        private APBList apbGrid;
        private FrameworkElement selected;
        private Shape drawing;
        private Point drawStart;
        private bool initialized;
        private FrameworkElement pressed;
        private object[] pressedState;
        private byte[] mapImage;

        public DataSet MapDataSet { get; set; }

        /// <summary>
        /// True while undo or redo replays a step.
        /// </summary>
        public bool IsAutoChange { get; set; }

        public UnDo UnDoObject
        {
            get { return unDo; }
            set
            {
                if (unDo != null)
                    unDo.changeEvent -= unDo_changeEvent;
                unDo = value;
                if (unDo != null)
                    unDo.changeEvent += unDo_changeEvent;
            }
        }

        public APBList ApbGrid
        {
            get { return apbGrid; }
            set
            {
                apbGrid = value;
                if (apbGrid != null && MapDataSet != null)
                    apbGrid.SetAreas(Table("MapAPBArea"));
            }
        }

        /// <summary>
        /// The imported map picture; setting it makes it the background, null restores the plain one.
        /// </summary>
        public byte[] MapImage
        {
            get { return mapImage; }
            set
            {
                if (value == null)
                {
                    SetDefaultBackground();
                    return;
                }
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = new MemoryStream(value);
                image.EndInit();
                ImageBrush brush = new ImageBrush(image);
                imageOf[brush] = value;
                Background = brush;
            }
        }

        /// <summary>
        /// The icon or area the operator picked last; it is drawn highlighted.
        /// </summary>
        public FrameworkElement SelectdeObject
        {
            get { return selected; }
            set
            {
                UndoColorChangeForApbAndDevice();
                selected = value;
                if (selected is Shape)
                    ((Shape)selected).Stroke = Brushes.Blue;
                else if (selected != null)
                    selected.Opacity = 0.6;
            }
        }

        private Guid MapUID
        {
            get
            {
                DataTable map = Table("Map");
                return map != null && map.Rows.Count > 0 ? new Guid(map.Rows[0]["MapUID"].ToString()) : Guid.Empty;
            }
        }

        private DataTable Table(string name)
        {
            return MapDataSet != null && MapDataSet.Tables.Contains(name) ? MapDataSet.Tables[name] : null;
        }

        /// <summary>
        /// The APB area list (ValueMember = area number, DisplayMember = name); a map that brought
        /// none gets an empty one, to which new areas are added.
        /// </summary>
        private DataTable ApbLookup
        {
            get
            {
                DataTable lookup = Table("ApbLookup1");
                if (lookup == null)
                {
                    lookup = MapDataSet.Tables.Add("ApbLookup1");
                    lookup.Columns.Add("ValueMember", typeof(int));
                    lookup.Columns.Add("DisplayMember", typeof(string));
                }
                return lookup;
            }
        }

        private DataTable DeviceInfo
        {
            get
            {
                DataTable info = Table("DeviceInfo");
                if (info != null && info.Columns.Contains("IID"))
                    return info;
                if (allDeviceInfo == null)
                    allDeviceInfo = new SystemFacade().GetAllDeviceInfo();
                return allDeviceInfo;
            }
        }

        private DataTable CameraInfo
        {
            get { return Table("DvrCamera"); }
        }

        /// <summary>
        /// Readies the panel for editing; safe to call again after the panel was cleared.
        /// </summary>
        public void InitializeData()
        {
            if (!initialized)
            {
                initialized = true;
                AllowDrop = true;
                Drop += MappingPanel_Drop;
                MenuItem end = new MenuItem { Header = LanguageLoader.GetText("Mapping_EndDrawing") };
                end.Click += (s, e) => FinishPolygon();
                MenuItem cancel = new MenuItem { Header = LanguageLoader.GetText("Mapping_CancelDrawing") };
                cancel.Click += (s, e) => CancelDrawing();
                ContextMenu.Items.Add(end);
                ContextMenu.Items.Add(cancel);
                ContextMenuOpening += (s, e) =>
                {
                    end.IsEnabled = polygonPoints.Count >= 3;
                    cancel.IsEnabled = drawingMode != DrawingModes.none;
                };
            }
            if (Background == null)
                SetDefaultBackground();
        }

        public void SetDefaultBackground()
        {
            mapImage = null;
            Background = Brushes.White;
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // A background put back by undo brings back the picture it shows.
            if (e.Property == BackgroundProperty)
            {
                byte[] image;
                mapImage = e.NewValue != null && imageOf.TryGetValue((Brush)e.NewValue, out image) ? image : null;
            }
        }

        #region Load

        /// <summary>
        /// Shows the map of MapDataSet: its picture, its areas and its points.
        /// </summary>
        public void LoadMap()
        {
            DataTable map = Table("Map");
            if (map == null || map.Rows.Count < 1)
                return;
            DataRow dr = map.Rows[0];
            if (!Convert.IsDBNull(dr["MapImage"]))
                MapImage = (byte[])dr["MapImage"];
            else
                SetDefaultBackground();

            foreach (DataRow area in Table("MapAPBArea").Select())
                AddArea(area);
            foreach (DataRow point in Table("MapPoints").Select())
                AddDevice(point);
            if (apbGrid != null)
                apbGrid.SetAreas(Table("MapAPBArea"));
        }

        /// <summary>
        /// Reads the saved map again and shows it anew; the undo history starts over.
        /// </summary>
        public void refreshMap(Guid mapUID)
        {
            MapDataSet = new MapFacade().GetMap(mapUID);
            Children.Clear();
            rowOf.Clear();
            selected = null;
            LoadMap();
            if (unDo != null)
                unDo.clearUnRedo();
        }

        /// <summary>
        /// Takes off the links to a map that was deleted.
        /// </summary>
        public void deleteMap(Guid mapUID)
        {
            foreach (MapIcon icon in Children.OfType<MapIcon>().Where(i => i.MapUID == mapUID).ToList())
            {
                Children.Remove(icon);
                DataRow row;
                if (rowOf.TryGetValue(icon, out row))
                {
                    if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                        row.Delete();
                    rowOf.Remove(icon);
                }
            }
        }

        private void AddArea(DataRow area)
        {
            string code = area["DrawingCode"].ToString();
            string[] cords = code.Split(',');
            Shape shape;
            switch (cords[0])
            {
                case "1":
                    RectangleApb rect = new RectangleApb();
                    rect.LocationChanged += shape_LocationChanged;
                    shape = rect.Rectangle;
                    break;
                case "2":
                    OrthoPolygonAPb polygon = new OrthoPolygonAPb();
                    polygon.LocationChanged += shape_LocationChanged;
                    for (int i = 1; i + 1 < cords.Length; i += 2)
                        polygon.AddPoints(new Point(Convert.ToDouble(cords[i]), Convert.ToDouble(cords[i + 1])));
                    shape = polygon.DrawPolygon();
                    break;
                case "3":
                    CircleApb circle = new CircleApb();
                    circle.LocationChanged += shape_LocationChanged;
                    shape = circle.Circle;
                    break;
                case "4":
                    EllipseApb ellipse = new EllipseApb();
                    ellipse.LocationChanged += shape_LocationChanged;
                    shape = ellipse.Ellipse;
                    break;
                default:
                    return;
            }
            if (!(shape is Polygon) && cords.Length >= 5)
            {
                shape.Margin = new Thickness(Convert.ToDouble(cords[1]), Convert.ToDouble(cords[2]), 0, 0);
                shape.Width = Convert.ToDouble(cords[3]);
                shape.Height = Convert.ToDouble(cords[4]);
            }
            string name = Convert.ToString(area["APBAreaName"]);
            if (string.IsNullOrEmpty(name))
            {
                // The saved rows name their area only by number; the name comes from the area list.
                DataRow[] lookup = ApbLookup.Select("ValueMember = " + area["ApbAreasID"]);
                name = lookup.Length > 0 ? lookup[0]["DisplayMember"].ToString() : area["ApbAreasID"].ToString();
                bool unchanged = area.RowState == DataRowState.Unchanged;
                area["APBAreaName"] = name;
                if (unchanged)
                    area.AcceptChanges();
            }
            ShowArea(shape, code, Convert.ToInt32(area["ApbAreasID"]), name);
            rowOf[shape] = area;
            Children.Add(shape);
        }

        private void ShowArea(Shape shape, string code, int areaNo, string name)
        {
            shape.Tag = code + "|" + areaNo + "|" + name;
            shape.Fill = ApbAreaHelper.TextBrush(shape, name, Brushes.Transparent);
            ContextMenu menu = new ContextMenu();
            MenuItem readers = new MenuItem { Header = LanguageLoader.GetText("Mapping_ConfigureAPBReaders") };
            readers.Click += (s, e) => { if (ConfigureAPB != null) ConfigureAPB(areaNo, EventArgs.Empty); };
            MenuItem remove = new MenuItem { Header = LanguageLoader.GetText("Mapping_DeleteAPBArea") };
            remove.Click += (s, e) => { SelectdeObject = shape; delete(); };
            menu.Items.Add(readers);
            menu.Items.Add(remove);
            shape.ContextMenu = menu;
        }

        /// <summary>
        /// Puts the icon of a MapPoints row on the panel, with what DeviceInfo, DvrCamera or the map
        /// list tell of its device.
        /// </summary>
        private BaseDeviceIcon AddDevice(DataRow point)
        {
            int type = Convert.ToInt32(point["DeviceType"]);
            Guid objectID = new Guid(point["DeviceObjectID"].ToString());
            BaseDeviceIcon icon = CreateIcon(type);
            if (icon == null)
                return null;
            icon.CAObjectID = objectID;
            icon.MapPointsUID = new Guid(point["MapPointsUID"].ToString());
            if (icon is MapIcon)
            {
                ((MapIcon)icon).setProperties(objectID);
            }
            else if (type == (int)DeviceType.Camera)
            {
                DataRow[] camera = CameraInfo == null ? new DataRow[0] : CameraInfo.Select("caObjectID = '" + objectID + "'");
                if (camera.Length > 0)
                {
                    icon.Description = camera[0]["CameraName"].ToString();
                    icon.DvrCameraID = SystemFacade.IsNull32(camera[0], "DvrCameraID");
                    icon.DvrServerID = SystemFacade.IsNullGuid(camera[0], "DvrServerID");
                }
            }
            else
            {
                DataRow[] device = DeviceInfo.Select("IID = '" + objectID + "'");
                if (device.Length > 0)
                {
                    icon.PanelID = Convert.ToInt32(device[0]["PanelId"]);
                    icon.PanelType = Convert.ToInt32(device[0]["PanelType"]);
                    icon.DeviceID = Convert.ToInt32(device[0]["DeviceId"]);
                    icon.Description = device[0]["Description"].ToString();
                    icon.DvrCameraID = SystemFacade.IsNull32(device[0], "DvrCameraID");
                    icon.DvrServerID = SystemFacade.IsNullGuid(device[0], "DvrServerID");
                    if (icon is TelratixDeviceIcon && device[0].Table.Columns.Contains("TELRATIXPanel"))
                        ((TelratixDeviceIcon)icon).TelratixPanelID = SystemFacade.IsNull32(device[0], "TELRATIXPanel");
                }
            }
            icon.ToolTip = icon.Description;
            if (point.Table.Columns.Contains("APBDescription"))
                icon.ApbArea = point["APBDescription"].ToString();
            icon.Margin = new Thickness(Convert.ToDouble(point["PointX"]), Convert.ToDouble(point["PointY"]), 0, 0);
            icon.RemoveDeviceEvent += (s, e) =>
            {
                SelectdeObject = icon;
                if (OnRemoveDeviceEvent != null)
                    OnRemoveDeviceEvent(s, e);
            };
            icon.FilterEvent += icon_FilterEvent;
            icon.APBSetup += icon_APBSetup;
            rowOf[icon] = point;
            Children.Add(icon);
            if (!(icon is MapIcon))
                icon.InitializeToolTip();
            return icon;
        }

        private static BaseDeviceIcon CreateIcon(int type)
        {
            switch (type)
            {
                case (int)DeviceType.Input: return new InputDeviceIcon(DeviceIconMode.Edit);
                case (int)DeviceType.Relay: return new RelayDeviceIcon(DeviceIconMode.Edit);
                case (int)DeviceType.Link: return new LinkDeviceIcon(DeviceIconMode.Edit);
                case (int)DeviceType.Panel: return new PanelDeviceIcon(DeviceIconMode.Edit);
                case (int)DeviceType.Door: return new DoorDeviceIcon(DeviceIconMode.Edit);
                case (int)DeviceType.Map: return new MapIcon(DeviceIconMode.Edit);
                case (int)DeviceType.TelratixPanel: return new TelratixPanelDeviceIcon(DeviceIconMode.Edit);
                case (int)DeviceType.TelratixArea: return new TelratixAreaDeviceIcon(DeviceIconMode.Edit);
                case (int)DeviceType.TelratixZone: return new TelratixZoneDeviceIcon(DeviceIconMode.Edit);
                case (int)DeviceType.TelratixRelay: return new TelratixRelayDeviceIcon(DeviceIconMode.Edit);
                case 6:
                case (int)DeviceType.Camera: return new CameraDeviceIcon(DeviceIconMode.Edit);
                default: return null;
            }
        }

        #endregion

        #region Devices

        /// <summary>
        /// A device (or a device type, to be picked from the device list) dropped on the panel
        /// becomes a new map point where it was dropped; a device the map already shows is refused.
        /// </summary>
        private void MappingPanel_Drop(object sender, DragEventArgs e)
        {
            DeviceInfo info = e.Data.GetData(typeof(DeviceInfo)) as DeviceInfo;
            if (info == null || MapDataSet == null)
                return;
            Point at = e.GetPosition(this);
            Guid objectID = info.DeviceObjectID;
            DataTable points = Table("MapPoints");
            if (objectID == Guid.Empty)
            {
                FrmDeviceListDialog list = new FrmDeviceListDialog(DeviceInfo, points, CameraInfo);
                list.ExcludeMap = MapUID;
                list.Owner = Window.GetWindow(this);
                list.Type = info.ObjectType;
                if (list.ShowDialog() != true)
                    return;
                objectID = list.DeviceObjectID;
            }
            else if (points.Select("DeviceObjectID = '" + objectID + "'").Length > 0)
            {
                MessageBox.Show(LanguageLoader.GetText(info.ObjectType == DeviceType.Map ? "Mapping_ExistsMapMsg" : "Mapping_DeviceExistsMsg"),
                    LanguageLoader.GetText("Mapping_DuplicateDevice"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            Guid pointObjectID = objectID;
            if (info.ObjectType == DeviceType.Map)
            {
                // A map point names the linked map by its object id.
                DataRow[] maps = MapFacade.MapList.Tables["MapList"].Select("MapUID = '" + objectID + "'");
                if (maps.Length > 0)
                    pointObjectID = new Guid(maps[0]["caObjectID"].ToString());
            }
            DataRow point = points.NewRow();
            point["MapPointsUID"] = Guid.NewGuid();
            SetIfPresent(point, "MapUID", MapUID);
            point["DeviceObjectID"] = pointObjectID;
            point["DeviceType"] = (int)info.ObjectType;
            point["PointX"] = (int)at.X;
            point["PointY"] = (int)at.Y;
            points.Rows.Add(point);
            BaseDeviceIcon icon = AddDevice(point);
            if (icon == null)
            {
                point.Delete();
                return;
            }
            if (unDo != null)
                unDo.PushInUnDoForInsert(Children.IndexOf(icon), icon);
            RaiseChanged();
            DoorDeviceIcon door = icon as DoorDeviceIcon;
            if (door != null)
            {
                // A door dropped into an area offers the area's readers for setup.
                icon.UpdateLayout();
                string area = door.SetApbZone();
                if (area != "-1" && ConfigureAPBReaders != null)
                    ConfigureAPBReaders(door.ApbArea);
            }
        }

        private static void SetIfPresent(DataRow row, string column, object value)
        {
            if (row.Table.Columns.Contains(column))
                row[column] = value;
        }

        /// <summary>
        /// Chooses the events a point shows (MapPointsEventFilter); none chosen means all.
        /// </summary>
        private void icon_FilterEvent(object sender, EventArgs e)
        {
            BaseDeviceIcon icon = (BaseDeviceIcon)sender;
            DataTable events = MapDataSet.Tables.Cast<DataTable>().FirstOrDefault(t => t.Columns.Contains("EventClassCategoryID"));
            DataTable filters = Table("MapPointsEventFilter");
            if (events == null || filters == null)
                return;
            FrmEventFilterDialog dialog = new FrmEventFilterDialog(events.Copy(), icon.Type);
            dialog.Owner = Window.GetWindow(this);
            dialog.SetSelectedEvent(filters, icon.MapPointsUID);
            if (dialog.ShowDialog() != true)
                return;
            foreach (DataRow old in filters.Select("MapPointsUID = '" + icon.MapPointsUID + "'"))
                old.Delete();
            foreach (int code in dialog.SelectedEvent)
            {
                DataRow filter = filters.NewRow();
                SetIfPresent(filter, "MapPointsEventFilterUID", Guid.NewGuid());
                filter["MapPointsUID"] = icon.MapPointsUID;
                filter["EventCode"] = code;
                filters.Rows.Add(filter);
            }
            RaiseChanged();
        }

        /// <summary>
        /// Sets which APB areas one door's reader leads into and out of.
        /// </summary>
        private void icon_APBSetup(object sender, EventArgs e)
        {
            DoorDeviceIcon door = sender as DoorDeviceIcon;
            if (door == null)
                return;
            FrmAPBSetup setup = new FrmAPBSetup(door.Description, door.PanelID, door.DeviceID, door.APBEntry, door.APBExit);
            setup.Owner = Window.GetWindow(this);
            if (setup.ShowDialog() == true && setup.APBChanged)
            {
                door.APBEntry = setup.APBEntry;
                door.APBExit = setup.APBExit;
                door.APBChanged = true;
                RaiseChanged();
            }
        }

        /// <summary>
        /// Readers of the doors in the named area, with their entry and exit areas.
        /// </summary>
        public void GetApbReaders(string aPBName, APBCollection list)
        {
            foreach (DoorDeviceIcon door in Children.OfType<DoorDeviceIcon>())
            {
                door.SetApbZone();
                if (door.IsNewGenPanel && string.Compare(door.ApbArea, aPBName, true) == 0)
                    list.AddApbItem(door.PanelID, door.DeviceID, door.APBEntry, door.APBExit);
            }
        }

        public void SetApbReaders(APBCollection list)
        {
            foreach (DoorDeviceIcon door in Children.OfType<DoorDeviceIcon>())
            {
                APBItem item = list.Item(door.PanelID, door.DeviceID);
                if (item != null)
                {
                    door.APBEntry = item.ApbEntry;
                    door.APBExit = item.ApbExit;
                    door.APBChanged = true;
                }
            }
        }

        /// <summary>
        /// The readers whose entry or exit area was set on this map, for the save; the points'
        /// places are brought up to date in MapPoints at the same time.
        /// </summary>
        public void GetApbInfo(APBCollection list)
        {
            SyncRows();
            foreach (DoorDeviceIcon door in Children.OfType<DoorDeviceIcon>())
            {
                if (door.APBChanged && list.Item(door.PanelID, door.DeviceID) == null)
                    list.AddApbItem(door.PanelID, door.DeviceID, door.APBEntry, door.APBExit);
            }
        }

        /// <summary>
        /// True when the area is drawn on this map.
        /// </summary>
        public bool IsAPBForThisMAP(APBSelectionEventArgs e)
        {
            return Table("MapAPBArea").Select("ApbAreasID = " + e.APBID).Length > 0;
        }

        #endregion

        #region Selection, moving and deleting

        /// <summary>
        /// Takes the highlight off every area and icon.
        /// </summary>
        public void UndoColorChangeForApbAndDevice()
        {
            foreach (UIElement child in Children)
            {
                if (child is Shape && rowOf.ContainsKey((Shape)child))
                    ((Shape)child).Stroke = Brushes.Black;
                else if (child is BaseDeviceIcon)
                    child.Opacity = 1;
            }
        }

        /// <summary>
        /// Removes the selected icon or area from the map (undoable).
        /// </summary>
        public void delete()
        {
            if (selected == null || !Children.Contains(selected))
                return;
            FrameworkElement element = selected;
            SelectdeObject = null;
            int index = Children.IndexOf(element);
            Children.Remove(element);
            if (unDo != null)
                unDo.PushInUnDoForDelete(index, element);
            else
                SyncRows();
            RaiseChanged();
        }

        private FrameworkElement ItemAt(object source)
        {
            DependencyObject d = source as DependencyObject;
            while (d != null)
            {
                FrameworkElement element = d as FrameworkElement;
                if (element != null && rowOf.ContainsKey(element) && Children.Contains(element))
                    return element;
                d = d is Visual ? VisualTreeHelper.GetParent(d) : LogicalTreeHelper.GetParent(d);
            }
            return null;
        }

        private static object[] StateOf(FrameworkElement element)
        {
            Polygon polygon = element as Polygon;
            return new object[] { element.Margin, element.Width, element.Height, polygon == null ? null : polygon.Points.Clone() };
        }

        private static void Apply(FrameworkElement element, object[] state)
        {
            element.Margin = (Thickness)state[0];
            element.Width = (double)state[1];
            element.Height = (double)state[2];
            if (state[3] != null)
                ((Polygon)element).Points = (PointCollection)state[3];
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (drawingMode == DrawingModes.none)
            {
                FrameworkElement item = ItemAt(e.OriginalSource);
                SelectdeObject = item;
                pressed = item;
                pressedState = item == null ? null : StateOf(item);
                BaseDeviceIcon icon = item as BaseDeviceIcon;
                if (icon != null && ShowProperty != null)
                    ShowProperty(icon.Property, new ShowPropertyEventArgs { ShowPropertyGrid = true });
            }
            base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            if (pressed == null)
                return;
            FrameworkElement element = pressed;
            object[] before = pressedState;
            pressed = null;
            // The shapes and icons move themselves; once the button is up the move is recorded.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                object[] now = StateOf(element);
                bool moved = !before[0].Equals(now[0]) || !before[1].Equals(now[1]) || !before[2].Equals(now[2])
                    || (before[3] != null && before[3].ToString() != now[3].ToString());
                if (!moved)
                    return;
                if (unDo != null)
                {
                    Apply(element, before);
                    unDo.PushInUnDoForMove(element, !before[1].Equals(now[1]) || !before[2].Equals(now[2]));
                    Apply(element, now);
                }
                SyncRows();
                RaiseChanged();
            }));
        }

        private void shape_LocationChanged(object sender, EventArgs e)
        {
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        private void unDo_changeEvent(object sender, EventArgs e)
        {
            SyncRows();
            if (apbGrid != null)
                apbGrid.SetAreas(Table("MapAPBArea"));
        }

        /// <summary>
        /// Brings the map's rows in line with the panel: a row whose icon or area is shown is kept
        /// (or put back), and an icon's place is written to its point; the row of one no longer
        /// shown is deleted.
        /// </summary>
        private void SyncRows()
        {
            foreach (KeyValuePair<FrameworkElement, DataRow> pair in rowOf)
            {
                DataRow row = pair.Value;
                if (Children.Contains(pair.Key))
                {
                    if (row.RowState == DataRowState.Deleted)
                        row.RejectChanges();
                    else if (row.RowState == DataRowState.Detached)
                        row.Table.Rows.Add(row);
                    if (pair.Key is BaseDeviceIcon)
                    {
                        int x = (int)Math.Round(pair.Key.Margin.Left), y = (int)Math.Round(pair.Key.Margin.Top);
                        if (Convert.ToInt32(row["PointX"]) != x || Convert.ToInt32(row["PointY"]) != y)
                        {
                            row["PointX"] = x;
                            row["PointY"] = y;
                        }
                    }
                }
                else if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    row.Delete();
                }
            }
        }

        private void RaiseChanged()
        {
            if (OnMapManuallyChanged != null)
                OnMapManuallyChanged(this, EventArgs.Empty);
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Drawing areas

        public void DrawRectangleApbMode()
        {
            StartDrawing(DrawingModes.rectangle);
        }

        public void DrawEllipseApbMode()
        {
            StartDrawing(DrawingModes.ellipse);
        }

        public void DrawCircleApbMode()
        {
            StartDrawing(DrawingModes.circle);
        }

        public void DrawOrthoPolygonApbMode()
        {
            StartDrawing(DrawingModes.orthoPolygon);
        }

        public void InitPolygonApb()
        {
            StartDrawing(DrawingModes.polygon);
        }

        private void StartDrawing(DrawingModes mode)
        {
            ClearDrawing();
            SelectdeObject = null;
            drawingMode = mode;
            Cursor = Cursors.Cross;
        }

        /// <summary>
        /// Drops the area being drawn and leaves drawing mode.
        /// </summary>
        public void CancelDrawing()
        {
            ClearDrawing();
            FinishDrawing();
        }

        private void ClearDrawing()
        {
            if (drawing != null)
                Children.Remove(drawing);
            drawing = null;
            polygonPoints.Clear();
            polygonPreview.Points.Clear();
            Children.Remove(polygonPreview);
            if (IsMouseCaptured)
                ReleaseMouseCapture();
        }

        private void FinishDrawing()
        {
            drawingMode = DrawingModes.none;
            Cursor = Cursors.Arrow;
            if (EndDrawing != null)
                EndDrawing(this, EventArgs.Empty);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (drawingMode == DrawingModes.none)
                return;
            Point at = e.GetPosition(this);
            e.Handled = true;
            if (drawingMode == DrawingModes.polygon || drawingMode == DrawingModes.orthoPolygon)
            {
                if (e.ClickCount > 1)
                {
                    FinishPolygon();
                    return;
                }
                if (drawingMode == DrawingModes.orthoPolygon && polygonPoints.Count > 0)
                    at = Ortho(polygonPoints[polygonPoints.Count - 1], at);
                polygonPoints.Add(at);
                if (!Children.Contains(polygonPreview))
                    Children.Add(polygonPreview);
                polygonPreview.Points = new PointCollection(polygonPoints);
                return;
            }
            drawStart = at;
            if (drawingMode == DrawingModes.rectangle)
            {
                RectangleApb rect = new RectangleApb();
                rect.LocationChanged += shape_LocationChanged;
                drawing = rect.Rectangle;
            }
            else if (drawingMode == DrawingModes.circle)
            {
                CircleApb circle = new CircleApb();
                circle.LocationChanged += shape_LocationChanged;
                drawing = circle.Circle;
            }
            else
            {
                EllipseApb ellipse = new EllipseApb();
                ellipse.LocationChanged += shape_LocationChanged;
                drawing = ellipse.Ellipse;
            }
            drawing.Margin = new Thickness(at.X, at.Y, 0, 0);
            drawing.Width = 0;
            drawing.Height = 0;
            Children.Add(drawing);
            CaptureMouse();
        }

        /// <summary>
        /// The next corner of a right-angled polygon: straight across or straight down from the last
        /// one, whichever is nearer the mouse.
        /// </summary>
        private static Point Ortho(Point last, Point at)
        {
            return Math.Abs(at.X - last.X) >= Math.Abs(at.Y - last.Y) ? new Point(at.X, last.Y) : new Point(last.X, at.Y);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point at = e.GetPosition(this);
            if (drawing != null && e.LeftButton == MouseButtonState.Pressed)
            {
                double width = Math.Abs(at.X - drawStart.X), height = Math.Abs(at.Y - drawStart.Y);
                if (drawingMode == DrawingModes.circle)
                    width = height = Math.Max(width, height);
                double left = at.X < drawStart.X ? drawStart.X - width : drawStart.X;
                double top = at.Y < drawStart.Y ? drawStart.Y - height : drawStart.Y;
                drawing.Margin = new Thickness(left, top, 0, 0);
                drawing.Width = width;
                drawing.Height = height;
            }
            else if (polygonPoints.Count > 0)
            {
                Point next = drawingMode == DrawingModes.orthoPolygon ? Ortho(polygonPoints[polygonPoints.Count - 1], at) : at;
                PointCollection preview = new PointCollection(polygonPoints);
                preview.Add(next);
                polygonPreview.Points = preview;
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (drawing == null)
                return;
            ReleaseMouseCapture();
            Shape shape = drawing;
            drawing = null;
            if (shape.Width < 5 || shape.Height < 5)
            {
                Children.Remove(shape);
                return;
            }
            string kind = shape is Rectangle ? "1" : drawingMode == DrawingModes.circle ? "3" : "4";
            FinishDrawing();
            AssignArea(shape, kind + "," + shape.Margin.Left + "," + shape.Margin.Top + "," + shape.Width + "," + shape.Height);
        }

        /// <summary>
        /// Closes the polygon being drawn; it needs three corners at least.
        /// </summary>
        private void FinishPolygon()
        {
            List<Point> corners = new List<Point>(polygonPoints);
            ClearDrawing();
            if (corners.Count < 3)
            {
                MessageBox.Show(LanguageLoader.GetText("Mapping_PloigonPoint"), LanguageLoader.GetText("Mapping_APBPolygon_Title"),
                    MessageBoxButton.OK, MessageBoxImage.Information);
                FinishDrawing();
                return;
            }
            OrthoPolygonAPb polygon = new OrthoPolygonAPb();
            polygon.LocationChanged += shape_LocationChanged;
            foreach (Point corner in corners)
                polygon.AddPoints(corner);
            Polygon shape = polygon.DrawPolygon();
            Children.Add(shape);
            FinishDrawing();
            AssignArea(shape, "2," + string.Join(",", corners.Select(p => p.X + "," + p.Y)));
        }

        /// <summary>
        /// Asks which APB area (an existing one, or a new one) the drawn shape is; the shape is
        /// dropped when the operator cancels.
        /// </summary>
        private void AssignArea(Shape shape, string drawingCode)
        {
            DataTable areas = Table("MapAPBArea");
            FrmApbAreas dialog = new FrmApbAreas(ApbLookup, areas);
            dialog.Owner = Window.GetWindow(this);
            if (dialog.ShowDialog() != true || string.IsNullOrEmpty(dialog.ApbName))
            {
                Children.Remove(shape);
                return;
            }
            DataRow area = areas.NewRow();
            SetIfPresent(area, "MapApbAreaUID", Guid.NewGuid());
            SetIfPresent(area, "MapUID", MapUID);
            area["ApbAreasID"] = dialog.AreaNo;
            area["DrawingCode"] = drawingCode;
            area["APBAreaName"] = dialog.ApbName;
            areas.Rows.Add(area);
            ShowArea(shape, drawingCode, dialog.AreaNo, dialog.ApbName);
            rowOf[shape] = area;
            if (unDo != null)
                unDo.PushInUnDoForInsert(Children.IndexOf(shape), shape);
            RaiseChanged();
        }

        #endregion
    }
}
