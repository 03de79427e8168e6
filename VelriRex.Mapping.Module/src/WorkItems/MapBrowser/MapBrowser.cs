using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using VelriRex.Languages;
using VelriRex.Mapping.Facade;
using VelriRex.Mapping.Module.WorkItems.MapBrowser;

namespace VelriRex.Mapping.Module
{
    /// <summary>
    /// The list of maps, by name, from which a map is monitored, edited, renamed or deleted. A
    /// deletion is announced first (MapDeleting): a view that monitors the map sets
    /// IsInMonitorMode, and the map is then kept. After a deletion MapDeleted is raised.
    /// </summary>
    public class MapBrowser : UserControl
    {
        public static event EventHandler<MapMonitorEventArgs> MapDeleting;
        public static event EventHandler<MapMonitorEventArgs> MapDeleted;

        public event EventHandler<MapMonitorEventArgs> MonitorMap;
        public event EventHandler<MapMonitorEventArgs> EditMap;

        private readonly ListBox lstMaps = new ListBox { DisplayMemberPath = "MapName", Margin = new Thickness(5) };

        public MapBrowser()
        {
            DockPanel layout = new DockPanel();
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(5) };
            AddButton(buttons, "Mapping_ShowMap", (s, e) => Raise(MonitorMap));
            AddButton(buttons, "Mapping_EditSelectedMap", (s, e) => Raise(EditMap));
            AddButton(buttons, "Mapping_Rename", (s, e) => Rename());
            AddButton(buttons, "Mapping_DeleteSelectedMap", (s, e) => Delete());
            DockPanel.SetDock(buttons, Dock.Bottom);
            layout.Children.Add(buttons);
            layout.Children.Add(lstMaps);
            Content = layout;
            lstMaps.MouseDoubleClick += (s, e) => Raise(MonitorMap);
            RefreshList();
        }

        /// <summary>
        /// Set by a view that monitors the map about to be deleted.
        /// </summary>
        public bool IsInMonitorMode { get; set; }

        public void RefreshList()
        {
            MapFacade.updateMapList();
            lstMaps.ItemsSource = new DataView(MapFacade.MapList.Tables["MapList"], null, "MapName", DataViewRowState.CurrentRows);
        }

        private static void AddButton(Panel panel, string textKey, RoutedEventHandler click)
        {
            Button button = new Button { Content = LanguageLoader.GetText(textKey), Margin = new Thickness(0, 0, 5, 0), Padding = new Thickness(6, 2, 6, 2) };
            button.Click += click;
            panel.Children.Add(button);
        }

        private MapMonitorEventArgs Selected
        {
            get
            {
                DataRowView row = lstMaps.SelectedItem as DataRowView;
                if (row == null)
                {
                    MessageBox.Show(LanguageLoader.GetText("Mapping_MapSelect"), LanguageLoader.GetText("Mapping_MapBrowser"), MessageBoxButton.OK, MessageBoxImage.Information);
                    return null;
                }
                int mapID = row.DataView.Table.Columns.Contains("MapID") ? SystemFacade.IsNull32(row.Row, "MapID") : 0;
                return new MapMonitorEventArgs(new Guid(row["MapUID"].ToString()), mapID, row["MapName"].ToString());
            }
        }

        private void Raise(EventHandler<MapMonitorEventArgs> handler)
        {
            MapMonitorEventArgs map = Selected;
            if (map != null && handler != null)
                handler(this, map);
        }

        private void Rename()
        {
            MapMonitorEventArgs map = Selected;
            if (map == null)
                return;
            RenameForm rename = new RenameForm(map.MapName, map.MapID);
            rename.Owner = Window.GetWindow(this);
            if (rename.ShowDialog() != true)
                return;
            string error = new MapFacade().RenameMap(rename.Mapname, map.MapUID);
            if (!string.IsNullOrEmpty(error))
                MessageBox.Show(error, LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                MapFacade.LogAudit(LanguageLoader.GetText("Mapping_RenameMap") + ": " + map.MapName + " -> " + rename.Mapname);
            RefreshList();
        }

        private void Delete()
        {
            MapMonitorEventArgs map = Selected;
            if (map == null)
                return;
            if (MessageBox.Show(LanguageLoader.GetText("Mapping_DeleteMapConfirmation") + " " + map.MapName, LanguageLoader.GetText("Mapping_DeleteMap"),
                MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;
            IsInMonitorMode = false;
            if (MapDeleting != null)
                MapDeleting(this, map);
            if (IsInMonitorMode)
            {
                MessageBox.Show(LanguageLoader.GetText("Mapping_DeleteMapRestrict"), LanguageLoader.GetText("Mapping_DeleteMap"), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            string error = new MapFacade().DeleteMap(map.MapUID, map.MapID);
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error, LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            MapFacade.LogAudit(LanguageLoader.GetText("Mapping_DeleteMap") + ": " + map.MapName);
            RefreshList();
            if (MapDeleted != null)
                MapDeleted(this, map);
        }
    }
}
