/*
 * Localizes the window's captions and binds the grid to a collection of two APBItem rows built
 * from fixed constructor arguments.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using VelriRex.Mapping.Facade;
using Infragistics.Windows.DataPresenter.Events;
using VelriRex.Languages;

namespace VelriRex.Mapping.Module.ConfigureMap
{
    public partial class frmConfigApbReaders : Window
    {
        public frmConfigApbReaders()
        {
            InitializeComponent();
            setLanguage();
            APBCollection apblist = new APBCollection();
            apblist.Add(new APBItem(1, 1, 4, 5));
            apblist.Add(new APBItem(2, 1, 4, 5));
            this.grdType.DataSource = apblist;

        }
        private void setLanguage()
        {
            this.Title = LanguageLoader.GetText("Mapping_ConfigureAPBReaders");
            btnok.Content = LanguageLoader.GetText("String_Ok");
            btncancel.Content = LanguageLoader.GetText("String_Toolbar_Cancel");
            // Columns are looked up by field name in the first field layout. The entry column's
            // label comes from the window's own Resources, not from LanguageLoader.
            this.grdType.FieldLayouts[0].Fields["ReaderNo"].Label = LanguageLoader.GetText("String_Reader");
            this.grdType.FieldLayouts[0].Fields["ApbEntry"].Label = this.Resources["String_APBEntryToArea"];
            this.grdType.FieldLayouts[0].Fields["ApbExit"].Label = LanguageLoader.GetText("ReaderView_APBExitArea");
        }
    }
}
