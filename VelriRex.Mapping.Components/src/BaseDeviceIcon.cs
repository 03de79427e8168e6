/*
 * A WPF map icon for one device that sits as a child of a Canvas and mirrors its identity, name
 * and position into a BaseDeviceObject held in Property. In edit mode the Mode setter wires mouse
 * handlers, so button-down records start points, each move shifts the icon by Margin, draws
 * alignment lines and raises MoveDeviceEvent, and button-up clears the lines. In other modes it
 * shows status images, blinks through a one-second DispatcherTimer and shows a balloon tooltip,
 * which InitializeToolTip must add to the parent Canvas before any show, move or alert call uses
 * it. Context-menu items raise remove, filter and APB events, and a hit test finds the shape under
 * the icon to set its APB zone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Shapes;
using VelriRex.KnownObjects;
using System.Linq;
using System.Data;
using VelriRex.Mapping.Facade;
using System.Threading;
using System.Windows.Threading;
using VelriRex.Languages;
using Drawing = System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// Its Parent is cast to Canvas, MappingPanel or BasePanel in different methods, so the icon is
    /// expected to be placed directly inside a panel that passes each of those casts.
    /// </summary>
    public class BaseDeviceIcon : ContentControl
    {        
        #region Move Device event
        public delegate void MoveDeviceEventHandler(object sender, MoveDeviceEventArgs e);
        /// <summary>
        /// Plain delegate field, not an event, so outside code can replace or clear every
        /// subscriber by assigning the property; SurpessAllMoveDeviceEvent relies on this.
        /// </summary>
        private MoveDeviceEventHandler moveDeviceEvent;
        public MoveDeviceEventHandler MoveDeviceEvent
        {
            get { return moveDeviceEvent; }
            set { moveDeviceEvent = value; }
        }
        #endregion
       
        public event EventHandler ToolTipClosed;

        /// <summary>
        /// Set true by SetToolTip(string) whenever an alert message reaches an initialized balloon,
        /// and reset to false by the constructor.
        /// </summary>
        private bool alertReceived = false;
        public bool AlertReceived
        {
            get { return alertReceived; }
            set { alertReceived = value; }
        }

        /// <summary>
        /// Created once in the constructor and used only by GetDeviceStatus to fetch the current
        /// status table.
        /// </summary>
        VelriRex.Mapping.Facade.SystemFacade SF;

        private System.Windows.Controls.Image _iconDefault;
        public System.Windows.Controls.Image Icon_Default
        {
            get { return _iconDefault; }
            protected set { _iconDefault = value; }
        }

        private int _EventCode;
        public int EventCode
        {
            get { return _EventCode; }
            set { _EventCode = value; }
        }

        /// <summary>
        /// Assigning State always runs StateChange, even when the new value equals the old one.
        /// </summary>
        private String _State;
        public String State
        {
            get { return _State; }
            set
            {
                _State = value;
                StateChange();
            }
        }
        /// <summary>
        /// Empty hook that derived icons override to react to a State assignment; it runs after the
        /// field is stored, so State already holds the new value.
        /// </summary>
        protected virtual void StateChange()
        {

        }

        #region RemoveDevice (Delegate)
        public delegate void RemoveDeviceEventHandler(object sender, MoveDeviceEventArgs e);
        private RemoveDeviceEventHandler removeDeviceEvent;
        public RemoveDeviceEventHandler RemoveDeviceEvent
        {
            get { return removeDeviceEvent; }
            set { removeDeviceEvent = value; }
        }


        /// <summary>
        /// Stored and returned as given; nothing in this class reads it.
        /// </summary>
        private string _AlertCommand;
        public string AlertCommand
        {
            get { return _AlertCommand; }
            set { _AlertCommand = value; }
        }

        #endregion

        #region Dragging Device                                    

        /// <summary>
        /// True from a left button-down in edit mode until the next left button-up or an Escape key
        /// press; MouseMove only drags while it is set.
        /// </summary>
        bool ismoving = false;
        FrameworkElement elDragging;
        /// <summary>
        /// Both are fixed at button-down: the pointer position in parent coordinates and the icon's
        /// Margin, so every move computes an absolute offset from the drag start.
        /// </summary>
        Point ptMouseStart, ptElementStart;

        Line myLine1;
        Line myLine2;
        Line myLine3;
        Line myLine4;
        Line myLine5;
        Line myLine6;
        Line myLine7;
        Line myLine8;        
      
        /// <summary>
        /// Draws alignment guides for the icon being dragged and reads elDragging, so MouseMove
        /// must assign it first. The centre is start position plus pointer delta plus half the
        /// size: start (100,50), size 32×32, pointer moved by (20,15) gives centre (136,81). Guides
        /// are redrawn only while that centre keeps half a width and height inside the canvas, so
        /// an icon held at an edge keeps its previous guides.
        /// </summary>
        private void DrawAlignMentLines(Point ptMouse)
        {
            Point ptMouseTemp = ptMouse;
            ptMouseTemp.Y = elDragging.ActualHeight / 2 + ptElementStart.Y + ptMouse.Y - ptMouseStart.Y;
            ptMouseTemp.X = elDragging.ActualWidth / 2 + ptElementStart.X + ptMouse.X - ptMouseStart.X;

            if (ptMouseTemp.X >= (0 + (elDragging.ActualWidth / 2)) 
                && ptMouseTemp.X <= (((Canvas)this.Parent).Width - (elDragging.ActualWidth / 2))
                && ptMouseTemp.Y >= (0 + (elDragging.ActualHeight / 2))
                && ptMouseTemp.Y <= (((Canvas)this.Parent).Height - (elDragging.ActualHeight / 2))
                )
            {
                double iconLeft = this.ActualWidth;
                double mouseX = ptMouseTemp.X;

                double iconTop = this.ActualHeight;
                double mouseY = ptMouseTemp.Y;

                // The old crosshair lines are taken out before new ones are added, so only one set
                // of four stays on the canvas during a drag.
                if (myLine1 != null)
                {
                    ((Canvas)this.Parent).Children.Remove(myLine1);
                }           

                if (myLine2 != null)
                {
                    ((Canvas)this.Parent).Children.Remove(myLine2);
                }            

                if (myLine3 != null)
                {
                    ((Canvas)this.Parent).Children.Remove(myLine3);
                }             

                if (myLine4 != null)
                {
                    ((Canvas)this.Parent).Children.Remove(myLine4);
                }
              
                myLine1 = new Line();
                myLine1.Stroke = System.Windows.Media.Brushes.LightSteelBlue;
                myLine1.X1 = ptMouseTemp.X;
                myLine1.Y1 = ptMouseTemp.Y;
                myLine1.X2 = ptMouseTemp.X;
                myLine1.Y2 = 0;
                myLine1.StrokeThickness = 1;
                ((Canvas)this.Parent).Children.Add(myLine1);

                myLine2 = new Line();
                myLine2.Stroke = System.Windows.Media.Brushes.LightSteelBlue;
                myLine2.X1 = ptMouseTemp.X;
                myLine2.Y1 = ptMouseTemp.Y;
                myLine2.X2 = 0;
                myLine2.Y2 = ptMouseTemp.Y;
                myLine2.StrokeThickness = 1;
                ((Canvas)this.Parent).Children.Add(myLine2);

                myLine3 = new Line();
                myLine3.Stroke = System.Windows.Media.Brushes.LightSteelBlue;
                myLine3.X1 = ptMouseTemp.X;
                myLine3.Y1 = ptMouseTemp.Y;
                myLine3.X2 = ((Canvas)this.Parent).Width;
                myLine3.Y2 = ptMouseTemp.Y;
                myLine3.StrokeThickness = 1;
                ((Canvas)this.Parent).Children.Add(myLine3);

                myLine4 = new Line();
                myLine4.Stroke = System.Windows.Media.Brushes.LightSteelBlue;
                myLine4.X1 = ptMouseTemp.X;
                myLine4.Y1 = ptMouseTemp.Y;
                myLine4.X2 = ptMouseTemp.X;
                myLine4.Y2 = ((Canvas)this.Parent).Height;
                myLine4.StrokeThickness = 1;
                ((Canvas)this.Parent).Children.Add(myLine4);

                Canvas parent = (Canvas)this.Parent;
                // Line at Top Edge
                if (parent.Children.IndexOf(myLine5) < 0)
                {
                    myLine5 = new Line();
                    parent.Children.Add(myLine5);
                }
                myLine5.StrokeThickness = 1;
                myLine5.X1 = 0;
                // Edge guides use the current Margin rather than the pointer, so they follow the
                // position MouseMove last accepted inside the bounds.
                myLine5.Y1 = this.Margin.Top;
                myLine5.X2 = ((Canvas)this.Parent).Width;
                myLine5.Y2 = this.Margin.Top;
                myLine5.Stroke = ApplicationBrushes.WindowGradiantBrush;

                // Line at Bottom Edge
                if (parent.Children.IndexOf(myLine6) < 0)
                {
                    myLine6 = new Line();
                    parent.Children.Add(myLine6);
                }
                myLine6.StrokeThickness = 1;
                myLine6.X1 = 0;
                myLine6.Y1 = this.Margin.Top + this.ActualHeight;
                myLine6.X2 = ((Canvas)this.Parent).Width;
                myLine6.Y2 = this.Margin.Top + this.ActualHeight;
                myLine6.Stroke = ApplicationBrushes.WindowGradiantBrush;

                // Line at Left Edge
                if (parent.Children.IndexOf(myLine7) < 0)
                {
                    myLine7 = new Line();
                    parent.Children.Add(myLine7);
                }
                myLine7.StrokeThickness = 1;
                myLine7.X1 = this.Margin.Left;
                myLine7.Y1 = 0;
                myLine7.X2 = this.Margin.Left;
                myLine7.Y2 = parent.Height;
                myLine7.Stroke = ApplicationBrushes.WindowGradiantBrush;

                // Line at Right Edge
                if (parent.Children.IndexOf(myLine8) < 0)
                {
                    myLine8 = new Line();
                    parent.Children.Add(myLine8);
                }
                myLine8.StrokeThickness = 1;
                myLine8.X1 = this.Margin.Left + this.ActualWidth;
                myLine8.Y1 = 0;
                myLine8.X2 = this.Margin.Left + this.ActualWidth;
                myLine8.Y2 = parent.Height;
                myLine8.Stroke = ApplicationBrushes.WindowGradiantBrush;
            }
        }

        /// <summary>
        /// Escape arrives as text character 27; during a drag it cancels the move by restoring the
        /// button-down position to both Margin and Property.Location, then removes the four
        /// crosshair lines.
        /// </summary>
        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            base.OnTextInput(e);
            if (e.Text.IndexOf(((char)27)) != -1)
            {
                if (ismoving)
                {
                    this.ReleaseMouseCapture();
                    this.Margin = new Thickness(ptElementStart.X, ptElementStart.Y, 0, 0);
                    // Location is rounded to two decimals, the same rounding MouseMove uses, so a
                    // cancelled drag stores the start point in the same form.
                    Property.Location = new Point(Math.Round(ptElementStart.X, 2), Math.Round(ptElementStart.Y, 2));
                    ismoving = false;

                    if (myLine1 != null)
                    {
                        ((Canvas)this.Parent).Children.Remove(myLine1);
                    }
                    if (myLine2 != null)
                    {
                        ((Canvas)this.Parent).Children.Remove(myLine2);
                    }
                    if (myLine3 != null)
                    {
                        ((Canvas)this.Parent).Children.Remove(myLine3);
                    }
                    if (myLine4 != null)
                    {
                        ((Canvas)this.Parent).Children.Remove(myLine4);
                    }

                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                }
            }
        }

        #endregion

        #region Setting Icon and Image

        private delegate void updateContentDelegate(System.Windows.Controls.Image img);

        System.Windows.Controls.Image _displayIcon;
        public System.Windows.Controls.Image DisplayIcon
        {
            get { return _displayIcon; }
            set
            {
                // Invoke is synchronous, so when the setter returns the new image is already built
                // and shown even if the caller was on another thread.
                this.Dispatcher.Invoke(new updateContentDelegate(updateContent), new object[] { value });
            }
        }

        /// <summary>
        /// Builds a fresh Image that shares only the caller's Source, since a WPF element can have
        /// only one parent and the caller's Image may already be shown elsewhere. A null argument
        /// leaves an empty Image with no Source. The result is also stored in Property.DisplayIcon
        /// and shown at once as Content.
        /// </summary>
        private void updateContent(System.Windows.Controls.Image img)
        {
            _displayIcon = null;
            _displayIcon = new System.Windows.Controls.Image();
            if (img != null)
            {
                _displayIcon.Source = img.Source;
            }

            Property.DisplayIcon = _displayIcon;

            this.Content = _displayIcon;

        }

        System.Windows.Controls.Image _blinkingIcon;
        public System.Windows.Controls.Image BlinkingIcon
        {
            get { return _blinkingIcon; }
            set
            {
                this.Dispatcher.Invoke(new updateContentDelegate(updateImage), new object[] { value });
            }
        }

        /// <summary>
        /// Reads img.Source directly, so the value given to BlinkingIcon must not be null; unlike
        /// updateContent it stores the copy without putting it in Content.
        /// </summary>
        private void updateImage(System.Windows.Controls.Image img)
        {
            _blinkingIcon = null;
            _blinkingIcon = new System.Windows.Controls.Image();
            _blinkingIcon.Source = img.Source;
        }

        System.Windows.Threading.DispatcherTimer _tmrBlinker;
        /// <summary>
        /// Does nothing in edit mode. The timer is built once and then reused; its Tag holds the
        /// count of remaining ticks. A repeat call while blinking restarts the timer but keeps the
        /// count already left.
        /// </summary>
        public void StartBlinker()
        {
            if (Mode != DeviceIconMode.Edit)
            {
                if (_tmrBlinker == null)
                {
                    _tmrBlinker = new System.Windows.Threading.DispatcherTimer();
                    // With a one-second interval and the check done before each decrement, a start
                    // from 120 toggles 121 times, about two minutes, before EndBlinker runs on the
                    // tick that finds 0.
                    _tmrBlinker.Tag = 120;
                    _tmrBlinker.Interval = new TimeSpan(0, 0, 1);
                    _tmrBlinker.Tick += new EventHandler(_tmrBlinker_Tick);
                }

                this.Content = this.BlinkingIcon;
                _BlinkingImageFlag = true;
                _tmrBlinker.Start();
            }
        }

        private bool _BlinkingImageFlag = false;

        /// <summary>
        /// Alternates Content between DeviceIcon.Icon_DefaultBlink and BlinkingIcon, using
        /// _BlinkingImageFlag to remember which one is showing, then counts down the ticks left in
        /// Tag.
        /// </summary>
        private void _tmrBlinker_Tick(object sender, EventArgs e)
        {
            if (_BlinkingImageFlag)
            {
                Content = DeviceIcon.Icon_DefaultBlink;
                _BlinkingImageFlag = false;
            }
            else
            {
                Content = BlinkingIcon;
                _BlinkingImageFlag = true;
            }
            if (Convert.ToInt32(_tmrBlinker.Tag) <= 0)
            {
                EndBlinker();
            }
            else
            {
                // Tag is an object, so the count is converted to int, decremented and boxed back
                // on each tick.
                _tmrBlinker.Tag = Convert.ToInt32(_tmrBlinker.Tag.ToString()) - 1;
            }
        }

        /// <summary>
        /// Safe to call before StartBlinker, since a missing timer is skipped. It leaves the
        /// blinking image in place when one is set, otherwise the normal image, and resets the
        /// count to 120 so the next StartBlinker gets the full run.
        /// </summary>
        public void EndBlinker()
        {
            this.Content = (BlinkingIcon == null) ? DisplayIcon : BlinkingIcon;

            if (_tmrBlinker != null)
            {
                _tmrBlinker.Tag = 120;
                _tmrBlinker.Stop();
            }
        }

        #endregion
              
        string _deviceStatus = "";
        public string deviceStatus
        {
            get
            {
                return _deviceStatus;
            }
            set
            {
                _deviceStatus=value;
            }
        }

        delegate void updateStatusDelegate();

        /// <summary>
        /// BeginInvoke queues the work on the UI thread and returns at once; the delegate type with
        /// no parameters picks the updateImage overload that takes none.
        /// </summary>
        public void updateStatus()
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,new updateStatusDelegate(updateImage));
        }

        /// <summary>
        /// Shows the normal image and passes the status text title-cased with invariant rules, so
        /// "door open" becomes "Door Open"; words already in capitals stay unchanged.
        /// </summary>
        private void updateImage()
        {
            this.Content = DisplayIcon;
            SetToolTip(CultureInfo.InvariantCulture.TextInfo.ToTitleCase(_deviceStatus));
        }

        /// <summary>
        /// Data object kept in step with this icon: the PanelID, DeviceID, Description and ApbArea
        /// setters, DisplayIcon and every accepted drag step write into it.
        /// </summary>
        public BaseDeviceObject Property = new BaseDeviceObject();

        /// <summary>
        /// ZIndex 3 keeps icons below the balloon tooltip, which InitializeToolTip sets to 5. The
        /// menu is built for the default Monitor mode, and Location starts from the current Margin.
        /// </summary>
        public BaseDeviceIcon()
        {
            SF = new SystemFacade();
            this.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 3);
            InitializeConfigurationContextMenu();
            Property.Location = new Point(this.Margin.Left, this.Margin.Top);            
            this.KeyDown += new KeyEventHandler(BaseDeviceIcon_KeyDown);
            AlertReceived = false;
        }

        /// <summary>
        /// Looks up this icon's row by panel, device and type with a DataTable filter such as
        /// "Panel = 5 and Device = 12 and Type = 2", and returns its Status. It returns -1 when the
        /// facade gives no data or no row matches; with several matches the first row wins.
        /// </summary>
        public int GetDeviceStatus()
        {
            DataSet dsStatus = new DataSet();
            dsStatus = SF.getCurrentStatus();
            if (Telratix.Common.MiscUtils.GotData(dsStatus))
            {
                DataRow[] dr = dsStatus.Tables[0].Select("Panel = " + PanelID + " and Device = " + DeviceID + " and Type = " + (int)DeviceType);
                if (dr.Length == 0)
                {
                    return -1;
                }
                return Convert.ToInt32(dr[0]["Status"]);
            }
            else
            {
                return -1;
            }
        }

        public virtual void UpdateDeviceIcon()
        {
        }

        private void BaseDeviceIcon_KeyDown(object sender, KeyEventArgs e)
        {
            Key key = e.Key;
        }
        
        #region Panel Properties

        /// <summary>
        /// Public field and property share one value; IsNewGenPanel reads it to decide the panel
        /// family.
        /// </summary>
        public int panelType = 0;
        public int PanelType
        {
            get { return panelType; }
            set { panelType = value; }
        }

        public int dvrCameraID = 0;
        public virtual int DvrCameraID
        {
            get { return dvrCameraID; }
            set { dvrCameraID = value; }
        }

        //Added for DVR server ID
        private Guid dvrServerID = Guid.Empty;
        public Guid DvrServerID
        {
            get { return dvrServerID; }
            set { dvrServerID = value; }
        }

        private System.Guid _MapPointsUID;
        public System.Guid MapPointsUID
        {
            get { return _MapPointsUID; }
            set { _MapPointsUID = value; }
        }

        /// <summary>
        /// Both dates default to DateTime.Now at construction and change only when assigned.
        /// </summary>
        private DateTime eDate = DateTime.Now;
        public DateTime EDate
        {
            get { return eDate; }
            set { eDate = value; }
        }

        private DateTime utcDate = DateTime.Now;
        public DateTime UtcDate
        {
            get { return utcDate; }
            set { utcDate = value; }
        }

        private System.Guid m_UID;
        public System.Guid UID
        {
            get { return m_UID; }
            set { m_UID = value; }
        }

        /// <summary>
        /// Each of these setters writes the value into Property as well, so Property matches the
        /// icon.
        /// </summary>
        private string m_ApbArea;
        public string ApbArea
        {
            get { return m_ApbArea; }
            set 
            { 
                m_ApbArea = value;
                Property.ApbArea = value;
            }
        }

        private int _PanelID;
        public int PanelID
        {
            get { return _PanelID; }
            set
            {                
                _PanelID = value;
                Property.PanelID = _PanelID;
            }
        }

        private int _deviceID;
        public int DeviceID
        {
            get { return _deviceID; }
            set
            {                
                _deviceID = value;
                Property.DeviceID = _deviceID;
            }
        }


        private System.Guid _CAobjectID;
        public Guid CAObjectID
        {
            get { return _CAobjectID; }
            set { _CAobjectID = value; }
        }

        private string _SeqNo;
        public string SeqNo
        {
            get { return _SeqNo; }
            set { _SeqNo = value; }
        }

        /// <summary>
        /// No setter here; the value is assigned through Type, which stores to the same field.
        /// </summary>
        private DeviceType _DeviceType;
        public DeviceType DeviceType
        {
            get { return _DeviceType; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set 
            { 
                _Description = value;
                Property.Name = value;
                // The name menu item is updated only if it already exists; nothing in this class
                // creates it, so a derived icon must.
                if (_nameToolStripMenuItem != null)
                {
                    _nameToolStripMenuItem.Header = _Description;
                }
            }
        }

        public VelriRex.KnownObjects.DeviceType Type
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }

        private DeviceIconMode _Mode = DeviceIconMode.Monitor;
        /// <summary>
        /// Every assignment rebuilds the context menu for the new mode. Edit attaches the three
        /// drag handlers and any other mode detaches them; removal works with new delegate
        /// instances because delegates compare by target and method.
        /// </summary>
        public DeviceIconMode Mode
        {
            get { return _Mode; }
            set
            {
                _Mode = value;

                InitializeConfigurationContextMenu();

                if (_Mode == DeviceIconMode.Edit)
                {
                    this.MouseLeftButtonDown += new MouseButtonEventHandler(BaseDeviceIcon_MouseLeftButtonDown);
                    this.MouseLeftButtonUp += new MouseButtonEventHandler(BaseDeviceIcon_MouseLeftButtonUp);
                    this.MouseMove += new MouseEventHandler(BaseDeviceIcon_MouseMove);                    
                }
                else
                {
                    this.MouseLeftButtonDown -= new MouseButtonEventHandler(BaseDeviceIcon_MouseLeftButtonDown);
                    this.MouseLeftButtonUp -= new MouseButtonEventHandler(BaseDeviceIcon_MouseLeftButtonUp);
                    this.MouseMove -= new MouseEventHandler(BaseDeviceIcon_MouseMove);
                }
            }
        }

        #endregion

        #region Initialize Context Menu

        protected ContextMenu _ContextMenuStrip;
        protected MenuItem _nameToolStripMenuItem;
        private MenuItem _RemoveToolStripMenuItem;
        protected MenuItem _acknowledgeAlertToolStripMenuItem;
        protected MenuItem _filterEventToolStripMenuItem;
        protected MenuItem _APBSetupToolStripMenuItem;

        private void InitializeConfigurationContextMenu()
        {               
            // Monitor mode only creates the acknowledge item and detaches the edit menu if it is
            // assigned. Edit mode builds and assigns the full menu. Any other mode creates nothing.
            if (Mode == DeviceIconMode.Monitor)
            {
                _acknowledgeAlertToolStripMenuItem = new MenuItem();
                if (this.ContextMenu == _ContextMenuStrip)
                {
                    this.ContextMenu = null;
                }
            }
            if (Mode == DeviceIconMode.Edit)
            {
                _RemoveToolStripMenuItem = new MenuItem();
                _RemoveToolStripMenuItem.Name = "removeToolStripMenuItem";
                _RemoveToolStripMenuItem.Height = 22;

                _filterEventToolStripMenuItem = new MenuItem();
                _filterEventToolStripMenuItem.Name = "FilterEventToolStripMenuItem";
                _filterEventToolStripMenuItem.Height = 22;

                _APBSetupToolStripMenuItem = new MenuItem();
                _APBSetupToolStripMenuItem.Name = "APBSetupToolStripMenuItem";
                _APBSetupToolStripMenuItem.Height = 22;
              
                // Header texts come from the language table by key at build time, so a menu built
                // earlier keeps the language it was built with.
                _RemoveToolStripMenuItem.Header = LanguageLoader.GetText("String_Remove_Device");
                _filterEventToolStripMenuItem.Header = LanguageLoader.GetText("String_FilterEvents");
                
                _APBSetupToolStripMenuItem.Header = LanguageLoader.GetText("Mapping_ApbSetup");                
                
                _RemoveToolStripMenuItem.Click += new RoutedEventHandler(_RemoveToolStripMenuItem_Click);
                _filterEventToolStripMenuItem.Click += new RoutedEventHandler(_filterEventToolStripMenuItem_Click);
                _APBSetupToolStripMenuItem.Click += new RoutedEventHandler(_APBSetupToolStripMenuItem_Click);

                // The APB item starts hidden and becomes visible only when IsNewGenPanel runs for
                // a new-generation panel on a door.
                _APBSetupToolStripMenuItem.Visibility = System.Windows.Visibility.Hidden;

                _ContextMenuStrip = new ContextMenu();
                _ContextMenuStrip.Items.Add(_RemoveToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_filterEventToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_APBSetupToolStripMenuItem);

                this.ContextMenu = _ContextMenuStrip;
            }
        }

        #endregion

        #region ContextMenu Events
        public delegate void ViewPropertyDelegate(object sender, ShowPropertyEventArgs e);
        public event ViewPropertyDelegate ViewProperty;

        /// <summary>
        /// Raises ViewProperty with empty arguments when subscribers exist.
        /// </summary>
        private void _ConfigureToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {

            if (ViewProperty != null)
            {
                ViewProperty(this, new ShowPropertyEventArgs());
            }
        }

        public event EventHandler APBSetup;
        private void _APBSetupToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (APBSetup != null)
            {
                APBSetup(this, new EventArgs());
            }
        }

        public event EventHandler FilterEvent;
        private void _filterEventToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (FilterEvent != null)
            {
                FilterEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Sends the icon's object and map-point IDs with its current Margin position; with no
        /// subscriber the click does nothing.
        /// </summary>
        private void _RemoveToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (RemoveDeviceEvent != null)
            {
                MoveDeviceEventArgs args = new MoveDeviceEventArgs();
                args.DeviceObjectID = this.CAObjectID;
                args.MapPointUID = this.MapPointsUID;
                args.XLoc = this.Margin.Left;
                args.YLoc = this.Margin.Top;
                RemoveDeviceEvent(this, args);
            }
        }

        #endregion

        #region Tool Tip

        /// <summary>
        /// The balloon is added to the parent Canvas as a sibling of the icon, not inside it; its
        /// Tag holds a bool telling OnMouseLeave whether it may be hidden.
        /// </summary>
        private WPFBaloonToolTip WPFBToolTip;
        private WPFToolTip toolContent;

        /// <summary>
        /// Needs a Canvas parent, since the balloon is added to it, and must run before
        /// ShowToolTip, OnMouseEnter or the drag handlers, which use the balloon without a null
        /// check. Each call creates and adds another balloon.
        /// </summary>
        public void InitializeToolTip()
        {
            WPFBToolTip = new WPFBaloonToolTip();
            WPFBToolTip.ToolTipCloseEvent += new EventHandler(toolTip_ToolTipCloseEvent);
            WPFBToolTip.CornerPosition = "Left";

            // Identify the Panel type. If Panel type is DVR set DvrID (or) set PanelID
            string einformation = (_DeviceType.Equals(DeviceType.Camera) ? LanguageLoader.GetText("String_CameraNo") + ": " + DvrCameraID : LanguageLoader.GetText("String_PanelNo") + ": " + PanelID);
            toolContent = new WPFToolTip(this.Description, einformation, new System.Windows.Controls.Image());
            toolContent.ClosedTooltip += new EventHandler(toolContent_ClosedTooltip);
            WPFBToolTip.TooltipContent = toolContent.ContentPanel;

            // Starting margin puts the balloon 36 units right of and 50 above the icon's top-left;
            // InitializeTooltipLoc replaces it each time the balloon becomes visible.
            double dLeft = this.Margin.Left + 36.0;
            double dTop = this.Margin.Top - 50;

            WPFBToolTip.Margin = new Thickness(dLeft, dTop, 0, 0);
            WPFBToolTip.Visibility = System.Windows.Visibility.Hidden;
            WPFBToolTip.IsVisibleChanged += new DependencyPropertyChangedEventHandler(toolTip_IsVisibleChanged);
            WPFBToolTip.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 5);

            ((Canvas)this.Parent).Children.Add(WPFBToolTip);
        }

        /// <summary>
        /// Stops blinking, and only when ToolTipClosed has subscribers marks the balloon hideable
        /// before passing the event on.
        /// </summary>
        private void toolTip_ToolTipCloseEvent(object sender, EventArgs e)
        {
            EndBlinker();
            if (ToolTipClosed != null)
            {
                WPFBToolTip.Tag = true;
                ToolTipClosed(this, e);
            }
        }

        /// <summary>
        /// Closing from the content panel always stops blinking, marks the balloon hideable and
        /// hides it, then forwards the event if anyone listens.
        /// </summary>
        private void toolContent_ClosedTooltip(object sender, EventArgs e)
        {
            EndBlinker();
            WPFBToolTip.Tag = true;
            WPFBToolTip.Visibility = Visibility.Hidden;
            if (ToolTipClosed != null)
            {
                ToolTipClosed(this, e);
            }
        }

        /// <summary>
        /// Does nothing until InitializeToolTip has created the balloon.
        /// </summary>
        public void SetToolTip(TimeSpan duration, bool toolTipStaysOpen)
        {
            if (this.WPFBToolTip == null)
            {
                return;
            }
            WPFBToolTip.ToolTipStaysOpen = toolTipStaysOpen;
            WPFBToolTip.ToolTipVisibilityDuration = duration;
        }

        private void toolTip_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (WPFBToolTip.IsVisible)
            {
                InitializeTooltipLoc();
            }
        }

        /// <summary>
        /// Pins the balloon: Tag false stops OnMouseLeave from hiding it until one of the close
        /// handlers sets Tag back to true. Without a balloon the message is dropped and
        /// AlertReceived stays unchanged.
        /// </summary>
        public void SetToolTip(string message)
        {
            if (WPFBToolTip != null)
            {
                WPFBToolTip.Tag = false;
                toolContent.setInfo(Description, message, new System.Windows.Controls.Image());
                AlertReceived = true;
            }
        }

        /// <summary>
        /// An empty or null message keeps the text already shown and only repositions and shows the
        /// balloon.
        /// </summary>
        public void ShowToolTip(string message)
        {
            if (!String.IsNullOrEmpty(message))
            {
                toolContent.setInfo(Description, message, new System.Windows.Controls.Image());
            }

            InitializeTooltipLoc();
            WPFBToolTip.ShowTooltip();
        }

        private void InitializeTooltipLoc()
        {
            // UpdateLayout makes ActualWidth and ActualHeight current before they are used for
            // placement.
            WPFBToolTip.UpdateLayout();
            // By default the balloon sits to the right of the icon with its bottom at the icon's
            // mid-height. For example, icon at (200,40) sized 32×32 with a 150×80 balloon gives
            // top = 40 − 80 + 16 = −24. Since −24 ≤ 2, it moves below to top 56 with the
            // corner at "Top".
            WPFBToolTip.Margin = new Thickness(this.Margin.Left + this.ActualWidth, this.Margin.Top - WPFBToolTip.ActualHeight + (this.ActualHeight / 2), 0, 0);
            WPFBToolTip.CornerPosition = "Left";
            if (WPFBToolTip.Margin.Top <= 2)
            {
                WPFBToolTip.Margin = new Thickness(this.Margin.Left + this.ActualWidth, this.Margin.Top + (this.ActualHeight / 2), 0, 0);
                WPFBToolTip.CornerPosition = "Top";
            }
            // Overflow past the panel width flips the balloon to the icon's left: icon at 900
            // sized 32 with a 150-wide balloon on a 1000-wide panel gives 932 + 150 = 1082 > 1000,
            // so left becomes 900 − 150 = 750, and again drops below with a "Bottom" corner if the
            // top would be 2 or less.
            if ((WPFBToolTip.Margin.Left + WPFBToolTip.ActualWidth) > ((BasePanel)this.Parent).Width)
            {
                WPFBToolTip.CornerPosition = "Right";
                WPFBToolTip.Margin = new Thickness(this.Margin.Left - WPFBToolTip.ActualWidth, this.Margin.Top - WPFBToolTip.ActualHeight + (this.ActualHeight / 2), 0, 0);
                if (WPFBToolTip.Margin.Top <= 2)
                {
                    WPFBToolTip.Margin = new Thickness(this.Margin.Left - WPFBToolTip.ActualWidth, this.Margin.Top + (this.ActualHeight / 2), 0, 0);
                    WPFBToolTip.CornerPosition = "Bottom";
                }
            }
        }

        #endregion
        
        /// <summary>
        /// True for panel types 3, 6 and 8 to 17, so 12 gives true and 7 false. On true it also
        /// shows the APB menu item for doors and hides it for others; on false the item is left as
        /// it was.
        /// </summary>
        public bool IsNewGenPanel
        {
            get
            {
                bool isNewGen = false;
                if (this.PanelType.Equals(3) ||
                    (this.PanelType.Equals(6) || (this.PanelType >= 8 && this.PanelType <= 17)))
                {
                    isNewGen = true;
                    _APBSetupToolStripMenuItem.Visibility = (isNewGen && this.DeviceType == DeviceType.Door) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                }
                return isNewGen;
            }            
        }

        #region Mouse Events
        /// <summary>
        /// Hides the balloon while dragging and mirrors the parent's cross cursor; otherwise the
        /// arrow is set only while the button is up.
        /// </summary>
        private void BaseDeviceIcon_MouseMove(object sender, MouseEventArgs e)
        {
            if (ismoving)
            {
                if (WPFBToolTip.Visibility == Visibility.Visible)
                {
                    WPFBToolTip.Visibility = Visibility.Hidden;
                }
            }

            if (((MappingPanel)this.Parent).Cursor == System.Windows.Input.Cursors.Cross)
            {
                this.Cursor = System.Windows.Input.Cursors.Cross;
            }
            else if (e.LeftButton != MouseButtonState.Pressed)
            {
                this.Cursor = System.Windows.Input.Cursors.Arrow;
            }

            double elLeft = this.Margin.Left;
            double elTop = this.Margin.Top;
            //if the Left mouse button is pressed and ismoving = true, begin the drag motion.
            if ((e.LeftButton == MouseButtonState.Pressed) && ismoving)
            {
                //get the mouse position, translated to the parent of this element, as this is where the element will be moved.
                Point ptMouse = e.GetPosition((Canvas)this.Parent);

                //if the mouse position is the same as the mouse start position, don't perform any operations.
                if (ptMouse.X == ptMouseStart.X && ptMouse.Y == ptMouseStart.Y)
                    return;

                //calculate the difference in the mouse position from the start of the drag or from the last move operation.
                double pdHorDiff = ptElementStart.X + ptMouse.X - ptMouseStart.X;
                // Offsets are from the drag start, not the last move: start (100,50) and pointer
                // from (110,60) to (130,75) gives (120,65).
                double pdVerDiff = ptElementStart.Y + ptMouse.Y - ptMouseStart.Y;

                //check to ensure that the control will not be dragged outside of the boundaries of the parent control.
                if (pdHorDiff > 0 && pdVerDiff > 0 && (pdHorDiff + this.ActualWidth < ((Canvas)this.Parent).Width && pdVerDiff + this.ActualHeight < ((Canvas)this.Parent).Height))
                {
                    this.Margin = new Thickness(pdHorDiff, pdVerDiff, 0, 0);
                    Property.Location = new Point(Math.Round(pdHorDiff, 2), Math.Round(pdVerDiff, 2));

                    if (MoveDeviceEvent != null)
                    {
                        MoveDeviceEventArgs arg = new MoveDeviceEventArgs();
                        arg.MapPointUID = this.MapPointsUID;
                        arg.DeviceObjectID = this.CAObjectID;
                        arg.XLoc = this.Margin.Left;
                        arg.YLoc = this.Margin.Top;
                        MoveDeviceEvent(this, arg);
                    }
                }

                // DrawAlignMentLines reads elDragging, so it is set before the call.
                elDragging = this;                                         

                DrawAlignMentLines(ptMouse);
                
            }
        }

        /// <summary>
        /// Finishes a drag: removes all eight guides, releases capture and lets a door icon
        /// recompute its APB zone at the new position. The trailing release and reset run on every
        /// left button-up, even when no drag was in progress.
        /// </summary>
        private void BaseDeviceIcon_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (ismoving)
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    if (myLine1 != null)
                    {
                        ((Canvas)this.Parent).Children.Remove(myLine1);
                    }
                    if (myLine2 != null)
                    {
                        ((Canvas)this.Parent).Children.Remove(myLine2);
                    }
                    if (myLine3 != null)
                    {
                        ((Canvas)this.Parent).Children.Remove(myLine3);
                    }
                    if (myLine4 != null)
                    {
                        ((Canvas)this.Parent).Children.Remove(myLine4);
                    }

                    if (myLine5 != null)
                    {
                        ((Canvas)this.Parent).Children.Remove(myLine5);
                    }
                    if (myLine6 != null)
                    {
                        ((Canvas)this.Parent).Children.Remove(myLine6);
                    }
                    if (myLine7 != null)
                    {
                        ((Canvas)this.Parent).Children.Remove(myLine7);
                    }
                    if (myLine8 != null)
                    {
                        ((Canvas)this.Parent).Children.Remove(myLine8);
                    }

                    this.ReleaseMouseCapture();
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                  

                    if (this is DoorDeviceIcon)
                    {
                        (this as DoorDeviceIcon).ChangeApbOfDoor();
                    } 
                 }
            }
            this.ReleaseMouseCapture();
            ismoving = false;           
        }

        /// <summary>
        /// Ignored while the parent is in any drawing mode. Capturing the mouse keeps move and up
        /// events coming to this icon when the pointer leaves it during a fast drag.
        /// </summary>
        private void BaseDeviceIcon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MappingPanel)this.Parent).drawingMode != DrawingModes.none)
            {
                return;
            }

            ptMouseStart = e.GetPosition((Canvas)this.Parent);

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                ptElementStart = new Point(this.Margin.Left, this.Margin.Top);
                ismoving = true;

                this.CaptureMouse();
            }
        }

        /// <summary>
        /// Edit mode recomputes the balloon position first, since the icon may have been dragged;
        /// in every mode the balloon is shown, so InitializeToolTip must have run.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            if (Mode == DeviceIconMode.Edit)
            {
                InitializeTooltipLoc();
            }

            WPFBToolTip.ShowTooltip();
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            try
            {
                if (WPFBToolTip != null)
                {
                    // A null Tag or true lets the balloon hide; false, set by an alert, keeps it
                    // open. Any conversion error from the Tag is swallowed by the catch.
                    if (WPFBToolTip.Tag == null || Convert.ToBoolean(WPFBToolTip.Tag))
                    {
                        WPFBToolTip.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Finds the shape under the icon's top-left point. With none, ApbArea becomes "OutSide"
        /// and "-1" is returned. A shape whose Tag splits on '|' into at least three parts sets
        /// ApbArea to the third and returns the second, so "a|b|c" gives ApbArea "c" and returns
        /// "b"; fewer parts return "-1" and leave ApbArea as it was.
        /// </summary>
        public string SetApbZone()
        {
            if (!GetApbArea())
            {
                ApbArea = "OutSide";
                return "-1";
            }
            if (HitTestApbarea != null)
            {
                string[] apbColor = Convert.ToString(HitTestApbarea.Tag).Split('|');
                if (apbColor.Length > 2 && apbColor[2] != null)
                {
                    ApbArea = apbColor[2];
                    return apbColor[1];
                }
            }
            return "-1";
        }

        protected Shape HitTestApbarea;
        private bool IsApbAregot = false;

        /// <summary>
        /// Runs a point hit test on the parent at the icon's Margin corner; MyHitTestResult raises
        /// the flag, which is cleared after reading so the next call starts false. HitTestApbarea
        /// keeps the last shape found even when a later test finds none.
        /// </summary>
        protected bool GetApbArea()
        {
            Point hitTestPoint = new Point(this.Margin.Left, this.Margin.Top);
            VisualTreeHelper.HitTest((Canvas)this.Parent,
                                     null,
                                     new HitTestResultCallback(MyHitTestResult),
                                     new PointHitTestParameters(hitTestPoint));
            if (IsApbAregot)
            {
                IsApbAregot = false;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hit results come from the topmost visual down, so the first Shape found, the uppermost
        /// at that point, is kept and the walk stops there.
        /// </summary>
        public HitTestResultBehavior MyHitTestResult(HitTestResult result)
        {
            if (result.VisualHit is Shape)
            {
                HitTestApbarea = result.VisualHit as Shape;
                IsApbAregot = true; // we found the shape, so stop
                return HitTestResultBehavior.Stop;
            }
            else
            {
                // not a visual we're interested in, so continue onwards
                // to find the next visual
                return HitTestResultBehavior.Continue;
            }
        }

        #endregion

        #region Remove Event

        /// <summary>
        /// Removing a delegate's whole invocation list from itself yields null, so each of these
        /// methods clears every subscriber at once; a list that is already empty stays null.
        /// </summary>
        public void SurpessAllMoveDeviceEvent()
        {
            Delegate dlg = this.MoveDeviceEvent;
            this.MoveDeviceEvent = Delegate.RemoveAll(dlg, dlg) as MoveDeviceEventHandler;
        }

        public void SurpessAllFilterEvent()
        {
            Delegate dlg = this.FilterEvent;
            this.FilterEvent = Delegate.RemoveAll(dlg, dlg) as EventHandler;

        }

        public void SurpessAllRemoveDeviceEvent()
        {
            Delegate dlg = this.RemoveDeviceEvent;
            this.RemoveDeviceEvent = Delegate.RemoveAll(dlg, dlg) as RemoveDeviceEventHandler;
        }

        public void SurpessAllAPBSetupEvent()
        {
            Delegate dlg = this.APBSetup;
            this.APBSetup = Delegate.RemoveAll(dlg, dlg) as EventHandler;
        }

        #endregion
    }
}
