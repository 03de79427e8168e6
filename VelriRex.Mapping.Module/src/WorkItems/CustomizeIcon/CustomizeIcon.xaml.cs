/*
 * Lets the user replace the map display icon of each device type, with icons held as image bytes
 * in one in-memory table, and then save or discard the edits. The constructor loads the
 * MapDisplayIcon table through SystemFacade. setGridData then gives each tab's grid its own
 * DataView filtered by DeviceCode, so every edit lands in the shared DataSet. Select and Restore
 * act on the active record of the grid in the selected tab and enable Apply and Reject, whose
 * enabled state doubles as IsDirty. Apply sends the whole DataSet back, reloads it, rebuilds the
 * views and raises resetData; Reject reverts the DataSet and rebuilds the views.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Windows.DataPresenter;
using WinForms = System.Windows.Forms;
using System.IO;

using VelriRex.BL.ClientDataHandler;
using VelriRex.Mapping.Facade;
using VelriRex.Mapping.Components;
using Drawing = System.Drawing;
using CAImage = System.Drawing.Image;
using VelriRex.Languages;

namespace VelriRex.Mapping.Module.WorkItems.CustomizeIcon
{
    /// <summary>
    /// Interaction logic for CustomizeIcon.xaml
    /// </summary>
    public partial class CustomizeIcon : UserControl
    {

        #region Members
        /// <summary>
        /// Backs all eleven grids; pending icon edits from every tab stay in this set until a save
        /// or reject.
        /// </summary>
        DataSet _DeviceIconDataSet;

        /// <summary>
        /// Raised after a successful save, once the grids are bound to the reloaded data.
        /// </summary>
        public event EventHandler resetData;

        WinForms.OpenFileDialog openFileDialog;
        
        /// <summary>
        /// True from the first icon edit until the next setGridData call, which runs on load, on a
        /// successful save and on reject.
        /// </summary>
        public bool IsDirty
        {
            get { return btnApply.IsEnabled; }
        }
        #endregion
        
        #region Constructor


        /// <summary>
        /// Labels are set before the data is bound, and field security is applied last, after every
        /// grid has its data source.
        /// </summary>
        public CustomizeIcon()
        {

            InitializeComponent();
            setLanguage();
            openFileDialog = new WinForms.OpenFileDialog();            
            // The first entry is the combined filter, which the dialog selects by default; each
            // later entry narrows the list to one extension.
            openFileDialog.Filter = "All Supported Image Files|*.BMP;*.JPG;*.GIF;*.JPEG;*.PNG;*.ico;*.TIFF;|" +
                                     "Icon Files|*.ico|" + 
                                     "JPG Files (*.jpg)|*.jpg|" + 
                                     "BMP Files (*.bmp)|*.bmp|" + 
                                     "JPEG Files (*.jpeg)|*.jpeg|" +
                                     "TIFF Files (*.tiff)|*.tiff|" +
                                     "Image Files (*.gif)|*.gif";

            SystemFacade facade = new SystemFacade();
            _DeviceIconDataSet = new DataSet("DeviceIconDataSet");
            // GetDeviceIcon fills the set passed by reference; its MapDisplayIcon table is what
            // ExtractViewFromRowFilter reads.
            facade.GetDeviceIcon(ref _DeviceIconDataSet);
            setGridData();
            this.Background = (LinearGradientBrush)Application.Current.Resources["UserControlBackground"];
            ApplyFieldSecurity();
        }

        private void setGridData()
        {
            //Tab Panel
            btnApply.IsEnabled = false;
            btnRejectChanges.IsEnabled = false;
            // Each grid sees only the rows whose DeviceCode equals the integer value of its
            // DoorGroupType member. The filter text is "DeviceCode = " followed by that number.
            grdPnlIcon.DataSource = ExtractViewFromRowFilter(string.Format("DeviceCode = {0}", Convert.ToInt32(DoorGroupType.Controller)));
            grdDoor.DataSource = ExtractViewFromRowFilter(string.Format("DeviceCode = {0}", Convert.ToInt32(DoorGroupType.Door)));
            grdInput.DataSource = ExtractViewFromRowFilter(string.Format("DeviceCode = {0}", Convert.ToInt32(DoorGroupType.Input)));
            grdRelay.DataSource = ExtractViewFromRowFilter(string.Format("DeviceCode = {0}", Convert.ToInt32(DoorGroupType.Relay)));
            grdLink.DataSource = ExtractViewFromRowFilter(string.Format("DeviceCode = {0}", Convert.ToInt32(DoorGroupType.Link)));
            grdCamera.DataSource = ExtractViewFromRowFilter(string.Format("DeviceCode = {0}", Convert.ToInt32(DoorGroupType.Camera)));
            grdMap.DataSource = ExtractViewFromRowFilter(string.Format("DeviceCode = {0}", Convert.ToInt32(DoorGroupType.Map)));
            grdTelratixPanel.DataSource = ExtractViewFromRowFilter(string.Format("DeviceCode = {0}", Convert.ToInt32(DoorGroupType.TelratixPanel)));
            grdTelratixArea.DataSource = ExtractViewFromRowFilter(string.Format("DeviceCode = {0}", Convert.ToInt32(DoorGroupType.TelratixArea)));
            grdTelratixZone.DataSource = ExtractViewFromRowFilter(string.Format("DeviceCode = {0}", Convert.ToInt32(DoorGroupType.TelratixZone)));
            grdTelratixRelay.DataSource = ExtractViewFromRowFilter(string.Format("DeviceCode = {0}", Convert.ToInt32(DoorGroupType.TelratixRelay)));

             
        }

        private void setLanguage()
        {
            // These two texts are stored as resources of this control under the keys selectIcon
            // and restoreDefault, so lookups by those keys within the control find the translated
            // text.
            this.Resources["selectIcon"] = LanguageLoader.GetText("Mapping_SelectIcon");
            this.Resources["restoreDefault"] = LanguageLoader.GetText("Mapping_RestoreDefault");
            this.tpCamera.Header = LanguageLoader.GetText("Mapping_CameraIcon");
            this.tpDoor.Header = LanguageLoader.GetText("Mapping_DoorIcon");
            this.tpInput.Header = LanguageLoader.GetText("Mapping_InputIcon");
            this.tpLink.Header = LanguageLoader.GetText("Mapping_LinkIcon");
            this.tpMap.Header = LanguageLoader.GetText("Mapping_MapIcon");
            this.tpPanel.Header = LanguageLoader.GetText("Mapping_PanelIcon");
            this.tpRelay.Header = LanguageLoader.GetText("Mapping_RelayIcon");
            this.btnApply.Content = LanguageLoader.GetText("String_ApplyChanges");
            this.btnRejectChanges.Content = LanguageLoader.GetText("Mapping_RejectChanges");
            this.btnClose.Content = LanguageLoader.GetText("String_Close");
            this.tpTelratixPanel.Header = LanguageLoader.GetText("String_Telratix_Panel_Icon");
            this.tpTelratixPanelArea.Header = LanguageLoader.GetText("String_Telratix_Area_Icon");
            this.tpTelratixZone.Header = LanguageLoader.GetText("String_Telratix_Zone_Icon");
            this.tpTelratixPanelRelay.Header = LanguageLoader.GetText("String_Telratix_Relay_Icon");
            

            /*Grid label */
            setGridFildLabel(grdPnlIcon);
            setGridFildLabel(grdDoor);
            setGridFildLabel(grdRelay);
            setGridFildLabel(grdLink);
            setGridFildLabel(grdInput);
            setGridFildLabel(grdCamera);
            setGridFildLabel(grdMap);
            setGridFildLabel(grdTelratixPanel);
            setGridFildLabel(grdTelratixArea);
            setGridFildLabel(grdTelratixZone);
            setGridFildLabel(grdTelratixRelay);
           
          
        }

        /// <summary>
        /// Every grid uses the same six column names in its first field layout; the Fields indexer
        /// throws if a grid lacks any of them.
        /// </summary>
        private void setGridFildLabel(XamDataGrid grd)
        {
            grd.FieldLayouts[0].Fields["MapDisplayIconID"].Label = LanguageLoader.GetText("Map_Display_IconID");
            grd.FieldLayouts[0].Fields["EventName"].Label = LanguageLoader.GetText("ShowEventsView_EventClass");
            grd.FieldLayouts[0].Fields["DefaultIcon"].Label = LanguageLoader.GetText("Mapping_DefaultIcon");
            grd.FieldLayouts[0].Fields["DisplayIcon"].Label = LanguageLoader.GetText("Mapping_DisplayIcon");
            grd.FieldLayouts[0].Fields["SelectIcon"].Label = LanguageLoader.GetText("Mapping_SelectIcon");
            grd.FieldLayouts[0].Fields["RestoreDefault"].Label = LanguageLoader.GetText("Mapping_RestoreDefault");
        }
        
        #endregion
        
        #region methods
        
        /// <summary>
        /// CurrentRows keeps added, modified and unchanged rows and drops deleted ones, and the
        /// null sort keeps table order. The view stays live over the table, so writes through its
        /// DataRowView items change the table rows.
        /// </summary>
        private DataView ExtractViewFromRowFilter(string p)
        {
            return new DataView(_DeviceIconDataSet.Tables["MapDisplayIcon"], p, null, DataViewRowState.CurrentRows);
        }

        #region Button Clicks

        protected void btnApply_Click(object sender, RoutedEventArgs e)
        {
            save();
        }
        
        /// <summary>
        /// Can be called from outside the control as well as from the Apply button.
        /// </summary>
        public  void save()
        {
            
            try
            {
                this.Cursor = Cursors.Wait;
                SystemFacade facade = new SystemFacade();                               
                // Sends the whole DataSet, with the rows of every device type, not only those of
                // the visible tab.
                facade.UpdateDeviceIcon(_DeviceIconDataSet);
                MessageBox.Show((LanguageLoader.GetText("Mapping_UpdateMessage")), LanguageLoader.GetText("Mapping_UpdateCaption"), MessageBoxButton.OK, MessageBoxImage.Information);
                // Reloading and rebuilding the views disables Apply and Reject, so IsDirty turns
                // false only after a successful update. If an exception is thrown, the edits and
                // the enabled buttons stay as they were.
                new SystemFacade().GetDeviceIcon(ref _DeviceIconDataSet);
                setGridData();
                resetData(this, new EventArgs());
                
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                DeviceIcon dIcon = new DeviceIcon();
                this.Cursor = Cursors.Arrow;            
            }
        }

        protected void btnRejectChanges_Click(object sender, RoutedEventArgs e)
        {
            // RejectChanges returns every changed row of all device types to its last accepted
            // values, not just the rows of the active tab. Rebuilding the views then disables both
            // buttons.
            _DeviceIconDataSet.RejectChanges();
            setGridData();
        }

        public event EventHandler OnCloseCustimizeMap;
        protected void btnClose_Click(object sender, RoutedEventArgs e)
        {            
            // The control never closes itself; it only notifies the subscribed host, and does
            // nothing when there is no subscriber.
            if (OnCloseCustimizeMap != null)
            {
                OnCloseCustimizeMap(this, EventArgs.Empty);
            }
        }
        #region "Backup and Restore Icon"
        /// <summary>
        /// Does nothing unless the grid has an active record and the user confirms a file in the
        /// dialog.
        /// </summary>
        private void SelectMap(XamDataGrid grid)
        {
            if (grid.ActiveRecord == null)
                return;
            if (openFileDialog.ShowDialog() == WinForms.DialogResult.OK)
            {
                try
                {
                    
                    // The nested checks accept only square images of 16, 24, 32 or 48 pixels. For
                    // example, a 32 by 24 image fails every pair and gets the size error. The
                    // using statement covers just this check, so the image is released before the
                    // file is opened again as bytes.
                    using (CAImage img = CAImage.FromFile(openFileDialog.FileName))
                    if (img.Width != 32 || img.Height != 32)
                        if (img.Width != 24 || img.Height != 24)
                            if (img.Width != 16 || img.Height != 16)
                                if (img.Width != 48 || img.Height != 48)
                                {
                                    System.Windows.MessageBox.Show(LanguageLoader.GetText("Mapping_IconSize"), LanguageLoader.GetText("String_Error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                                    return;
                                }
                    // Stores the file's raw bytes rather than a re-encoded image, so the saved
                    // icon keeps the file's own format.
                    FileStream fs = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read);                    
                    byte[] img_byte = new byte[fs.Length];
                    fs.Read(img_byte, 0, Convert.ToInt32(fs.Length));
                    fs.Close();
                    ((DataRowView)(((Infragistics.Windows.DataPresenter.DataRecord)grid.ActiveRecord).DataItem))["DisplayIcon"] = img_byte;
                    
                    // The bytes were just written to the DisplayIcon column of the active row
                    // through its DataRowView, which modifies the shared table row. Enabling both
                    // buttons marks the control dirty.
                    btnApply.IsEnabled = true;
                    btnRejectChanges.IsEnabled = true;
                    
                   
                }
                catch (Exception err)
                {
                    // Any failure to open, decode or read the file is reported here and leaves the
                    // row and the buttons unchanged.
                    MessageBox.Show(LanguageLoader.GetText("String_ErrorGenerated") + "\n" + err.Message, LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
         private void RestoreMap(XamDataGrid grid)
        {
            if (grid.ActiveRecord != null)
            {
                var DataItem = ((Infragistics.Windows.DataPresenter.DataRecord)grid.ActiveRecord).DataItem as DataRowView;
                // Copies the DefaultIcon bytes into DisplayIcon of the same row; the change
                // persists only when Apply is pressed.
                DataItem["DisplayIcon"] = DataItem["DefaultIcon"];
                btnApply.IsEnabled = true;
                btnRejectChanges.IsEnabled = true;
            }
        }
        #endregion
        #endregion
        #region "Backup and Restore Icon"
         private void ButtonSelect_Click(object sender, RoutedEventArgs e)
        {
            XamDataGrid grid = null;
            // Acts only on a tab whose content is itself a XamDataGrid; any other content makes
            // the click do nothing.
            if (tcTabControl.SelectedContent is XamDataGrid)
            {
                grid = tcTabControl.SelectedContent as XamDataGrid;
               
            }
            if (grid == null)
            {
                return;
            }
           
            SelectMap(grid);
            
        }
        private void ButtonRestore_Click(object sender, RoutedEventArgs e)
        {
            XamDataGrid grid = null;
            if (tcTabControl.SelectedContent is XamDataGrid)
            {
                grid = tcTabControl.SelectedContent as XamDataGrid;
               
            }

            if (grid == null)
            {
                return;
            }
           
            RestoreMap( grid);
        }
         #endregion


        private void Window_Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Opens the CustomizeIconView topic inside the help file whose name LoadSystem
            // supplies.
            System.Windows.Forms.Help.ShowHelp(null, LoadSystem.HelpFileName(), "html\\CustomizeIconView.htm");
        }
        #endregion

        /// <summary>
        /// Screen key under which this control's grids are registered with FieldSecurity.
        /// </summary>
        private string SecurityScreenName
        {
            get { return ("Customize Icon"); }
        }

        private void ApplyFieldSecurity()
        {
            // ApplySecurity runs once, after all eleven grids have been registered under their own
            // keys for this screen.
            FieldSecurity security = new  FieldSecurity() { ScreenKey = SecurityScreenName };
            #region register Grids
            security.SetSecurityKey(grdPnlIcon, "Panel Grid");
            security.SetSecurityKey(grdDoor, "Door Grid");
            security.SetSecurityKey(grdInput, "Input Grid");
            security.SetSecurityKey(grdRelay, "Relay Grid");
            security.SetSecurityKey(grdLink, "Link Grid");
            security.SetSecurityKey(grdCamera, "Camera Grid");
            security.SetSecurityKey(grdMap, "Map Grid");
            security.SetSecurityKey(grdTelratixPanel, "Telratix Panel Grid");
            security.SetSecurityKey(grdTelratixArea, "Telratix Area Grid");
            security.SetSecurityKey(grdTelratixZone, "Telratix Zone Grid");
            security.SetSecurityKey(grdTelratixRelay, "Telratix Relay Grid");
            #endregion
            security.ApplySecurity();
        }

    }
}
