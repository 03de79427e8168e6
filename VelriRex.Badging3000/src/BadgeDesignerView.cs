/*
 * Declares the state of a Windows Forms badge designer window: an Infragistics toolbar manager
 * with four dock areas around a fill panel, a layout designer control, a status bar, and combo box
 * tools for size, font, line width, fields, partition groups and colors. Boolean flags for text
 * style and alignment and integer defaults for the combo tools all start at false or zero. A
 * DataSet holds a single template table, and Dispose releases the component container before the
 * base form cleans up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using AxEPIBUILDER;
using VelriRex.Languages;

namespace VelriRex.Badging3000
{
    public partial class BadgeDesignerView : Form
    {
        /// <summary>
        /// Container for components owned by the form, released only through Dispose when it is not
        /// null.
        /// </summary>
        private IContainer components;
        private UltraToolbarsManager tbBadgeDesigner;
        private Panel BadgeDesignerView_Fill_Panel;
        private UltraToolbarsDockArea _BadgeDesignerView_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _BadgeDesignerView_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _BadgeDesignerView_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _BadgeDesignerView_Toolbars_Dock_Area_Bottom;
        private AxEPILayoutDesign layoutDesigner;
        private UltraStatusBar badgeStatus;

        private ComboBoxTool cmbSizeList;
        private FontListTool cmbFontList;
        private ComboBoxTool cmbLineWidth;
        private ComboBoxTool comboBoxFieldList;
        private ComboBoxTool comboBoxPartitionGroups;
        private ComboBoxTool cmbLineColorList;
        private ComboBoxTool cmbFillColor;
        private ComboBoxTool cmbTextColor;

        private bool bold = false;
        private bool italicValue = false;
        private bool underlineValue = false;
        private bool leftAlign = false;
        private bool rightAlign = false;
        private bool centerAlign = false;
        private bool topAlign = false;
        private bool middleAlign = false;
        private bool bottomAlign = false;
        protected bool isCA300Temp = false;
        private int fontNameDefaultValue = 0;
        private int fontSizeDefaultValue = 0;
        private int lineWidthDefaultValue = 0;
        private int lineColorDefaultValue = 0;
        private int fillColorDefaultValue = 0;
        private int textColorDefaultValue = 0;

        private bool checkSelect = false;
        private bool isCreate = false;

        private String formatID;
        private String formatName;

        private List<string> lstFeildList = new List<string>();
        private bool checkFieldList = false;
        private EventHandler dataChanged;

        /// <summary>
        /// Starts at -1, below any valid zero-based index.
        /// </summary>
        private int _FieldIndex = -1;
        private bool _hasField;

        private List<int> zoomValue;
        private EventHandler i;
        private EventHandler j;
        private EventHandler k;
        private EventHandler l;
        private EventHandler m;
        private EventHandler n;
        private EventHandler o;
        private EventHandler p;
        private EventHandler q;
        private EventHandler s;
        private EventHandler t;
        private EventHandler u;
        private EventHandler v;

        /// <summary>
        /// Holds one table named Template; Format_ID, Format_Name and Format_Layout are added by
        /// name only, so they are string columns, while templateFileID is a Guid and
        /// templateFileData a byte array.
        /// </summary>
        private DataSet dsBadgeFormat = new DataSet { Tables = { new DataTable("Template") { Columns = { "Format_ID", "Format_Name", "Format_Layout", { "templateFileID", typeof(Guid) }, { "templateFileData", typeof(byte[]) } } } } };

        public bool IsEdit;

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose call, not from the finalizer
            // path where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs in both cases so the base Form always releases its own resources.
            base.Dispose(disposing);
        }
    }
}
