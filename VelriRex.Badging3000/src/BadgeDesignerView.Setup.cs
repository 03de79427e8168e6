/*
 * Backs the badge designer form: its constructors build the designer, its toolbar and its
 * partition list, and the methods here keep that form in step with the layout control. Partition
 * IDs flow in two steps. LoadPartitiontsGroups fills the checked combo from a lookup query, and
 * SetAssignedPartitionChecked checks the partitions already assigned and snapshots them into
 * LoadedCheckedPartitionIds. UpdatePartitionNoIds later compares that snapshot with the live
 * checked set to add or remove the format. Other methods read option and ruler settings, size the
 * status bar panels, and enable or check toolbar tools from the current selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxEPIBUILDER;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using EPIBUILDER;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using MiscUtils = Telratix.Common.MiscUtils;

namespace VelriRex.Badging3000
{
    public partial class BadgeDesignerView : Form
    {
        private string fileImportName = string.Empty;
        private string openTemplateName = string.Empty;
        private string saveTemplateName = string.Empty;
        private string captionName = string.Empty;
        /// <summary>
        /// Twips per displayed unit, kept in step with unitText by RulerMeasurement: 1440 with "
        /// in", or 567 with " cm".
        /// </summary>
        private int twips = 1440;
        private string unitText = " in";
        /// <summary>
        /// Config file in the process's current directory; RulerMeasurement reads and saves the
        /// ruler unit here.
        /// </summary>
        private string path = System.IO.Path.Combine(Environment.CurrentDirectory, "File_Config.cfg");
        /// <summary>
        /// A fresh Guid per form instance; SetAssignedPartitionChecked sends it as caObjectID to
        /// find the partitions assigned to this template.
        /// </summary>
        private Guid CurrentTemplateFileID = Guid.NewGuid();
        /// <summary>
        /// Sent as the DeviceType parameter in both partition lookup queries.
        /// </summary>
        private int ScreenDeviceType = 10;
        /// <summary>
        /// Partitions found assigned by SetAssignedPartitionChecked; UpdatePartitionNoIds compares
        /// them with the live checked set to work out what changed.
        /// </summary>
        private List<Guid> LoadedCheckedPartitionIds = new List<Guid>();
        /// <summary>
        /// Backing list reused by the CheckedPartitionIDs getter, which clears and refills it on
        /// every read.
        /// </summary>
        private List<Guid> checkedPartitionIDs = new List<Guid>();
        private Dictionary<int, Color> colorList = new Dictionary<int, Color>();
        private BadgeMsg dialogmsg = new BadgeMsg();
        private string _FieldText = string.Empty;
        private string _FieldName = string.Empty;
        BadgeFormatNameDialog dialog = new BadgeFormatNameDialog();
        ZoomLevelDialog zoomDialog = new ZoomLevelDialog();
        private int zoomIndex = 3;
        /// <summary>
        /// Edit constructor: it chains with isEdit true, so the base constructor skips loading and
        /// checking partitions, and then it loads the named template.
        /// </summary>
        public BadgeDesignerView(string pFormatID, string pFormatName) : this(true)
        {
            IsEdit = true;
            formatID = pFormatID;
            formatName = pFormatName;
            this.Text = "";
            // Rebuilds the caption with the format name between the designer caption and the
            // front-side text.
            this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " - " + formatName + " - " + LanguageLoader.GetText("BadgeDesignerView_Front") + " - " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");
            LoadBadgeTemplate(pFormatID);
            // isCA300Temp is read only after LoadBadgeTemplate has run, so the migration step
            // depends on what that load sets.
            if (isCA300Temp)
            {
                TempleteMigration();
            }
        }

        public BadgeDesignerView(bool isEdit = false)
        {
            // Licensing runs before InitializeComponent, so it is in place before the designer
            // controls are created.
            SetLicense();
            InitializeComponent();
            captionName = "";
            SetupLanguage();

            lstFeildList = new List<string>();

            // The selection handler is hooked before the refresh calls below, which set up the
            // tools for the initial empty selection.
            layoutDesigner.SelectObjectEvent += layoutDesigner_SelectObjectEvent;
            InitializeToolBarComboBox();

            // With nothing selected yet, these calls disable the property, edit, arrange and align
            // tools until objects are chosen.
            RefreshObjectProperty();
            RefreshEdit();
            InitializeZoomValue();
            ((StateButtonTool)tbBadgeDesigner.Tools["Center Align"]).Checked = true;
            ((StateButtonTool)tbBadgeDesigner.Tools["AlignMiddle"]).Checked = true;

            SetupData();
            // The layout is cleared after SetupData, so the designer starts empty whatever
            // SetupData did.
            layoutDesigner.ClearLayout();

            this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " - " + LanguageLoader.GetText("BadgeDesignerView_Front") + " - " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");
            StatusBarSize();
            SetBadgeDesignerOptionConfig();
            // Only a new badge loads and checks partitions here; the edit constructor passes true
            // and skips this.
            if (!isEdit)
            {
                LoadPartitiontsGroups();
                SetAssignedPartitionChecked();
            }
        }

        /// <summary>
        /// Get all the Partition ID's that are assigned
        /// </summary>
        protected virtual List<Guid> CheckedPartitionIDs
        {
            get
            {
                // Each read clears and refills the same list instance, so a reference kept by a
                // caller changes on the next read. Any exception, such as a DataValue that is not
                // a Guid, ends the loop silently and returns only the IDs added so far.
                checkedPartitionIDs.Clear();
                try
                {
                    if (comboBoxPartitionGroups.ValueList.CheckedItems.Count > 0)
                    {
                        foreach (ValueListItem valueListItem in comboBoxPartitionGroups.ValueList.CheckedItems)
                        {
                            checkedPartitionIDs.Add(new Guid(valueListItem.DataValue.ToString()));
                        }
                    }
                }
                catch { }
                return checkedPartitionIDs;
            }
        }

        protected void LoadPartitiontsGroups()
        {
            try
            {
                // The method returns at once when the combo field is already set, so the query and
                // filling below run only while comboBoxPartitionGroups is still null.
                if (comboBoxPartitionGroups != null)
                    return;
                comboBoxPartitionGroups = tbBadgeDesigner.Tools["cboPartitionGroups"] as ComboBoxTool;
                DataSet dataSet = new DataSet();
                Guid globalAdmin = ClientData.GetGlobalAdmin();
                QueryParamList queryParamList = new QueryParamList();
                queryParamList.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
                queryParamList.AddParam("DeviceType", System.Data.DbType.Int32, ScreenDeviceType);
                // The global-admin lookup is used only when a global admin ID exists and equals
                // the current operator; an empty Guid always falls through to the
                // assigned-partition lookup.
                if (globalAdmin != Guid.Empty && ClientData.CurrentOperator.OperatorId == globalAdmin)
                    dataSet = ClientData.GetResultSet("GetGlobalAdminPartitionLookup", queryParamList);
                else
                    dataSet = ClientData.GetResultSet("assignedPartitionLookup", queryParamList);
                if (MiscUtils.GotData(dataSet))
                {
                    foreach (DataRow row in dataSet.Tables[0].Rows)
                    {
                        ValueListItem valueListItem = new ValueListItem();
                        // The ValueMember is stored as a string; CheckedPartitionIDs and
                        // SetAssignedPartitionChecked parse it back into a Guid.
                        valueListItem.DataValue = (object)row["ValueMember"].ToString();
                        valueListItem.DisplayText = row["DisplayMember"].ToString();
                        comboBoxPartitionGroups.ValueList.ValueListItems.Add(valueListItem);
                    }
                }
                // The handler is attached after the items are added, so adding them does not
                // trigger it. From then on, any sub-object property change on the value list
                // re-checks the admin partition.
                comboBoxPartitionGroups.ValueList.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.ValueList_SubObjectPropChanged);
            }
            catch { }
        }

        private void ValueList_SubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
        {
            // Runs on every property change in the partition value list, so the admin partition is
            // checked again after the user unchecks it.
            SetDefaultAdminChecked(((ValueList)propChange.Source).ValueListItems);
        }

        /// <summary>
        /// Checks only the first item whose display text is exactly "Admin Partition", using a
        /// case-sensitive comparison. It does nothing when no such item exists, and any exception
        /// is swallowed.
        /// </summary>
        private void SetDefaultAdminChecked(ValueListItemsCollection pPartitionValueListItems)
        {
            try
            {
                foreach (ValueListItem valueListItem in pPartitionValueListItems)
                {
                    if (valueListItem.DisplayText == "Admin Partition")
                    {
                        valueListItem.CheckState = CheckState.Checked;
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Must run after LoadPartitiontsGroups has set comboBoxPartitionGroups, because it looks
        /// up items in that combo.
        /// </summary>
        private void SetAssignedPartitionChecked()
        {
            DataSet dataSet = new DataSet();
            QueryParamList queryParamList = new QueryParamList();
            queryParamList.AddParam("DeviceType", System.Data.DbType.Int32, ScreenDeviceType);
            queryParamList.AddParam("caObjectID", System.Data.DbType.String, CurrentTemplateFileID.ToString());
            dataSet = ClientData.GetResultSet("assignedPartitionForDeviceLookup", queryParamList);

            // The previous snapshot is cleared only when a table comes back; with no table,
            // LoadedCheckedPartitionIds keeps its old contents.
            if (MiscUtils.GotTable(dataSet))
            {
                LoadedCheckedPartitionIds.Clear();
                foreach (DataRow dataRow in dataSet.Tables[0].Rows)
                {
                    // Rows whose ValueMember matches no combo item are skipped, so the snapshot
                    // holds only partitions the operator can see.
                    ValueListItem valueListItem = comboBoxPartitionGroups.ValueList.FindByDataValue((object)dataRow["ValueMember"].ToString());
                    if (valueListItem != null)
                    {
                        LoadedCheckedPartitionIds.Add(new Guid(valueListItem.DataValue.ToString()));
                        valueListItem.CheckState = CheckState.Checked;
                    }

                }
            }
            // The admin partition is checked after the snapshot is taken. If the query did not
            // return it, it is checked but not in LoadedCheckedPartitionIds, so
            // UpdatePartitionNoIds will add it.
            SetDefaultAdminChecked(comboBoxPartitionGroups.ValueList.ValueListItems);
        }

        /// <summary>
        /// Adds or removes Card FormatID from partitions after Badge Update
        /// </summary>
        protected string UpdatePartitionNoIds(Guid g)
        {
            // ret keeps the result of the last partition call made. When both a remove and an add
            // run, the add result replaces the remove result. It stays null when nothing changed,
            // when both sets are empty, or when an exception is swallowed before any call.
            string ret = null;
            try
            {
                List<Guid> checkBoxChangedIds = null;
                List<Guid> checkedIds = null;
                QueryParamList queryParamListt = new QueryParamList();
                queryParamListt.AddParam("id", System.Data.DbType.Guid, g);
                if (CheckedPartitionIDs.Count > 0 && LoadedCheckedPartitionIds.Count > 0)
                {
                    // Symmetric difference of the two sets. For example, loaded {A,B} and checked
                    // {B,C} give changed {A,C}. A is in the loaded set and gets removed; C is in
                    // the checked set and gets added.
                    checkBoxChangedIds = CheckedPartitionIDs.Union(LoadedCheckedPartitionIds).Except(CheckedPartitionIDs.Intersect(LoadedCheckedPartitionIds)).ToList();
                    if (checkBoxChangedIds.Count > 0)
                    {
                        checkedIds = LoadedCheckedPartitionIds.Intersect(checkBoxChangedIds).ToList();
                        if (checkedIds.Count > 0)
                        {
                            ret = ClientData.RemoveFromPartition(checkedIds, queryParamListt);
                        }

                        checkedIds = CheckedPartitionIDs.Intersect(checkBoxChangedIds).ToList();
                        if (checkedIds.Count > 0)
                        {
                            ret = ClientData.AddToPartition(Guid.Empty, queryParamListt, ClientData.CurrentOperator.OperatorId, checkedIds);
                        }
                    }
                }
                else if (CheckedPartitionIDs.Count > 0 && LoadedCheckedPartitionIds.Count <= 0)
                {
                    // The result of this branch is assigned to ret and returned.
                    ret = AddToPartitionNoId(g);
                }
                else if (CheckedPartitionIDs.Count <= 0 && LoadedCheckedPartitionIds.Count > 0)
                {
                    // Nothing is checked now, so every partition that was assigned at load is
                    // removed.
                    ret = ClientData.RemoveFromPartition(LoadedCheckedPartitionIds, queryParamListt);
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// Passes Guid.Empty as the first argument and the live CheckedPartitionIDs list, so every
        /// currently checked partition gets the format ID g.
        /// </summary>
        protected string AddToPartitionNoId(Guid g)
        {
            Guid ignoreId = Guid.Empty;
            QueryParamList queryParamList = new QueryParamList();
            queryParamList.AddParam("id", System.Data.DbType.Guid, g);
            return ClientData.AddToPartition(ignoreId, queryParamList, ClientData.CurrentOperator.OperatorId, CheckedPartitionIDs);
        }

        /// <summary>
        /// Copies option values into the designer and toolbar, with the third argument of each call
        /// as the default when a key is absent. This instance is not pointed at path, unlike the
        /// one in RulerMeasurement.
        /// </summary>
        private void SetBadgeDesignerOptionConfig()
        {
            // Option for Badge Designer
            EPIConfig config = new EPIConfigClass();

            layoutDesigner.MaxUndo = config.GetIntValue("OptionSetting", "MaxUndo", 20);
            layoutDesigner.ShowScrollbars = Convert.ToBoolean(config.GetStringValue("OptionSetting", "Scrollbar", "true"));
            layoutDesigner.CompressBackground = Convert.ToBoolean(config.GetStringValue("OptionSetting", "BackgroundImge", "false"));
            layoutDesigner.BackColor = ColorTranslator.FromWin32(config.GetIntValue("OptionSetting", "BackgroundColor", 12632256));
            // short.Parse throws on a stored value that is not numeric; nothing here catches that
            // exception.
            layoutDesigner.BorderStyle = short.Parse(config.GetStringValue("OptionSetting", "borderStyle", "1"));
            layoutDesigner.BorderColor = ColorTranslator.FromWin32(config.GetIntValue("OptionSetting", "BorderColor", 0));
            layoutDesigner.UseBitmapResolution = Convert.ToBoolean(config.GetStringValue("OptionSetting", "UseBitMapRes", "false"));
            layoutDesigner.OutlineAllObjects = Convert.ToBoolean(config.GetStringValue("OptionSetting", "OutLines", "false"));
            layoutDesigner.CursorCrosshair = Convert.ToBoolean(config.GetStringValue("OptionSetting", "CrossHair", "false"));

            ((StateButtonTool)tbBadgeDesigner.Tools["Ruler"]).Checked = Convert.ToBoolean(config.GetStringValue("OptionSetting", "ShowRuler", "true"));
            ((StateButtonTool)tbBadgeDesigner.Tools["Grid"]).Checked = Convert.ToBoolean(config.GetStringValue("OptionSetting", "GridLine", "false"));

            layoutDesigner.SnapToGrid = Convert.ToBoolean(config.GetStringValue("OptionSetting", "SnapToGrid", "false"));
            layoutDesigner.GridXSpacing = config.GetIntValue("OptionSetting", "GSHorizontal", 144);
            layoutDesigner.GridYSpacing = config.GetIntValue("OptionSetting", "GSVertical", 144);

            // Show Ruler if display in designer screen
            if (((StateButtonTool)tbBadgeDesigner.Tools["Ruler"]).Checked)
            {
                // Passing false loads the saved ruler unit rather than saving the current one.
                RulerMeasurement(false);
            }
        }

        /// <summary>
        /// With rw true, it saves the designer's current ruler unit to path; with rw false, it
        /// loads the saved unit, defaulting to 0. It then sets twips and unitText from that unit.
        /// </summary>
        private void RulerMeasurement(bool rw)
        {
            EPIConfig config = new EPIConfigClass();
            config.SetConfigFile(path); // Configuration File
            int rulerID = layoutDesigner.RulerMeasurement;
            if (rw)
            {
                config.SetIntValue("OptionSetting", "RulerMeasure", rulerID);
                config.SaveConfigData(); // Save Configuration File
            }
            else
            {
                rulerID = config.GetIntValue("OptionSetting", "RulerMeasure", 0);
            }

            // Only unit 1 switches to centimetres. Unit 2 keeps 1440 and " in" for twips and
            // unitText while the ruler shows twips, and any other value falls back to inches.
            if (rulerID == 1)
            {
                twips = 567;
                unitText = " cm";
                layoutDesigner.RulerMeasurement = 1; //0 - Inches,1 - Centimeters,2 - Twips
            }
            else
            {
                twips = 1440;
                unitText = " in";
                if (rulerID == 2)
                {
                    layoutDesigner.RulerMeasurement = 2;
                }
                else
                {
                    layoutDesigner.RulerMeasurement = 0;
                }
            }
        }

        /// <summary>
        /// Splits the designer width across three panels. For a width of 1000: blank = 1000*65/100
        /// = 650 with integer division. The remaining 350 gives pMouse = 350/2.2 ≈ 159.09, rounded
        /// to 159, and sObject = 350/1.8 ≈ 194.44, rounded to 194.
        /// </summary>
        private void StatusBarSize()
        {
            int tWidth = layoutDesigner.Width;
            int midWidth = Convert.ToInt32((tWidth * 65) / 100);
            badgeStatus.Panels["blank"].Width = midWidth;
            badgeStatus.Panels["pMouse"].Width = Convert.ToInt32((tWidth - midWidth) / 2.2);
            badgeStatus.Panels["sObject"].Width = Convert.ToInt32((tWidth - midWidth) / 1.8);
        }

        //When user clicks the (x) on the form, it will prompt window to confirm whether to save badge format or not.  If user clicks yes, app will save; else it will discard.
        private void BadgeDesignerView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only while isCreate is true; otherwise the form closes without
            // asking.
            if (isCreate)
            {
                dialogmsg.ShowDialog();
                if (dialogmsg.DialogResult == DialogResult.Yes)
                {
                    Save();
                }
                else if (dialogmsg.DialogResult == DialogResult.No)
                {
                    isCreate = false;
                }


                // Closing is cancelled on Cancel, and also after Yes whenever Save leaves isCreate
                // true. Choosing No clears isCreate, so the form closes without saving.
                if (dialogmsg.DialogResult == DialogResult.Cancel || isCreate)
                {
                    e.Cancel = true;
                }
            }
            // The clipboard is cleared on every close attempt, including ones that were just
            // cancelled.
            Clipboard.Clear();
        }


        /// <summary>
        /// Selects the field-list entry for the most recently selected object. checkFieldList is
        /// true only while the index is set here, and the finally block resets it even when a call
        /// throws.
        /// </summary>
        private void setFieldName()
        {
            checkFieldList = true;
            try
            {
                // With nothing selected, the index passed is -1; whatever that throws is caught
                // and ignored below.
                IEPILayoutObject ctype = layoutDesigner.SelectedObjects.Item(layoutDesigner.SelectedObjects.Count - 1).Data as IEPILayoutObject;
                if (ctype.FieldName != "")
                {
                    // IndexOf returns -1 for a field name not in lstFeildList, which clears the
                    // combo selection.
                    comboBoxFieldList.SelectedIndex = lstFeildList.IndexOf(ctype.FieldName);
                }

            }
            catch (Exception)
            {

            }
            finally
            {
                checkFieldList = false;
            }
        }

        /// <summary>
        /// Reads the font of the first selected object, unlike setFieldName, which uses the last.
        /// Only type 5 objects update the toolbar.
        /// </summary>
        private void SetTextObject()
        {
            IEPILayoutObject selObj = layoutDesigner.SelectedObjects.Item(0).Data as IEPILayoutObject;
            if (selObj == null)
                return;
            if (selObj.Type == 5)
            {
                int font_height;
                int font_nColSet, font_nCharSet, font_nFaceID, font_nWeight;
                short font_cItalic, font_cUnderLine, font_cSubScript, font_cPitchAndFamily;
                short font_bCrossOutLine, font_bDoubleUnderLine, font_cStrikeOut, font_cOverLine;
                string font_name = null;
                selObj.GetTextFont(out font_height, out font_nColSet, out font_nCharSet, out font_nFaceID, out font_nWeight,
                out font_cItalic, out font_cUnderLine, out font_cSubScript, out font_cPitchAndFamily,
                out font_bCrossOutLine, out font_bDoubleUnderLine, out font_cStrikeOut, out font_cOverLine, ref font_name);

                if (font_nWeight == 700)
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["Bold"]).Checked = true;
                }
                else
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["Bold"]).Checked = false;
                }
                if (font_cItalic == 1)
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["Italic"]).Checked = true;
                }
                else
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["Italic"]).Checked = false;
                }
                if (font_cUnderLine == 1)
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["Underline"]).Checked = true;
                }
                else
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["Underline"]).Checked = false;
                }
                // Cross-out and double-underline flags carry horizontal alignment: 1 and 0 give
                // left, 0 and 0 give center, 0 and 1 give right. Strike-out and overline do the
                // same for top, middle and bottom. These lines only set tools to checked and never
                // uncheck them.
                if (font_bCrossOutLine == 1)
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["Left Align"]).Checked = true;
                }
                if (font_bCrossOutLine == 0 && font_bDoubleUnderLine == 0)
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["Center Align"]).Checked = true;
                }
                if (font_bDoubleUnderLine == 1)
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["Right Align"]).Checked = true;
                }
                if (font_cOverLine == 1)
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["AlignBottom"]).Checked = true;
                }
                if (font_cStrikeOut == 0 && font_cOverLine == 0)
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["AlignMiddle"]).Checked = true;
                }
                if (font_cStrikeOut == 1)
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["AlignTop"]).Checked = true;
                }

                // The stored height is negative and in twentieths of a point. For example, -240
                // gives 240, and (240+8)/20 = 12. Adding 8 before the integer division rounds up
                // any remainder of 12 or more, so 232 gives 12 and 231 gives 11.
                font_height = font_height * (-1);
                font_height = ((font_height + 8) / 20);
                cmbSizeList.SelectedText = font_height.ToString();
                // The face ID is used directly as the index into the font list.
                cmbFontList.SelectedIndex = font_nFaceID;
            }
        }

        /// <summary>
        /// Both runtime and designer licensing are set, in that order, before any designer control
        /// exists.
        /// </summary>
        private void SetLicense()
        {
            EPILicenseHelper.SetRuntimeLicense();
            EPILicenseHelper.SetDesignerLicense();
        }


        /// <summary>
        /// Paste, Align, Delete, etc. highlighting
        /// </summary>
        private void RefreshEdit()
        {
            // Paste follows the designer's CanPaste. Cut, copy, delete, order and nudge tools need
            // one or more selected objects, and align, distribute and size-matching tools need two
            // or more.
            bool blnSelected = (layoutDesigner.SelectedObjects.Count > 0);
            bool multiSelected = (layoutDesigner.SelectedObjects.Count > 1);
            ((ToolBase)this.tbBadgeDesigner.Tools["paste"]).SharedProps.Enabled = layoutDesigner.CanPaste;
            ((ToolBase)this.tbBadgeDesigner.Tools["paste1"]).SharedProps.Enabled = layoutDesigner.CanPaste;

            int textCount = 0, imageCount = 0;
            // Type 5 objects are counted as text and types 3, 6 and 8 in imageCount. Baseline
            // alignment needs two or more text objects, and the Left-Right and Top-Bottom tools
            // need one or more of the others.
            if (layoutDesigner.SelectedObjects.Count > 0)
            {
                for (int i = 0; i < layoutDesigner.SelectedObjects.Count; i++)
                {
                    IEPILayoutObject selObj = layoutDesigner.SelectedObjects.Item(i).Data as IEPILayoutObject;
                    if (selObj.Type == 5) textCount++;
                    if (selObj.Type == 3 || selObj.Type == 6
                        || selObj.Type == 8) imageCount++;
                }
            }

            ((ToolBase)tbBadgeDesigner.Tools["Align Text Baseline"]).SharedProps.Enabled = textCount > 1;

            ((ToolBase)tbBadgeDesigner.Tools["Forward"]).SharedProps.Enabled = blnSelected;
            ((ToolBase)tbBadgeDesigner.Tools["Back"]).SharedProps.Enabled = blnSelected;
            ((ToolBase)tbBadgeDesigner.Tools["To Front"]).SharedProps.Enabled = blnSelected;
            ((ToolBase)tbBadgeDesigner.Tools["To Back"]).SharedProps.Enabled = blnSelected;
            ((ToolBase)this.tbBadgeDesigner.Tools["Cut"]).SharedProps.Enabled = blnSelected;
            ((ToolBase)this.tbBadgeDesigner.Tools["Cut1"]).SharedProps.Enabled = blnSelected;
            ((ToolBase)this.tbBadgeDesigner.Tools["Copy"]).SharedProps.Enabled = blnSelected;
            ((ToolBase)this.tbBadgeDesigner.Tools["Copy1"]).SharedProps.Enabled = blnSelected;
            ((ToolBase)this.tbBadgeDesigner.Tools["Delete"]).SharedProps.Enabled = blnSelected;

            ((ToolBase)tbBadgeDesigner.Tools["Right"]).SharedProps.Enabled = blnSelected;
            ((ToolBase)tbBadgeDesigner.Tools["Left"]).SharedProps.Enabled = blnSelected;
            ((ToolBase)tbBadgeDesigner.Tools["Left-Right"]).SharedProps.Enabled = imageCount > 0;
            ((ToolBase)tbBadgeDesigner.Tools["Top-Bottom"]).SharedProps.Enabled = imageCount > 0;

            ((ToolBase)tbBadgeDesigner.Tools["Align Left"]).SharedProps.Enabled = multiSelected;
            ((ToolBase)tbBadgeDesigner.Tools["Center Horigontally"]).SharedProps.Enabled = multiSelected;
            ((ToolBase)tbBadgeDesigner.Tools["Align Right"]).SharedProps.Enabled = multiSelected;
            ((ToolBase)tbBadgeDesigner.Tools["Align Top"]).SharedProps.Enabled = multiSelected;
            ((ToolBase)tbBadgeDesigner.Tools["Center Vertically"]).SharedProps.Enabled = multiSelected;
            ((ToolBase)tbBadgeDesigner.Tools["Align Bottom"]).SharedProps.Enabled = multiSelected;
            ((ToolBase)tbBadgeDesigner.Tools["Distribute Horizontally"]).SharedProps.Enabled = multiSelected;
            ((ToolBase)tbBadgeDesigner.Tools["Distribute Vertically"]).SharedProps.Enabled = multiSelected;
            ((ToolBase)tbBadgeDesigner.Tools["To Tallest"]).SharedProps.Enabled = multiSelected;
            ((ToolBase)tbBadgeDesigner.Tools["To Shortest"]).SharedProps.Enabled = multiSelected;
            ((ToolBase)tbBadgeDesigner.Tools["To Widest"]).SharedProps.Enabled = multiSelected;
            ((ToolBase)tbBadgeDesigner.Tools["To Narrowest"]).SharedProps.Enabled = multiSelected;

        }
        /// <summary>
        /// Object properties highlighting
        /// </summary>
        private void RefreshObjectProperty()
        {
            // The property tools are enabled only for exactly one selected object, whether that is
            // zero or several.
            if (layoutDesigner.SelectedObjects.Count == 1)
            {
                ((ToolBase)tbBadgeDesigner.Tools["Set Default Properties"]).SharedProps.Enabled = true;
                ((ToolBase)tbBadgeDesigner.Tools["Properties"]).SharedProps.Enabled = true;
                ((ToolBase)tbBadgeDesigner.Tools["Object Property"]).SharedProps.Enabled = true;
            }
            else
            {
                ((ToolBase)tbBadgeDesigner.Tools["Set Default Properties"]).SharedProps.Enabled = false;
                ((ToolBase)tbBadgeDesigner.Tools["Properties"]).SharedProps.Enabled = false;
                ((ToolBase)tbBadgeDesigner.Tools["Object Property"]).SharedProps.Enabled = false;
            }

        }


        /// <summary>
        /// Set Drawing Mode Menu Check
        /// </summary>
        private void CheckDrawingMenu(string key1, string key2)
        {
            // Both tool keys must name StateButtonTool instances, or the cast throws; each gets
            // InitializeChecked(true).
            StateButtonTool menuTool = (StateButtonTool)tbBadgeDesigner.Tools[key1];
            menuTool.InitializeChecked(true);

            menuTool = (StateButtonTool)tbBadgeDesigner.Tools[key2];
            menuTool.InitializeChecked(true);
        }
    }
}
