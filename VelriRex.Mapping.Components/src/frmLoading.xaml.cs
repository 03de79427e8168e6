/*
 * A loading window showing a message and a progress bar; the text can be set at construction or
 * later through DisplayText, and the bar can run indeterminate.
 */
using System.Windows;
using System.Windows.Controls;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// Interaction logic for frmLoading.xaml
    /// </summary>
    public partial class frmLoading : Window
    {
        private string _DisplayText;
        public frmLoading()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Writes the text straight to the control without storing it, so DisplayText reads null
        /// until its setter runs.
        /// </summary>
        public frmLoading(string displayText, bool isContinious) : this()
        {
            txtDisplayText.Text = displayText;
            progressBar.IsIndeterminate = isContinious;
        }
        public string DisplayText
        {
            set
            {
                this._DisplayText = value;
                txtDisplayText.Text = this._DisplayText;
            }
            get { return _DisplayText; }
        }
        public ProgressBar ProgressBar
        {
            set { this.progressBar = value; }
            get { return this.progressBar; }
        }
    }
}
