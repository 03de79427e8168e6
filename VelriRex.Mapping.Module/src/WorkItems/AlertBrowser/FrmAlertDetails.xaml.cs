/*
 * Shows one alert's priority, date, class, description and location in a read-only window. The
 * values are copied from either a grid record or a data row when the window is built. Both filling
 * constructors first localize the static captions and wire the Close button, then copy five
 * columns into the value labels. The row must therefore carry Priority, EDate, Class, Description
 * and Name.
 */
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using System.Data;

namespace VelriRex.Mapping.Module.WorkItems.AlertBrowser
{
    /// <summary>
    /// Interaction logic for FrmAlertDetails.xaml
    /// </summary>
    public partial class FrmAlertDetails : Window
    {
        /// <summary>
        /// Reads each value through the grid record's Cells collection, so each of the five cells
        /// must hold a non-null Value, because ToString is called on it directly.
        /// </summary>
        public FrmAlertDetails(DataRecord row)
        {
            InitializeComponent();
            this.setLanguage();
            this.btnClose.Click += new RoutedEventHandler(btnClose_Click);
            this.lblPriority2.Text = row.Cells["Priority"].Value.ToString();
            this.lblDate2.Text = row.Cells["EDate"].Value.ToString();
            this.lblClass2.Text = row.Cells["Class"].Value.ToString();
            this.lblDescription2.Text = row.Cells["Description"].Value.ToString();
            this.lblLocation2.Text = row.Cells["Name"].Value.ToString();
        }

        /// <summary>
        /// Fills the same labels as the record overload but indexes the DataRow directly. A DBNull
        /// field becomes an empty string through ToString, while a column name the row lacks
        /// throws.
        /// </summary>
        public FrmAlertDetails(DataRow row)
        {
            InitializeComponent();
            this.setLanguage();
            this.btnClose.Click += new RoutedEventHandler(btnClose_Click);
            this.lblPriority2.Text = row["Priority"].ToString();
            this.lblDate2.Text = row["EDate"].ToString();
            this.lblClass2.Text = row["Class"].ToString();
            this.lblDescription2.Text = row["Description"].ToString();
            this.lblLocation2.Text = row["Name"].ToString();
        }

        public FrmAlertDetails()
        {
        }

        /// <summary>
        /// Takes every caption from LanguageLoader by key; the field captions get their trailing
        /// colon appended here rather than from the translated text.
        /// </summary>
        public void setLanguage()
        {
            this.Title = VelriRex.Languages.LanguageLoader.GetText("Report_AlertResponse");
            this.grbAlert.Header = VelriRex.Languages.LanguageLoader.GetText("String_Alert");
            this.lblPriority.Text = VelriRex.Languages.LanguageLoader.GetText("String_Priority") + ":";
            this.lblDate.Text = VelriRex.Languages.LanguageLoader.GetText("String_Date") + ":";
            this.lblDescription.Text = VelriRex.Languages.LanguageLoader.GetText("String_Description") + ":";
            this.lblLocation.Text = VelriRex.Languages.LanguageLoader.GetText("String_Location") + ":";
            this.lblClass.Text = VelriRex.Languages.LanguageLoader.GetText("String_Class") + ":";
            this.btnClose.Content = VelriRex.Languages.LanguageLoader.GetText("String_Close");
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
