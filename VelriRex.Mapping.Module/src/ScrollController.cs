using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VelriRex.Mapping.Module
{
    /// <summary>
    /// Pans a map by dragging it: a left press on the map (on an element of panType, when one is
    /// given, so that presses on icons and areas keep their own meaning) and a move scroll the
    /// viewer by as much as the mouse moved. Presses already taken by the map are left alone.
    /// </summary>
    public class ScrollController
    {
        private readonly ScrollViewer viewer;
        private readonly Type panType;
        private Point start;
        private double startX, startY;
        private bool panning;

        public ScrollController(ScrollViewer viewer, FrameworkElement content) : this(viewer, content, null)
        {
        }

        public ScrollController(ScrollViewer viewer, FrameworkElement content, Type panType)
        {
            this.viewer = viewer;
            this.panType = panType;
            content.MouseLeftButtonDown += content_MouseLeftButtonDown;
            viewer.PreviewMouseMove += viewer_PreviewMouseMove;
            viewer.PreviewMouseLeftButtonUp += viewer_PreviewMouseLeftButtonUp;
        }

        private void content_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.Handled || (panType != null && (e.OriginalSource == null || e.OriginalSource.GetType() != panType)))
                return;
            start = e.GetPosition(viewer);
            startX = viewer.HorizontalOffset;
            startY = viewer.VerticalOffset;
            panning = true;
            viewer.Cursor = Cursors.SizeAll;
        }

        private void viewer_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (!panning)
                return;
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                Stop();
                return;
            }
            Point now = e.GetPosition(viewer);
            viewer.ScrollToHorizontalOffset(startX - (now.X - start.X));
            viewer.ScrollToVerticalOffset(startY - (now.Y - start.Y));
        }

        private void viewer_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Stop();
        }

        private void Stop()
        {
            panning = false;
            viewer.Cursor = null;
        }
    }
}
