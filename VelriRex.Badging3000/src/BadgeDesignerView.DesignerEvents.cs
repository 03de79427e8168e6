/*
 * Handles events from the ActiveX layout designer on the badge designer form and keeps the
 * Infragistics toolbar, combo boxes and status bar in step with the selected layout object.
 * Choosing a drawing tool attaches or detaches the form's own DataSetText and DataLineWidth
 * handlers, and selecting an object raises those events, so which refresh runs depends on the last
 * tool chosen. Selecting or modifying an object reads its font, alignment, line, fill and text
 * colour back into the controls, while creating one pushes the current toolbar choices and default
 * values onto it. The shared flag checkSelect is set true around the selection events and cleared
 * by SetLineWidth and by the selection handler. Undo and redo tools are re-enabled and recaptioned
 * from the designer's undo and redo texts after edits and on each mouse move, and a few public
 * methods pass data calls through to ClientData.
 */
namespace VelriRex.Badging3000
{
    #region System
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using AxEPIBUILDER;
    #endregion

    #region VelriRex
    using VelriRex.Languages;
    using VelriRex.BL.ClientDataHandler;
    using Infragistics.Win.UltraWinToolbars;
    #endregion
    
    public partial class BadgeDesignerView : System.Windows.Forms.Form
    {
        #region Events
        #region AX_Status_Bar
        /// <summary>
        /// Called by the designer when the drawing tool changes; e.lTool picks which of the form's
        /// own handlers stay attached, so it decides what a later selection refreshes.
        /// </summary>
        private void layoutDesigner_ChangeDrawingTool(object sender, _DEPILayoutDesignEvents_ChangeDrawingToolEvent e)
        {
            // Tools 1 to 4 detach only the line width handler and tools 5 to 9 detach both; any
            // other value leaves the current subscriptions as they were. Removing a handler that
            // is not attached has no effect, so repeating a case changes nothing.
            switch (e.lTool)
            {
                // Both Select and Select1 are checked because the same command appears as two
                // separate tools in tbBadgeDesigner.
                case 0:
                    ((StateButtonTool)tbBadgeDesigner.Tools["Select"]).InitializeChecked(true);
                    ((StateButtonTool)tbBadgeDesigner.Tools["Select1"]).InitializeChecked(true);
                    // Each time tool 0 is chosen, any existing copy is detached before one copy of each handler is attached.
                    this.DataSetText -= new EventHandler(BadgeDesignerView_DataSetText);
                    this.DataLineWidth -= new EventHandler(BadgeDesignerView_DataLineWidth);
                    this.DataSetText += new EventHandler(BadgeDesignerView_DataSetText);
                    this.DataLineWidth += new EventHandler(BadgeDesignerView_DataLineWidth);
                    break;
                case 1:
                    this.DataLineWidth -= new EventHandler(BadgeDesignerView_DataLineWidth);
                    break;
                case 2:
                    this.DataLineWidth -= new EventHandler(BadgeDesignerView_DataLineWidth);
                    break;
                case 3:
                    this.DataLineWidth -= new EventHandler(BadgeDesignerView_DataLineWidth);
                    break;
                case 4:
                    this.DataLineWidth -= new EventHandler(BadgeDesignerView_DataLineWidth);
                    break;
                case 5:
                    this.DataLineWidth -= new EventHandler(BadgeDesignerView_DataLineWidth);
                    this.DataSetText -= new EventHandler(BadgeDesignerView_DataSetText);

                    break;
                case 6:
                    this.DataLineWidth -= new EventHandler(BadgeDesignerView_DataLineWidth);
                    this.DataSetText -= new EventHandler(BadgeDesignerView_DataSetText);
                    break;
                case 7:
                    this.DataLineWidth -= new EventHandler(BadgeDesignerView_DataLineWidth);
                    this.DataSetText -= new EventHandler(BadgeDesignerView_DataSetText);
                    break;
                case 8:
                    this.DataLineWidth -= new EventHandler(BadgeDesignerView_DataLineWidth);
                    this.DataSetText -= new EventHandler(BadgeDesignerView_DataSetText);
                    break;
                case 9:
                    this.DataLineWidth -= new EventHandler(BadgeDesignerView_DataLineWidth);
                    this.DataSetText -= new EventHandler(BadgeDesignerView_DataSetText);
                    break;
            }
        }

