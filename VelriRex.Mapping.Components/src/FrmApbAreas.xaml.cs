/*
 * A dialog that either picks an existing anti-passback area or, after New, creates one from a
 * typed name. The constructors translate the texts and then bind the editable combo box to the
 * area table through its DisplayMember and ValueMember columns. btnAdd_Click has two branches. A
 * typed name is checked against the area table and then created by MapFacade.AddAPBArea, which
 * returns the new number by ref. A picked area is checked against the table of areas already
 * assigned. On success DialogResult is set to true, the window is hidden, and the caller reads
 * AreaNo and ApbName.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using VelriRex.Languages;
using VelriRex.Mapping.Facade;


namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// Interaction logic for frmAPBAreas.xaml
    /// </summary>
    public partial class FrmApbAreas : Window
    {
        /// <summary>
        /// The object name whose privilege and plugin registration btnNew_Click checks before it
        /// allows typing a new area.
        /// </summary>
        private static string APB_OBJECT_NAME = "APBAreas";
        DataTable m_ApbAreas;
        DataTable m_SelectedApb;
        int m_SelectedAreaNo;
        string m_ApbName;
        bool _bIsAdded;
        
        public int AreaNo
        {
            get { return m_SelectedAreaNo; }
            set { m_SelectedAreaNo = value; }
        }

        public string ApbName
        {
            get { return m_ApbName; }
            set { m_ApbName = value; }
        }

        public bool IsAdded
        {
            get { return _bIsAdded; }
            set { _bIsAdded = value; }
        }

        public FrmApbAreas()
        {
            InitializeComponent();
            setLanguage();
        }

        /// <summary>
        /// The default constructor runs first, so the texts are translated before the combo is
        /// bound.
        /// </summary>
        public FrmApbAreas(DataTable apbAreas)
            : this()
        {
            m_ApbAreas = apbAreas;
            InitializeData();
        }

        /// <summary>
        /// Only this overload sets m_SelectedApb, the table that the pick branch of btnAdd_Click
        /// filters by ApbAreasID.
        /// </summary>
        public FrmApbAreas(DataTable apbAreas, DataTable selectedApbAreas)
            : this(apbAreas)
        {
            m_SelectedApb = selectedApbAreas;
        }

        private void InitializeData()
        {
            if (m_ApbAreas != null)
            {
                cboApbAreas.ItemsSource = m_ApbAreas.DefaultView;
                // Being editable makes cboApbAreas.Text the shown text of the selection, which
                // becomes ApbName in the pick branch.
                cboApbAreas.IsEditable = true;
                cboApbAreas.DisplayMemberPath = "DisplayMember";
                cboApbAreas.SelectedValuePath = "ValueMember";
            }
        }

        private void setLanguage()
        {
            this.Title = LanguageLoader.GetText("String_APB_Areas");
            grpAPBArea.Text = LanguageLoader.GetText("Mapping_APBAreaSelect");
            lblApbArea.Content = LanguageLoader.GetText("String_Description");
            btnNew.Content = LanguageLoader.GetText("String_Toolbar_New");
            btnAdd.Content = LanguageLoader.GetText("String_Add");
            btnCancel.Content = LanguageLoader.GetText("String_Toolbar_Cancel");
        }

        protected void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // A typed name takes priority: any non-blank text creates a new area even if a combo
            // item is selected. Text that is only spaces trims to empty and falls through to the
            // pick branch.
            if (!string.IsNullOrEmpty(txtApbArea.Text.Trim()))
            {

                // The dialog goes back to pick mode before the checks, and each failure path calls
                // ResetDialog(true) to restore entry mode for another try.
                this.ResetDialog(false);
                MapFacade mapFacade = new MapFacade();
                
                ApbName = txtApbArea.Text.Trim();
                // Single quotes are doubled to escape them in the DataTable filter, so North'Wing
                // becomes 'North''Wing'. The match ignores case unless the table's CaseSensitive
                // is set.
                DataRow[] dr = m_ApbAreas.Select("DisplayMember = '" + ApbName.Replace("'", "''") + "'");
                if (dr.Length != 0)
                {
                    MessageBox.Show(LanguageLoader.GetText("APBAreaView_APBAreaExistMessage"), LanguageLoader.GetText("Mapping_DuplicateArea"), MessageBoxButton.OK, MessageBoxImage.Information);
                    ResetDialog(true);
                    txtApbArea.Focus();
                    return;
                }

                string errMsg = string.Empty;
                // AddAPBArea gets the area table and reports back by ref: m_SelectedAreaNo (read
                // through AreaNo) gets the new number, and any non-empty errMsg counts as failure.
                mapFacade.AddAPBArea(ApbName, m_ApbAreas, ref m_SelectedAreaNo, ref errMsg);
                if (!string.IsNullOrEmpty(errMsg))
                {
                    MessageBox.Show(errMsg, LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, MessageBoxImage.Information);
                    ResetDialog(true);
                    txtApbArea.Focus();
                    return;
                }
                this.DialogResult = true;
                this.Hide();
            }
            else if (cboApbAreas.SelectedItem != null)
            {
                // The selected ValueMember is converted to a 16-bit number and compared with the
                // ApbAreasID column of the assigned areas.
                Int16 intAreaNo = Convert.ToInt16(cboApbAreas.SelectedValue);
                #region Reject an area already assigned
                // Example: picking area 4 when a row already has ApbAreasID 4 shows the duplicate
                // message and keeps the dialog open in pick mode.
                DataRow[] res = m_SelectedApb.Select("ApbAreasID=" + intAreaNo);
                if (res.Length != 0)
                {
                    MessageBox.Show(LanguageLoader.GetText("APBAreaView_APBAreaExistMessage"), LanguageLoader.GetText("Mapping_DuplicateArea"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                else
                {
                    ResetDialog(false);
                    AreaNo = intAreaNo;
                    ApbName = cboApbAreas.Text.ToString();
                    this.DialogResult = true;
                    this.Hide();
                }
                #endregion

            }
            else
            {
                // Reached when there is neither a typed name nor a combo selection.
                MessageBox.Show(LanguageLoader.GetText("Mapping_APBSelectMsg"), LanguageLoader.GetText("ScheduledChangeView_NoDeviceSelected"),
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Cancel returns to pick mode and hides the window without setting DialogResult.
        /// </summary>
        protected void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.ResetDialog(false);
            this.IsAdded = false;
            this.Hide();
        }

        /// <summary>
        /// pNew true shows the text box and its label and collapses the combo; false does the
        /// reverse. The label always follows the text box.
        /// </summary>
        private void ResetDialog(bool pNew)
        {
            this.cboApbAreas.Visibility = pNew ? Visibility.Collapsed : Visibility.Visible;
            this.txtApbArea.Visibility = pNew ? Visibility.Visible : Visibility.Collapsed;
            this.lblApbArea.Visibility = this.txtApbArea.Visibility;
        }

        protected void btnNew_Click(object sender, RoutedEventArgs e)
        {
            string errMsg = string.Empty;
            // Entry mode needs both the privilege and the registered plugin. errMsg is passed by
            // value, so this method's copy stays empty whatever HasPrivilege does.
            if (OperatorFacade.HasPrivilege(APB_OBJECT_NAME, errMsg) && OperatorFacade.IsPluginRegistered(APB_OBJECT_NAME))
            {
                this.ResetDialog(true);
                txtApbArea.Focus();
            }
            else
                MessageBox.Show(LanguageLoader.GetText("Mapping_errorAPBPriv"), LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, MessageBoxImage.Information);

        }
    }
}
