/*
 * Shows a grid of device icons with their descriptions. The constructor labels the columns with
 * localized text, and InitializeData loads the icon table through SystemFacade, binds it and sets
 * Loaded.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using VelriRex.Mapping.Facade;
using VelriRex.Mapping.Components;
using System.Data;
using VelriRex.Languages; 

namespace VelriRex.Mapping.Module
{
    /// <summary>
    /// Interaction logic for MapLegendView.xaml
    /// </summary>
    public partial class MapLegendView : UserControl
    {
        private bool loaded = false;
        /// <summary>
        /// InitializeData sets this to true once a table is bound. It is separate from WPF's own
        /// loaded state.
        /// </summary>
        public bool Loaded
        {
            get { return loaded; }
            set { loaded = value; }
        }
        public MapLegendView()
        {
            InitializeComponent();
            setLanguage();
        }
        public void InitializeData()
        {
            DataSet dataSource = new DataSet("DeviceIconDataSet");
            using (SystemFacade systemFac = new SystemFacade())
                systemFac.GetDeviceIcon(ref dataSource);
            
            // With no tables, the grid keeps its previous source and Loaded keeps its previous
            // value.
            if (dataSource == null || dataSource.Tables.Count < 1)
                return;
            this.XamDataGrid1.DataSource = dataSource.Tables[0].DefaultView;
            Loaded = true;
        }

        private void setLanguage()
        {
            // Needs the grid's first field layout, with DisplayIcon and EventName fields, to come
            // from the XAML, which is why this runs after InitializeComponent.
            this.XamDataGrid1.FieldLayouts[0].Fields["DisplayIcon"].Label = LanguageLoader.GetText("Mapping_DisplayIcon");
            this.XamDataGrid1.FieldLayouts[0].Fields["EventName"].Label = LanguageLoader.GetText("String_Description");
        }
    }
}
