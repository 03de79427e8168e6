/*
 * Describes one map by its id, Guid, name and description, stored as WPF dependency properties so
 * they work with data binding and change notification. The parameterized constructor sets all four
 * values at once.
 */
namespace VelriRex.Mapping.Module
{
    using System;
    using System.Windows;

    public class MapInfo : DependencyObject
    {
        /// <summary>
        /// Each property is registered once per type with a default: Guid.Empty for MapUID, 0 for
        /// MapID, and an empty string for the name and description. These defaults are what an
        /// instance made with the empty constructor reports.
        /// </summary>
        public static readonly DependencyProperty MapUIDProperty =
            DependencyProperty.Register("MapUID", typeof(Guid), typeof(MapInfo), new FrameworkPropertyMetadata(Guid.Empty));
        public Guid MapUID
        {
            // The wrappers only pass through to GetValue and SetValue, and bindings set the value
            // without going through them.
            get { return (Guid)this.GetValue(MapInfo.MapUIDProperty); }
            set { this.SetValue(MapInfo.MapUIDProperty, value); }
        }

        public static readonly DependencyProperty MapIDProperty =
            DependencyProperty.Register("MapID", typeof(int), typeof(MapInfo), new FrameworkPropertyMetadata(0));
        public int MapID
        {
            get { return (int)this.GetValue(MapInfo.MapIDProperty); }
            set { this.SetValue(MapInfo.MapIDProperty, value); }
        }

        public static readonly DependencyProperty MapNameProperty =
            DependencyProperty.Register("MapName", typeof(string), typeof(MapInfo), new FrameworkPropertyMetadata(string.Empty));
        public string MapName
        {
            get { return (string)this.GetValue(MapInfo.MapNameProperty); }
            set { this.SetValue(MapInfo.MapNameProperty, value); }
        }

        public static readonly DependencyProperty MapDescriptionProperty =
            DependencyProperty.Register("MapDescription", typeof(string), typeof(MapInfo), new FrameworkPropertyMetadata(string.Empty));
        public string MapDescription
        {
            get { return (string)this.GetValue(MapInfo.MapDescriptionProperty); }
            set { this.SetValue(MapInfo.MapDescriptionProperty, value); }
        }

        public MapInfo()
        {

        }
        /// <summary>
        /// As a DependencyObject, the instance belongs to the thread that creates it, and its
        /// values are accessed on that thread.
        /// </summary>
        public MapInfo(int mapID, Guid mapUID, string mapName, string desc)
        {
            this.SetValue(MapIDProperty, mapID);
            this.SetValue(MapUIDProperty, mapUID);
            this.SetValue(MapNameProperty, mapName);
            this.SetValue(MapDescriptionProperty, desc);
        }
    }
}
