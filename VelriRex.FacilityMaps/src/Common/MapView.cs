using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.Languages;

namespace VelriRex.FacilityMaps.Common
{
    /// <summary>
    /// Shows a facility map: its picture fitted into the control (kept in proportion, centred) and
    /// an icon for each device point. Unless IsReadOnly, a point is dragged to move it and removed
    /// from its right-click menu; either raises MapUpdated.
    /// </summary>
    public class MapView : UserControl
    {
        private const int IconSize = 16;
        private static readonly Dictionary<int, string> Icons = new Dictionary<int, string>
        {
            { (int)MapPointType.Panel, "Panel_Icon" }, { (int)MapPointType.Door, "door" }, { (int)MapPointType.Relay, "relay" },
            { (int)MapPointType.Input, "Inputs" }, { (int)MapPointType.Link, "link" }
        };

        private FacilityMap map;
        private readonly List<MapPoint> mapPoints = new List<MapPoint>();
        private readonly ToolTip toolTip = new ToolTip();
        private MapPoint dragged, hovered;
        private bool moved;

        public event EventHandler MapUpdated;

        public MapView()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add(LanguageLoader.GetText("String_Device_Remove"), null, (s, e) => RemovePoint(hovered));
            ContextMenuStrip.Opening += (s, e) => e.Cancel = IsReadOnly || hovered == null;
        }

        public bool IsReadOnly { get; set; }
        public FacilityMap Map { get { return map; } }
        public List<MapPoint> MapPoints { get { return mapPoints; } }

        public void SetMap(FacilityMap pMap)
        {
            map = pMap;
            mapPoints.Clear();
            Invalidate();
        }

        public void SetMapImage(Image image)
        {
            if (map == null)
                map = new FacilityMap();
            map.MapImage = image;
            Invalidate();
            OnMapUpdated();
        }

        /// <summary>Places the device's point; a point of the same device is replaced.</summary>
        public void AddMapPoint(MapPoint point)
        {
            mapPoints.RemoveAll(p => p.IsSameDevice(point));
            mapPoints.Add(point);
            Invalidate();
        }

        public void ResetMapView()
        {
            map = null;
            mapPoints.Clear();
            Invalidate();
        }

        /// <summary>The location (in the control) lies on the map's picture.</summary>
        public bool IsValidPointerLocation(Point location)
        {
            return ImageBounds().Contains(location);
        }

        /// <summary>The picture's pixel under the location of the control.</summary>
        public PointF GetPointerLocationOnImage(Point location)
        {
            RectangleF bounds = ImageBounds();
            float scale = ImageScale();
            return new PointF((location.X - bounds.X) / scale, (location.Y - bounds.Y) / scale);
        }

        private float ImageScale()
        {
            if (map == null || map.MapImage == null)
                return 1;
            return Math.Min((float)ClientSize.Width / map.MapImage.Width, (float)ClientSize.Height / map.MapImage.Height);
        }

        private RectangleF ImageBounds()
        {
            if (map == null || map.MapImage == null)
                return RectangleF.Empty;
            float scale = ImageScale(), width = map.MapImage.Width * scale, height = map.MapImage.Height * scale;
            return new RectangleF((ClientSize.Width - width) / 2, (ClientSize.Height - height) / 2, width, height);
        }

        private RectangleF PointBounds(MapPoint point)
        {
            RectangleF bounds = ImageBounds();
            float scale = ImageScale();
            return new RectangleF(bounds.X + point.PointX * scale - IconSize / 2f, bounds.Y + point.PointY * scale - IconSize / 2f, IconSize, IconSize);
        }

        private MapPoint PointAt(Point location)
        {
            for (int i = mapPoints.Count - 1; i >= 0; i--)
                if (PointBounds(mapPoints[i]).Contains(location))
                    return mapPoints[i];
            return null;
        }

        private void RemovePoint(MapPoint point)
        {
            if (point != null && mapPoints.Remove(point))
            {
                Invalidate();
                OnMapUpdated();
            }
        }

        private void OnMapUpdated()
        {
            if (MapUpdated != null)
                MapUpdated(this, EventArgs.Empty);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (map == null || map.MapImage == null)
                return;
            e.Graphics.DrawImage(map.MapImage, ImageBounds());
            foreach (MapPoint point in mapPoints)
            {
                string key;
                Image icon = Icons.TryGetValue(point.Type, out key) ? ImageLoader.GetImage(key) : null;
                RectangleF r = PointBounds(point);
                e.Graphics.FillEllipse(Brushes.Red, r);
                if (icon != null)
                    e.Graphics.DrawImage(icon, r);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            hovered = PointAt(e.Location);
            if (!IsReadOnly && e.Button == MouseButtons.Left)
            {
                dragged = hovered;
                moved = false;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragged != null && IsValidPointerLocation(e.Location))
            {
                PointF p = GetPointerLocationOnImage(e.Location);
                dragged.PointX = p.X;
                dragged.PointY = p.Y;
                moved = true;
                Invalidate();
                return;
            }
            MapPoint over = PointAt(e.Location);
            if (over != hovered)
            {
                hovered = over;
                toolTip.SetToolTip(this, over == null ? null : over.Description);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragged != null && moved)
                OnMapUpdated();
            dragged = null;
        }
    }
}
