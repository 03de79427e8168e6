/*
 * Lets the user drag a black-outlined, transparent ellipse around the canvas that holds it, and
 * draws guide lines while it moves. The constructor wires three mouse handlers to the ellipse.
 * Left-button down starts a drag when no drawing mode is active. Mouse move shifts the dragged
 * element's top-left Margin and redraws the guides. Left-button up removes the guides and releases
 * the mouse. The drag fields are shared state that the down handler must fill before the move
 * handler uses them, and the ellipse's parent must be both a MappingPanel and a Canvas, since the
 * handlers cast it to each.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace VelriRex.Mapping.Components.APBAreas
{
    class CircleApb
    {
        #region Variables

        /// <summary>
        /// True only between a left-button down that hit an Ellipse and the next left-button up;
        /// without it the move handler changes nothing but the cursor.
        /// </summary>
        private bool isDragging;

        /// <summary>
        /// The element that is actually moved: whatever Ellipse the hit test found under the
        /// pointer at button down, or this ellipse if the move handler finds it still null.
        /// </summary>
        private FrameworkElement elDragging;

        /// <summary>
        /// Pointer position on the parent canvas at button down; every move is measured from this
        /// fixed point, not from the previous move.
        /// </summary>
        private Point ptMouseStart;
        /// <summary>
        /// The dragged element's Margin.Left and Margin.Top at button down, the origin to which the
        /// pointer offset is added.
        /// </summary>
        private Point ptElementStart;

        double startHeight = 0;
        double startWidth = 0;

        private Ellipse _Ellipse;
        private Line myLine1;
        private Line myLine2;
        private Line myLine3;
        private Line myLine4;
        private Line myLine5;
        private Line myLine6;
        private Line myLine7;
        private Line myLine8;     
        #endregion Variables

        #region Properties

        /// <summary>
        /// Raised after each drag move that passed the bounds test and was applied.
        /// </summary>
        public event EventHandler LocationChanged;

        /// <summary>
        /// Gets or sets the ellipse.
        /// </summary>
        /// <value>The ellipse.</value>
        public Ellipse Circle
        {
            get { return _Ellipse; }
            // Assigning a new Ellipse does not attach the mouse handlers, which the constructor
            // wires only to the ellipse it creates.
            set { _Ellipse = value; }
        }

        #endregion Properties

        #region Constructor
        public CircleApb()
        {
            _Ellipse = new Ellipse();
            _Ellipse.Stroke = Brushes.Black;
            _Ellipse.StrokeThickness = 2;
            // A transparent fill, unlike a null one, makes the interior hit-testable, so a drag
            // can start anywhere inside the circle and not only on its outline.
            _Ellipse.Fill = Brushes.Transparent;
            _Ellipse.MouseMove += new MouseEventHandler(Rect_MouseMove);
            _Ellipse.MouseLeftButtonUp += new MouseButtonEventHandler(Rect_MouseLeftButtonUp);
            _Ellipse.MouseLeftButtonDown += new MouseButtonEventHandler(Rect_MouseLeftButtonDown);
        }
        #endregion Constructor

        #region Events  

        void Rect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Dragging is suppressed while the panel is in any drawing mode, so a press there
            // starts nothing here.
            if (((MappingPanel)_Ellipse.Parent).drawingMode != DrawingModes.none)
                return;

            if (_Ellipse == null)
                return;

            ptMouseStart = e.GetPosition((Canvas)Circle.Parent);
            // Hit-tests the canvas at the press point; a drag begins only when the topmost element
            // there is an Ellipse, so a press that lands on a guide line or another element is
            // ignored.
            elDragging = ((Canvas)Circle.Parent).InputHitTest(ptMouseStart) as FrameworkElement;

            if (elDragging != null && elDragging is Ellipse)
            {
                ptElementStart = new Point(elDragging.Margin.Left, elDragging.Margin.Top);
                startHeight = Circle.Height;
                startWidth = Circle.Width;
                isDragging = true;             
                Circle.Cursor = Cursors.ScrollAll;
                // Capturing the mouse keeps move and button-up events coming to this ellipse even
                // when a fast drag leaves the pointer outside it.
                Mouse.Capture(Circle);
            }
        }

        void Rect_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_Ellipse == null)
                return;

            // Guides are removed only when a drag was in progress; the cursor reset and capture
            // release below run on every left-button up.
            if (isDragging && e.ChangedButton == MouseButton.Left)
            {
                if (myLine1 != null)
                    ((Canvas)Circle.Parent).Children.Remove(myLine1);
                if (myLine2 != null)
                    ((Canvas)Circle.Parent).Children.Remove(myLine2);
                if (myLine3 != null)
                    ((Canvas)Circle.Parent).Children.Remove(myLine3);
                if (myLine4 != null)
                    ((Canvas)Circle.Parent).Children.Remove(myLine4);
                if (myLine5 != null)
                    ((Canvas)Circle.Parent).Children.Remove(myLine5);
                if (myLine6 != null)
                    ((Canvas)Circle.Parent).Children.Remove(myLine6);
                if (myLine7 != null)
                    ((Canvas)Circle.Parent).Children.Remove(myLine7);
                if (myLine8 != null)
                    ((Canvas)Circle.Parent).Children.Remove(myLine8);
               

            }
            isDragging = false;           
            Circle.Cursor = Cursors.Arrow;
            Circle.ReleaseMouseCapture();
        }

        void Rect_MouseMove(object sender, MouseEventArgs e)
        {
            if (_Ellipse == null)
                return;

            // A cross cursor on the panel is mirrored onto the ellipse; otherwise the arrow is
            // restored only while no button is held, so the drag cursor stays during a drag.
            if (((MappingPanel)_Ellipse.Parent).Cursor == Cursors.Cross)
            {
                _Ellipse.Cursor = Cursors.Cross;
            }
            else
                if (e.LeftButton != MouseButtonState.Pressed)
                    _Ellipse.Cursor = Cursors.Arrow;


            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point ptMouse = e.GetPosition((Canvas)Circle.Parent);


                if (elDragging == null)
                {
                    elDragging = _Ellipse;
                }
                if (isDragging)
                {
                    // The new top-left is the start margin plus the pointer's offset since button
                    // down: a start margin of 100, a press at 150 and a pointer now at 170 give X
                    // = 120.
                    var X = ptElementStart.X + ptMouse.X - ptMouseStart.X;

                    var Y = ptElementStart.Y + ptMouse.Y - ptMouseStart.Y;                   

                    // The move is applied only if the element stays strictly inside the canvas;
                    // otherwise the element stays where the last accepted move left it. The test
                    // uses Width and Height, so the element and the canvas both need explicit
                    // sizes, because an unset NaN size makes the comparison false.
                    if ((X ) > 0 &&
                        (Y ) > 0 &&

                (X + elDragging.Width) <
                ((Canvas)Circle.Parent).Width &&

                    (Y + elDragging.Height) <
                    ((Canvas)Circle.Parent).Height)
                    {
                        elDragging.Margin = new Thickness(X, Y, 0, 0);

                        DrawAlignMentLines(ptMouse);
                        if (LocationChanged != null)
                            LocationChanged(this, EventArgs.Empty);
                    }
                }

            }
        }

        #endregion Events

        /// <summary>
        /// Draws the guides for the current drag position. It recomputes the centre from the same
        /// pointer offset as the move, plus half the element's rendered size. Its bounds test
        /// applies the same inside-the-canvas rule as the move, but it is inclusive and uses
        /// ActualWidth and ActualHeight.
        /// </summary>
        private void DrawAlignMentLines(Point ptMouse)
        {

            Point CenterSource = ptMouse;

            // With an ActualHeight of 40, a start margin of 100, a press at 150 and a pointer at
            // 170, the centre Y is 20 + 120 = 140.
            CenterSource.Y = elDragging.ActualHeight / 2 + ptElementStart.Y + ptMouse.Y - ptMouseStart.Y;
            CenterSource.X = elDragging.ActualWidth / 2 + ptElementStart.X + ptMouse.X - ptMouseStart.X;


            if ((CenterSource.X >= 0 + elDragging.ActualWidth / 2) &&
                (CenterSource.X <= ((Canvas)Circle.Parent).Width - elDragging.ActualWidth / 2) &&
                (CenterSource.Y >= 0 + elDragging.ActualHeight / 2) &&
                (CenterSource.Y <= ((Canvas)Circle.Parent).Height - elDragging.ActualHeight / 2)
                )
            {
                // The old centre lines are removed before new ones are added, so at most one set
                // of them is on the canvas.
                if (myLine1 != null)
                    ((Canvas)Circle.Parent).Children.Remove(myLine1);
                if (myLine2 != null)
                    ((Canvas)Circle.Parent).Children.Remove(myLine2);

                if (myLine3 != null)
                    ((Canvas)Circle.Parent).Children.Remove(myLine3);
                if (myLine4 != null)
                    ((Canvas)Circle.Parent).Children.Remove(myLine4);

                myLine1 = new Line();

                myLine1.Stroke = Brushes.LightSteelBlue;
                myLine1.X1 = CenterSource.X;
                myLine1.Y1 = CenterSource.Y;

                myLine1.X2 = CenterSource.X;
                myLine1.Y2 = 0;
                myLine1.StrokeThickness = 2;
                ((Canvas)Circle.Parent).Children.Add(myLine1);

                myLine2 = new Line();
                myLine2.Stroke = Brushes.LightSteelBlue;
                myLine2.X1 = CenterSource.X;
                myLine2.Y1 = CenterSource.Y;

                myLine2.X2 = 0;
                myLine2.Y2 = CenterSource.Y;
                myLine2.StrokeThickness = 2;
                ((Canvas)Circle.Parent).Children.Add(myLine2);

                myLine3 = new Line();
                myLine3.Stroke = Brushes.LightSteelBlue;
                myLine3.X1 = CenterSource.X;
                myLine3.Y1 = CenterSource.Y;

                myLine3.X2 = ((Canvas)Circle.Parent).Width;
                myLine3.Y2 = CenterSource.Y;
                myLine3.StrokeThickness = 2;

                ((Canvas)Circle.Parent).Children.Add(myLine3);

                myLine4 = new Line();
                myLine4.Stroke = Brushes.LightSteelBlue;
                myLine4.X1 = CenterSource.X;
                myLine4.Y1 = CenterSource.Y;

                myLine4.X2 = CenterSource.X;
                myLine4.Y2 = ((Canvas)Circle.Parent).Height;
                myLine4.StrokeThickness = 2;
                ((Canvas)Circle.Parent).Children.Add(myLine4);

                Canvas c = (Canvas)Circle.Parent;

                // A line not found among the canvas children is created and added, as on the first
                // drag or after button up has removed it; otherwise the existing line is only
                // repositioned.
                if (c.Children.IndexOf(myLine5) < 0)
                {
                    myLine5 = new Line();
                    c.Children.Add(myLine5);
                }
                myLine5.StrokeThickness = 1;

                myLine5.X1 = 0;
                myLine5.Y1 = Circle.Margin.Top;

                myLine5.X2 = ((Canvas)Circle.Parent).Width;
                myLine5.Y2 = Circle.Margin.Top;

                myLine5.Stroke = ApplicationBrushes.WindowGradiantBrush;

                if (c.Children.IndexOf(myLine6) < 0)
                {
                    myLine6 = new Line();
                    c.Children.Add(myLine6);
                }
                myLine6.StrokeThickness = 1;

                myLine6.X1 = 0;
                // The bottom edge is the new top margin plus the rendered height.
                myLine6.Y1 = Circle.Margin.Top + Circle.ActualHeight;


                myLine6.X2 = ((Canvas)Circle.Parent).Width;
                myLine6.Y2 = Circle.Margin.Top + Circle.ActualHeight;
                myLine6.Stroke = ApplicationBrushes.WindowGradiantBrush;


                if (c.Children.IndexOf(myLine7) < 0)
                {
                    myLine7 = new Line();
                    c.Children.Add(myLine7);
                }
                myLine7.StrokeThickness = 1;

                myLine7.X1 = Circle.Margin.Left;
                myLine7.Y1 = 0;


                myLine7.X2 = Circle.Margin.Left;
                myLine7.Y2 = c.Height;
                myLine7.Stroke = ApplicationBrushes.WindowGradiantBrush;

                if (c.Children.IndexOf(myLine8) < 0)
                {
                    myLine8 = new Line();
                    c.Children.Add(myLine8);
                }
                myLine8.StrokeThickness = 1;

                // The right edge is the new left margin plus the rendered width.
                myLine8.X1 = Circle.Margin.Left + Circle.ActualWidth;
                myLine8.Y1 = 0;
                myLine8.X2 = Circle.Margin.Left + Circle.ActualWidth;
                myLine8.Y2 = c.Height;
                myLine8.Stroke = ApplicationBrushes.WindowGradiantBrush;
            }
        }
    }
}
