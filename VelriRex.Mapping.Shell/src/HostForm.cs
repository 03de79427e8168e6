using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Mapping.Components;
using VelriRex.Mapping.Facade;
using VelriRex.Mapping.Module;
using VelriRex.Mapping.Module.ConfigureMap;
using VelriRex.Mapping.Module.ViewModel;
using VelriRex.Mapping.Module.WorkItems.CustomizeIcon;
using VelriRex.Mapping.Module.WorkItems.ViewStatus;

namespace VelriRex.Mapping.Shell
{
    /// <summary>
    /// The map program's main window: its menus open the map views (monitor one or all maps, new and
    /// edit map, map browser, default maps, icons, status) as tabs; beside them stand the device
    /// list, the legend, the APB areas and the properties of the picked device; the status bar shows
    /// the operator, the connection and what the views report. After logOffTime minutes without
    /// input (unless disableAutoLogoff) the operator has to log in again.
    /// </summary>
    public class HostForm : Window
    {
        public int logOffTime;
        public bool disableAutoLogoff;

        private readonly TabControl tabs = new TabControl();
        private readonly TabControl sidePanes = new TabControl { Width = 260 };
        private readonly TextBlock statusText = new TextBlock { Margin = new Thickness(5, 0, 5, 0) };
        private readonly TextBlock connectionText = new TextBlock { Margin = new Thickness(5, 0, 5, 0) };
        private readonly ItemsControl properties = new ItemsControl { Margin = new Thickness(5) };
        private readonly APBList apbList = new APBList();
        private readonly DispatcherTimer idleTimer = new DispatcherTimer();
        private DeviceListView deviceList;
        private MapLegendView legend;

        public HostForm()
        {
            Title = LanguageLoader.GetText("Mapping_MainTitleSystem");
            Width = 1100;
            Height = 760;
            WindowState = WindowState.Maximized;

            DockPanel layout = new DockPanel();
            Menu menu = CreateMenu();
            DockPanel.SetDock(menu, Dock.Top);
            layout.Children.Add(menu);

            StatusBar status = new StatusBar();
            status.Items.Add(new TextBlock { Text = LanguageLoader.GetText("Mapping_User") + ": " + (ClientData.CurrentOperator == null ? string.Empty : ClientData.CurrentOperator.OperatorLoginName), Margin = new Thickness(5, 0, 5, 0) });
            status.Items.Add(new Separator());
            status.Items.Add(connectionText);
            status.Items.Add(new Separator());
            status.Items.Add(statusText);
            DockPanel.SetDock(status, Dock.Bottom);
            layout.Children.Add(status);

            DockPanel.SetDock(sidePanes, Dock.Left);
            layout.Children.Add(sidePanes);
            AddSidePane("Mapping_PropertyGrid", new ScrollViewer { Content = properties });
            AddSidePane("String_APB_Areas", apbList);
            layout.Children.Add(tabs);
            Content = layout;

            ApplicationHelper.statusUpdate += e => Dispatcher.BeginInvoke(new Action(() => statusText.Text = e.messege));
            ApplicationHelper.statusUpdateCompleted += e => Dispatcher.BeginInvoke(new Action(() => statusText.Text = e.messege));
            ObmelorEventReceiver.OnConnected += (s, e) => Dispatcher.BeginInvoke(new Action(ShowConnection));
            ObmelorEventReceiver.OnDisconnected += (s, e) => Dispatcher.BeginInvoke(new Action(ShowConnection));
            ShowConnection();

            Loaded += HostForm_Loaded;
            Closing += HostForm_Closing;
        }

        private void HostForm_Loaded(object sender, RoutedEventArgs e)
        {
            // A map named on the command line (third argument, its MapID) is monitored at once.
            if (Application.Current.Properties.Contains("ArgMapID"))
            {
                int mapID = (int)Application.Current.Properties["ArgMapID"];
                DataRow[] rows = MapFacade.MapList.Tables["MapList"].Select("MapID = " + mapID);
                if (rows.Length > 0)
                    OpenMonitor(rows);
            }
            idleTimer.Tick += idleTimer_Tick;
            InputManager.Current.PreProcessInput += (s, a) => RestartIdleTimer();
            RestartIdleTimer();
        }

        #region Menu

