using System;
using System.Data;
using System.Windows.Controls;
using System.Windows.Input;

using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Mapping.Facade;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// A link to another map placed on a map. In Monitor mode a double-click or its menu asks for
    /// that map to be monitored (StartMonitoring, with the icon as sender).
    /// </summary>
    public class MapIcon : BaseDeviceIcon
    {
        private Guid mapUID;
        private bool toolTipReady;

        public MapIcon() : this(DeviceIconMode.Monitor)
        {
        }

        public MapIcon(DeviceIconMode mode)
        {
            Icon_Default = DeviceIcon.Map;
            DisplayIcon = Icon_Default;
            Mode = mode;
            this.Type = DeviceType.Map;
            // The map panels place a map link without giving it its balloon, which every device
            // icon shows on mouse-over; it gets it once it stands on its panel.
            Loaded += (s, e) =>
            {
                if (!toolTipReady && Parent is Canvas)
                {
                    toolTipReady = true;
                    InitializeToolTip();
                }
            };
            if (Mode == DeviceIconMode.Monitor)
            {
                _ContextMenuStrip = new ContextMenu();
                _nameToolStripMenuItem = new MenuItem();
                _nameToolStripMenuItem.Height = 22.0;
                _nameToolStripMenuItem.Header = Description;
                MenuItem monitor = new MenuItem();
                monitor.Height = 22.0;
                monitor.Header = LanguageLoader.GetText("Mapping_StartMonitoring");
                monitor.Click += (s, e) => RaiseStartMonitoring();
                _ContextMenuStrip.Items.Add(_nameToolStripMenuItem);
                _ContextMenuStrip.Items.Add(monitor);
                this.ContextMenu = _ContextMenuStrip;
                this.PreviewMouseDoubleClick += (s, e) => RaiseStartMonitoring();
            }
        }

        public event EventHandler StartMonitoring;

        /// <summary>
        /// The linked map's unique id.
        /// </summary>
        public Guid MapUID
        {
            get { return mapUID; }
            set { mapUID = value; }
        }

        /// <summary>
        /// Takes the linked map's object id, as a map point stores it, and reads that map's id and
        /// name from the map list. A map that is no longer listed keeps an empty id.
        /// </summary>
        public void setProperties(Guid caObjectID)
        {
            CAObjectID = caObjectID;
            DataRow[] rows = MapFacade.MapList.Tables["MapList"].Select("caObjectID = '" + caObjectID + "'");
            if (rows.Length > 0)
            {
                MapUID = new Guid(rows[0]["MapUID"].ToString());
                Description = rows[0]["MapName"].ToString();
                ToolTip = Description;
            }
        }

        private void RaiseStartMonitoring()
        {
            if (StartMonitoring != null && MapUID != Guid.Empty)
            {
                StartMonitoring(this, EventArgs.Empty);
            }
        }
    }
}
