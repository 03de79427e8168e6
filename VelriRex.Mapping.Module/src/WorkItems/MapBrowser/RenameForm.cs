/*
 * Modal dialog for renaming a map. The constructor fills the name box and keeps the map id. OK
 * checks the name through MapUtility before closing with DialogResult true, and Cancel closes with
 * false. The caller then reads Mapname and MapID.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VelriRex.Languages;
using System.Windows.Media.Animation;
using VelriRex.Mapping.Components;

namespace VelriRex.Mapping.Module.WorkItems.MapBrowser
{
    /// <summary>
    /// Interaction logic for RenameForm.xaml
    /// </summary>
    public partial class RenameForm : Window
    {
        private int _mapID;

        public int MapID
        {
            get { return _mapID; }
        }

        #region Constructor
        
        public RenameForm(string mapName, int mapID)
        {
            InitializeComponent();
            setLanguage();
            this.btnOk.Click += new RoutedEventHandler(btnOk_Click);
            this.btnCancel.Click += new RoutedEventHandler(btnCancel_Click);
            // This must come after setLanguage, which writes localized text into txtName. In the
            // other order, the box would show that text instead of the current map name.
            this.txtName.Text= mapName;
            this._mapID = mapID;
        }

        private void setLanguage()
        {
            btnOk.Content = LanguageLoader.GetText("String_Ok");
            btnCancel.Content = LanguageLoader.GetText("String_Toolbar_Cancel");
            txtName.Text = LanguageLoader.GetText("Mapping_MapName");
            lblMapName.Content = LanguageLoader.GetText("Mapping_NewMapName");
            Title = LanguageLoader.GetText("Mapping_RenameMap");
        }

        #endregion

        #region Event Handlers

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // If the check fails, the method returns without setting DialogResult, so the dialog
            // stays open. The untrimmed text is what gets checked, while Mapname returns the
            // trimmed text.
            if(!MapUtility.ValidateMapName(this.txtName.Text,_mapID, true))
                return;
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        #endregion

        #region public Methods

        public string Mapname
        {
            get
            {
                return this.txtName.Text.Trim();
            }
        }

        #endregion

        protected override void OnActivated(EventArgs e)
        {
            this.txtName.Focus();
            base.OnActivated(e);
        }

    }
}