        private Menu CreateMenu()
        {
            Menu menu = new Menu();
            MenuItem mapping = AddMenu(menu.Items, "Mapping_Menu_Mapping", null);
            AddMenu(mapping.Items, "Mapping_SingleMapMonitor", MonitorOneMap);
            AddMenu(mapping.Items, "Mapping_MultiMapMonitor", () => OpenMonitor(MapFacade.MapList.Tables["MapList"].Select()));
            mapping.Items.Add(new Separator());
            AddMenu(mapping.Items, "Mapping_NewMap", NewMap);
            AddMenu(mapping.Items, "Mapping_EditMap", EditOneMap);
            AddMenu(mapping.Items, "Mapping_MapBrowser", OpenMapBrowser);
            AddMenu(mapping.Items, "Mapping_SetDefaultMap", () => OpenTab(LanguageLoader.GetText("Mapping_SetDefaultMap"), new SetDefaultMap()));
            mapping.Items.Add(new Separator());
            AddMenu(mapping.Items, "Mapping_Shutdown", Close);

            MenuItem tools = AddMenu(menu.Items, "Mapping_Tools", null);
            AddMenu(tools.Items, "Mapping_ViewDeviceList", ShowDeviceList);
            AddMenu(tools.Items, "Mapping_ViewMapLegend", ShowLegend);
            AddMenu(tools.Items, "Mapping_CustomizeIcon", OpenCustomizeIcon);
            AddMenu(tools.Items, "String_Status", () => OpenTab(LanguageLoader.GetText("String_Status"), new ViewStatusView()));
            tools.Items.Add(new Separator());
            AddMenu(tools.Items, "String_System_Settings", () => ShowDialog(new SystemSetting()));
            AddMenu(tools.Items, "String_ChangePassword", () => ShowDialog(new ChangePasswordDialog()));
            AddMenu(tools.Items, "MenuItem_Help", () => System.Windows.Forms.Help.ShowHelp(null, LoadSystem.HelpFileName()));

            // The threat level menu: its entries come from the view model, each with its command.
            ThreatLevelViewModel threat = new ThreatLevelViewModel();
            MenuItem threatMenu = new MenuItem();
            Style entry = new Style(typeof(MenuItem));
            entry.Setters.Add(new Setter(HeaderedItemsControl.HeaderProperty, new Binding("DisplayText")));
            entry.Setters.Add(new Setter(ItemsControl.ItemsSourceProperty, new Binding("Children")));
            entry.Setters.Add(new Setter(MenuItem.CommandProperty, new Binding("Command")));
            entry.Setters.Add(new Setter(MenuItem.CommandParameterProperty, new Binding("CommandParameter")));
            entry.Setters.Add(new Setter(UIElement.IsEnabledProperty, new Binding("IsEnabled")));
            entry.Setters.Add(new Setter(Control.BackgroundProperty, new Binding("BackgroundColor")));
            entry.Setters.Add(new Setter(Control.ForegroundProperty, new Binding("ForegroundColor")));
            threatMenu.ItemContainerStyle = entry;
            threatMenu.ItemsSource = threat.MenuItems;
            threatMenu.Header = LanguageLoader.GetText("String_ThreatLevel");
            menu.Items.Add(threatMenu);
            return menu;
        }

        private static MenuItem AddMenu(ItemCollection items, string textKey, Action click)
        {
            MenuItem item = new MenuItem { Header = LanguageLoader.GetText(textKey) };
            if (click != null)
                item.Click += (s, e) => click();
            items.Add(item);
            return item;
        }

        private void ShowDialog(Window dialog)
        {
            dialog.Owner = this;
            dialog.ShowDialog();
        }

        #endregion

        #region Views

        private TabItem OpenTab(string header, FrameworkElement view)
        {
            StackPanel title = new StackPanel { Orientation = Orientation.Horizontal };
            title.Children.Add(new TextBlock { Text = header, VerticalAlignment = VerticalAlignment.Center });
            Button close = new Button { Content = "x", Margin = new Thickness(6, 0, 0, 0), Padding = new Thickness(3, 0, 3, 0) };
            title.Children.Add(close);
            TabItem tab = new TabItem { Header = title, Content = view };
            close.Click += (s, e) => CloseTab(tab);
            tabs.Items.Add(tab);
            tabs.SelectedItem = tab;
            return tab;
        }

