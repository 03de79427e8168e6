/*
 * Holds the descriptive data of one device on a map: name, panel ID, device ID, position, display
 * image and APB area. Each property has a Category attribute and a ReadOnly attribute, so a
 * property grid or another TypeDescriptor-based editor groups them under headings and shows them
 * as not editable.
 */
using System.Windows;
using System.Windows.Controls;

namespace VelriRex.Mapping.Components
{
    public class BaseDeviceObject
    {
        /// <summary>
        /// Name starts empty, and PanelID and DeviceID both start at 1, so an object that was never
        /// filled in still reports panel 1, device 1.
        /// </summary>
        private string _Name = "";
        private int _PanelID = 1;
        private int _DeviceID = 1;
        private Point _Location;
        private Image _DisplayIcon;
        /// <summary>
        /// Unlike _Name, this field has no initializer, so ApbArea reads null until something
        /// assigns it.
        /// </summary>
        private string m_ApbName;

        /// <summary>
        /// ReadOnly(true) only affects designers and property grids; the public setters below still
        /// let code assign every property.
        /// </summary>
        [System.ComponentModel.Category("General")]
        [System.ComponentModel.ReadOnly(true)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        [System.ComponentModel.Category("General")]
        [System.ComponentModel.ReadOnly(true)]
        public int PanelID
        {
            get { return _PanelID; }
            set { _PanelID = value; }
        }
        [System.ComponentModel.Category("General")]
        [System.ComponentModel.ReadOnly(true)]
        public int DeviceID
        {
            get { return _DeviceID; }
            set { _DeviceID = value; }
        }

        /// <summary>
        /// System.Windows.Point is a value type, so an unset Location reads as (0,0) rather than
        /// null.
        /// </summary>
        [System.ComponentModel.Category("Location")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        public Point Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        [System.ComponentModel.Category("Display Icon")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        public Image DisplayIcon
        {
            get { return _DisplayIcon; }
            set { _DisplayIcon = value; }
        }
        [System.ComponentModel.Category("APB Area Info")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        public string  ApbArea
        {
            get { return m_ApbName; }
            set { m_ApbName = value; }
        }
    }
}
