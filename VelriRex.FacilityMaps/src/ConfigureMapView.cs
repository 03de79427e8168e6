/*
 * Edits facility map records: a map's name, description and stored image, plus the device points
 * placed on it. Picking a grid row runs the base load; SetDataBindings then rebuilds the map image
 * and points from the main table and the FacilityMapPoints table in bc.WriteData.Data and hands
 * them to the MapView. Dragging a device button onto the map opens a device picker, and the chosen
 * point is written to the points table and added to the view. SaveChanges copies text, image and
 * point positions back into those tables before the base save. The enableCallingSetChangeMade flag
 * keeps loads and resets from marking the record as changed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Telratix.Common;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Interface;
using VelriRex.Plugin.Common;

using VelriRex.FacilityMaps.Common;
using System.Data;
using System.Drawing.Imaging;
using VelriRex.BL.ClientDataHandler;


namespace VelriRex.FacilityMaps
{
    /// <summary>
    /// Configuration view for facility maps.
    /// </summary>
    public partial class ConfigureMapView : PluginGridNoNameTabBase
    {
        #region CustomMember
        MapView mapView1;
        GroupBox groupBoxDevices;
        Button btnDoor;
        Button btnPanel;
        Button btnLink;
        Button btnRelay;
        Button btnInput;
        Button btnEffects;
        Button btnImport;
        GroupBox groupBox2;
        GroupBox groupBox3;
        TextBox txtDescription;
        Label lblDescription;
        TextBox txtName;
        Label lblName;
        Button btnFind;

        /// <summary>
        /// Snapshot of the loaded name and description taken in SetDataBindings; the TextChanged
        /// handlers compare against them so that text equal to the loaded value does not call
        /// ConfigureMapSetChangeMade.
        /// </summary>
        private string oldMapName;
        private string oldMapDescription;

        /// <summary>
        /// Set to true in SetDataBindings and at the end of btnFind_Click. Set to false in
        /// PostDelete, and in btnFind_Click while a found map is being rebuilt.
        /// </summary>
        private bool enableCallingSetChangeMade = false;  //want to make sure setChangeMade doesn't get called before openning the Config View

        /// <summary>
        /// Rebuilt on every read of CustomButtons, so this holds the button built by the latest
        /// read.
        /// </summary>
        private CustomButtonInfo downloadBtn;

        /// <summary>
        /// Counter for MapPointId on dropped points, starting at 0 and going up by one per
        /// successful drop. SetMapPoint never copies MapPointId into the data row, and SaveChanges
        /// marks the MapPointId field as an identity, so this number lives only on the in-memory
        /// MapPoint.
        /// </summary>
        private int tmpMapPointId = 0;

        #endregion

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ConfigureMapView()
        {
            // InitializeComponent creates the controls inside scMain.Panel2, so it has to run
            // before SetupValueChangeEvents walks that panel.
            InitializeComponent();
            SetupValueChangeEvents(scMain.Panel2);

            ClearLastChange();
        }

        /// <summary>
        /// Besides captions and icons, this replaces each device button's designer Tag with the
        /// numeric MapPointType value as a string. That string is the drag payload:
        /// mapView1_DragDrop parses it back to an int and casts it to DeviceType, so the two enums
        /// must share numbering for the picker to open on the right device kind.
        /// </summary>
        protected override void SetLanguageResource()
        {
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            lblName.Text = LanguageLoader.GetText("String_Name");
            lblDescription.Text = LanguageLoader.GetText("String_Description");

            btnPanel.Image = ImageLoader.GetImage("Panel_Icon");
            btnDoor.Image = ImageLoader.GetImage("door");
            btnRelay.Image = ImageLoader.GetImage("relay");
            btnInput.Image = ImageLoader.GetImage("Inputs");
            btnLink.Image = ImageLoader.GetImage("link");
            btnPanel.Tag = ((int)MapPointType.Panel).ToString();
            btnDoor.Tag = ((int)MapPointType.Door).ToString();
            btnRelay.Tag = ((int)MapPointType.Relay).ToString();
            btnInput.Tag = ((int)MapPointType.Input).ToString();
            btnLink.Tag = ((int)MapPointType.Link).ToString();

            btnImport.Text = LanguageLoader.GetText("String_Import");
            btnEffects.Text = LanguageLoader.GetText("String_Effect");
            btnFind.Text = LanguageLoader.GetText("PersonnelView_Find");
            groupBoxDevices.Text = LanguageLoader.GetText("FindUsagesView_Devices");
            btnPanel.Text = LanguageLoader.GetText("String_Panel");
            btnLink.Text = LanguageLoader.GetText("String_Link");
            btnRelay.Text = LanguageLoader.GetText("String_Relay");
            btnInput.Text = LanguageLoader.GetText("String_Input");
            btnDoor.Text = LanguageLoader.GetText("String_Door");
        }

        /// <summary>
        /// Caption text for the editor, also used as the grid's text in HideColumns.
        /// </summary>
        protected override string GetEditorCaption
        {
            get
            {
                return LanguageLoader.GetText("String_Facility_Maps");
            }
        }

        protected override string ScreenName
        {
            get { return "FacilityMaps"; }
        }

        public override string SecurityScreenName
        {
            get { return "Facility Maps"; }
        }

        protected override string GetDataItemName
        {
            get { return "facilitymapsgrid"; }
        }

        /// <summary>
        /// Column read by GetPrimaryKeys and the parameter name sent as the map id by
        /// GetParameters.
        /// </summary>
        protected override string KeyFieldName
        {
            get { return "MapId"; }
        }

        /// <summary>
        /// Records are keyed by the integer MapId rather than a Guid key.
        /// </summary>
        protected override bool GuidPrimaryKey
        {
            get { return false; }
        }

        /// <summary>
        /// Stays -1 until GetPrimaryKeys reads it from the selected grid row or CreateNewDevice
        /// reads it from the new row. It becomes MapNo on dropped points and the MapId query
        /// parameter.
        /// </summary>
        private int mapId = -1;
        public int MapId
        {
            get { return mapId; }
            set { mapId = value; }
        }

        /// <summary>
        /// Disabling the whole General tab page covers the name and description fields, the device
        /// buttons, the import and effects buttons and the map.
        /// </summary>
        protected override void InternalDisableControls()
        {
            tpGeneral.Enabled = false;
        }

        public override void LoadUserSettings()
        {
            base.LoadUserSettings();

            // PanelExists(0) is checked on every settings load; when it returns false the New
            // button is disabled, so no map can be added from this screen.
            if (!ClientData.PanelExists(0))
            {
                NewButtonState = MenuItemDisplayState.Disabled; 
            }
        }

        /// <summary>
        /// Releases the map image, the map view and the data set before the base cleanup. Each
        /// reference is set to null after disposal, so a second call skips what is already gone.
        /// GC.Collect then runs last.
        /// </summary>
        public override void DisposeResource()
        {
            if (mapView1 != null)
            {
                if (mapView1.BackgroundImage != null)
                {
                    mapView1.BackgroundImage.Dispose();
                    mapView1.BackgroundImage = null;
                }
                mapView1.Dispose();
                mapView1 = null;
            }

            // Checks both bc and its Data, since either can be null when no record was ever
            // loaded.
            if (bc != null && bc.WriteData.Data != null)
            {
                bc.WriteData.Data.Dispose();
                bc.WriteData.Data = null;
            }

            
            base.DisposeResource();
            GC.Collect();
        }

        protected override void GetPrimaryKeys()
        {
            // Reads MapId from the current grid row. LoadObjectFromId calls this first.
            mapId = caGrid.GetIntFieldValue("MapId");
        }

        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            // MapId must match the selected row before the base load, because GetParameters sends
            // MapId together with the object id.
            GetPrimaryKeys();

            if (base.LoadObjectFromId(pObjectId))
            {
                // After a load, the last-change stamp comes from the first main-table row. A null
                // or DBNull lastUpdated falls back to the current UTC time. With zero rows no
                // stamp is set, but the method still returns true.
                DataTable dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                if (dt.Rows.Count > 0)
                {
                    object lastUpdated = dt.Rows[0]["lastUpdated"];
                    if (lastUpdated != null && lastUpdated != DBNull.Value)
                    {
                        SetLastChange((DateTime)lastUpdated);
                    }
                    else
                    {
                        SetLastChange(DateTime.UtcNow);
                    }
                }
                return true;
            }

            return false;
        }

        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            // Queries are keyed by both the grid object id and the integer map id.
            QueryParamList ParamForClientData = new QueryParamList();
            ParamForClientData.AddParam("caObjectID", DbType.Guid, pObjectId);
            ParamForClientData.AddParam(KeyFieldName, DbType.Int32, MapId);
            return ParamForClientData;
        }

        protected override ArrayList HideColumnsArray()
        { 
            // caObjectID and MapImage are hidden from the grid; HideColumns hides each name in
            // this list.
            ArrayList columns = new ArrayList();
            columns.Add("caObjectID");
            columns.Add("MapImage");
            return columns;
        }

        protected override bool SearchFilter(string tableStr, string fieldStr)
        {
            bool result = base.SearchFilter(tableStr, fieldStr);

            if (result)
            {
                // Any field the base filter accepts is then checked by name, ignoring case, so
                // "mapimage" and "MAPIMAGE" are also kept out of the search.
                result = (string.Compare("MapImage", fieldStr, true) != 0);
            }

            return result;
        }

        protected override void SetDataBindings()
        {
            // The flag is raised before the ConfigureMapSetChangeMade call a few lines down, so
            // that call always reaches SetChangesMade.
            enableCallingSetChangeMade = true;
            // Effects stays off unless the stored image below decodes.
            btnEffects.Enabled = false;

            DataSet ds = bc.WriteData.Data;

            ClearAllBindings(this);
            ConfigureMapSetChangeMade();
            
            // Everything inside this block runs only when the main table has data. Otherwise the
            // map view and text boxes keep what they held before.
            if (Telratix.Common.MiscUtils.GotData(ds, bc.WriteData.MainTable))
            {
                tpGeneral.Enabled = true;

                txtName.Text = System.Convert.ToString(ds.Tables[bc.WriteData.MainTable].Rows[0]["MapName"]);
                txtDescription.Text = System.Convert.ToString(ds.Tables[bc.WriteData.MainTable].Rows[0]["MapDescription"]);
                // The baselines are taken after the text boxes are filled, so they hold exactly
                // what the boxes show, including any conversion of DBNull to an empty string.
                oldMapName = txtName.Text;
                oldMapDescription = txtDescription.Text;

                FacilityMap map = new FacilityMap();
                map.MapId = System.Convert.ToInt32(ds.Tables[bc.WriteData.MainTable].Rows[0]["MapId"]);
                map.MapDescription = System.Convert.ToString(ds.Tables[bc.WriteData.MainTable].Rows[0]["MapDescription"]);
                map.MapName = System.Convert.ToString(ds.Tables[bc.WriteData.MainTable].Rows[0]["MapName"]);
                // If MapImage is DBNull or not an image, the cast or the decode throws. The map is
                // then set without an image and Effects stays disabled.
                try
                {
                    MemoryStream ms = new MemoryStream((byte[])ds.Tables[bc.WriteData.MainTable].Rows[0]["MapImage"]);
                    map.MapImage = Image.FromStream(ms);
                    btnEffects.Enabled = true;
                }
                catch(Exception)
                {

                }

                mapView1.SetMap(map);

                // Points are rebuilt only when the points table exists and has rows. Device
                // descriptions come from one lookup result set fetched once for all points.
                if (bc.WriteData.Data.Tables["FacilityMapPoints"] != null && bc.WriteData.Data.Tables["FacilityMapPoints"].Rows.Count > 0)
                {
                    DataSet dsDevice = ClientData.GetResultSet("DeviceListForFacilityMaps");

                    foreach (DataRow row in bc.WriteData.Data.Tables["FacilityMapPoints"].Rows)
                    {
                        MapPoint mp = new MapPoint();
                        mp.MapPointId = Convert.ToInt32(row["MapPointId"]);
                        mp.MapNo = Convert.ToInt32(row["MapId"]);
                        mp.Type = Convert.ToInt32(row["Type"]);
                        mp.PanelNo = Convert.ToInt32(row["PanelNo"]);
                        mp.DeviceNo = Convert.ToInt32(row["DevNo"]);
                        mp.PointX = Convert.ToSingle(row["PtX"]);
                        mp.PointY = Convert.ToSingle(row["PtY"]);
                        

                        if (dsDevice != null && dsDevice.Tables.Count > 0)
                        {
                            // The filter is built from integer fields; for example Type 5, PanelNo
                            // 2 and DevNo 7 give "DeviceType = 5 and PanelId=2 and DeviceId=7".
                            // Only the first match supplies Description.
                            DataRow[] rows = dsDevice.Tables[0].Select("DeviceType = " + mp.Type + " and PanelId=" + mp.PanelNo + " and DeviceId=" + mp.DeviceNo);
                            if (rows != null && rows.Length > 0)
                            {
                                mp.Description = rows[0]["Description"].ToString();

                                // A stored point whose device has no match in the lookup set is
                                // never passed to AddMapPoint.
                                mapView1.AddMapPoint(mp);
                            }
                        }
                    }
                }
               
            }

            UpdateAllBindings(this);
            // Control bindings are set up again for the main table, with CallValidateControl as
            // the validation callback.
            SetupControls(scMain.Panel2, bc, ds.Tables[bc.WriteData.MainTable].TableName, new EventHandler(CallValidateControl));

            // The insert state is kept in AddingNew and then cleared, so a later rebind of the
            // same record is not treated as a new one.
            AddingNew = InsertMode;

            if (AddingNew)
            {
                InsertMode = false;
            }

            object lastUpdated = null;

            if (Telratix.Common.MiscUtils.GotData(ds))
            {
                // Same fallback as in LoadObjectFromId: a stored lastUpdated sets the change
                // stamp, and a null or DBNull value uses the current UTC time.
                lastUpdated = ds.Tables[bc.WriteData.MainTable].Rows[0]["lastUpdated"];
            }

            if (lastUpdated != null && lastUpdated != DBNull.Value)
            {
                SetLastChange((DateTime)lastUpdated);
            }
            else
            {
                SetLastChange(DateTime.UtcNow);
            }

            // Applies date formatting to the grid's "Last Edit" column.
            caGrid.FormatDate("Last Edit");
        }

        #region Events

        /// <summary>
        /// Adds the find device map button.
        /// </summary>
        public override VelriRex.Plugin.Interface.CustomButtonInfo[] CustomButtons
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "<Pending>")]
            get
            {
                // Keeps the base buttons, when there are any, and appends one Find Device Map
                // button. Its key "FindDeviceMapButton" is the key HandleButtonClick looks for.
                CustomButtonInfo[] theirButtons = base.CustomButtons;

                List<CustomButtonInfo> list = new List<CustomButtonInfo>();

                if (theirButtons != null)
                {
                    list.AddRange(theirButtons);
                }

                downloadBtn = new CustomButtonInfo();
                downloadBtn.ButtonKey = "FindDeviceMapButton";
                downloadBtn.CaptionKey = "String_Find_Device_Map";
                downloadBtn.SmallImageKey = "Search";

                list.Add(downloadBtn);

                return list.ToArray();
            }
        }

        public override void HandleButtonClick(string buttonKey)
        {
            // The base handler runs first for every key. The find dialog opens only for this
            // view's own button key.
            base.HandleButtonClick(buttonKey);

            if (buttonKey == "FindDeviceMapButton")
            {
                DoFindDeviceMap();
            }
        }

        private void DoFindDeviceMap()
        {
            // btnFind_Click never reads sender or e, so passing nulls is enough to reuse the
            // hidden Find button's logic from the toolbar.
            btnFind_Click(null, null);
        }


        #endregion

        protected override void HideColumns()
        {
            // Hides every column named by HideColumnsArray, then swaps in translated column names
            // and the editor caption.
            foreach (string s in HideColumnsArray())
            {
                HideColumn(s);
            }

            // Use normal column names
            caGrid.TranslateColumns("FacilityMapsView");

            // Use normal tab names
            caGrid.Text = GetEditorCaption;
        }

        protected override bool SkipValidation(string table)
        {
            // Rows in FacilityMapPoints are left out of the validation that IsValid runs in
            // SaveChanges.
            return (table == "FacilityMapPoints");
        }

        protected override bool SaveChanges()
        {
            bool result = false;

            if (bc != null)
            {
                if (bc.BusinessLayerOk)
                {
                    // Marks MapPointId as an identity field on every save, before any row is
                    // written.
                    foreach (FieldObj fieldObj in bc.WriteData.FieldList)
                    {
                        if (fieldObj.FieldName == "MapPointId")
                            fieldObj.Identity = true;
                    }

                    // Name and description are trimmed and written straight into the first
                    // main-table row, not through bindings.
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MapName"] = txtName.Text.Trim();
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MapDescription"] = txtDescription.Text.Trim();

                    // The current image is re-encoded as BMP bytes whatever format was imported. A
                    // missing map or image clears the column to DBNull.
                    if (mapView1.Map != null && mapView1.Map.MapImage != null)
                    {
                        MemoryStream ms = new MemoryStream();

                        mapView1.Map.MapImage.Save(ms, ImageFormat.Bmp);

                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MapImage"] = ms.ToArray();
                    }
                    else
                    {
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MapImage"] = DBNull.Value;
                    }


                    if (bc.WriteData.Data.Tables["FacilityMapPoints"] != null && bc.WriteData.Data.Tables["FacilityMapPoints"].Rows.Count > 0)
                    {
                        // Pass one deletes point rows that have no matching point on the view.
                        // Rows match on MapId, Type, PanelNo and DevNo only; coordinates are
                        // ignored. The loop runs backwards because Delete on a newly added row
                        // removes it from the collection, which would shift the rows still to be
                        // checked.
                        for (int i = bc.WriteData.Data.Tables["FacilityMapPoints"].Rows.Count - 1; i >= 0; --i)
                        {
                            DataRow row = bc.WriteData.Data.Tables["FacilityMapPoints"].Rows[i];
                            if (row.RowState != DataRowState.Deleted && !mapView1.MapPoints.Exists(delegate(MapPoint point)
                            {
                                return (point.MapNo == Convert.ToInt32(row["MapId"])
                                    && point.Type == Convert.ToInt32(row["Type"])
                                    && point.PanelNo == Convert.ToInt32(row["PanelNo"])
                                    && point.DeviceNo == Convert.ToInt32(row["DevNo"]));
                            }))
                            {
                                row.Delete();
                            }

                        }
                    }

                    // Pass two copies each view point's current position onto its row. With
                    // several matching rows the last one wins, since the search does not stop at
                    // the first. Points without a row are skipped here, because rows are created
                    // when a point is dropped.
                    foreach (MapPoint mp in mapView1.MapPoints)
                    {
                        int rowIdx = -1;

                        if (bc.WriteData.Data.Tables["FacilityMapPoints"] != null && bc.WriteData.Data.Tables["FacilityMapPoints"].Rows.Count > 0)
                        {
                            for (int i = 0; i < bc.WriteData.Data.Tables["FacilityMapPoints"].Rows.Count; ++i)
                            {
                                DataRow row = bc.WriteData.Data.Tables["FacilityMapPoints"].Rows[i];
                                if (row.RowState != DataRowState.Deleted)
                                {
                                    if (mp.MapNo == Convert.ToInt32(row["MapId"])
                                        && mp.Type == Convert.ToInt32(row["Type"])
                                        && mp.PanelNo == Convert.ToInt32(row["PanelNo"])
                                        && mp.DeviceNo == Convert.ToInt32(row["DevNo"]))
                                    {
                                        rowIdx = i;
                                    }
                                }
                            }
                        }

                        if (rowIdx > -1)
                        {
                            bc.WriteData.Data.Tables["FacilityMapPoints"].Rows[rowIdx]["PtX"] = mp.PointX;
                            bc.WriteData.Data.Tables["FacilityMapPoints"].Rows[rowIdx]["PtY"] = mp.PointY;
                        }
                    }

                    // Validation happens only after both passes. EndEdit then commits pending
                    // edits before the base save. A failed check or failed save leaves result
                    // false.
                    if (IsValid(bc))
                    {
                        EndEdit();

                        if (base.SaveChanges())
                        {
                            return true;
                        }

                    }
                }
            }

            return result;
        }

        protected override Guid CreateNewDevice()
        {
            string warningMessage = null;

            // AddNewFacilityMap reports problems through warningMessage. Any non-empty warning is
            // shown, and Guid.Empty is returned so no new record is used.
            bc = ClientData.AddNewFacilityMap(ref warningMessage, DelayedLookups);

            Guid newObjectID = Guid.Empty;

            if (String.IsNullOrEmpty(warningMessage))
            {
                AddingNew = true;

                newObjectID = Guid.NewGuid();

                // The fresh Guid becomes the new row's caObjectID. MapId is read back from that
                // same row for use by later drops and queries.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = newObjectID;

                mapId = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MapId"]);
            }
            else
            {
                newObjectID = Guid.Empty;
                ShowMessage(warningMessage);
            }


            return newObjectID;
        }

        protected override void PostAddNewToView()
        {
            base.PostAddNewToView();
            // Puts the cursor in the name box as soon as a new record appears.
            txtName.Focus();
        }

        protected override void PostDelete()
        {
            base.PostDelete();

            // The view is cleared only when no main-table data remains or the grid is empty.
            if (!Telratix.Common.MiscUtils.GotData(bc.WriteData.Data, bc.WriteData.MainTable) || CAGrid.Rows.Count == 0)
            {
                // The flag is lowered before the text boxes are cleared, so their TextChanged
                // events do not mark the emptied record as changed.
                enableCallingSetChangeMade = false;

                txtName.Text = "";
                txtDescription.Text = "";

                mapView1.ResetMapView();
            }
        }

        protected override bool CancelChanges()
        {
            bool result = base.CancelChanges();

            // Rebinding reloads name, description, image and points from the data the base cancel
            // restored. Security is then applied again over the re-enabled controls.
            SetDataBindings();

            ApplySubPrivilegeLevelSecurity();

            return result;
        }

        public override void LoadComplete(string caObjectIdStr, string[] filterAct)
        {
            // Drag, drop, map-update and text handlers are attached only here, after the base
            // load, so the binding done before this point raises none of them.
            base.LoadComplete(caObjectIdStr, filterAct);
            
            btnPanel.MouseDown += new MouseEventHandler(device_Button_MouseDown);
            btnDoor.MouseDown += new MouseEventHandler(device_Button_MouseDown);
            btnRelay.MouseDown += new MouseEventHandler(device_Button_MouseDown);
            btnInput.MouseDown += new MouseEventHandler(device_Button_MouseDown);
            btnLink.MouseDown += new MouseEventHandler(device_Button_MouseDown);
            mapView1.DragEnter += new DragEventHandler(mapView1_DragEnter);
            mapView1.DragDrop += new DragEventHandler(mapView1_DragDrop);
            mapView1.MapUpdated += new EventHandler(mapView1_MapUpdated);
            txtName.TextChanged += new EventHandler(txtName_TextChanged);
            txtDescription.TextChanged += new EventHandler(txtDescription_TextChanged);

        }

        #region Event handlers
        private void ConfigureMapSetChangeMade()
        {
            // Every change notification in this view goes through this gate, so nothing is marked
            // changed while the flag is false.
            if(enableCallingSetChangeMade)
            {
                SetChangesMade();
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Typing back exactly the loaded name does not mark a change, but it also does not
            // undo an earlier one.
            if(txtName.Text != this.oldMapName)
            {
                ConfigureMapSetChangeMade();
            }
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            if(txtDescription.Text != this.oldMapDescription)
            {
                ConfigureMapSetChangeMade();
            }
        }


        private void device_Button_MouseDown(object sender, MouseEventArgs e)
        {
            Button btn = (Button)sender;

            // The drag payload is the button's Tag, the numeric device type as a string, offered
            // as a copy.
            btn.DoDragDrop(btn.Tag, DragDropEffects.Copy);
        }

        private void mapView1_DragEnter(object sender, DragEventArgs e)
        {
            // Only string payloads are accepted, which is what the device buttons send.
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;

        }


        private void mapView1_MapUpdated(object sender, EventArgs e)
        {
            ConfigureMapSetChangeMade();
        }

        private void SetMapPoint(DataRow dr, MapPoint mp)
        {
            // Copies the six persisted fields. MapPointId and Description are not stored in the
            // row.
            dr["MapId"] = mp.MapNo;
            dr["Type"] = mp.Type;
            dr["PanelNo"] = mp.PanelNo;
            dr["DevNo"] = mp.DeviceNo;
            dr["PtX"] = mp.PointX;
            dr["PtY"] = mp.PointY;
        }

        private void mapView1_DragDrop(object sender, DragEventArgs e)
        {
            // The drop event gives screen coordinates, so they are converted to MapView client
            // coordinates before the location check.
            Point clientPos = mapView1.PointToClient(new Point(e.X, e.Y));

            if (mapView1.IsValidPointerLocation(clientPos))
            {
                int typeInt;
                // A payload that is not an integer ends the drop silently.
                if (!int.TryParse(e.Data.GetData(DataFormats.StringFormat).ToString(), out typeInt))
                {
                    return;
                }

                DeviceType deviceType = (DeviceType)typeInt;

                // The picker receives the current points, and it returns null when nothing usable
                // is chosen.
                SelectDeviceForm form = new SelectDeviceForm(deviceType, mapView1.MapPoints);
                
                DialogResult dr = form.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    MapPoint mp = form.GetSelectedDevice();

                    if (mp == null)
                    {
                        return;
                    }

                    // The client position is converted to coordinates on the image, which are what
                    // get stored as PtX and PtY.
                    PointF pos = mapView1.GetPointerLocationOnImage(clientPos);
                    mp.MapPointId = tmpMapPointId;
                    ++tmpMapPointId;

                    mp.MapNo = mapId;
                    mp.PointX = pos.X;
                    mp.PointY = pos.Y;
                    mp.Description = mp.Description;

                    // Looks for an existing row for the same map and device. For example MapId 4,
                    // Type 5, PanelNo 1, DevNo 2 gives "MapId = 4 AND Type = 5 AND PanelNo = 1 AND
                    // DevNo = 2". A match is updated in place, so dropping the same device again
                    // moves its row rather than duplicating it.
                    DataRow[] iFoundUrArray = bc.WriteData.Data.Tables["FacilityMapPoints"].Select(string.Format("MapId = {0} AND Type = {1} AND PanelNo = {2} AND DevNo = {3}", mp.MapNo, mp.Type, mp.PanelNo, mp.DeviceNo));
                    if (iFoundUrArray != null && iFoundUrArray.Length > 0)
                    {
                        SetMapPoint(iFoundUrArray[0], mp);
                    }
                    else
                    {
                        DataRow iDataRowUr = bc.WriteData.Data.Tables["FacilityMapPoints"].NewRow();
                        SetMapPoint(iDataRowUr, mp);
                        bc.WriteData.Data.Tables["FacilityMapPoints"].Rows.Add(iDataRowUr);
                    }

                    mapView1.AddMapPoint(mp);
                    
                }
            }
            else
            {
                // A drop outside the allowed area only shows a message and adds nothing.
                MessageBox.Show(LanguageLoader.GetText("String_Invalid_Location"));
            }
        }

        #endregion
       
        private void btnImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "Image Files(*.jpg; *.jpeg; *.png; *.gif; *.bmp)|*.jpg; *.jpeg; *.png; *.gif; *.bmp";

            if( fileDialog.ShowDialog() == DialogResult.OK)
            {

                string file = fileDialog.FileName;
                // The size check uses bytes on disk, not pixel dimensions.
                long fileSize = new FileInfo(file).Length;

                //load the original
                Image myImage = Image.FromFile(file);

                // Files over 500000 bytes need confirmation. Yes shrinks the image and also saves
                // the shrunk copy next to the original with "2.jpg" appended to the base name, so
                // floor.png gives floor2.jpg. No disposes the image and abandons the import.
                if (fileSize > 500000)
                {
                    if (MessageBox.Show(LanguageLoader.GetText("String_ConfigMapView_ImgTooBig_Popup"), 
                        "File size > 500K", 
                        MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        //resize it to a smaller file size but still decent quality
                        int newWidth = myImage.Width;
                        int newHeight = myImage.Height;
                        Worker.RecalcImageDimensions(ref newWidth, ref newHeight);
                        Bitmap resizedOriginal = Worker.ResizeImage(myImage, newWidth, newHeight);
                        string backupFileName = Path.GetDirectoryName(file) + @"\" + Path.GetFileNameWithoutExtension(file) + "2.jpg";
                        resizedOriginal.Save(backupFileName);
                        myImage.Dispose();
                        myImage = resizedOriginal;
                    }
                    else
                    {
                        myImage.Dispose();
                        return;
                    }
                }

                //create a bitmap the size of the original
                Bitmap imgBMP = new Bitmap(myImage.Width, myImage.Height);
                // Create a system.graphics object
                Graphics g = Graphics.FromImage(imgBMP);
                
                //clear to white background
                g.Clear(Color.White);

                //now copy the imgSRC onto the newly created bitmap
                g.DrawImage(myImage, 0, 0, myImage.Width, myImage.Height);
                // The image is first drawn onto a white-filled bitmap of the same size, so
                // transparent areas end up white.
                g.Dispose();

                //Copy to this new bitmap so we can lock down changes to the image
                Bitmap imgCopy = new Bitmap(imgBMP);
                //Dispose of the old
                imgBMP.Dispose();
                //Dispose of the source
                myImage.Dispose();

                // Only the independent copy reaches the map, after both source images are
                // disposed.
                mapView1.SetMapImage(imgCopy);
                fileDialog.RestoreDirectory = true;
                // Once an image exists, Effects can be used.
                btnEffects.Enabled = true;
            }
        }

        private void btnEffects_Click(object sender, EventArgs e)
        {
            // Works on the map's current image and replaces it only when the dialog returns OK.
            VelriRex.FacilityMaps.ImageEffects.ImageEffectsForm image = new VelriRex.FacilityMaps.ImageEffects.ImageEffectsForm(mapView1.Map.MapImage);
            DialogResult dlgRes = image.ShowDialog();
            if (dlgRes == DialogResult.OK)
            {
                mapView1.SetMapImage(image.GetModifiedImage());
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            FindDevice fd = new FindDevice();
            
            if (fd.ShowDialog() == DialogResult.OK)
            {
                // A panel number of zero or less skips the search, but the flag is still raised at
                // the end.
                if (fd.PnlNo > 0)
                {
                    QueryParamList pList = new QueryParamList(); 
                    pList.AddParam("PnlNo", DbType.Int32, fd.PnlNo);
                    pList.AddParam("DevNo", DbType.Int32, fd.DevNo);
                    pList.AddParam("Type", DbType.Int32, fd.DevType);
                    DataSet foundMap = ClientData.GetResultSet("GetFacilityMapPoints", pList);
                    DataSet device = null;
                    // When points are found, the record named by the first row's caObjectID is
                    // requested for display. The map is then rebuilt with the change flag off, so
                    // the rebuild does not mark the record as changed.
                    if (foundMap != null && foundMap.Tables[0].Rows.Count > 0)
                    {
                        FireViewRecordNeeded(new ViewRecordEventArgs(50, MiscUtils.CheckNull("caObjectID", foundMap.Tables[0].Rows[0])));

                        enableCallingSetChangeMade = false;

                        device = ClientData.GetResultSet("GetMapDeviceInfo", pList);
                        
                        // Map name, description and image come from the first main-table row held
                        // in bc.WriteData.Data once the record request has run. An image that will
                        // not decode is skipped, as in SetDataBindings.
                        DataSet ds = bc.WriteData.Data;

                        FacilityMap map = new FacilityMap();
                        map.MapId = System.Convert.ToInt32(ds.Tables[bc.WriteData.MainTable].Rows[0]["MapId"]);
                        map.MapDescription = System.Convert.ToString(ds.Tables[bc.WriteData.MainTable].Rows[0]["MapDescription"]);
                        map.MapName = System.Convert.ToString(ds.Tables[bc.WriteData.MainTable].Rows[0]["MapName"]);

                        try
                        {
                            MemoryStream ms = new MemoryStream((byte[])ds.Tables[bc.WriteData.MainTable].Rows[0]["MapImage"]);
                            map.MapImage = Image.FromStream(ms);
                            btnEffects.Enabled = true;
                        }
                        catch (Exception)
                        {

                        }

                        mapView1.SetMap(map);

                        // Points come from the search result rather than the points table. Each
                        // one needs a match in the device info result to be drawn.
                        foreach(DataRow row in foundMap.Tables[0].Rows)
                        {
                            MapPoint mp = new MapPoint();
                            mp.MapPointId = Convert.ToInt32(row["MapPointId"]);
                            mp.MapNo = Convert.ToInt32(row["MapId"]);
                            mp.Type = Convert.ToInt32(row["Type"]);
                            mp.PanelNo = Convert.ToInt32(row["PanelNo"]);
                            mp.DeviceNo = Convert.ToInt32(row["DevNo"]);
                            mp.PointX = Convert.ToSingle(row["PtX"]);
                            mp.PointY = Convert.ToSingle(row["PtY"]);


                            if (device != null && device.Tables.Count > 0)
                            {
                                DataRow[] rows = device.Tables[0].Select("DeviceType = " + mp.Type + " and PanelId=" + mp.PanelNo + " and DeviceId=" + mp.DeviceNo);
                                if (rows != null && rows.Length > 0)
                                {
                                    mp.Description = rows[0]["Description"].ToString();

                                    mapView1.AddMapPoint(mp);
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(LanguageLoader.GetText("String_No_map_dev_found"), 
                            LanguageLoader.GetText("String_Map_Search"),
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Error);
                    }
                    // Security is applied again whenever a panel number was entered, found or not.
                    this.ApplySubPrivilegeLevelSecurity();
                }
            }
            // Runs on every path out of the handler, including a cancelled dialog, so change
            // tracking is always on afterwards.
            enableCallingSetChangeMade = true;
        }
    }
}
