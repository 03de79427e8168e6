/*
 * Lets the user drag a polygon across its canvas by shifting all of its points together. Points
 * are first buffered with AddPoints, then DrawPolygon copies them into the shape and gives it its
 * outline. Left-button down, outside any drawing mode, records the press point and captures the
 * mouse. Each move while the button is held shifts the points by the pointer's offset since the
 * last accepted move, and left-button up ends the drag. The parent must be both a MappingPanel and
 * a Canvas, since the handlers cast it to each.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace VelriRex.Mapping.Components.APBAreas
{
    class OrthoPolygonAPb
    {
        #region Variables
        private bool isDragging;
        /// <summary>
        /// Reset to the current pointer after each accepted move, so offsets are incremental rather
        /// than measured from the press.
        /// </summary>
        private Point ptMouseStart;
        private Point ptElementStart;
        private Polygon _Polygon;
        private List<Point> _PolyPoints;
        private FrameworkElement elDragging;
        #endregion Variables

        #region Properties

        public event EventHandler LocationChanged;
        /// <summary>
        /// Gets or sets the polygon.
        /// </summary>
        /// <value>The polygon.</value>
        public Polygon Polygon
        {
            get { return _Polygon; }
            set { _Polygon = value; }
        }
        #endregion Properties
        public OrthoPolygonAPb()
        {
            _Polygon = new Polygon();
            // A transparent fill makes the interior hit-testable, so a press anywhere inside the
            // polygon starts a drag.
            _Polygon.Fill = Brushes.Transparent;
            _PolyPoints = new List<Point>();
            _Polygon.MouseLeftButtonDown += new MouseButtonEventHandler(_Polygon_MouseLeftButtonDown);
            _Polygon.MouseLeftButtonUp += new MouseButtonEventHandler(_Polygon_MouseLeftButtonUp);
            _Polygon.MouseMove += new MouseEventHandler(_Polygon_MouseMove);
        }

        #region Events

        void _Polygon_MouseMove(object sender, MouseEventArgs e)
        {
            if (_Polygon == null)
                return;

            if (((MappingPanel)_Polygon.Parent).Cursor == Cursors.Cross)
            {
                _Polygon.Cursor = Cursors.Cross;
            }
            else
                if (e.LeftButton != MouseButtonState.Pressed)
                    _Polygon.Cursor = Cursors.Arrow;


            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (isDragging)
                {

                    if (elDragging == null)
                    {
                        elDragging = _Polygon;
                    }

                    var mousePos = e.GetPosition((Canvas)_Polygon.Parent);
                    var deltaX = mousePos.X - ptMouseStart.X;
                    var deltaY = mousePos.Y - ptMouseStart.Y;


                    bool isConsistent = true;
                    // Every shifted point must stay strictly inside the canvas; a single point
                    // outside rejects the whole move.
                    foreach (Point pointe in this._Polygon.Points)
                    {
                        if (((pointe.X + deltaX) > 0) &&
                            ((pointe.Y + deltaY) > 0)
                            && ((pointe.X + deltaX) < ((Canvas)_Polygon.Parent).Width) &&
                             ((pointe.Y + deltaY) < ((Canvas)_Polygon.Parent).Height)
                            )
                        {

                        }
                        else
                        {
                            isConsistent = false;
                            break;
                        }
                    }

                    if (isConsistent == true)
                    {
                        int lc = _Polygon.Points.Count;
                        for (int i = 0; i < lc; i++)
                        {
                            // Points are replaced by index because Point is a struct, so changing
                            // the X or Y of a copy would leave the collection unchanged.
                            _Polygon.Points[i] = new Point(_Polygon.Points[i].X + deltaX, _Polygon.Points[i].Y + deltaY);
                        }
                      
                        // A rejected move keeps the old start, so the offset keeps growing and the
                        // polygon jumps once the pointer returns to a valid spot. Points (10,10)
                        // and (50,10), a start of (30,20) and a pointer at (35,25) give an offset
                        // of (5,5), points (15,15) and (55,15), and a new start of (35,25).
                        ptMouseStart = mousePos;
                    }
                    // Raised on every drag move, whether or not the points were shifted.
                    if (LocationChanged != null)
                        LocationChanged(this, EventArgs.Empty);
                }
            }
        }

        void _Polygon_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Cleared before the null check so that every button up ends the drag.
            isDragging = false;
            if (_Polygon == null)
                return;

            _Polygon.Cursor = Cursors.Arrow;
            _Polygon.ReleaseMouseCapture();
        }

        void _Polygon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MappingPanel)_Polygon.Parent).drawingMode != DrawingModes.none)
                return;

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                ptMouseStart = e.GetPosition((Canvas)_Polygon.Parent);

                elDragging = sender as FrameworkElement;

                ptElementStart = new Point(elDragging.Margin.Left, elDragging.Margin.Top);

                isDragging = true;
                if (_Polygon == null)
                    return;

                _Polygon.Cursor = System.Windows.Input.Cursors.ScrollAll;
                Mouse.Capture(_Polygon);
            }

        }

        public void AddPoints(Point oPoint)
        {
            _PolyPoints.Add(oPoint);
        }

        /// <summary>
        /// Appends every buffered point to the polygon. The buffer is not cleared, so a second call
        /// adds the same points again. The black stroke is set only here.
        /// </summary>
        public Polygon DrawPolygon()
        {
            foreach (Point p in _PolyPoints)
            {
                _Polygon.Points.Add(p);
            }
            _Polygon.Stroke = Brushes.Black;
            _Polygon.StrokeThickness = 2;
            return _Polygon;
        }

        #endregion

    }
}
