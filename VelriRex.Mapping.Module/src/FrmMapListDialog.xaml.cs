/*
 * Lets the user pick one map from the MapFacade list and returns that map's MapID, MapUID and
 * MapName through properties once the dialog closes with DialogResult true. The constructor loads
 * the list once and binds a DataView sorted by MapName to the combo box. The choices are therefore
 * fixed for the dialog's lifetime, and the full data set stays readable through MapDataSet.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;

using System.Data;

using VelriRex.Languages;
using VelriRex.Mapping.Facade;
using VelriRex.KnownObjects;

namespace VelriRex.Mapping.Module
{
    public partial class FrmMapListDialog : Window
    {
        private DataSet m_MapDataset;
        public DataSet MapDataSet
        {
            get { return m_MapDataset; }
        }

        public FrmMapListDialog()
        {
            InitializeComponent();

            setLanguage();

            this.Activated += new EventHandler(FrmMapListDialog_Activated);
           
            MapFacade resFacade = new MapFacade();
            this.m_MapDataset = resFacade.GetMapList();

            // Requires a table named MapList with MapName, MapUID and MapID columns. The combo box
            // shows MapName, and its SelectedValue is the row's MapUID.
            DataView dataView = new DataView(this.m_MapDataset.Tables["MapList"]);
            dataView.Sort = "MapName";
            this.cmbMap.ItemsSource = dataView;
            this.cmbMap.DisplayMemberPath = "MapName";
            this.cmbMap.SelectedValuePath = "MapUID";
           
        }

        void FrmMapListDialog_Activated(object sender, EventArgs e)
        {
            cmbMap.Focus();
        }

        protected void btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        protected void btnOk_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Without a selected row, the dialog stays open and nothing is stored.
            if (cmbMap.Text == null || cmbMap.SelectedItem == null)
            {
                System.Windows.MessageBox.Show(LanguageLoader.GetText("Mapping_MapSelect"), LanguageLoader.GetText("Mapping_MapList"), MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return;
            }

            // The cast needs MapID to be stored as a boxed int. MapUID is rebuilt from the text
            // form of SelectedValue, so that text must be in Guid format.
            this.MapID = (int)((DataRowView)cmbMap.SelectedItem)["MapID"];
            this.MapUID = new Guid(cmbMap.SelectedValue.ToString());
            this.MapName = cmbMap.Text;
            // Setting DialogResult ends ShowDialog and closes the window, so the dialog must have
            // been shown modally. The stored properties stay readable afterwards.
            this.DialogResult = true;

            this.Hide();
        }

        private void setLanguage()
        {
            this.Title = LanguageLoader.GetText("Mapping_MapList");
            this.grpSelectMap.Text = LanguageLoader.GetText("Mapping_SelectMap");
            this.lblName.Text = LanguageLoader.GetText("Mapping_MapName");
            this.btnOk.Content = LanguageLoader.GetText("String_Ok");
            this.btnCancel.Content = LanguageLoader.GetText("String_Toolbar_Cancel");
        }

        #region getter,setter

        private string _MapName;
        public string MapName
        {
            get { return _MapName; }
            set { _MapName = value; }
        }
        private Guid _MapUID;
        public Guid MapUID
        {
            get { return _MapUID; }
            set { _MapUID = value; }
        }

        private int _MapID;
        public int MapID
        {
            get { return _MapID; }
            set { _MapID = value; }
        }
        #endregion

        /// <summary>
        /// Opens the FrmMapListDialog page inside the compiled help file whose path
        /// LoadSystem.HelpFileName builds.
        /// </summary>
        private void Window_Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(null, LoadSystem.HelpFileName(), "html\\FrmMapListDialog.htm");
        }
    }
}
