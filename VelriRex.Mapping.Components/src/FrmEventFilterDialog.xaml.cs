/*
 * Dialog that shows event classes as checkboxes in a CheckListBox and returns the checked
 * EventClassID values in SelectedEvent. The parameterless constructor creates the list and sets
 * localized texts; the overloads bind the event table with LangEventDescription shown and
 * EventClassID as value, and the device-type overload first narrows rows by EventClassCategoryID.
 * SetSelectedEvent can pre-check boxes from saved rows, and Apply collects the Tag of each checked
 * box before closing with a true result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// <para>This Dialog will prompt user to select Events if the the 
    /// Right Click action list is Active.</para>
    /// </summary>
    public partial class FrmEventFilterDialog : Window
    {
        DataTable _dtEventFilter;
        DataView _dvEvent;
        private CheckListBox checkedListBoxEventCategory;
        DeviceType _DeviceType;
        /// <summary>
        /// Starts empty; Apply appends to it, so values from an earlier Apply or from a list set by
        /// the caller remain.
        /// </summary>
        List<int> _SelectedEvent = new List<int>();

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FrmEventFilterDialog()
        {
            InitializeComponent();
            PushEventList();
            btnApply.Click += new RoutedEventHandler(btnApply_Click);
            btnCancel.Click += new RoutedEventHandler(btnCancel_Click);

            //Setup for windows title
            Title = LanguageLoader.GetText("String_Select_Event_Category");
            //Setup for labels
            lblCatDevice.Content = LanguageLoader.GetText("String_Select_Event_Category_Device");
            //Setup for buttons
            btnApply.Content = LanguageLoader.GetText("String_Apply");
            btnCancel.Content = LanguageLoader.GetText("String_Toolbar_Cancel");

        }

        /// <summary>
        /// Creates the list before any overload configures it; both overloads rely on it existing.
        /// </summary>
        private void PushEventList()
        {
            checkedListBoxEventCategory = new CheckListBox();
            ListContent.Content = checkedListBoxEventCategory;
        }

        /// <summary>
        /// Overload Constructor
        /// </summary>
        /// <param name="eventFilterTable"> DataTable return by Search in eventfilter table</param>
        public FrmEventFilterDialog(DataTable eventFilterTable)
            : this()
        {
            _dtEventFilter = eventFilterTable;
            InitializeData();
            // Clears any filter left on the table's shared DefaultView; the list itself was bound
            // to the whole table.
            _dvEvent.RowFilter = "";
        }
        /// <summary>
        /// Overload Constructor
        /// </summary>
        /// <param name="eventFilterTable"> DataTable return by Search in eventfilter table</param>
        /// <param name="deviceType">Selected Device type</param>
        public FrmEventFilterDialog(DataTable eventFilterTable, DeviceType deviceType)
            : this()
        {
            _DeviceType = deviceType;
            _dtEventFilter = eventFilterTable;
            _dvEvent = _dtEventFilter.DefaultView;
            // Called before the display member names the LangEventDescription column.
            LanguageLoader.TranslateTable(_dvEvent.Table, "", "LangEventDescription");

            checkedListBoxEventCategory.DisplayMember = "LangEventDescription";
            checkedListBoxEventCategory.ValueMember = "EventClassID";

            // Device types with no case keep the view's existing filter. Example: Door shows
            // categories 2 and 5.
            switch (deviceType)
            {
                case DeviceType.Panel:
                    _dvEvent.RowFilter = "EventClassCategoryID = 4";
                    break;
                case DeviceType.Door:
                    _dvEvent.RowFilter = " EventClassCategoryID = 2 OR EventClassCategoryID = 5";
                    break;
                case DeviceType.Relay:
                    _dvEvent.RowFilter = "EventClassCategoryID = 7";
                    break;
                case DeviceType.Input:
                    _dvEvent.RowFilter = "EventClassCategoryID = 6";
                    break;
                case DeviceType.Link:
                    _dvEvent.RowFilter = "EventClassCategoryID = 8";
                    break;
                case DeviceType.TelratixPanel:
                    _dvEvent.RowFilter = "EventClassCategoryID = 30";
                    break;
                case DeviceType.TelratixArea:
                    _dvEvent.RowFilter = "EventClassCategoryID = 31";
                    break;
                case DeviceType.TelratixZone:
                    _dvEvent.RowFilter = "EventClassCategoryID = 32";
                    break;
                case DeviceType.TelratixRelay:
                    _dvEvent.RowFilter = "EventClassCategoryID = 33";
                    break;
            }
            // ToTable copies only the rows passing the filter, so the list holds just that subset.
            checkedListBoxEventCategory.Source = _dvEvent.ToTable();

        }
        private void InitializeData()
        {
            _dvEvent = _dtEventFilter.DefaultView;
            LanguageLoader.TranslateTable(_dvEvent.Table, "", "LangEventDescription");

            checkedListBoxEventCategory.DisplayMember = "LangEventDescription";
            checkedListBoxEventCategory.ValueMember = "EventClassID";
            checkedListBoxEventCategory.Source = _dtEventFilter;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Method that stores selected events in a list
        /// </summary>
        public List<int> SelectedEvent
        {
            get
            {
                return _SelectedEvent;
            }
            set { _SelectedEvent = value; }
        }
        /// <summary>
        /// Action to be taken when users click the Apply button
        /// </summary>
        private void btnApply_Click(object sender, RoutedEventArgs e)
        {

            // Each item is taken as a CheckBox whose Tag holds the event value.
            foreach (var item in checkedListBoxEventCategory.Items)
            {
                if (((System.Windows.Controls.CheckBox)item).IsChecked.Value)
                {
                    SelectedEvent.Add(Convert.ToInt32(((System.Windows.Controls.CheckBox)item).Tag));
                }
            }
            DialogResult = true;
            Close();
        }
        /// <summary>
        /// Method for how the set events will be displayed
        /// </summary>
        public void SetSelectedEvent(DataTable dtSelectedEvent)
        {
            // Each saved EventCode is selected first, then the item at the resulting SelectedIndex
            // is checked.
            foreach (DataRow dr in dtSelectedEvent.Rows)
            {
                checkedListBoxEventCategory.SelectedValue = dr["EventCode"];
                checkedListBoxEventCategory.SetItemChecked(checkedListBoxEventCategory.SelectedIndex, true);
            }
        }
        /// <summary>
        /// Method for how the set events will be displayed based on the MapPoint UID
        /// </summary>
        public void SetSelectedEvent(DataTable dtSelectedEvent, Guid mapPointUID)
        {

            // The filter stays on the table's shared DefaultView after return.
            DataView dv = dtSelectedEvent.DefaultView;
            dv.RowFilter = "MapPointsUID ='" + mapPointUID + "'";

            // With no saved rows for this map point every box is checked; otherwise each box
            // starts unchecked and is checked only when its Tag equals a saved EventCode, e.g.
            // saved codes 12 and 15 check just those two boxes.
            foreach (var item in checkedListBoxEventCategory.Items)
            {
                ((System.Windows.Controls.CheckBox)item).IsChecked = (dv.Count == 0);

                foreach (DataRowView dr in dv)
                {
                    if (Convert.ToInt32(((System.Windows.Controls.CheckBox)item).Tag) == Convert.ToInt32(dr["EventCode"]))
                    {
                        ((System.Windows.Controls.CheckBox)item).IsChecked = true;
                        break;
                    }
                }
            }


        }
    }
}
