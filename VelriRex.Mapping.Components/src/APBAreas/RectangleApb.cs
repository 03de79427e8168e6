/*
 * Lets a user drag a transparent, black-outlined rectangle around the canvas that holds it, and
 * draws guide lines while it moves. A left-button press records where the mouse and the element
 * started and captures the mouse. Each move with the button held shifts the element's top-left
 * margin by the mouse delta, and the release removes the guide lines and ends the drag. A drag
 * starts only when the parent panel's drawing mode is none, and the handlers cast the parent to
 * Canvas, so the rectangle must sit directly in a MappingPanel. LocationChanged fires after each
 * accepted move.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace VelriRex.Mapping.Components.APBAreas
{
    /// <summary>
    /// This Class Allows User To Create A Apb Area
    /// </summary>
    public class RectangleApb
    {
        //To Know If Rectangle Is Drag
        private bool isDragging;

        /// <summary>
        /// The element found by hit testing at the press point; its margin is the one moved, and a
        /// move falls back to the managed rectangle if it is null.
        /// </summary>
        private FrameworkElement elDragging;

        /// <summary>
        /// Mouse position at press time, in the parent canvas's coordinates; moves are measured as
        /// offsets from it.
        /// </summary>
        private Point ptMouseStart;

        /// <summary>
        /// Left and top margin of the dragged element at press time, which serve as its position on
        /// the canvas.
        /// </summary>
        private Point ptElementStart;

        /// <summary>
        /// Height and width of the rectangle are captured at press time.
        /// </summary>
        private double startHeight;

        private double startWidth;


        private Rectangle _Rectangle;


        /// <summary>
        /// myLine1 to myLine4 run from the rectangle's centre to the top, left, right and bottom
        /// edges of the canvas, and they are rebuilt on each accepted move.
        /// </summary>
        private Line myLine1;

        private Line myLine2;

        private Line myLine3;
        private Line myLine4;

        /// <summary>
        /// myLine5 to myLine8 mark the rectangle's top, bottom, left and right edges across the
        /// whole canvas, and they are reused while they remain among the canvas children.
        /// </summary>
        private Line myLine5;

        private Line myLine6;

        private Line myLine7;

        private Line myLine8;

        public event EventHandler LocationChanged;

        public RectangleApb()
        {
            _Rectangle = new Rectangle();
            _Rectangle.Fill = Brushes.Transparent;
            _Rectangle.Stroke = Brushes.Black;
            _Rectangle.StrokeThickness = 2;

            _Rectangle.MouseMove += new MouseEventHandler(Rect_MouseMove);
            _Rectangle.MouseLeftButtonUp +=new MouseButtonEventHandler(Rect_MouseLeftButtonUp);
            _Rectangle.MouseLeftButtonDown += new MouseButtonEventHandler(Rect_MouseLeftButtonDown);

        }

        public Rectangle Rectangle
        {
            get {return _Rectangle;}
            // The mouse handlers are attached only in the constructor, so a rectangle assigned
            // here gets no drag handling from this class.
            set {_Rectangle = value; }
        }

        void Rect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A press is ignored unless the panel's drawing mode is none.
            if (((MappingPanel)((Canvas)_Rectangle.Parent)).drawingMode != DrawingModes.none)
                return;
            if (_Rectangle == null)
                return;

            this.ptMouseStart = e.GetPosition((Canvas)(_Rectangle.Parent));

            // Hit testing picks the topmost element under the press, and only a Rectangle hit
            // starts a drag.
            this.elDragging = ((Canvas)_Rectangle.Parent).InputHitTest(ptMouseStart) as FrameworkElement;
            if ((elDragging != null) && elDragging is System.Windows.Shapes.Rectangle)
            {
                ptElementStart = new Point(this.elDragging.Margin.Left, this.elDragging.Margin.Top);
                startHeight = this._Rectangle.Height;
                startWidth = this._Rectangle.Width;
                // Capturing the mouse keeps move and release events coming to the rectangle after
                // the pointer leaves it, and the drag and the clean-up rely on this.
                Mouse.Capture(_Rectangle);
                isDragging = true;
                _Rectangle.Cursor = Cursors.ScrollAll;
            }  
        }

        void Rect_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_Rectangle == null)
                return;
            if (isDragging && e.ChangedButton == MouseButton.Left)
            {
                // The release removes all eight guide lines, so none remain after a drag, and the
                // edge lines are added again on the next drag.
                if (myLine1 != null) ((Canvas)_Rectangle.Parent).Children.Remove(myLine1);
            
                if (myLine2 != null) ((Canvas)_Rectangle.Parent).Children.Remove(myLine2);

                if (myLine3 != null) ((Canvas)_Rectangle.Parent).Children.Remove(myLine3);

                if (myLine4 != null) ((Canvas)_Rectangle.Parent).Children.Remove(myLine4);

                if (myLine5 != null) ((Canvas)_Rectangle.Parent).Children.Remove(myLine5);

                if (myLine6 != null) ((Canvas)_Rectangle.Parent).Children.Remove(myLine6);

                if (myLine7 != null) ((Canvas)_Rectangle.Parent).Children.Remove(myLine7);

                if (myLine8 != null) ((Canvas)_Rectangle.Parent).Children.Remove(myLine8);

            }

            // These reset steps run on every left-button release, whether or not a drag was in
            // progress.
            isDragging = false;
            _Rectangle.Cursor = Cursors.Arrow;
            this._Rectangle.ReleaseMouseCapture();
        }

        void Rect_MouseMove(object sender, MouseEventArgs e)
        {
            if (_Rectangle == null)
                return;
          
            // The panel's cross cursor is copied onto the rectangle; otherwise the rectangle goes
            // back to the arrow while the button is up.
            if (((MappingPanel)_Rectangle.Parent).Cursor == Cursors.Cross)
            {
                _Rectangle.Cursor = Cursors.Cross;
            }
            else if (e.LeftButton != MouseButtonState.Pressed)
            {
                _Rectangle.Cursor = Cursors.Arrow;
            }

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point ptMouse = e.GetPosition((Canvas)(_Rectangle.Parent));
                if (isDragging)
                {
                    if (elDragging == null)
                        elDragging = _Rectangle;

                    // The new position is the start margin plus the mouse delta: a start margin of
                    // (50,40), a press at (100,100) and the mouse now at (130,90) give left 80 and
                    // top 30.
                    double elementNewLeft = ptElementStart.X + ptMouse.X - ptMouseStart.X;
                    double elementNewTop = ptElementStart.Y + ptMouse.Y - ptMouseStart.Y;

                    // A move is applied only if the element stays strictly inside the canvas. A
                    // move that would touch or cross an edge is dropped rather than clamped, so
                    // the element stays at its last accepted position.
                    if ((elementNewLeft > 0) && (elementNewTop > 0)
                        && ((elementNewLeft + this.elDragging.Width) < ((Canvas)(_Rectangle.Parent)).Width)
                        && ((elementNewTop + this.elDragging.Height) < ((Canvas)(_Rectangle.Parent)).Height))
                    {
                        this.elDragging.Margin = new Thickness(elementNewLeft, elementNewTop, 0, 0);

                        // Guide lines and the event follow accepted moves only.
                        DrawAlignMentLines(ptMouse);
                        if (LocationChanged != null)
                            LocationChanged(this, EventArgs.Empty);
                    }
                   
                }
            }
        }

        /// <summary>
        /// This Method Draws Alignment Lines Through The Centre And Along The Edges Of The Rectangle
        /// </summary>
        /// <param name="ptMouse">Current Mouse Position On The Canvas</param>
        void DrawAlignMentLines(Point ptMouse)
        {
            // The centre comes from the same start margin and mouse delta as the move, plus half
            // the element's rendered size; with left 80, top 30 and a 40 by 20 element it is
            // (100,40).
            Point curCenter = ptMouse;
            curCenter.Y = (this.elDragging.ActualHeight) / 2 + ptElementStart.Y + ptMouse.Y - ptMouseStart.Y;
            curCenter.X = (this.elDragging.ActualWidth) / 2 + ptElementStart.X + ptMouse.X - ptMouseStart.X;

            // The method returns without redrawing when this centre would place the element
            // outside the canvas, and any earlier lines stay where they are.
            if (curCenter.X < 0 + this.elDragging.ActualWidth / 2 || curCenter.X > ((Canvas)(_Rectangle.Parent)).Width - this.elDragging.ActualWidth / 2 ||
                curCenter.Y < 0 + this.elDragging.ActualHeight / 2 || curCenter.Y > ((Canvas)(_Rectangle.Parent)).Height - this.elDragging.ActualHeight / 2)
                return;

            double newWidth = this._Rectangle.ActualWidth;
            double newCenterX = curCenter.X;
            double newHeight = this._Rectangle.ActualHeight;
            double newCenterY = curCenter.Y;

            // The centre lines are removed before new ones are added, so a call never leaves two
            // sets of them on the canvas.
            if (myLine1 != null)
                ((Canvas)(_Rectangle.Parent)).Children.Remove(myLine1);
            if (myLine2 != null)
                ((Canvas)(_Rectangle.Parent)).Children.Remove(myLine2);
            if (myLine3 != null)
                ((Canvas)(_Rectangle.Parent)).Children.Remove(myLine3);
            if (myLine4 != null)
                ((Canvas)(_Rectangle.Parent)).Children.Remove(myLine4);

            myLine1 = new Line();
            myLine1.Stroke = Brushes.LightSteelBlue;
            myLine1.X1 = newCenterX;
            myLine1.Y1 = newCenterY;
            myLine1.X2 = newCenterX;
            myLine1.Y2 = 0;
            myLine1.StrokeThickness = 1;
            ((Canvas)(_Rectangle.Parent)).Children.Add(myLine1);

            myLine2 = new Line();
            myLine2.Stroke = Brushes.LightSteelBlue;
            myLine2.X1 = newCenterX;
            myLine2.Y1 = newCenterY;
            myLine2.X2 = 0;
            myLine2.Y2 = newCenterY;
            myLine2.StrokeThickness = 1;
            ((Canvas)(_Rectangle.Parent)).Children.Add(myLine2);

            myLine3 = new Line();
            myLine3.Stroke = Brushes.LightSteelBlue;
            myLine3.X1 = newCenterX;
            myLine3.Y1 = newCenterY;
            myLine3.X2 = ((Canvas)(_Rectangle.Parent)).Width;
            myLine3.Y2 = newCenterY;
            myLine3.StrokeThickness = 1;
            ((Canvas)(_Rectangle.Parent)).Children.Add(myLine3);

            myLine4 = new Line();
            myLine4.Stroke = Brushes.LightSteelBlue;
            myLine4.X1 = newCenterX;
            myLine4.Y1 = newCenterY;
            myLine4.X2 = newCenterX;
            myLine4.Y2 = ((Canvas)(_Rectangle.Parent)).Height;
            myLine4.StrokeThickness = 1;
            ((Canvas)(_Rectangle.Parent)).Children.Add(myLine4);

            // The edge lines use the rectangle's margin from the last accepted move, not the
            // computed centre.
            Canvas cv = (Canvas)_Rectangle.Parent;

            //Draw alignment Lines along the edges
            if (cv.Children.IndexOf(myLine5) < 0)
            {
                this.myLine5 = new Line();
                cv.Children.Add(myLine5);
            }
            myLine5.StrokeThickness = 1;
            myLine5.X1 = 0;
            myLine5.Y1 = (double)this._Rectangle.Margin.Top;
            myLine5.X2 = ((Canvas)(_Rectangle.Parent)).Width;
            myLine5.Y2 = (double)(this._Rectangle.Margin.Top);
            // The edge lines use the application's window gradient brush, unlike the light steel
            // blue centre lines.
            myLine5.Stroke = ApplicationBrushes.WindowGradiantBrush;


            if (cv.Children.IndexOf(myLine6) < 0)
            {
                this.myLine6 = new Line();
                cv.Children.Add(myLine6);
            }
            myLine6.StrokeThickness = 1;
            myLine6.X1 = 0;
            myLine6.Y1 = (double)(this._Rectangle.Margin.Top + this._Rectangle.ActualHeight);
            myLine6.X2 = ((Canvas)(_Rectangle.Parent)).Width;
            myLine6.Y2 = (double)(this._Rectangle.Margin.Top + this._Rectangle.ActualHeight);
            myLine6.Stroke = ApplicationBrushes.WindowGradiantBrush;


            if (cv.Children.IndexOf(myLine7) < 0)
            {
                this.myLine7 = new Line();
                cv.Children.Add(myLine7);
            }
            myLine7.StrokeThickness = 1;
            myLine7.X1 = (double)this._Rectangle.Margin.Left;
            myLine7.Y1 = 0;
            myLine7.X2 = (double)(this._Rectangle.Margin.Left);
            myLine7.Y2 = cv.Height;
            myLine7.Stroke = ApplicationBrushes.WindowGradiantBrush;

            if (cv.Children.IndexOf(myLine8) < 0)
            {
                this.myLine8 = new Line();
                cv.Children.Add(myLine8);
            }
            myLine8.StrokeThickness = 1;
            myLine8.X1 = (double)this._Rectangle.Margin.Left + (double)this._Rectangle.ActualWidth;
            myLine8.Y1 = 0;
            myLine8.X2 = (double)(this._Rectangle.Margin.Left + (double)this._Rectangle.ActualWidth);
            myLine8.Y2 = cv.Height;
            myLine8.Stroke = ApplicationBrushes.WindowGradiantBrush;
        }
    }
}
