/*
 * Shows a map's name, description, width and height for editing. Each value is kept in a private
 * field and mirrored into a text box or numeric control through the public setters. Any edit in
 * those controls sets Isdirty. OK first validates the typed name and description together with
 * MapID through MapUtility, then copies the control values back through the same setters and hides
 * the window with DialogResult true; Cancel hides it with DialogResult false. Callers can pass a
 * starting size or an edit-mode flag, and read the properties after the dialog returns. Only a
 * change of MapName raises PropertyChanged, carrying the old and new values in
 * PropertyNotificationEventArgs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using VelriRex.Mapping.Components;
using VelriRex.Languages;
using System.ComponentModel;
using VelriRex.Mapping.Facade;

namespace VelriRex.Mapping.Module.ConfigureMap
{
    public partial class FrmMapPropertiesDialog : Window
    {
        #region Public Property

        public bool Isdirty {
            get { return _Isdirty; }
            set { _Isdirty = value; }
        }
                           
        #endregion 
    
        #region Private Members
                
        /// <summary>
        /// The constructor sets this to false; after that the text and numeric change handlers set
        /// it to true.
        /// </summary>
        bool _Isdirty;
		int m_MapID;		
        string m_MapName;
        string m_MapDescription;

        /// <summary>
        /// These start at the same 608 by 542 defaults that the constructor also writes into the
        /// controls.
        /// </summary>
        double m_MapWidth=608;
        double m_MapHeight = 542;
        
        #endregion 

        #region Constructor
        public FrmMapPropertiesDialog()
        {
            InitializeComponent();
            setLanguage();
            _Isdirty = false;
            // The setters write into the numeric controls as well as the fields, so they can only
            // run after InitializeComponent has created those controls.
            MapHeight = 542;
            MapWidth = 608;


            this.txtMapName.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.TextChanged);
            this.txtMapDescription.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.TextChanged);
            this.nudMapWidth.ValueChange += new System.EventHandler(this.ValueChange);
            this.nudMapHeight.ValueChange += new System.EventHandler(this.ValueChange);

            this.btnOk.Click += new RoutedEventHandler(btnOk_Click);
            this.btnCancel.Click += new RoutedEventHandler(btnCancel_Click);
             
            this.Closing += new CancelEventHandler(FrmMapPropertiesDialog_Closing);
            
            nudMapWidth.Value = 608;
            nudMapHeight.Value = 542;
        }

        /// <summary>
        /// Field security is applied only when isEditMode is false, under the "New Map" screen key;
        /// in edit mode the controls are left untouched by it.
        /// </summary>
        public FrmMapPropertiesDialog(bool isEditMode) : this()
        {
            if (!isEditMode)
                ApplyFieldSecurity();
        }

        /// <summary>
        /// Registers each input, button and size label under a key name, then applies the rules in
        /// one ApplySecurity call. The width and height labels share the keys of their numeric
        /// controls.
        /// </summary>
        private void ApplyFieldSecurity()
        {
            FieldSecurity fieldSecurity = new FieldSecurity();
            fieldSecurity.ScreenKey = SecurityScreenName;
            fieldSecurity.SetSecurityKey(txtMapName, "Map Name");
            fieldSecurity.SetSecurityKey(txtMapDescription, "Map Description");
            fieldSecurity.SetSecurityKey(btnOk, "OK");
            fieldSecurity.SetSecurityKey(btnCancel, "Cancel");
            fieldSecurity.SetSecurityKey(nudMapWidth, "Map Width");
            fieldSecurity.SetSecurityKey(lblMapWidth, "Map Width");
            fieldSecurity.SetSecurityKey(nudMapHeight, "Map Height");
            fieldSecurity.SetSecurityKey(lblMapHeight, "Map Height");
            fieldSecurity.ApplySecurity();
        }

        private string SecurityScreenName
        {
            get  {  return "New Map"; }
        }    
        
        private void setLanguage()
        {
            this.Title = LanguageLoader.GetText("Mapping_MapProperties");
            btnOk.Content = LanguageLoader.GetText("String_Ok");
            btnCancel.Content = LanguageLoader.GetText("String_Toolbar_Cancel");
            lblMapName.Content = LanguageLoader.GetText("Mapping_MapName");
            lblMapDescription.Content = LanguageLoader.GetText("String_MapDescription");
            lblMapWidth.Content = LanguageLoader.GetText("Mapping_MapWidth");
            lblMapHeight.Content = LanguageLoader.GetText("Mapping_MapHeight");
            lblMapSize.Content = LanguageLoader.GetText("Mapping_MapSizeMessege");
        }
        private void ValueChange(object sender, System.EventArgs e)
        {
            Isdirty = true;
        }

        private void TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            Isdirty = true;
        }

        private void FrmMapPropertiesDialog_Closing(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Runs on every activation, not just the first, so focus returns to the name box whenever
        /// the window comes back to the front.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            txtMapName.Focus();
        }
       
        /// <summary>
        /// The chained constructor has already set 608 by 542; these setters then replace both the
        /// fields and the controls with the given size.
        /// </summary>
        public FrmMapPropertiesDialog(int mapWidth , int mapHeight) : this()
        {
            MapHeight = mapHeight;
            MapWidth = mapWidth;
        }
        #endregion 

        #region Public Method
        /// <summary>
        /// Enables or disables both size controls together; the stored width and height are not
        /// changed.
        /// </summary>
        public void EnableSize(bool enable)
        {
            nudMapWidth.IsEnabled = enable;
            nudMapHeight.IsEnabled = enable;
        }

		public int MapID
		{
			get { return m_MapID; }
			set { m_MapID = value; }
		}

        public string MapName
        {
            get { return m_MapName; }
            set
            {
                string oldMapName = m_MapName;
                m_MapName = value;
                // Writing the box keeps it in step with the field. A differing value raises
                // TextChanged, which sets Isdirty.
                txtMapName.Text = value;
                // MapName is the only property in this dialog that raises PropertyChanged.
                NotifyPropertyChanged("MapName", oldMapName, value);
            }
        }

        public string MapDescription
        {
            get { return m_MapDescription; }
            set
            {
                m_MapDescription = value;
                txtMapDescription.Text = value;
            }
        }

        public double MapWidth
        {
            get { return m_MapWidth; }
            set
            {
                m_MapWidth = value;
                // The field keeps the full value even when the control is capped. For example,
                // with a maximum of 1000, a width of 1200 is stored as 1200 but shown as 1000.
                nudMapWidth.Value = value > nudMapWidth.MaximumValue ? nudMapWidth.MaximumValue : value;
            }
        }

        public double MapHeight
        {
            get { return m_MapHeight; }
            set
            {
                m_MapHeight = value;
                nudMapHeight.Value = value > nudMapHeight.MaximumValue ? nudMapHeight.MaximumValue : value;
            }
        }

        #endregion 

        #region Event Handlers
        void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Hide();
        }

        /// <summary>
        /// If validation fails, the dialog stays open and nothing is copied back.
        /// </summary>
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            bool IsMapPropertyValid = MapUtility.ValidateMapProperties(this.txtMapName.Text, this.txtMapDescription.Text, m_MapID);
            if (IsMapPropertyValid)
            {
                // Convert.ToInt32 rounds to the nearest whole number, with ties going to the even
                // number, so 542.5 becomes 542 and 543.5 becomes 544.
                MapHeight = Convert.ToInt32(nudMapHeight.Value);
                MapWidth = Convert.ToInt32(nudMapWidth.Value);

                MapDescription = txtMapDescription.Text.Trim();
                // Name and description are trimmed before they are stored. Setting MapName raises
                // PropertyChanged with the name that was held before OK.
                MapName = txtMapName.Text.Trim();
                this.DialogResult = true;
                this.Hide();
            }
        }
	    private void Window_Help_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        { 
            // Opens this dialog's own topic page in the help file named by LoadSystem, with no
            // owner control.
            System.Windows.Forms.Help.ShowHelp(null, LoadSystem.HelpFileName(), @"html\FrmMapPropertiesDialog.htm");
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event System.EventHandler<PropertyNotificationEventArgs> PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void NotifyPropertyChanged(string info, object oldValue, object newValue)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyNotificationEventArgs(info, oldValue, newValue));
            } 
        }
        #endregion
    }


    /// <summary>
    /// Adds the old and new values to the property name carried by PropertyChangedEventArgs; the
    /// one-argument constructor leaves both values null.
    /// </summary>
    public class PropertyNotificationEventArgs: PropertyChangedEventArgs
    {
        private object newValue;
        private object oldValue;

        public PropertyNotificationEventArgs(string propertyName) : this(propertyName, null, null)
        {
        }

        public PropertyNotificationEventArgs(string propertyName, object oldValue, object newValue) : base(propertyName)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        public object NewValue
        {
            get
            {
                return this.newValue;
            }
        }

        public object OldValue
        {
            get
            {
                return this.oldValue;
            }
        }
    }
}
