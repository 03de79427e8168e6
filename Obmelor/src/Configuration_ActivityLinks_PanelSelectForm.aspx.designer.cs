public partial class Configuration_ActivityLinks_PanelSelectForm
{
    protected global::Configuration_UserControl_BaseItemDisplayGrid pnlSelectGrid;
}
