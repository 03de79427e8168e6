/*
 * Wraps a child control in a panel under one top-docked toolbar and, when the child is a
 * DorteLorPluginEditor, hands that editor the toolbar's captions, states and clicks. The
 * constructor docks the child, gives the standard tools icons and captions, and then builds the
 * editor's custom tools. It then applies the editor's caption overrides, subscribes to its
 * PropertyChanged, trims the export and print tools in ObmelorMode and finally runs
 * SetupStandardTools once. Each later editor property change reruns SetupStandardTools, while a
 * custom button's own PropertyChanged updates only that tool. Clicks on Close, Export, Print and
 * Refresh are handled here, and any other key is forwarded to the editor's HandleButtonClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace VelriRex.Shell
{
    /// <summary>
    /// Hosts one child control under a single toolbar. When the child implements DorteLorPluginEditor,
    /// that editor drives button captions, states, custom tools and click handling. Otherwise every
    /// tool stays disabled.
    /// </summary>
    public class EmbeddedEditorDisplay : System.Windows.Forms.UserControl
    , VelriRex.Plugin.Interface.DorteLorPluginDisplayHolder
    {
        #region Fields

        /// <summary>
        /// Set from outside this class; when it is non-null, Close shuts this window instead of
        /// asking ShellController to close the screen.
        /// </summary>
        internal PopupDisplayWindow PopupWindow;

        /// <summary>
        /// The child cast to the editor interface, or null; every handler checks it before calling
        /// into the editor.
        /// </summary>
        private VelriRex.Plugin.Interface.DorteLorPluginEditor _caEditor = null;
        /// <summary>
        /// Copied once from the editor's SecurityScreenName and passed to every
        /// ApplyToolbarPrivilege call.
        /// </summary>
        private string _editorScreenName = null;

        #endregion

        #region Load Form & Initialize & Clean Resource

        /// <summary>
        /// Passed back to ShellController.CloseScreen when Close is clicked outside a popup window.
        /// </summary>
        private string _categoryKey = string.Empty;

        public EmbeddedEditorDisplay(System.Windows.Forms.Control childCtrl, string categoryKey)
        {
            // The null check comes before InitializeComponent, so a null child throws before any
            // toolbar is built.
            if (childCtrl == null)
                throw new ArgumentNullException("childCtrl");

            InitializeComponent();

            this._categoryKey = categoryKey;
            // The child is added to the fill panel, so it sits below the top dock area that holds
            // the toolbar.
            this.EmbeddedEditorDisplay_Fill_Panel.Controls.Add(childCtrl);
            childCtrl.Dock = DockStyle.Fill;

            // Default icons and captions are set before the editor is examined, so a plain control
            // still gets the standard look.
            this.SetToolIcons(this.editorToolbarsManager.Tools["btnNew"],
                "New", string.Empty, "String_Toolbar_NewShortCut");

            this.SetToolIcons(this.editorToolbarsManager.Tools["btnDelete"],
                "Delete", string.Empty, "String_Toolbar_DeleteShortCut");

            this.SetToolIcons(this.editorToolbarsManager.Tools["AcceptButton"],
                "Save", string.Empty, "String_Toolbar_SaveShortCut");

            this.SetToolIcons(this.editorToolbarsManager.Tools["CancelButton"],
                "Cancel", string.Empty, "String_Toolbar_CancelShortCut");

            this.SetToolIcons(this.editorToolbarsManager.Tools["btnSearch"],
                "Search", string.Empty, "String_Search");

            this.SetToolIcons(this.editorToolbarsManager.Tools["btnRefresh"],
                "Refresh2", string.Empty, "String_Refresh");

            this.SetToolIcons(this.editorToolbarsManager.Tools["btnClose"],
                "Close", string.Empty, "String_CloseShortCut");

            // The as-cast leaves _caEditor null for any control that does not implement the editor
            // interface, and the whole block below is then skipped.
            this._caEditor = childCtrl as VelriRex.Plugin.Interface.DorteLorPluginEditor;
            if (this._caEditor != null)
            {
                this._editorScreenName = _caEditor.SecurityScreenName;

                // Custom tools are built before SetupStandardTools runs at the end, so the
                // privilege pass there also covers them.
                this.SetupCustomTools();

                // Each override value is a caption key, not literal text. For example, if
                // EditorButtonsText maps btnNew to "String_X", the caption becomes
                // LanguageLoader.GetText("String_X"). Keys missing from the dictionary fall back
                // to the default keys used above.
                if (_caEditor.EditorButtonsText != null && _caEditor.EditorButtonsText.Count > 0)
                {
                    string text = string.Empty;

                    this.SetToolIcons(this.editorToolbarsManager.Tools["btnNew"],
                        "New", string.Empty,
                        _caEditor.EditorButtonsText.TryGetValue("btnNew", out text) ? text : "String_Toolbar_NewShortCut");

                    this.SetToolIcons(this.editorToolbarsManager.Tools["btnDelete"],
                        "Delete", string.Empty,
                        _caEditor.EditorButtonsText.TryGetValue("btnDelete", out text) ? text : "String_Toolbar_DeleteShortCut");

                    this.SetToolIcons(this.editorToolbarsManager.Tools["AcceptButton"],
                        "Save", string.Empty,
                        _caEditor.EditorButtonsText.TryGetValue("AcceptButton", out text) ? text : "String_Toolbar_SaveShortCut");

                    this.SetToolIcons(this.editorToolbarsManager.Tools["CancelButton"],
                        "Cancel", string.Empty,
                        _caEditor.EditorButtonsText.TryGetValue("CancelButton", out text) ? text : "String_Toolbar_CancelShortCut");

                    this.SetToolIcons(this.editorToolbarsManager.Tools["btnSearch"],
                        "Search", string.Empty,
                        _caEditor.EditorButtonsText.TryGetValue("btnSearch", out text) ? text : "String_Search");

                    this.SetToolIcons(this.editorToolbarsManager.Tools["btnRefresh"],
                        "Refresh2", string.Empty,
                        _caEditor.EditorButtonsText.TryGetValue("btnRefresh", out text) ? text : "String_Refresh");

                    this.SetToolIcons(this.editorToolbarsManager.Tools["btnClose"],
                        "Close", string.Empty,
                        _caEditor.EditorButtonsText.TryGetValue("btnClose", out text) ? text : "String_CloseShortCut");
                }

                // Subscribing last means editor changes raised during construction do not trigger
                // SetupStandardTools before the toolbar is complete.
                this._caEditor.PropertyChanged += new PropertyChangedEventHandler(_caEditor_PropertyChanged);
            }

            // In ObmelorMode the export and print tools are removed outright. SetupStandardTools
            // checks the same flag so it never looks them up again.
            if (!VelriRex.BL.ClientDataHandler.ClientData.ObmelorMode)
            {
                this.SetToolIcons(editorToolbarsManager.Tools["btnExportGridToExcel"], "Grid",
                    string.Empty, "String_ExportGridToExcel");

                this.SetToolIcons(editorToolbarsManager.Tools["btnPrintGrid"], "Print",
                    string.Empty, "String_Print_Grid");
            }
            else
            {
                editorToolbarsManager.Tools.Remove(editorToolbarsManager.Tools["btnExportGridToExcel"]);
                editorToolbarsManager.Tools.Remove(editorToolbarsManager.Tools["btnPrintGrid"]);
            }

            // Called with a null sender, so only the screen-level privilege pass runs and the
            // Restriction pass is skipped.
            this.SetupStandardTools(null);
        }

        /// <summary>
        /// Every caller passes an empty large key. The display style becomes text only when both
        /// lookups return null, and the caption is set only when captionKey is non-empty.
        /// </summary>
        private void SetToolIcons(ToolBase tool, string smallImageKey, string largeImageKey, string captionKey)
        {
            Image smallImage = VelriRex.Languages.ImageLoader.GetImage(smallImageKey);
            Image largeImage = VelriRex.Languages.ImageLoader.GetImage(largeImageKey);

            if (smallImage == null && largeImage == null)
            {
                tool.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
            }
            else
            {
                tool.SharedProps.AppearancesSmall.Appearance.Image = smallImage;
                tool.SharedProps.AppearancesLarge.Appearance.Image = largeImage;
                tool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
            }

            if (!String.IsNullOrEmpty(captionKey))
            {
                tool.SharedProps.Caption = VelriRex.Languages.LanguageLoader.GetText(captionKey);
            }
        }

        /// <summary>
        /// Reruns on every editor PropertyChanged, so each step must tolerate repeated calls on a
        /// toolbar it has already changed.
        /// </summary>
        private void SetupStandardTools(object sender)
        {
            if (this._caEditor == null)
            {
                // no editor setup. i.e. disable everything
                foreach (ToolBase tool in this.editorToolbarsManager.Tools)
                {
                    VelriRex.Plugin.Common.ToolbarHelper.SetState(tool,
                        VelriRex.Plugin.Interface.MenuItemDisplayState.Disabled);
                }
                return;
            }

            // The Exists guard matters because HideAndDisable removes btnNew for good. Later calls
            // find no tool and skip it, even if the editor's state changes back.
            if (this.editorToolbarsManager.Tools.Exists("btnNew"))
            {
                if (this._caEditor.NewButtonState ==
                    VelriRex.Plugin.Interface.MenuItemDisplayState.HideAndDisable)
                {
                    this.editorToolbarsManager.Tools.Remove(this.editorToolbarsManager.Tools["btnNew"]);
                }
                else
                {
                    VelriRex.Plugin.Common.ToolbarHelper.SetState(
                        this.editorToolbarsManager.Tools["btnNew"],
                        this._caEditor.NewButtonState);
                }
            }

            // These lookups index by key without an Exists check, so the designer-created tools
            // must still be present.
            VelriRex.Plugin.Common.ToolbarHelper.SetState(
                this.editorToolbarsManager.Tools["btnDelete"],
                this._caEditor.DeleteButtonState);
            VelriRex.Plugin.Common.ToolbarHelper.SetState(
                this.editorToolbarsManager.Tools["AcceptButton"],
                this._caEditor.SaveButtonState);
            VelriRex.Plugin.Common.ToolbarHelper.SetState(
                this.editorToolbarsManager.Tools["CancelButton"],
                this._caEditor.CancelButtonState);
            VelriRex.Plugin.Common.ToolbarHelper.SetState(
                this.editorToolbarsManager.Tools["btnSearch"],
                this._caEditor.SearchButtonState);
            // Refresh takes its state from SearchButtonState, so it is enabled and disabled
            // together with Search.
            VelriRex.Plugin.Common.ToolbarHelper.SetState(
                this.editorToolbarsManager.Tools["btnRefresh"],
                this._caEditor.SearchButtonState);
            VelriRex.Plugin.Common.ToolbarHelper.SetState(
                this.editorToolbarsManager.Tools["btnClose"],
                this._caEditor.CloseButtonState);

            if (!VelriRex.BL.ClientDataHandler.ClientData.ObmelorMode)
            {
                VelriRex.Plugin.Common.ToolbarHelper.SetState(
                    this.editorToolbarsManager.Tools["btnExportGridToExcel"],
                    this._caEditor.ExportGridToExcelButtonState);
                VelriRex.Plugin.Common.ToolbarHelper.SetState(
                   this.editorToolbarsManager.Tools["btnPrintGrid"],
                   this._caEditor.PrintGridButtonState);
            }

            // The screen-level privileges are applied after all editor states have been set, on
            // every call.
            VelriRex.Plugin.Common.ToolbarHelper.ApplyToolbarPrivilege(this.editorToolbarsManager,
                this._editorScreenName);

            // A second, restriction-specific privilege pass runs only when the sender is a
            // PluginBase whose Restriction is above zero. With a null sender, as at construction,
            // this pass is skipped.
            if (sender != null && sender is VelriRex.Plugin.Common.PluginBase)
            {
                int restriction = 0;

                if (((VelriRex.Plugin.Common.PluginBase)sender) != null)
                {
                    restriction = ((VelriRex.Plugin.Common.PluginBase)sender).Restriction;
                }

                if (restriction > 0)
                {
                    VelriRex.Plugin.Common.ToolbarHelper.ApplyToolbarPrivilege(this.editorToolbarsManager,
                        this._editorScreenName, restriction);
                }
            }
        }

        /// <summary>
        /// Builds toolbar tools from the editor's CustomButtons. Keys already in the manager are
        /// skipped entirely, so a duplicate key gets no tool, no slot on the toolbar and no
        /// PropertyChanged handler.
        /// </summary>
        private void SetupCustomTools()
        {
            if (this._caEditor == null)
                return;

            VelriRex.Plugin.Interface.CustomButtonInfo[] buttons = this._caEditor.CustomButtons;
            if (buttons == null || buttons.Length < 1)
                return;

            foreach (VelriRex.Plugin.Interface.CustomButtonInfo btn in buttons)
            {
                // Stays null except for popup buttons, and that is how the code after the tool is
                // added knows whether to attach sub-items.
                List<string> subToolKeys = null;

                // Only add new button
                if (!this.editorToolbarsManager.Tools.Exists(btn.ButtonKey))
                {
                    ToolBase newTool;

                    // The combo test comes first, so a button that matched both types would be
                    // built as a combo box.
                    VelriRex.Plugin.Interface.CustomComboButtonInfo cbt = btn
                        as VelriRex.Plugin.Interface.CustomComboButtonInfo;
                    VelriRex.Plugin.Interface.CustomPopupButtonInfo cb = btn
                        as VelriRex.Plugin.Interface.CustomPopupButtonInfo;

                    if (cbt != null)
                    {
                        // DropDownList limits the user to the listed items, which are keyed by the
                        // plugin's objects and shown with their strings.
                        ComboBoxTool cbtTool = new ComboBoxTool(btn.ButtonKey);
                        cbtTool.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
                        foreach (KeyValuePair<object, string> kvp in cbt.ComboBoxItems)
                        {
                            cbtTool.ValueList.ValueListItems.Add(kvp.Key, kvp.Value);
                        }

                        // ItemNo is applied only when there is at least one item; with an empty
                        // list no selection is set.
                        if (cbtTool.ValueList.ValueListItems.Count > 0)
                        {
                            cbtTool.SelectedIndex = cbt.ItemNo;
                        }

                        cbtTool.ToolValueChanged += new ToolEventHandler(cbt_ToolValueChanged);
                        newTool = cbtTool;
                    }
                    else if (cb != null)
                    {
                        // popup button
                        subToolKeys = new List<string>();

                        PopupMenuTool pt = new PopupMenuTool(cb.ButtonKey);

                        // here we create new tools in stead of using the plugin editor's
                        // tools becuase a tool can only exist once in a 
                        // toolbar manager. And the plugin editor may want to add the tools
                        // to its parent's toolbar manager at runtime
                        foreach (VelriRex.Plugin.Interface.CustomButtonInfo btnInfo in cb.PopupButtons)
                        {
                            ToolBase uTool = null;
                            // A sub-item key that already exists is reused, for example when two
                            // popups list the same key. Only newly created sub-tools get the
                            // cb_ToolClick handler.
                            if (this.editorToolbarsManager.Tools.Exists(btnInfo.ButtonKey))
                            {
                                uTool = editorToolbarsManager.Tools[btnInfo.ButtonKey];
                            }
                            else
                            {
                                uTool = new ButtonTool(btnInfo.ButtonKey);
                                uTool.ToolClick += new ToolClickEventHandler(cb_ToolClick);
                                // Sub-tools are registered in the manager first, because the popup
                                // later adds them by key and a key must already exist there.
                                editorToolbarsManager.Tools.Add(uTool);
                            }

                            // The caption is set on every pass, so a reused tool takes the caption
                            // from the last popup that lists it.
                            uTool.SharedProps.Caption = VelriRex.Languages.LanguageLoader.GetText(btnInfo.CaptionKey);

                            Image smallImage = null;
                            Image largeImage = null;

                            if (!String.IsNullOrEmpty(btnInfo.SmallImageKey))
                            {
                                smallImage = VelriRex.Languages.ImageLoader.GetImage(btnInfo.SmallImageKey);
                                uTool.SharedProps.AppearancesSmall.Appearance.Image = smallImage;
                            }

                            if (!String.IsNullOrEmpty(btnInfo.LargeImageKey))
                            {
                                largeImage = VelriRex.Languages.ImageLoader.GetImage(btnInfo.LargeImageKey);
                                uTool.SharedProps.AppearancesLarge.Appearance.Image = largeImage;
                            }

                            if (smallImage == null && largeImage == null)
                            {
                                uTool.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
                            }
                            else
                            {
                                uTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
                            }

                            // no need to set button state. the parallel popup button will set the state
                            subToolKeys.Add(btnInfo.ButtonKey);
                        }

                        newTool = pt;

                    }
                    else
                    {
                        // standard tools
                        newTool = new ButtonTool(btn.ButtonKey);
                    }

                    // Captions always go through LanguageLoader, so CaptionKey is a language key,
                    // not display text.
                    newTool.SharedProps.Caption = VelriRex.Languages.LanguageLoader.GetText(btn.CaptionKey);

                    Image img = null;
                    Image limg = null;

                    if (!String.IsNullOrEmpty(btn.SmallImageKey))
                    {
                        img = VelriRex.Languages.ImageLoader.GetImage(btn.SmallImageKey);
                        newTool.SharedProps.AppearancesSmall.Appearance.Image = img;
                    }

                    if (!String.IsNullOrEmpty(btn.LargeImageKey))
                    {
                        limg = VelriRex.Languages.ImageLoader.GetImage(btn.LargeImageKey);
                        newTool.SharedProps.AppearancesLarge.Appearance.Image = limg;
                    }

                    if (img == null && limg == null)
                    {
                        newTool.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
                    }
                    else
                    {
                        newTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
                    }

                    // The tool must be in the manager before the popup's AddTool calls and the
                    // toolbar's InsertTool below can refer to it by key.
                    this.editorToolbarsManager.Tools.Add(newTool);

                    if (subToolKeys != null)
                    {
                        PopupMenuTool pt2 = newTool as PopupMenuTool;
                        if (pt2 != null)
                        {
                            pt2.DropDownArrowStyle = DropDownArrowStyle.ButtonDown;

                            foreach (string key in subToolKeys)
                            {
                                pt2.Tools.AddTool(key);
                            }
                        }
                    }


                    // should we add the tool to customize area after the dock manager's children
                    // such as combo box tool. Directly added to the tool
                    // will mess up the layout
                    int idx = this.editorToolbarsManager.Toolbars[0].Tools.IndexOf("btnClose");

                    this.editorToolbarsManager.Toolbars[0].Tools.InsertTool(idx,
                       btn.ButtonKey);

                    // Only buttons added here are subscribed, so a later state or caption change
                    // reaches just their own tool.
                    btn.PropertyChanged += new PropertyChangedEventHandler(btn_PropertyChanged);
                }
            }
        }

        /// <summary>
        /// Handles clicks on popup sub-items created above and passes the tool's key and the tool
        /// itself to the editor.
        /// </summary>
        void cb_ToolClick(object sender, ToolClickEventArgs e)
        {
            ButtonTool tool = e.Tool as ButtonTool;

            if (this._caEditor != null && tool != null)
                this._caEditor.PopUpButtonSelectionChanged(tool.Key, tool);
        }

        /// <summary>
        /// Null when the hosted control is not an DorteLorPluginEditor.
        /// </summary>
        public VelriRex.Plugin.Interface.DorteLorPluginEditor PluginEditor
        {
            get
            {
                return this._caEditor;
            }
        }

        /// <summary>
        /// Forwards a combo box change as its key plus the selected value, which is one of the
        /// objects taken from ComboBoxItems.
        /// </summary>
        void cbt_ToolValueChanged(object sender, ToolEventArgs e)
        {
            ComboBoxTool tool = e.Tool as ComboBoxTool;

            if (this._caEditor != null && tool != null)
                this._caEditor.ComboBoxItemSelectionChanged(tool.Key, tool.Value);
        }

        /// <summary>
        /// Refreshes one custom tool's state and caption from its CustomButtonInfo, and ignores the
        /// change if that tool is no longer in the manager.
        /// </summary>
        private void btn_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            VelriRex.Plugin.Interface.CustomButtonInfo btnInfo = sender as VelriRex.Plugin.Interface.CustomButtonInfo;
            if (btnInfo != null && this.editorToolbarsManager.Tools.Exists(btnInfo.ButtonKey))
            {
                VelriRex.Plugin.Common.ToolbarHelper.SetState(
                    this.editorToolbarsManager.Tools[btnInfo.ButtonKey],
                    btnInfo.ButtonState);
                this.editorToolbarsManager.Tools[btnInfo.ButtonKey].SharedProps.Caption =
                    VelriRex.Languages.LanguageLoader.GetText(btnInfo.CaptionKey);
            }
        }

        /// <summary>
        /// Any editor property change, whatever its name, reruns the full standard-tool setup. The
        /// editor is passed as sender, so a PluginBase editor's Restriction is applied.
        /// </summary>
        private void _caEditor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.SetupStandardTools(sender);
        }
        /// <summary>
        /// Lets the editor fill or adjust a popup's items just before the menu opens.
        /// </summary>
        private void editorToolbarsManager_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            PopupMenuTool pt = e.Tool as PopupMenuTool;
            if (this._caEditor != null && pt != null)
                this._caEditor.PopUpButtonDropDown(pt.Key, pt);
        }

        private void editorToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // The key is lowercased, so matching ignores case. Save, Cancel, New, Delete, Search
            // and custom keys all reach the default branch.
            switch (e.Tool.Key.ToLower())
            {
                case "btnclose":
                    //log usage
                    VelriRex.KnownObjects.UsageLogger.AddMenuItemClick(this._caEditor, e.Tool.Key);

                    // The editor is asked about closing, removed from the shell's active editors
                    // and has its resources disposed, in that order, before the host closes.
                    if (this._caEditor != null)
                    {
                        this._caEditor.CanCloseTab();
                        ShellController.RemoveActiveEditor(this._caEditor);
                        this._caEditor.DisposeResource();
                    }

                    // A host shown in a popup closes that window, while a docked host asks the
                    // shell to close it under its category key.
                    if (this.PopupWindow != null)
                        this.PopupWindow.Close();
                    else
                        ShellController.CloseScreen(this._categoryKey, this);
                    break;
                case "btnexportgridtoexcel":
                    // Export and Print can reach this only outside ObmelorMode, because in that
                    // mode both tools were removed in the constructor.
                    if (this._caEditor != null)
                        this._caEditor.DoExportGridToExcel();
                    break;
                case "btnprintgrid":
                    if (this._caEditor != null)
                        this._caEditor.DoPrintGrid();
                    break;
                case "btnrefresh":

                    if (this._caEditor != null)
                        this._caEditor.DoRefresh();
                    break;
                default:
                    // dispatch the event to the editor
                    if (this._caEditor != null)
                        this._caEditor.HandleButtonClick(e.Tool.Key);
                    break;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the toolbars manager, which was created with that
            // container in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar btnToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("EditorToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnNewTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNew");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDeleteTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSaveTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AcceptButton");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnCancelTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CancelButton");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSearchTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnRefreshTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnRefresh");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnExportGridTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnExportGridToExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPrintGridTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnPrintGrid");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnCloseTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnClose");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnNewTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNew");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDeleteTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSaveTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AcceptButton");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnCancelTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("CancelButton");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSearchTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnCloseTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnClose");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnExportGridTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnExportGridToExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPrintGridTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnPrintGrid");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnRefreshTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnRefresh");
            this.EmbeddedEditorDisplay_Fill_Panel = new System.Windows.Forms.Panel();
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.editorToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.editorToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // EmbeddedEditorDisplay_Fill_Panel
            // 
            this.EmbeddedEditorDisplay_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.EmbeddedEditorDisplay_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmbeddedEditorDisplay_Fill_Panel.Location = new System.Drawing.Point(0, 32);
            this.EmbeddedEditorDisplay_Fill_Panel.Name = "EmbeddedEditorDisplay_Fill_Panel";
            this.EmbeddedEditorDisplay_Fill_Panel.Size = new System.Drawing.Size(508, 118);
            this.EmbeddedEditorDisplay_Fill_Panel.TabIndex = 0;
            // 
            // _EmbeddedEditorDisplay_Toolbars_Dock_Area_Left
            // 
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 32);
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Left.Name = "_EmbeddedEditorDisplay_Toolbars_Dock_Area_Left";
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 118);
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Left.ToolbarsManager = this.editorToolbarsManager;
            // 
            // _EmbeddedEditorDisplay_Toolbars_Dock_Area_Right
            // 
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(508, 32);
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Right.Name = "_EmbeddedEditorDisplay_Toolbars_Dock_Area_Right";
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 118);
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Right.ToolbarsManager = this.editorToolbarsManager;
            // 
            // _EmbeddedEditorDisplay_Toolbars_Dock_Area_Top
            // 
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Top.Name = "_EmbeddedEditorDisplay_Toolbars_Dock_Area_Top";
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(508, 32);
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Top.ToolbarsManager = this.editorToolbarsManager;
            // 
            // _EmbeddedEditorDisplay_Toolbars_Dock_Area_Bottom
            // 
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 150);
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Bottom.Name = "_EmbeddedEditorDisplay_Toolbars_Dock_Area_Bottom";
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(508, 0);
            this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.editorToolbarsManager;
            // 
            // editorToolbarsManager
            // 
            this.editorToolbarsManager.DesignerFlags = 1;
            this.editorToolbarsManager.DockWithinContainer = this;
            this.editorToolbarsManager.ImageSizeLarge = new System.Drawing.Size(24, 24);
            this.editorToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.editorToolbarsManager.ShowFullMenusDelay = 500;
            this.editorToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.VisualStudio2005;
            btnToolbar1.DockedColumn = 0;
            btnToolbar1.DockedRow = 0;
            btnSaveTool1.InstanceProps.IsFirstInGroup = true;
            btnSearchTool1.InstanceProps.IsFirstInGroup = true;
            btnExportGridTool1.InstanceProps.IsFirstInGroup = true;
            btnCloseTool1.InstanceProps.IsFirstInGroup = true;
            btnToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnNewTool1,
            btnDeleteTool1,
            btnSaveTool1,
            btnCancelTool1,
            btnSearchTool1,
            btnRefreshTool1,
            btnExportGridTool1,
            btnPrintGridTool1,
            btnCloseTool1});
            btnToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            btnToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            btnToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            btnToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            btnToolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            btnToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            btnToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            btnToolbar1.Settings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.None;
            btnToolbar1.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Right;
            btnToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            btnToolbar1.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Standard;
            btnToolbar1.Settings.UseLargeImages = Infragistics.Win.DefaultableBoolean.True;
            btnToolbar1.Text = "EditorToolbar";
            this.editorToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            btnToolbar1});
            btnNewTool.SharedPropsInternal.Caption = "New";
            btnNewTool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnDeleteTool.SharedPropsInternal.Caption = "Delete";
            btnDeleteTool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnSaveTool.SharedPropsInternal.Caption = "Save";
            btnSaveTool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnCancelTool.SharedPropsInternal.Caption = "Cancel";
            btnCancelTool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnSearchTool.SharedPropsInternal.Caption = "Search";
            btnSearchTool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnCloseTool.SharedPropsInternal.Caption = "Close";
            btnCloseTool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnExportGridTool.SharedPropsInternal.Caption = "Export Grid to Excel";
            btnExportGridTool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnPrintGridTool.SharedPropsInternal.Caption = "Print Grid";
            btnPrintGridTool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnRefreshTool.SharedPropsInternal.Caption = "Refresh";
            btnRefreshTool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            this.editorToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnNewTool,
            btnDeleteTool,
            btnSaveTool,
            btnCancelTool,
            btnSearchTool,
            btnCloseTool,
            btnExportGridTool,
            btnPrintGridTool,
            btnRefreshTool});
            this.editorToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.editorToolbarsManager_ToolClick);
            this.editorToolbarsManager.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.editorToolbarsManager_BeforeToolDropdown);
            // 
            // EmbeddedEditorDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.EmbeddedEditorDisplay_Fill_Panel);
            this.Controls.Add(this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._EmbeddedEditorDisplay_Toolbars_Dock_Area_Top);
            this.Name = "EmbeddedEditorDisplay";
            this.Size = new System.Drawing.Size(508, 150);
            ((System.ComponentModel.ISupportInitialize)(this.editorToolbarsManager)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        private System.ComponentModel.IContainer components;

        #region Toolbar & Mainmenu

        /// <summary>
        /// Holds every tool by key. Toolbars[0] is the single EditorToolbar that custom tools are
        /// inserted into.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager editorToolbarsManager;
        /// <summary>
        /// Fills the space under the top dock area and holds only the child control passed to the
        /// constructor.
        /// </summary>
        private System.Windows.Forms.Panel EmbeddedEditorDisplay_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmbeddedEditorDisplay_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmbeddedEditorDisplay_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmbeddedEditorDisplay_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmbeddedEditorDisplay_Toolbars_Dock_Area_Bottom;

        #endregion
    }
}