        /// <summary>
        /// Closes a view, asking first when it holds unsaved changes; false when the operator keeps
        /// it.
        /// </summary>
        private bool CloseTab(TabItem tab)
        {
            object view = tab.Content;
            string dirtyKey = view is ConfigureMapView && ((ConfigureMapView)view).IsMapDirty ? "Mapping_EditMapDirty"
                : view is CustomizeIcon && ((CustomizeIcon)view).IsDirty ? "Mapping_CustomizeIconDirty"
                : view is SetDefaultMap && ((SetDefaultMap)view).IsDirty ? "Mapping_DefaultMapDirty" : null;
            if (dirtyKey != null)
            {
                MessageBoxResult answer = MessageBox.Show(LanguageLoader.GetText(dirtyKey), Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                if (answer == MessageBoxResult.Cancel)
                    return false;
                if (answer == MessageBoxResult.Yes)
                {
                    if (view is ConfigureMapView) ((ConfigureMapView)view).Save();
                    else if (view is CustomizeIcon) ((CustomizeIcon)view).save();
                    else ((SetDefaultMap)view).Save();
                }
            }
            if (view is IDisposable)
                ((IDisposable)view).Dispose();
            tabs.Items.Remove(tab);
            return true;
        }

        private void MonitorOneMap()
        {
            FrmMapListDialog list = new FrmMapListDialog { Owner = this };
            if (list.ShowDialog() == true)
                OpenMonitor(MapFacade.MapList.Tables["MapList"].Select("MapUID = '" + list.MapUID + "'"));
        }

        /// <summary>
        /// Monitors the given maps (rows of the map list) in one view.
        /// </summary>
        private void OpenMonitor(DataRow[] maps)
        {
            if (maps.Length == 0)
                return;
            SortedList<Guid, string> ids = new SortedList<Guid, string>();
            DataTable table = maps[0].Table.Clone();
            foreach (DataRow map in maps)
            {
                ids[new Guid(map["MapUID"].ToString())] = map["MapName"].ToString();
                table.ImportRow(map);
            }
            MonitorMapView monitor = new MonitorMapView(table, ids);
            OpenTab(LanguageLoader.GetText("Mapping_MonitorMap") + ": " + string.Join(", ", ids.Values), monitor);
        }

        private void NewMap()
        {
            ConfigureMapView editor = new ConfigureMapView();
            if (!editor.ViewDisposed)
                OpenEditor(editor);
        }

        private void EditOneMap()
        {
            FrmMapListDialog list = new FrmMapListDialog { Owner = this };
            if (list.ShowDialog() == true)
                EditMap(list.MapUID);
        }

        private void EditMap(Guid mapUID)
        {
            OpenEditor(new ConfigureMapView(mapUID));
        }

        private void OpenEditor(ConfigureMapView editor)
        {
            editor.ApbGrid = apbList;
            editor.ShowProperty += (s, e) => ShowProperties(s);
            editor.ClearPropertyGrid += (s, e) => properties.ItemsSource = null;
            TabItem tab = OpenTab(LanguageLoader.GetText("Mapping_EditMap") + ": " + editor.MapName, editor);
            editor.MapSavedSucessfullyEvent += () => tab.Header = LanguageLoader.GetText("Mapping_EditMap") + ": " + editor.MapName;
            ShowDeviceList();
        }

        private void OpenMapBrowser()
        {
            MapBrowser browser = new MapBrowser();
            browser.MonitorMap += (s, e) => OpenMonitor(MapFacade.MapList.Tables["MapList"].Select("MapUID = '" + e.MapUID + "'"));
            browser.EditMap += (s, e) => EditMap(e.MapUID);
            OpenTab(LanguageLoader.GetText("Mapping_MapBrowser"), browser);
        }

        private void OpenCustomizeIcon()
        {
            CustomizeIcon icons = new CustomizeIcon();
            TabItem tab = OpenTab(LanguageLoader.GetText("Mapping_CustomizeIcon"), icons);
            icons.OnCloseCustimizeMap += (s, e) => CloseTab(tab);
        }

        /// <summary>
        /// The readable properties of the device picked on a map being edited.
        /// </summary>
        private void ShowProperties(object device)
        {
            properties.ItemsSource = TypeDescriptor.GetProperties(device).Cast<PropertyDescriptor>()
                .Where(p => p.IsBrowsable && p.PropertyType != typeof(Image))
                .Select(p => p.DisplayName + ": " + p.GetValue(device)).ToList();
            SelectSidePane(properties.Parent);
        }

        private void ShowDeviceList()
        {
            if (deviceList == null)
                deviceList = (DeviceListView)AddSidePane("Mapping_DeviceList", new DeviceListView());
            SelectSidePane(deviceList);
        }

        private void ShowLegend()
        {
            if (legend == null)
            {
                legend = (MapLegendView)AddSidePane("Mapping_MapLegend", new MapLegendView());
                legend.InitializeData();
            }
            SelectSidePane(legend);
        }

        private FrameworkElement AddSidePane(string textKey, FrameworkElement pane)
        {
            sidePanes.Items.Add(new TabItem { Header = LanguageLoader.GetText(textKey), Content = pane });
            return pane;
        }

        private void SelectSidePane(object pane)
        {
            sidePanes.SelectedItem = sidePanes.Items.Cast<TabItem>().FirstOrDefault(t => t.Content == pane);
        }

        private void ShowConnection()
        {
            connectionText.Text = LanguageLoader.GetText(ObmelorEventReceiver.IsConnected ? "String_Connected" : "String_disconnected").ToUpper();
        }

        #endregion

        #region Log off and close

        private void RestartIdleTimer()
        {
            idleTimer.Stop();
            if (!disableAutoLogoff && logOffTime > 0)
            {
                idleTimer.Interval = TimeSpan.FromMinutes(logOffTime);
                idleTimer.Start();
            }
        }

        /// <summary>
        /// No input for logOffTime minutes: the window hides until the operator logs in again; a
        /// cancelled login ends the program.
        /// </summary>
        private void idleTimer_Tick(object sender, EventArgs e)
        {
            idleTimer.Stop();
            Authentication authentication = new Authentication();
            authentication.OnAuthenticationVerified += () => { };
            if (authentication.Run(this, ref logOffTime, ref disableAutoLogoff))
                RestartIdleTimer();
            else
                Application.Current.Shutdown();
        }

        private void HostForm_Closing(object sender, CancelEventArgs e)
        {
            foreach (TabItem tab in tabs.Items.Cast<TabItem>().ToList())
            {
                if (!CloseTab(tab))
                {
                    e.Cancel = true;
                    return;
                }
            }
            Application.Current.Shutdown();
        }

        #endregion
    }
}
