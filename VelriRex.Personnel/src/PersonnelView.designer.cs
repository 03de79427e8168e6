namespace VelriRex.Personnel
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinDock;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinStatusBar;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinToolbars;
    using VelriRex.Languages;
    using VelriRex.Messaging.Common;
    using MsgCommon = VelriRex.Messaging.Common;
    using VelriRex.Messaging;
    using VelriRex.Plugin.Common;
    using VelriRex.Plugin.ControlLibrary;
    using VelriRex.Plugin.Interface;
    using VelriRex.KnownObjects;
    using VelriRex.Paging;
    using CardAccess.Settings;
    using ModemObject = VelriRex.KnownObjects;
    using ModemLocalData = VelriRex.KnownObjects;
    using System.Runtime.Remoting;

    public partial class PersonnelView : PluginGridNoNameTabBase
    {
        #region Delegates.
        public delegate void OwnerEnableGridType(bool enabled);
		public delegate void OwnerSetButtonStateType(bool pEdit, bool badgeFocused, bool insertMode);
		public delegate void OwnerClearDataSetGridType();
		public delegate bool OwnerRefreshGridType();
		public delegate bool GotPersonType();
		public delegate void OwnerFocusGridType();
		public delegate void UpdateCurrentPagedListItemType(Hashtable pLookupHash, VelriRex.KnownObjects.ColumnCollection pColumns, DataSet pData);
		public delegate void SetupDataGridType(PagedItemResultDataSet pagedItemResultList, string guidStr, string[] filterAct = null);
		public delegate void SetupDataSetGridType(DataSet ds, string guidStr);
		#endregion
		#region Enum.
		private enum SetCustomGridType { datasource, enabled, update , isfocused };
		private enum EditModeType{None,Person,Badge,Both,DataSource,GotPerson};
		#endregion
		
	}
}