        /// <summary>
        /// Attached only while tool 0 is active, so OnDataLineWidth reaches SetLineWidth only after
        /// the select tool has been chosen.
        /// </summary>
        void BadgeDesignerView_DataLineWidth(object sender, EventArgs e)
        {
            SetLineWidth();
        }

        /// <summary>
        /// Attached only while tool 0 is active; OnDataSetText calls it inside a try block, so
        /// exceptions from SetTextObject are swallowed.
        /// </summary>
        void BadgeDesignerView_DataSetText(object sender, EventArgs e)
        {
            SetTextObject();
        }

        /// <summary>
        /// Copies the first selected object's line width into cmbLineWidth, treating any failure
        /// (no selection, no layout object, an out-of-range index) as a silent no-op.
        /// </summary>
        private void SetLineWidth()
        {
            try
            {
                // Item(0) assumes at least one object is selected; with none, the call fails and
                // the catch below ends the method.
                EPIBUILDER.IEPILayoutObject layout = layoutDesigner.SelectedObjects.Item(0).Data as EPIBUILDER.IEPILayoutObject;
                if (layout == null)
                {
                    return;
                }
                int pltPointsFLow, pltPointsFunction, pltPointsFHi;
                // Only the middle out value is used here; the other two are read and discarded.
                layout.GetLineProps(out pltPointsFLow, out pltPointsFunction, out pltPointsFHi);
                // The width is divided by 20 with integer division to get the combo index, so a
                // width of 60 selects index 3 and 59 selects index 2.
                cmbLineWidth.SelectedIndex = pltPointsFunction / 20;
            }
            catch (Exception)
            {                
            }
            // Runs whether or not the try block succeeded, so checkSelect is always false when
            // this method returns.
            checkSelect = false;           
        }
        /// <summary>
        /// Reads the first selected object's font, alignment, line, fill and text colour and shows
        /// them in the toolbar and combos; each risky read has its own try, so one failure skips
        /// only that part.
        /// </summary>
        private void SetObjectProperty()
        {
            try
            {
                // If the selection has no layout object, layout is null, the font and alignment
                // reads fail quietly, the toolbar shows size 0 with Italic, Underline and Bold
                // unchecked, and then GetLineProps throws and the outer catch skips the rest.
                EPIBUILDER.IEPILayoutObject layout = layoutDesigner.SelectedObjects.Item(0).Data as EPIBUILDER.IEPILayoutObject;
                int plHeight = 0;
                int plWidth = 0;
                int plEscapement = 0;
                int plOrientation = 0;
                // These starting values remain if GetTextFont throws; the weight starts at 400, so
                // Bold is shown unchecked.
                int plWeight = 400;
                short psItalic = 0;
                short psUnderline = 0;
                short psStrikeOut = 0;
                short psCharSet = 0;
                short psOutPrecision = 0;
                short psClipPrecision = 0;
                short psQuality = 0;
                short psPitchAndFamily = 0;
                string pbstrFontName = "";
                try
                {
                    layout.GetTextFont(out plHeight, out plWidth, out plEscapement, out plOrientation, out plWeight,
                                       out psItalic, out psUnderline,
                                       out psStrikeOut, out psCharSet, out psOutPrecision,
                                       out psClipPrecision,
                                       out psQuality, out psPitchAndFamily, ref pbstrFontName);
                }
                catch
                {
                }
                // The font height is stored negative; negating and then adding 8 before integer
                // division by 20 turns -240 into 12 and -250 into 12, while -252 becomes 13.
                plHeight = plHeight * (-1);
                plHeight = (plHeight + 8) / 20;
                ((Infragistics.Win.UltraWinToolbars.TextBoxTool)((Infragistics.Win.UltraWinToolbars.ComboBoxTool)tbBadgeDesigner.Tools["SizeList"])).Text = plHeight.ToString();
                // Any non-zero flag counts as set, and the button is explicitly unchecked
                // otherwise so a previous selection's state does not linger.
                if (psItalic == 0)
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["Italic"]).InitializeChecked(false);
                }
                else
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["Italic"]).InitializeChecked(true);
                }
                if (psUnderline == 0)
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["UnderLine"]).InitializeChecked(false);
                }
                else
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["UnderLine"]).InitializeChecked(true);
                }
                // Bold is checked only for a weight of exactly 700; any other weight, heavier or
                // lighter, leaves it unchecked.
                if (plWeight == 700)
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["Bold"]).InitializeChecked(true);
                }
                else
                {
                    ((StateButtonTool)tbBadgeDesigner.Tools["Bold"]).InitializeChecked(false);
                }
                // Only the matching horizontal alignment button is checked; the others are not
                // touched here, and values outside the three cases change nothing.
                try
                {
                    switch (layout.TextJustificationLR)
                    {
                        case EPIBUILDER.TextJustificationLR.kTextJustificationCenter:
                            ((StateButtonTool)tbBadgeDesigner.Tools["Center Align"]).InitializeChecked(true);
                            break;
                        case EPIBUILDER.TextJustificationLR.kTextJustificationLeft:
                            ((StateButtonTool)tbBadgeDesigner.Tools["Left Align"]).InitializeChecked(true);
                            break;
                        case EPIBUILDER.TextJustificationLR.kTextJustificationRight:
                            ((StateButtonTool)tbBadgeDesigner.Tools["Right Align"]).InitializeChecked(true);
                            break;
                    }
                }
                catch
                {
                }
                // Vertical alignment is handled the same way, each switch in its own try so a
                // failure in one does not stop the other.
                try
                {
                    switch (layout.TextJustificationTB)
                    {
                        case EPIBUILDER.TextJustificationTB.kTextJustificationCenterLine:
                            ((StateButtonTool)tbBadgeDesigner.Tools["AlignMiddle"]).InitializeChecked(true);
                            break;
                        case EPIBUILDER.TextJustificationTB.kTextJustificationTopLine:
                            ((StateButtonTool)tbBadgeDesigner.Tools["AlignTop"]).InitializeChecked(true);
                            break;
                        case EPIBUILDER.TextJustificationTB.kTextJustificationBottomLine:
                            ((StateButtonTool)tbBadgeDesigner.Tools["AlignBottom"]).InitializeChecked(true);
                            break;
                    }
                }
                catch
                {
                }
                int plLineColor = 0;
                int plFillColor = 0;
                int pltPointsFLow = 0;
                int pltPointsFunction = 0;
                int plillColor = 0;
                int plFillStyle = 0;
                
                // The third out value of GetLineProps is used here as the line colour, unlike
                // SetLineWidth, which discards it.
                layout.GetLineProps(out pltPointsFLow, out pltPointsFunction, out plLineColor);
                // The width goes through the same integer division by 20 as in SetLineWidth, so 40
                // shows as 2.
                if (pltPointsFunction != 0)
                {
                    ((ComboBoxTool)tbBadgeDesigner.Tools["LineWidth"]).Value = pltPointsFunction / 20;
                }
                else
                {
                    ((ComboBoxTool)tbBadgeDesigner.Tools["LineWidth"]).Value = 0;
                }
                try
                {
                    // With no font name the size and font combos fall back to their default
                    // indices; with a name only the font combo is set and the size combo keeps its
                    // current value.
                    if (string.IsNullOrEmpty(pbstrFontName))
                    {
                        cmbSizeList.SelectedIndex = fontSizeDefaultValue;
                        cmbFontList.SelectedIndex = fontNameDefaultValue;
                    }
                    else
                    {
                        cmbFontList.Value = pbstrFontName;
                    }
                    int lineIndex = 0;
                    // Linear search for the first palette entry whose Win32 colour equals the line
                    // colour; with no match, or an empty list, index 0 is selected.
                    for (int i = 0; i < colorList.Count; i++)
                    {
                        if (plLineColor == ColorTranslator.ToWin32(colorList[i]))
                        {
                            lineIndex = i;
                            break;
                        }
                        else
                            lineIndex = 0;
                    }
                    cmbLineColorList.SelectedIndex = lineIndex;
                    // Only the second out value of GetFillProps is matched against the palette for
                    // the fill combo, again falling back to index 0.
                    layout.GetFillProps(out plFillColor, out plillColor, out plFillStyle);
                    int backColorIndex = 0;
                    for (int i = 0; i < colorList.Count; i++)
                    {
                        if (plillColor == ColorTranslator.ToWin32(colorList[i]))
                        {
                            backColorIndex = i;
                            break;
                        }
                        else
                            backColorIndex = 0;
                    }
                    cmbFillColor.SelectedIndex = backColorIndex;
                    // The text colour combo is updated only when the object's Type is 5; for other
                    // types it keeps whatever it showed before.
                    if (layout.Type == 5)
                    {
                        int textColorIndex = 0;
                        for (int i = 0; i < colorList.Count - 1; i++)
                        {
                            // Text colour items start at palette key 1 (SetTextColor adds one), so
                            // position i holds colorList[i + 1]; the last key is the last compared.
                            if (layout.TextColor == ColorTranslator.ToWin32(colorList[i + 1]))
                            {
                                textColorIndex = i;
                                break;
                            }
                            else
                                textColorIndex = 0;
                        }
                        // If no palette entry matches the text colour, index 0 is selected.
                        cmbTextColor.SelectedIndex = textColorIndex;
                    }
                }
                catch
                {
                }
            }
            catch (Exception)
            {
            }    
        }
        /// <summary>
        /// After the designer modifies an object, the toolbar is refreshed from it, the field name
        /// and undo/redo state are updated, and isCreate is set true.
        /// </summary>
        private void layoutDesigner_ModifyObject(object sender, _DEPILayoutDesignEvents_ModifyObjectEvent e)
        {
            SetObjectProperty();
            setFieldName();
            EnableUndoRedo();
            isCreate = true;
        }        
        /// <summary>
        /// Derives the enabled state and captions of the Undo, Undo1, Redo and Redo1 tools from the
        /// designer's undo and redo texts.
        /// </summary>
        private void EnableUndoRedo()
        {
            string undoStr = layoutDesigner.UndoText;
            string redoStr = layoutDesigner.RedoText;
            // Undo is treated as unavailable only when the text is exactly "Can't &Undo", and redo
            // only for "Can't Redo"; any other text, including an empty one, enables the tool.
            bool IsUndo = !string.Equals(undoStr, "Can't &Undo");
            bool IsRedo = !string.Equals(redoStr, "Can't Redo");
            tbBadgeDesigner.Tools["Undo1"].SharedProps.Enabled = IsUndo;
            tbBadgeDesigner.Tools["Undo"].SharedProps.Enabled = IsUndo;
            tbBadgeDesigner.Tools["Redo"].SharedProps.Enabled = IsRedo;
            tbBadgeDesigner.Tools["Redo1"].SharedProps.Enabled = IsRedo;
            if (IsUndo)
            {
                // The caption drops the last six characters of the undo text; this assumes the
                // text has at least six, since a shorter one makes Remove throw and nothing here
                // catches it.
                tbBadgeDesigner.Tools["Undo"].SharedProps.Caption = undoStr.Remove(undoStr.Length - 6, 6);
                // The tooltip also drops the first character before removing the last six, so an
                // enabled undo text needs at least seven characters.
                tbBadgeDesigner.Tools["Undo1"].SharedProps.ToolTipText = undoStr.Substring(1).Remove(undoStr.Substring(1).Length - 6, 6);
            }
            else
            {
                // When unavailable, the caption keeps the text as given and the Undo1 tooltip has
                // every ampersand removed.
                tbBadgeDesigner.Tools["Undo"].SharedProps.Caption = undoStr;
                tbBadgeDesigner.Tools["Undo1"].SharedProps.ToolTipText = undoStr.Replace("&", null);
            }
            if (IsRedo)
            {
                tbBadgeDesigner.Tools["Redo"].SharedProps.Caption = redoStr.Remove(redoStr.Length - 6, 6);
                tbBadgeDesigner.Tools["Redo1"].SharedProps.ToolTipText = redoStr.Substring(1).Remove(redoStr.Substring(1).Length - 6, 6);
            }
            else
            {
                tbBadgeDesigner.Tools["Redo"].SharedProps.Caption = redoStr;
                tbBadgeDesigner.Tools["Redo1"].SharedProps.ToolTipText = redoStr;
            }
        }
        /// <summary>
        /// Sets checkSelect true while raising the text and line width events, so attached handlers
        /// run during selection; which ones run depends on the last drawing tool chosen.
        /// </summary>
        private void layoutDesigner_SelectObjectEvent(object sender, _DEPILayoutDesignEvents_SelectObjectEvent e)
        {
            checkSelect = true;
            OnDataSetText();
            OnDataLineWidth();
            setFieldName();
            // Cleared here as well, because SetLineWidth runs and resets the flag only when its
            // handler is attached.
            checkSelect = false;       
            RefreshObjectProperty();
            RefreshEdit();
            // Runs after RefreshObjectProperty and RefreshEdit, so for any control both touch, the
            // selected object's values are what remains.
            SetObjectProperty();

        }
        /// <summary>
        /// For a newly created object: clears the selection, selects only the new object, raises
        /// every formatting event, then applies the default line, fill and text colours and the
        /// current font and size.
        /// </summary>
        private void layoutDesigner_CreateObject(object sender, _DEPILayoutDesignEvents_CreateObjectEvent e)
        {
            isCreate = true;
            // Clearing first leaves the new object as the only selection, which the property
            // setters below work on.
            layoutDesigner.ClearSelection();
            layoutDesigner.SelectObject(e.varObject as EPIBUILDER.IEPILayoutObject, true);
            //Bold
            OnDataBold();
            // Each OnData call raises its event only if some handler is attached at that moment;
            // without subscribers it does nothing.
            OnDataItalic();
            OnDataUnderline();
            OnDataLeftAlign();
            OnDataCenterAlign();
            OnDataRightAlign();
            OnDataAlignBottom();
            OnDataAlignMiddle();
            OnDataAlignTop();
            //LineWidth
            SetLineProperty(LineProperty.Width, lineWidthDefaultValue);
            //LineColor
            SetLineProperty(LineProperty.Color, lineColorDefaultValue);
            //F
            SetTextProperty(TextStyle.Font, cmbFontList.SelectedItem.ToString());
            //FS
            SetTextProperty(TextStyle.FontSize, cmbSizeList.SelectedItem.ToString());
            //FillColor
            SetFillProperty(fillColorDefaultValue);
            //Textcolor
            SetTextColor(textColorDefaultValue);
            // Refreshes the object properties last, after all the values above have been applied.
            RefreshObjectProperty();
        }
        #endregion
        #endregion

        #region Private Methods
        /// <summary>
        /// Refreshes the undo/redo tools and the edit commands; the two cloned texts are not used
        /// afterwards.
        /// </summary>
        private void ResetToolBar()
        {
            string undoText = layoutDesigner.UndoText.Clone().ToString();
            string redoText = layoutDesigner.RedoText.Clone().ToString();
            EnableUndoRedo();
            RefreshEdit();
        }
        #region Events Handle
        public event EventHandler DataLineWidth;
        /// <summary>
        /// Each OnData method copies the event to a local first, so a handler removed between the
        /// null check and the call cannot cause a null invocation.
        /// </summary>
        public void OnDataLineWidth()
        {
            EventHandler handle = DataLineWidth;
            if (handle != null)
            {
                handle(this, EventArgs.Empty);
            }
        }
        public event EventHandler DataSetText;
        /// <summary>
        /// Unlike the other raisers, this one wraps the invocation in a try block, so an exception
        /// from any DataSetText subscriber is swallowed instead of reaching the caller.
        /// </summary>
        public void OnDataSetText()
        {
            EventHandler handle = DataSetText;
            if (handle != null)
            {
                try
                {
                    handle(this, EventArgs.Empty);
                }
                catch
                {

                }
            }
        }
        public event EventHandler DataBold;
        public void OnDataBold()
        {
            EventHandler handle = DataBold;
            if (handle != null)
            {
                handle(this, EventArgs.Empty);
            }
        }
        public event EventHandler DataItalic;
        public void OnDataItalic()
        {
            EventHandler handle = DataItalic;
            if (handle != null)
            {
                handle(this, EventArgs.Empty);
            }
        }
        public event EventHandler DataUnderline;
        public void OnDataUnderline()
        {
            EventHandler handle = DataUnderline;
            if (handle != null)
            {
                handle(this, EventArgs.Empty);
            }
        }
        public event EventHandler DataLeftAlign;
        public void OnDataLeftAlign()
        {
            EventHandler handle = DataLeftAlign;
            if (handle != null)
            {
                handle(this, EventArgs.Empty);
            }
        }
        public event EventHandler DataCenterAlign;
        public void OnDataCenterAlign()
        {
            EventHandler handle = DataCenterAlign;
            if (handle != null)
            {
                handle(this, EventArgs.Empty);
            }
        }
        public event EventHandler DataRightAlign;
        public void OnDataRightAlign()
        {
            EventHandler handle = DataRightAlign;
            if (handle != null)
            {
                handle(this, EventArgs.Empty);
            }
        }
        public event EventHandler DataAlignBottom;
        public void OnDataAlignBottom()
        {
            EventHandler handle = DataAlignBottom;
            if (handle != null)
            {
                handle(this, EventArgs.Empty);
            }
        }
        public event EventHandler DataAlignMiddle;
        public void OnDataAlignMiddle()
        {
            EventHandler handle = DataAlignMiddle;
            if (handle != null)
            {
                handle(this, EventArgs.Empty);
            }
        }
        public event EventHandler DataAlignTop;
        public void OnDataAlignTop()
        {
            EventHandler handle = DataAlignTop;
            if (handle != null)
            {
                handle(this, EventArgs.Empty);
            }
        }
        public event EventHandler DataSizeList;
        public void OnDataSizeList()
        {
            EventHandler handle = DataSizeList;
            if (handle != null)
            {
                handle(this, EventArgs.Empty);
            }
        }
        public event EventHandler DataFontList;
        public void OnDataFontList()
        {
            EventHandler handle = DataFontList;
            if (handle != null)
            {
                handle(this, EventArgs.Empty);
            }
        }
        #endregion
        #endregion
        
        #region Public Methods

        /// <summary>
        /// These public methods pass straight through to ClientData and return its result
        /// unchanged.
        /// </summary>
        public DataSet GetBadgingFieldList()
        {

            return ClientData.GetBadgingFieldList();
        }
        public DataSet GetEpiImageType()
        {

            return ClientData.GetEpiImageType();
        }
        public string UpdateEpiBadgeTemplate(DataSet dsBadgeTemplate)
        {

            return ClientData.UpdateEpiBadgeTemplate(dsBadgeTemplate);
        }
        public DataSet GetEpiBadgeFormat(string pFormatID)
        {

            return ClientData.GetBadgeTemplate(pFormatID);
        }
        #endregion 

        #region BadSi
        /// <summary>
        /// Resizing the form re-lays out the status bar through StatusBarSize.
        /// </summary>
        private void BadgeDesignerView_Resize(object sender, EventArgs e)
        {
            StatusBarSize();
        }
        /// <summary>
        /// Updates the status bar on every mouse move over the layout and refreshes the undo/redo
        /// tools each time.
        /// </summary>
        private void layoutDesigner_LayoutMouseMove(object sender, _DEPILayoutDesignEvents_LayoutMouseMoveEvent e)
        {
            // With a selection, the size panel shows the selection's extent and the position panel
            // its origin; without one, the position panel follows the mouse and the size panel is
            // cleared.
            if (layoutDesigner.SelectedObjects.Count > 0)
            {
                // Designer values are divided by twips and shown with three decimals and unitText;
                // for example, if twips held 1440, a dxSelect of 2160 would show 1.500.
                double sizex = (double)e.dxSelect / twips;
                double sizey = (double)e.dySelect / twips;
                this.badgeStatus.Panels["sObject"].Text = sizex.ToString("0.000") + unitText + " x " + sizey.ToString("0.000") + unitText;
                double posx = (double)e.xSelect / twips;
                double posy = (double)e.ySelect / twips;
                this.badgeStatus.Panels["pMouse"].Text = posx.ToString("0.000") + unitText + ", " + posy.ToString("0.000") + unitText;
                EnableUndoRedo();
            }
            else
            {
                double posx = (double)e.xMouse / twips;
                double posy = (double)e.yMouse / twips;
                this.badgeStatus.Panels["pMouse"].Text = posx.ToString("0.000") + unitText + ", " + posy.ToString("0.000") + unitText;
                this.badgeStatus.Panels["sObject"].Text = "";
                EnableUndoRedo();
            }
            // Edit commands are refreshed only when the designer reports something it can paste.
            if (layoutDesigner.CanPaste)
            {
                RefreshEdit();
            }
        }
        #endregion

     
    }
}
