using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using VelriRex.Languages;
using VelriRex.Mapping.Facade;

namespace VelriRex.Mapping.Module
{
    /// <summary>
    /// Chooses each device's (and camera's) default map: the map shown when an alert of the device
    /// comes in. Update saves the changed rows; after a save UpdatesAvailableDefaultMap is raised.
    /// </summary>
    public class SetDefaultMap : UserControl
    {
        public static event EventHandler UpdatesAvailableDefaultMap;

        private readonly DataSet devices = new DataSet("DeviceInfoDataSet");

        public SetDefaultMap()
        {
            SystemFacade facade = new SystemFacade();
            devices.Merge(facade.GetDeviceList());
            facade.GetCameraInfo(devices);
            DataView maps = new DataView(MapFacade.MapList.Tables["MapList"], null, "MapName", DataViewRowState.CurrentRows);

            StackPanel grids = new StackPanel();
            grids.Children.Add(CreateGrid(devices.Tables["DeviceInfo"], "Description", maps));
            if (devices.Tables.Contains("DVRCamera"))
                grids.Children.Add(CreateGrid(devices.Tables["DVRCamera"], "CameraName", maps));

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(5) };
            Button update = new Button { Content = LanguageLoader.GetText("Mapping_Update"), Margin = new Thickness(0, 0, 5, 0), Padding = new Thickness(6, 2, 6, 2) };
            Button reject = new Button { Content = LanguageLoader.GetText("Mapping_RejectChanges"), Padding = new Thickness(6, 2, 6, 2) };
            update.Click += (s, e) => Save();
            reject.Click += (s, e) => devices.RejectChanges();
            buttons.Children.Add(update);
            buttons.Children.Add(reject);

            DockPanel layout = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            layout.Children.Add(buttons);
            layout.Children.Add(new ScrollViewer { Content = grids });
            Content = layout;
        }

        public bool IsDirty
        {
            get { return devices.HasChanges(); }
        }

        private static DataGrid CreateGrid(DataTable table, string nameColumn, DataView maps)
        {
            DataGrid grid = new DataGrid { AutoGenerateColumns = false, CanUserAddRows = false, CanUserDeleteRows = false, ItemsSource = table.DefaultView, Margin = new Thickness(5) };
            grid.Columns.Add(new DataGridTextColumn { Header = LanguageLoader.GetText("String_Description"), Binding = new Binding(nameColumn), IsReadOnly = true });
            grid.Columns.Add(new DataGridComboBoxColumn
            {
                Header = LanguageLoader.GetText("Mapping_DefaultMap"),
                ItemsSource = maps,
                DisplayMemberPath = "MapName",
                SelectedValuePath = "MapID",
                SelectedValueBinding = new Binding("MapID")
            });
            return grid;
        }

        public void Save()
        {
            if (new SystemFacade().UpdateDeviceMap(devices))
            {
                MessageBox.Show(LanguageLoader.GetText("Mapping_Successfullysaved"), LanguageLoader.GetText("Mapping_SetDefaultMap"), MessageBoxButton.OK, MessageBoxImage.Information);
                if (UpdatesAvailableDefaultMap != null)
                    UpdatesAvailableDefaultMap(this, EventArgs.Empty);
            }
            else
            {
                MessageBox.Show(LanguageLoader.GetText("Mapping_SavedFailedSystem"), LanguageLoader.GetText("Mapping_SetDefaultMap"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
