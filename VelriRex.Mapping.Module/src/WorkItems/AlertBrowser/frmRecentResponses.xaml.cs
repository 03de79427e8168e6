/*
 * Lists recent alert responses for one category, facility, badge and panel in a grid, and shows
 * the Actions text of the chosen response in a separate box. The filling constructor chains to the
 * parameterless one for localization and the Close button. It then asks EventResponseFacade for a
 * DataSet and binds the default view of its first table. The selection handler is attached only
 * after binding, so selecting the first record fires it and the box is already filled when the
 * window opens.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using System.Data;
using VelriRex.Mapping.Facade;
using VelriRex.Mapping.Components;
using Infragistics.Windows.DataPresenter.Events;
using VelriRex.Languages;
using ClientBL = VelriRex.BL.ClientDataHandler;

namespace VelriRex.Mapping.Module.WorkItems.AlertBrowser
{
    public partial class frmRecentResponses : Window
    {
        public frmRecentResponses()
        {
            InitializeComponent();
            this.setLanguage();
            btnClose.Click += new RoutedEventHandler(this.btnClose_Click);
        }

        /// <summary>
        /// Relabels grid fields by their bound column names, so FieldLayouts[0] must already define
        /// Class, Description, EDate, Name, AckTStamp and Actions.
        /// </summary>
        public void setLanguage()
        {
            grdResponses.FieldLayouts[0].Fields["Class"].Label = LanguageLoader.GetText("String_Type");
            grdResponses.FieldLayouts[0].Fields["Description"].Label = LanguageLoader.GetText("String_Description");
            grdResponses.FieldLayouts[0].Fields["EDate"].Label = LanguageLoader.GetText("String_Date");
            grdResponses.FieldLayouts[0].Fields["Name"].Label = LanguageLoader.GetText("String_Location");
            grdResponses.FieldLayouts[0].Fields["AckTStamp"].Label = LanguageLoader.GetText("String_AcknowledgedAt");
            grdResponses.FieldLayouts[0].Fields["Actions"].Label = LanguageLoader.GetText("EventsGrid_Actions");
            btnClose.Content = LanguageLoader.GetText("String_Close");
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public frmRecentResponses(int pCat, int pFacNo, long pBadge, int pPnlNo) : this() 
        {
            DataSet ds = new DataSet();
            using (EventResponseFacade fcd = new EventResponseFacade())
            {
                // When no operator is signed in, Guid.Empty is sent as the operator id. A result
                // with no tables leaves the grid unbound and the selection handler unattached.
                fcd.GetRecentResponses(ds, pCat, pFacNo, pBadge, pPnlNo
                    , ClientBL.ClientData.CurrentOperator == null ? Guid.Empty : ClientBL.ClientData.CurrentOperator.OperatorId);
                if (ds != null && ds.Tables.Count > 0)
                {
                    grdResponses.DataSource = ds.Tables[0].DefaultView;
                    this.grdResponses.SelectedItemsChanged += new EventHandler<SelectedItemsChangedEventArgs>(grdResponses_SelectedItemsChanged);
                    if (grdResponses.Records.Count > 0)
                    {
                        grdResponses.Records[0].IsSelected = true;
                        grdResponses.Records[0].IsActive = true;
                    }
                }
            }
        }
        
        private void grdResponses_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            if (grdResponses.ActiveRecord != null)
            {
                // Takes the row at the active record's index from the bound DataView and shows its
                // Actions column; with no active record the box is cleared.
                txtAction.Text = (grdResponses.DataSource as DataView)[grdResponses.ActiveRecord.Index]["Actions"].ToString();
            }
            else
                txtAction.Text =  string.Empty ;
        }

    }
}
