namespace VelriRex.Mapping.Components
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Windows.Threading;

    /// <summary>
    ///     Balloon that a device icon places beside itself on the map canvas: a bordered box holding
    ///     TooltipContent, with its pointer on the side CornerPosition names (Left, Top, Right, Bottom).
    ///     Unless it stays open, it hides after ToolTipVisibilityDuration and raises ToolTipCloseEvent.
    /// </summary>
    public class WPFBaloonToolTip : ContentControl
    {
        private readonly DockPanel layout = new DockPanel();
        private readonly Border box = new Border();
        private readonly Path pointer = new Path();
        private readonly DispatcherTimer timer = new DispatcherTimer();
        private string cornerPosition = "Left";

        public WPFBaloonToolTip()
        {
            this.box.Background = SystemColors.InfoBrush;
            this.box.BorderBrush = Brushes.Gray;
            this.box.BorderThickness = new Thickness(1);
            this.box.CornerRadius = new CornerRadius(4);
            this.pointer.Fill = SystemColors.InfoBrush;
            this.pointer.Stroke = Brushes.Gray;
            this.layout.Children.Add(this.pointer);
            this.layout.Children.Add(this.box);
            this.Content = this.layout;
            this.ToolTipVisibilityDuration = TimeSpan.FromSeconds(5);
            this.timer.Tick += this.timer_Tick;
            this.CornerPosition = "Left";
        }

        public event EventHandler ToolTipCloseEvent;

        public UIElement TooltipContent
        {
            get { return this.box.Child; }
            set { this.box.Child = value; }
        }

        public bool ToolTipStaysOpen { get; set; }

        public TimeSpan ToolTipVisibilityDuration { get; set; }

        public string CornerPosition
        {
            get
            {
                return this.cornerPosition;
            }

            set
            {
                this.cornerPosition = value;
                Dock dock;
                if (!Enum.TryParse(value, out dock))
                {
                    dock = Dock.Left;
                }

                DockPanel.SetDock(this.pointer, dock);
                this.pointer.Data = Geometry.Parse(dock == Dock.Left ? "M8,0 L0,5 L8,10" : dock == Dock.Right ? "M0,0 L8,5 L0,10"
                    : dock == Dock.Top ? "M0,8 L5,0 L10,8" : "M0,0 L5,8 L10,0");
            }
        }

        public void ShowTooltip()
        {
            this.Visibility = Visibility.Visible;
            this.timer.Stop();
            if (!this.ToolTipStaysOpen && this.ToolTipVisibilityDuration > TimeSpan.Zero)
            {
                this.timer.Interval = this.ToolTipVisibilityDuration;
                this.timer.Start();
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            this.timer.Stop();
            this.Visibility = Visibility.Hidden;
            if (this.ToolTipCloseEvent != null)
            {
                this.ToolTipCloseEvent(this, EventArgs.Empty);
            }
        }
    }
}
