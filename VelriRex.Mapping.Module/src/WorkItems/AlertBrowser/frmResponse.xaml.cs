/*
 * A WPF dialog that shows one alert and collects an operator's typed response to it. The
 * DataRecord constructor or ResponseAlert fills the display and stores five key values; four of
 * those keys go to frmRecentResponses when the recent-responses button is clicked. Accept closes
 * the dialog with DialogResult true only when the text is long enough, and the caller then reads
 * UserResponseMessage. Cancel closes it with false.
 */
using System;
using System.Data;
using System.Windows;
using Infragistics.Windows.DataPresenter;
using VelriRex.Mapping.Facade;

namespace VelriRex.Mapping.Module.WorkItems.AlertBrowser
{
    public partial class frmResponse : Window
    {
        #region variables

        /// <summary>
        /// Minimum response length, checked against the untrimmed text, so "  abc   " (8
        /// characters) is accepted.
        /// </summary>
        private int _Min_ResponseMessage_Length = 8;

        #endregion variables

        #region constructors

        public frmResponse()
        {
            // The controls must exist before setLanguage writes to them.
            InitializeComponent();
            // Captions are set before any data, because ResponseAlert appends its values to these
            // caption texts.
            setLanguage();
            btnAccept.Click += btnAccept_Click;
            btnCancel.Click += btnCancel_Click;
            btnRecentResponses.Click += btnRecentResponses_Click;
        }

        /// <summary>
        /// Fills the dialog from an alert grid record.
        /// </summary>
        /// <param name="row"></param>
        public frmResponse(DataRecord row)
            : this()
        {
            // Values go into the separate "2" labels, so the localized captions stay as set.
            lblPriority2.Content = row.Cells["Priority"].Value;
            // A null cell value throws NullReferenceException here, while DBNull becomes an empty
            // string.
            lblDate2.Content = row.Cells["EDate"].Value.ToString();
            lblClass2.Content = row.Cells["Class"].Value;
            lblDescription2.Content = row.Cells["Description"].Value;
            lblLocation2.Content = row.Cells["Name"].Value;
            lblTimeStamp2.Content = row.Cells["AckTStamp"].Value.ToString();
            // A Pending value of true shows "Pending", and false shows "Acknowledged".
            lblAcknowledgeStatus2.Content = Convert.ToBoolean(row.Cells["Pending"].Value) ? "Pending" : "Acknowledged";
            seqNo = row.Cells["Seqno"].Value.ToString();

            // The numeric keys are converted directly from the cell objects, so a DBNull cell
            // throws InvalidCastException.
            cat = Convert.ToInt32(row.Cells["Cat"].Value);
            facNo = Convert.ToInt32(row.Cells["Facno"].Value);
            badge = Convert.ToInt64(row.Cells["Badge"].Value);
            pnlNo = Convert.ToInt32(row.Cells["PnlNo"].Value);
        }

        #endregion Constructors

        #region methods

        private void setLanguage()
        {
            Title = VelriRex.Languages.LanguageLoader.GetText("Mapping_EventResponse");
            grbAlert.Header = VelriRex.Languages.LanguageLoader.GetText("String_Alert");
            lblPriority.Content = (VelriRex.Languages.LanguageLoader.GetText("String_Priority") + ": ");
            lblDate.Content = (VelriRex.Languages.LanguageLoader.GetText("ShowEventsView_EventDate") + ": ");
            lblDescription.Content = VelriRex.Languages.LanguageLoader.GetText("String_Description");
            lblLocation.Content = VelriRex.Languages.LanguageLoader.GetText("String_Location") + ": ";
            lblClass.Content = VelriRex.Languages.LanguageLoader.GetText("String_Class") + ": ";

            grbArchiveHistory.Header = VelriRex.Languages.LanguageLoader.GetText("Mapping_ArchiveHistory");
            lblAcknowledgeStatus.Content = (VelriRex.Languages.LanguageLoader.GetText("String_AcknowledgeStatus") + ": ");
            lblTimeStamp.Content = (VelriRex.Languages.LanguageLoader.GetText("Mapping_TimeStamp") + ": ");
            lblOperator.Content = (VelriRex.Languages.LanguageLoader.GetText("String_Operator") + ": ");
            btnRecentResponses.Content = VelriRex.Languages.LanguageLoader.GetText("Mapping_RecentResponses");
            lblResponseMsg.Content = (VelriRex.Languages.LanguageLoader.GetText("Mapping_ResponseMessage") + ": ");

            btnAccept.Content = VelriRex.Languages.LanguageLoader.GetText("String_Accept");
            btnCancel.Content = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Cancel");
        }

