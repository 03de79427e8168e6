/*
 * Makes a transparent ellipse with a black outline draggable within its parent canvas and shows
 * alignment guides during the drag. The constructor wires three mouse handlers. The button-down
 * handler records the press and start positions and sets the dragging flag. The move handler reads
 * those positions to compute and bounds-check a new top-left Margin, then redraws the guides. The
 * button-up handler clears the guides and the flag. Each handler casts the ellipse's parent to
 * MappingPanel or Canvas, so the parent must be both.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace VelriRex.Mapping.Components.APBAreas
{
    class EllipseApb
    {
        #region Variables
        /// <summary>
        /// Set by a button down that hit an Ellipse and cleared by every left-button up; moves are
        /// applied only while it is true.
        /// </summary>
        private bool isDragging;
        /// <summary>
        /// Whichever Ellipse the press hit-tested to; the move handler falls back to this ellipse
        /// when it is null, and the moved margin belongs to this element.
        /// </summary>
        private FrameworkElement elDragging;

        private Point ptMouseStart;
        /// <summary>
        /// Press position on the canvas, kept fixed for the whole drag so each move offset is
        /// measured from it.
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
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the ellipse.
        /// </summary>
        /// <value>The ellipse.</value>
        public Ellipse Ellipse
        {
            get { return _Ellipse; }
            // The mouse handlers stay attached to the ellipse built in the constructor; an ellipse
            // assigned here does not get them.
            set { _Ellipse = value; }
        }

        /// <summary>
        /// Fired only after a move has passed the bounds test and the margin has been updated.
        /// </summary>
        public event EventHandler LocationChanged;

        #endregion
        public EllipseApb()
        {

            _Ellipse = new Ellipse();

            // The transparent fill lets presses inside the ellipse, not just on its stroke, reach
            // the button-down handler.
            _Ellipse.Fill = Brushes.Transparent;
            _Ellipse.Stroke = Brushes.Black;
            _Ellipse.StrokeThickness = 2;

            _Ellipse.MouseMove += new MouseEventHandler(Rect_MouseMove);
            _Ellipse.MouseLeftButtonUp += new MouseButtonEventHandler(Rect_MouseLeftButtonUp);
            _Ellipse.MouseLeftButtonDown += new MouseButtonEventHandler(Rect_MouseLeftButtonDown);

        }


        #region Events

        void Rect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // No drag starts while the panel has a drawing mode other than none.
            if (((MappingPanel)_Ellipse.Parent).drawingMode != DrawingModes.none)
                return;
            if (_Ellipse == null)
                return;

            // The mouse is captured before the hit test, on every press outside drawing mode, even
            // when no drag begins; the button-up handler releases it in every case.
            Mouse.Capture(Ellipse);
            ptMouseStart = e.GetPosition((Canvas)Ellipse.Parent);
            // Only an Ellipse on top at the press point starts a drag; a hit on a guide line or on
            // empty canvas leaves the flag unset.
            elDragging = ((Canvas)Ellipse.Parent).InputHitTest(ptMouseStart) as FrameworkElement;

            if (elDragging != null && elDragging is Ellipse)
            {
                ptElementStart = new Point(elDragging.Margin.Left, elDragging.Margin.Top);
                startHeight = Ellipse.Height;
                startWidth = Ellipse.Width;
                isDragging = true;
                Ellipse.Cursor = Cursors.ScrollAll;
            }

        }
        void Rect_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_Ellipse == null)
                return;

            // Only a drag that actually started removes the eight guide lines; a plain click still
            // resets the cursor and capture.
            if (isDragging && e.ChangedButton == MouseButton.Left)
            {
                if (myLine1 != null)
                    ((Canvas)Ellipse.Parent).Children.Remove(myLine1);
                if (myLine2 != null)
                    ((Canvas)Ellipse.Parent).Children.Remove(myLine2);
                if (myLine3 != null)
                    ((Canvas)Ellipse.Parent).Children.Remove(myLine3);
                if (myLine4 != null)
                    ((Canvas)Ellipse.Parent).Children.Remove(myLine4);
                if (myLine5 != null)
                    ((Canvas)Ellipse.Parent).Children.Remove(myLine5);
                if (myLine6 != null)
                    ((Canvas)Ellipse.Parent).Children.Remove(myLine6);
                if (myLine7 != null)
                    ((Canvas)Ellipse.Parent).Children.Remove(myLine7);
                if (myLine8 != null)
                    ((Canvas)Ellipse.Parent).Children.Remove(myLine8);
              

            }
            isDragging = false;

            Ellipse.Cursor = Cursors.Arrow;
            Ellipse.ReleaseMouseCapture();
        }

        void Rect_MouseMove(object sender, MouseEventArgs e)
        {
            if (Ellipse == null)
                return;

            // The panel's cross cursor takes priority; otherwise the arrow returns only when the
            // left button is up, keeping the drag cursor on screen while dragging.
            if (((MappingPanel)_Ellipse.Parent).Cursor == Cursors.Cross)
            {
                _Ellipse.Cursor = Cursors.Cross;
            }
            else
                if (e.LeftButton != MouseButtonState.Pressed)
                    _Ellipse.Cursor = Cursors.Arrow;


            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point ptMouse = e.GetPosition((Canvas)Ellipse.Parent);
                if (elDragging == null)
                {
                    elDragging = _Ellipse;
                }
                if (isDragging)
                {


                    // The offset since the press is added to the start margin: a start margin of
                    // 40, a press at 60 and a pointer at 85 give X = 65.
                    var X = ptElementStart.X + ptMouse.X - ptMouseStart.X;

                    var Y = ptElementStart.Y + ptMouse.Y - ptMouseStart.Y;                   

                    // The new position is kept only if the whole element stays strictly inside the
                    // canvas, judged by Width and Height. A NaN size from an unset Width or Height
                    // fails the test, so no move happens.
                    if ((X ) > 0 &&
                        (Y ) > 0 &&

                (X + elDragging.Width) <
                ((Canvas)Ellipse.Parent).Width &&

                    (Y + elDragging.Height) <
                    ((Canvas)Ellipse.Parent).Height)
                    {
                        elDragging.Margin = new Thickness(X, Y, 0, 0);
                        DrawAlignMentLines(ptMouse);
                        if (LocationChanged != null)
                            LocationChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Draws the guides for the current drag position. The centre is rebuilt from the same
        /// offset used for the move, plus half the element's ActualWidth and ActualHeight, and
        /// guides are drawn only if the centre keeps the whole element within the canvas, edges
        /// included.
        /// </summary>
        private void DrawAlignMentLines(Point ptMouse)
        {

            Point CenterSource = ptMouse;
            // A rendered height of 30, a start margin of 40, a press at 60 and a pointer at 85
            // give a centre Y of 15 + 65 = 80.
            CenterSource.Y = elDragging.ActualHeight / 2 + ptElementStart.Y + ptMouse.Y - ptMouseStart.Y;
            CenterSource.X = elDragging.ActualWidth / 2 + ptElementStart.X + ptMouse.X - ptMouseStart.X;

            if ((CenterSource.X >= 0 + elDragging.ActualWidth / 2) &&
                (CenterSource.X <= ((Canvas)Ellipse.Parent).Width - elDragging.ActualWidth / 2) &&
                (CenterSource.Y >= 0 + elDragging.ActualHeight / 2) &&
                (CenterSource.Y <= ((Canvas)Ellipse.Parent).Height - elDragging.ActualHeight / 2)
                )
            {
                // The previous four centre lines are removed first, so repeated moves do not stack
                // lines on the canvas.
                if (myLine1 != null)
                    ((Canvas)Ellipse.Parent).Children.Remove(myLine1);
                if (myLine2 != null)
                    ((Canvas)Ellipse.Parent).Children.Remove(myLine2);

                if (myLine3 != null)
                    ((Canvas)Ellipse.Parent).Children.Remove(myLine3);
                if (myLine4 != null)
                    ((Canvas)Ellipse.Parent).Children.Remove(myLine4);

                myLine1 = new Line();

                myLine1.Stroke = Brushes.LightSteelBlue;
                myLine1.X1 = CenterSource.X;
                myLine1.Y1 = CenterSource.Y;

                myLine1.X2 = CenterSource.X;
                myLine1.Y2 = 0;
                myLine1.StrokeThickness = 2;
                ((Canvas)Ellipse.Parent).Children.Add(myLine1);

                myLine2 = new Line();
                myLine2.Stroke = Brushes.LightSteelBlue;
                myLine2.X1 = CenterSource.X;
                myLine2.Y1 = CenterSource.Y;

                myLine2.X2 = 0;
                myLine2.Y2 = CenterSource.Y;
                myLine2.StrokeThickness = 2;
                ((Canvas)Ellipse.Parent).Children.Add(myLine2);

                myLine3 = new Line();
                myLine3.Stroke = Brushes.LightSteelBlue;
                myLine3.X1 = CenterSource.X;
                myLine3.Y1 = CenterSource.Y;

                myLine3.X2 = ((Canvas)Ellipse.Parent).Width;
                myLine3.Y2 = CenterSource.Y;
                myLine3.StrokeThickness = 2;

                ((Canvas)Ellipse.Parent).Children.Add(myLine3);

                myLine4 = new Line();
                myLine4.Stroke = Brushes.LightSteelBlue;
                myLine4.X1 = CenterSource.X;
                myLine4.Y1 = CenterSource.Y;

                myLine4.X2 = CenterSource.X;
                myLine4.Y2 = ((Canvas)Ellipse.Parent).Height;
                myLine4.StrokeThickness = 2;
                ((Canvas)Ellipse.Parent).Children.Add(myLine4);

                Canvas c = (Canvas)Ellipse.Parent;

                // A guide missing from the canvas children is created and added: on the first
                // drag, and again after button up has removed it. A guide still present is only
                // moved.
                if (c.Children.IndexOf(myLine5) < 0)
                {
                    myLine5 = new Line();
                    c.Children.Add(myLine5);
                }
                myLine5.StrokeThickness = 1;

                myLine5.X1 = 0;
                myLine5.Y1 = Ellipse.Margin.Top;

                myLine5.X2 = ((Canvas)Ellipse.Parent).Width;
                myLine5.Y2 = Ellipse.Margin.Top;

                myLine5.Stroke = ApplicationBrushes.WindowGradiantBrush;

                if (c.Children.IndexOf(myLine6) < 0)
                {
                    myLine6 = new Line();
                    c.Children.Add(myLine6);
                }
                myLine6.StrokeThickness = 1;

                myLine6.X1 = 0;
                // The bottom edge line sits at the new top margin plus the rendered height.
                myLine6.Y1 = Ellipse.Margin.Top + Ellipse.ActualHeight;


                myLine6.X2 = ((Canvas)Ellipse.Parent).Width;
                myLine6.Y2 = Ellipse.Margin.Top + Ellipse.ActualHeight;
                myLine6.Stroke = ApplicationBrushes.WindowGradiantBrush;


                if (c.Children.IndexOf(myLine7) < 0)
                {
                    myLine7 = new Line();
                    c.Children.Add(myLine7);
                }
                myLine7.StrokeThickness = 1;

                myLine7.X1 = Ellipse.Margin.Left;
                myLine7.Y1 = 0;


                myLine7.X2 = Ellipse.Margin.Left;
                myLine7.Y2 = c.Height;
                myLine7.Stroke = ApplicationBrushes.WindowGradiantBrush;

                if (c.Children.IndexOf(myLine8) < 0)
                {
                    myLine8 = new Line();
                    c.Children.Add(myLine8);
                }
                myLine8.StrokeThickness = 1;

                // The right edge line sits at the new left margin plus the rendered width.
                myLine8.X1 = Ellipse.Margin.Left + Ellipse.ActualWidth;
                myLine8.Y1 = 0;
                myLine8.X2 = Ellipse.Margin.Left + Ellipse.ActualWidth;
                myLine8.Y2 = c.Height;
                myLine8.Stroke = ApplicationBrushes.WindowGradiantBrush;
              
            }
        }
    }
}