        /// <summary>
        /// Appends the alert's values to the captions and keeps its keys.
        /// </summary>
        /// <param name="row"></param>
        public void ResponseAlert(DataRow row)
        {
            // This appends to the current caption text, so a second call adds the values again;
            // "Priority: 3" becomes "Priority: 33".
            lblPriority.Content = lblPriority.Content.ToString() + row["Priority"].ToString();
            lblDate.Content = lblDate.Content.ToString() + row["EDate"].ToString();
            lblClass.Content = lblClass.Content.ToString() + row["Class"].ToString();
            lblDescription.Content = lblDescription.Content.ToString() + row["Description"].ToString();
            lblLocation.Content = lblLocation.Content.ToString() + row["Name"].ToString();
            lblOperator.Content = lblOperator.Content.ToString() + row["AckOpr"].ToString();
            lblTimeStamp.Content = lblTimeStamp.Content.ToString() + row["AckTStamp"].ToString();
            // The keys are parsed from strings, so a DBNull column gives "" and Convert.ToInt32
            // throws FormatException.
            seqNo = row["SeqNo"].ToString();
            cat = Convert.ToInt32(row["Cat"].ToString());
            facNo = Convert.ToInt32(row["FacNo"].ToString());
            badge = Convert.ToInt64(row["Badge"].ToString());
            pnlNo = Convert.ToInt32(row["PnlNo"].ToString());
        }

        #endregion methods

        #region private variables

        private string seqNo;
        private int cat;
        private int facNo;
        private long badge;
        private int pnlNo;

        #endregion Private Variables

        #region event handling

        private void btnRecentResponses_Click(object sender, RoutedEventArgs e)
        {
            // The four numeric keys are passed, but seqNo is not.
            var Frm = new frmRecentResponses(cat, facNo, badge, pnlNo);
            // The child dialog is owned by the main window rather than this dialog, and ShowDialog
            // blocks until it closes.
            Frm.Owner = System.Windows.Application.Current.MainWindow;
            Frm.ShowDialog();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult works only when this window was opened with ShowDialog;
            // otherwise WPF throws InvalidOperationException.
            DialogResult = false;
            Close();
        }

        private void ResponseMessage()
        {
            using (new EventResponseFacade())
            {
            }
        }

        private void btnAccept_Click(object sender, RoutedEventArgs e)
        {
            // Whitespace-only text or text shorter than the minimum shows the localized limit
            // message and leaves the dialog open; for example, "ok" (2 characters) is rejected.
            if (txtResponseMessage.Text.Trim() == "" || txtResponseMessage.Text.Length < _Min_ResponseMessage_Length)
            {
                MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("Mapping_ResponseLimit"), VelriRex.Languages.LanguageLoader.GetText("Mapping_EventResponse"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if (txtResponseMessage.Text.Length >= _Min_ResponseMessage_Length)
            {
                ResponseMessage();
                // Setting DialogResult true is what the caller's ShowDialog returns, which signals
                // that the response should be used.
                DialogResult = true;
                Close();
            }
            else
                MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("Mapping_ResponseLimit"), VelriRex.Languages.LanguageLoader.GetText("Mapping_EventResponse"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        public string UserResponseMessage
        {
            get
            {
                // Returns the raw, untrimmed text, and it can still be read after the window has
                // closed.
                return txtResponseMessage.Text;
            }
        }
        #endregion event handling
    }
}
