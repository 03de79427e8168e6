/*
 * Handles the badge designer form's layout work: loading a stored template into the layout
 * designer, saving it back, and applying toolbar commands to the selected layout objects.
 * LoadBadgeTemplate writes the stored template bytes to a temporary .dgn file and loads it. It
 * then copies the template's row into dsBadgeFormat and flags whether the layout uses certain
 * badge fields. Save reads that same row back, asks for a name when the table is empty, and stores
 * the designer's file bytes. The formatting methods read each selected object's current
 * properties, change one of them, write them back and mark the layout as changed through isCreate.
 * The zoom methods keep zoomIndex, a position in the zoomValue list, in step with the designer's
 * zoom and the toolbar buttons, so InitializeZoomValue must run before any of them.
 */
namespace VelriRex.Badging3000
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using VelriRex.BL.ClientDataHandler;
    using VelriRex.KnownObjects;
    using VelriRex.Languages;
    using CardAccess.Settings;

    using EPIBUILDER;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinGrid;

    using Telratix.Common;
    #endregion

    #region BadgeDesignerView - Class To Add BadgeDesigner Form
    /// <summary>
    /// Class To Add BadgeDesigner Form
    /// </summary>
    public partial class BadgeDesignerView : Form
    {
        #region BadgeDesignerView - Code related to Userfield Conversion. Handles user field conversion.
        /// <summary>
        /// Resolves a "UserFieldN" name into the shared fields _FieldIndex, _FieldName and
        /// _FieldText instead of returning a value, so callers read those fields after the call.
        /// </summary>
        private void UserFieldConvertion(IEPILayoutObject layoutObject, string Userfield, int FieldType, string FieldText)
        {
            // Strips the "UserField" prefix and parses the rest, so "UserField5" gives 5;
            // Convert.ToInt32 throws FormatException when what remains is not a number.
            int userFieldID = Convert.ToInt32(Userfield.Replace("UserField", ""));
            // The whole customfields result set is fetched here and filtered locally below.
            DataSet dataSetUserFields = ClientData.GetResultSet("customfields");
            
            // When the result set has no data, none of the three fields is assigned and each keeps
            // whatever value it held before.
            if (MiscUtils.GotData(dataSetUserFields))
            {
                // DataTable.Select with a filter expression returns the rows whose UserFieldID
                // equals the parsed number.
                DataRow[] userField = dataSetUserFields.Tables[0].Select("UserFieldID=" + userFieldID);

                if (userField.Length > 0)
                {
                    // Each matching row overwrites all three fields, so with several matches the
                    // last row wins.
                    foreach (DataRow row in userField)
                    {
                        // _FieldIndex is the position of the bracketed reference in lstFeildList,
                        // so the reference text must match that list's entries exactly.
                        _FieldIndex = lstFeildList.IndexOf("[UserFieldDef." + row["UserFieldName"].ToString() + "]");
                        _FieldName = "[UserFieldDef." + row["UserFieldName"].ToString() + "]";
                        // For field type 7 the caller's text is kept as the display text; any
                        // other type shows the bracketed reference, e.g. a definition named Title
                        // gives "[UserFieldDef.Title]".
                        _FieldText = FieldType == 7 ? FieldText : "[UserFieldDef." + row["UserFieldName"].ToString() + "]";
                    }
                }
                else
                {
                    // With no matching definition, CreateAutoUserField is called with the raw name
                    // and the raw name itself goes into the reference, e.g. "UserField5" becomes
                    // "[UserFieldDef.UserField5]".
                    CreateAutoUserField(Userfield);
                    _FieldIndex = lstFeildList.IndexOf("[UserFieldDef." + Userfield + "]");
                    _FieldName = "[UserFieldDef." + Userfield + "]";
                    _FieldText = FieldType == 7 ? FieldText : "[UserFieldDef." + Userfield + "]";
                }
            }
        }
        #endregion

        #region BadgeDesignerView - Code for UserTemplate CA300 validation.
        /// <summary>
        /// Method that loads a template(Single Template)
        /// </summary>
        /// <param name="formatID"></param>
        private void LoadBadgeTemplate(string formatID)
        {
            // The first row of the fetched template supplies the file bytes and every format
            // column copied below.
            DataSet template = GetEpiBadgeFormat(formatID);

            if (MiscUtils.GotData(template))
            {
                //Set the current fileID for the template being loaded:
                this.CurrentTemplateFileID = new Guid(template.Tables[0].Rows[0]["templateFileID"].ToString());

            }
            // The stored column holds the raw designer file bytes; they are written to disk
            // because the designer loads layouts from a path.
            byte[] fileData = (Byte[])template.Tables[0].Rows[0]["templateFileData"];
            // The file is named after the format ID in the application folder, e.g.
            // "1a2b3c4d.dgn"; FileMode.Create overwrites any existing file of that name.
            string tempFile = Application.StartupPath + @"\" + formatID + ".dgn";

            // The stream is flushed and closed before LoadFromFile, so the whole file is on disk
            // when the designer reads it.
            FileStream fs = new FileStream(tempFile, FileMode.Create);
            fs.Write(fileData, 0, fileData.Length);
            fs.Flush();
            fs.Close();
            fs.Dispose();

            layoutDesigner.LoadFromFile(tempFile);
            // dsBadgeFormat is cleared and given exactly one row for the loaded template; Save
            // later reads and writes Rows[0] and treats an empty table as a new template.
            dsBadgeFormat.Tables[0].Clear();
            DataRow dr = dsBadgeFormat.Tables[0].NewRow();
            // Only these four columns are copied; templateFileData stays empty until Save fills it
            // with the designer's current bytes.
            dr["Format_ID"] = template.Tables[0].Rows[0]["Format_ID"];
            dr["Format_Name"] = template.Tables[0].Rows[0]["Format_Name"];
            dr["Format_Layout"] = template.Tables[0].Rows[0]["Format_Layout"];
            dr["templateFileID"] = template.Tables[0].Rows[0]["templateFileID"];
            dsBadgeFormat.Tables[0].Rows.Add(dr);

            // AcceptChanges marks the added row as unchanged, so a fresh load is not held as a
            // pending edit in the DataSet.
            dsBadgeFormat.AcceptChanges();

            LoadPartitiontsGroups();

            SetAssignedPartitionChecked();

            // Runs after LoadFromFile, so layoutDesigner.Objects holds the objects of the file
            // just loaded.
            CheckCA300Template();

            // The temporary file is removed only after the designer has read it and the steps
            // above have run.
            File.Delete(tempFile);
        }
        /// <summary>
        /// Sets isCA300Temp to true when any text or user-field object references one of the listed
        /// badge fields; it never sets the flag to false, so an earlier true value remains.
        /// </summary>
        private void CheckCA300Template()
        {
            string _check = null;
            string[] __check = null;

            for (int i = 0; i < layoutDesigner.Objects.Count; i++)
            {
                IEPILayoutObject _tempo = layoutDesigner.Objects[i];
                // Only text and user-field objects carry field references; every other object type
                // is skipped.
                if (_tempo.Type == (int)epiLayoutObjType.epltext || _tempo.Type == (int)epiLayoutObjType.epluserfield)
                {
                    //Incase of exception get the text instead of text field name.
                    try
                    {
                        // Reading FieldName can throw for some objects, so the object's Text is
                        // used instead.
                        _check = _tempo.FieldName;
                    }
                    catch (System.Exception)
                    {
                        _check = _tempo.Text;
                    }

                    // Brackets are removed so a combined expression splits into bare names, e.g.
                    // "[Badge.LastName] + [Badge.FrstName]" splits on '+' into "Badge.LastName "
                    // and " Badge.FrstName".
                    _check = _check.Replace("[", "");
                    _check = _check.Replace("]", "");
                    _check = _check.Trim();

                    __check = _check.Split(new Char[] { '+' });

                    for (int count = 0; count < __check.Length; count++)
                    {
                        // Only parts of the form "Table.Column" with exactly one dot are compared;
                        // "Badge.LastName" qualifies, "a.b.c" does not.
                        if (__check[count].Contains("."))
                        {
                            if (__check[count].Split(new Char[] { '.' }).Length == 2)
                            {
                                string[] temp = __check[count].Trim().Split(new Char[] { '.' });

                                if (temp.Length == 2)
                                {
                                    // This is a substring test, so "Badge.UserField12" matches as
                                    // well as "Badge.UserField".
                                    bool _userf = __check[count].ToLower().Trim().Contains("badge.userfield");

                                    // The comparisons are case-insensitive after lowering and
                                    // trimming, so " Badge.LastName" matches "badge.lastname".
                                    if (string.Equals(__check[count].ToLower().Trim(), "badge.frstname") ||
                                        string.Equals(__check[count].ToLower().Trim(), "badge.lastname") ||
                                        _userf ||
                                        string.Equals(__check[count].ToLower().ToLower().Trim(), "badge.ssn") ||
                                        string.Equals(__check[count].ToLower().ToLower().Trim(), "badge.dept"))
                                    {
                                        this.isCA300Temp = true;
                                        // break leaves only the loop over this object's parts; the
                                        // outer loop still visits the remaining objects.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region BadgeDesignerView - Save the Badge Layout
        /// <summary>
        /// Save the badge Layout
        /// </summary>
        private void Save()
        {
            string templateName = null;
            bool newTemplate = false;


            // An empty dsBadgeFormat table means no template has been loaded or saved yet, so a
            // name is requested; otherwise the existing row is overwritten without a prompt.
            if (this.dsBadgeFormat.Tables[0].Rows.Count < 1)
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // An empty name re-enters Save, which shows the dialog again; the return keeps
                    // this call from continuing once the nested call has finished.
                    if (dialog.BadgeFormatName == "")
                    {
                        Save();
                        return;
                    }


                    // A true result from GetBadgeTemplateName is treated as the name already
                    // existing, which leads to the message and another prompt below.
                    if (!ClientData.GetBadgeTemplateName(dialog.BadgeFormatName, ref templateName))
                    {
                        DataRow Format = dsBadgeFormat.Tables[0].NewRow();
                        // Guid.ToString() gives the hyphenated form, so the first 8 characters are
                        // its first group, e.g. "1a2b3c4d-..." gives "1a2b3c4d".
                        Format["Format_ID"] = this.CurrentTemplateFileID.ToString().Substring(0, 8);
                        Format["Format_Name"] = dialog.BadgeFormatName;
                        Format["Format_Layout"] = dialog.BadgeFormatName + ".dgn";
                        Format["templateFileID"] = this.CurrentTemplateFileID;

                        this.setTemplateName(string.Empty, string.Empty, dialog.BadgeFormatName);

                        dsBadgeFormat.Tables[0].Rows.Add(Format);
                        this.Text = "";
                        // Without a stored caption section, the Front text is shown in its place.
                        if (captionName != "")
                        {
                            this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " - " + dialog.BadgeFormatName + " - " + captionName + " - " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");
                        }
                        else
                        {
                            this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " - " + dialog.BadgeFormatName + " - " + LanguageLoader.GetText("BadgeDesignerView_Front") + " - " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");
                        }
                    }
                    else
                    {
                        MessageBox.Show(dialog.BadgeFormatName + " " + LanguageLoader.GetText("BadgeDesignerView_AlreadyExists"));
                        Save();
                        return;
                    }
                    // newTemplate decides below whether partition assignments are added or
                    // updated.
                    newTemplate = true;

                }
                else
                {
                    // Cancelling the dialog ends the save with nothing written.
                    return;
                }
            }
            // The designer writes its current layout to a temporary file, whose bytes become the
            // stored template; RemoveTempFiles cleans up at the end.
            string tempFile = layoutDesigner.WriteToTempFile();
            FileStream file = File.OpenRead(tempFile);
            Byte[] fileData = new Byte[(int)file.Length];
            file.Read(fileData, 0, fileData.Length);
            // Row 0 exists in both paths: the row from the load or the one just added for the new
            // name.
            dsBadgeFormat.Tables[0].Rows[0]["templateFileData"] = fileData;
            file.Close();
            file.Dispose();


            // The partition step runs only when UpdateEpiBadgeTemplate returns null or empty; any
            // other result skips it.
            if (string.IsNullOrEmpty(UpdateEpiBadgeTemplate(dsBadgeFormat)))
            {
                if (newTemplate)
                {
                    if (string.IsNullOrEmpty(AddToPartitionNoId(this.CurrentTemplateFileID)))
                    {
                        // After a partition call returns empty, LoadedCheckedPartitionIds is
                        // replaced with the current checkedPartitionIDs, so it mirrors what was
                        // just stored.
                        LoadedCheckedPartitionIds.Clear();
                        LoadedCheckedPartitionIds.AddRange(this.checkedPartitionIDs);
                    }
                }
                else
                {
                    // An existing template updates its partition assignments instead of adding new
                    // ones.
                    string _uPartitionIdsResult = UpdatePartitionNoIds(this.CurrentTemplateFileID);
                    if (string.IsNullOrEmpty(_uPartitionIdsResult))
                    {
                        LoadedCheckedPartitionIds.Clear();
                        LoadedCheckedPartitionIds.AddRange(this.checkedPartitionIDs);
                    }
                }
            }

            // These run whether or not the store or partition calls returned empty; setting
            // isCreate to false clears the changed flag that the editing commands set.
            OnDataChanged();
            layoutDesigner.RemoveTempFiles();
            isCreate = false;
        }
       #endregion

        #region BadgeDesignerView - Code to set the text colour selected from the drop down.
        /// <summary>
        /// Looks up the colour and actually sets it so it appears in the badge being designed.
        /// </summary>
        /// <param name="colorValue"></param>
        private void SetTextColor(int colorValue)
        {
            // Only text objects are recoloured, and the list is indexed one past the drop-down
            // value, so value 0 uses colorList[1]; fill and line colours use the value directly.
            // ToWin32 turns the Color into the Win32 integer form.
            for (int i = 0; i < layoutDesigner.SelectedObjects.Count; i++)
            {
                IEPILayoutObject layoutObject = layoutDesigner.SelectedObjects.Item(i).Data as IEPILayoutObject;

                if (layoutObject.Type == (int)epiLayoutObjType.epltext)
                {
                    layoutObject.TextColor = ColorTranslator.ToWin32(colorList[colorValue + 1]);
                }
            }

            // Invalidate repaints the designer so the change is visible.
            layoutDesigner.Invalidate();
        }
        #endregion

        #region BadgeDesignerView - Method to set the process title and caption Bar Values.
        /// <summary>
        /// Sets the Dialog Caption with the text
        /// </summary>
        /// <param name="caption"></param>
        private void setDialogText(string caption)
        {
            // captionName keeps the section text so Save can rebuild the caption after a new
            // template is named.
            captionName = caption;
            this.Text = "";
            // The first non-empty name among the open, import and saved template names is shown,
            // in that order; with none, the caption holds only the section text.
            if (openTemplateName != "")
            {
                this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " - " + openTemplateName + " - " + caption + " - " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");
                return;
            }
            if (fileImportName != "")
            {
                this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " - " + fileImportName + " - " + caption + " - " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");
                return;

            }
            if (saveTemplateName != "")
            {
                this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " - " + saveTemplateName + " - " + caption + " - " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");

                return;
            }
            this.Text = LanguageLoader.GetText("Badging_BadgeDesignerView_Caption") + " - " + caption + " - " + LanguageLoader.GetText("BadgeDesignerView_DialogCaption");
        }
        #endregion

        #region BadgeDesignerView - Methods invoked from the event handler
        /// <summary>
        /// Methods to flip the layout between front,back,header and footer
        /// </summary>
        private void FlipLayout()
        {
            // The designer's integer LayoutDisplay is cast to LayoutIndex; header and footer swap
            // with each other, front and back swap, and any other value leaves the display as it
            // is.
            LayoutIndex currentLayoutIndex = (LayoutIndex)layoutDesigner.LayoutDisplay;
            switch (currentLayoutIndex)
            {
                case LayoutIndex.FrontLayoutHeader:
                    {
                        // SetLayoutDisplay sets the caption itself, but the setDialogText call
                        // after it runs last, so its text is what the caption finally shows.
                        SetLayoutDisplay(LayoutIndex.FrontLayoutFooter);
                        ((StateButtonTool)this.tbBadgeDesigner.Tools["Layout Header"]).InitializeChecked(true);
                        this.setDialogText(LanguageLoader.GetText("BadgeDesignerView_Header"));
                        break;
                    }
                case LayoutIndex.FrontLayoutFooter:
                    {
                        SetLayoutDisplay(LayoutIndex.FrontLayoutHeader);
                        ((StateButtonTool)this.tbBadgeDesigner.Tools["Layout Footer"]).InitializeChecked(true);
                        this.setDialogText(LanguageLoader.GetText("BadgeDesignerView_Footer"));
                        break;
                    }
                case LayoutIndex.Front:
                    {
                        SetLayoutDisplay(LayoutIndex.Back);
                        ((StateButtonTool)this.tbBadgeDesigner.Tools["Back of Layout"]).InitializeChecked(true);
                        this.setDialogText(LanguageLoader.GetText("BadgeDesignerView_Back"));
                        break;
                    }
                case LayoutIndex.Back:
                    {
                        SetLayoutDisplay(LayoutIndex.Front);
                        ((StateButtonTool)this.tbBadgeDesigner.Tools["Front of Layout"]).InitializeChecked(true);
                        this.setDialogText(LanguageLoader.GetText("BadgeDesignerView_Front"));
                        break;
                    }
            }
        }

        /// <summary>
        /// Methos to change the rollback icon
        /// to display enable or disable status
        /// </summary>
        private void RefreshToolBarButton()
        {
            // Paste is enabled only while the designer reports that it can paste.
            this.tbBadgeDesigner.Tools["Paste"].SharedProps.Enabled = this.layoutDesigner.CanPaste;
        }

        /// <summary>
        /// Methos to Align Horizontally objects in the Badging layout
        /// </summary>
        /// <param name="align"></param>
        private void AlignObjectsHorizontally(HorizontalAlign align)
        {
            // The enum value is passed to the designer as its integer code.
            layoutDesigner.AlignObjectsHorizontal(Convert.ToInt32(align));
        }

        /// <summary>
        /// Methodto align vertical object in the badging layout
        /// </summary>
        /// <param name="align"></param>
        private void AlignObjectsVertically(VerticalAlign align)
        {
            layoutDesigner.AlignObjectsVertical(Convert.ToInt32(align));
        }

        /// <summary>
        /// Methos to distribute objects in badging layout
        /// </summary>
        /// <param name="distribute"></param>
        private void DistributeObjects(Distribute distribute)
        {
            //0 - Distribute Horizontally
            //1 - Distribute Vertically
            layoutDesigner.DistributeObjects(Convert.ToInt32(distribute));
        }

        /// <summary>
        /// Method to change the order of object
        /// acoording to - Border,Bring forward
        /// Send to Back,Bring to front,Send Backward
        /// </summary>
        /// <param name="order"></param>
        private void ChangeOrderOfObject(OrderOfObjects order)
        {
            //-4 – bring to front
            //-2 – bring forward 
            // 2 - send backward
            // 4 - send to back
            layoutDesigner.ChangeOrderOfObjects(Convert.ToInt32(order));
            // The repaint follows the reorder so the new stacking is visible.
            layoutDesigner.Invalidate();

            // isCreate is set to mark the layout as changed before EnableUndoRedo runs.
            isCreate = true;
            EnableUndoRedo();
        }

        /// <summary>
        /// List of Object Size
        /// according to - Make Same Size and To Tallest
        /// Make Same Size and To Shortest object
        /// Make Same Size and To Widest object
        /// Make Same Size and To Narrowest object
        /// </summary>
        /// <param name="size"></param>
        private void MakeObjectsSameSize(ObjectSize size)
        {
            // Tallest and Widest pass negative codes and Shortest and Narrowest positive ones,
            // with 2 for height and 3 for width as the notes below say; any other value does
            // nothing.
            switch (size)
            {
                case ObjectSize.ToTallest:
                    //-3 same width less than 10 min width
                    //-2 same height less than 10 min height
                    layoutDesigner.MakeObjectsSameSize(-2);
                    break;
                case ObjectSize.ToShortest:
                    //2 - same height less than 10 min height
                    //3- same width less than 10 min width
                    layoutDesigner.MakeObjectsSameSize(2);
                    break;
                case ObjectSize.ToWidest:
                    layoutDesigner.MakeObjectsSameSize(-3);
                    //1 - make smaller to make width and height more than 10 then return
                    //0 - make bigger until hit max width or height
                    break;
                case ObjectSize.ToNarrowest:
                    layoutDesigner.MakeObjectsSameSize(3);
                    break;
            }
        }

        /// <summary>
        /// Method to Change the Layout in the Designer Form
        /// </summary>
        /// <param name="layout"></param>
        private void SetLayoutDisplay(LayoutIndex layout)
        {
            // The display is switched before the caption is updated; values other than the four
            // cases switch the display but leave the caption unchanged.
            layoutDesigner.LayoutDisplay = Convert.ToInt32(layout);
            switch (layout)
            {
                case LayoutIndex.FrontLayoutHeader:
                    this.setDialogText(LanguageLoader.GetText("BadgeDesignerView_Header"));
                    break;
                case LayoutIndex.FrontLayoutFooter:
                    this.setDialogText(LanguageLoader.GetText("BadgeDesignerView_Footer"));
                    break;
                case LayoutIndex.Front:
                    this.setDialogText(LanguageLoader.GetText("BadgeDesignerView_Front"));
                    break;
                case LayoutIndex.Back:
                    this.setDialogText(LanguageLoader.GetText("BadgeDesignerView_Back"));
                    break;
            }
        }

        /// <summary>
        /// Method to Change the Zoom Level in the Designer Layout
        /// </summary>
        /// <param name="value"></param>
        private void Zoom(int value)
        {
            // ZoomChange then brings zoomIndex and the toolbar buttons in line with the new level.
            layoutDesigner.Zoom = value;
            this.ZoomChange();
        }

        /// <summary>
        /// Method to call the OpenType Form
        /// </summary>
        private void ShowObjectProperty()
        {
            // Any exception in this block is swallowed by the empty catch, so a failure shows no
            // message.
            try
            {
                // The property dialog is shown only for a single selection; with more than one
                // object selected, nothing happens.
                if (layoutDesigner.SelectedObjects.Count > 1)
                {
                    return;
                }

                // as yields null when the item's data is not a layout object, and the null check
                // below then skips the dialog.
                IEPILayoutObject layoutObject = layoutDesigner.SelectedObjects.Item(0).Data as IEPILayoutObject;

                if (layoutObject != null)
                {
                    layoutObject.ShowPropertyDialog(1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Overload for styles that need no value; Font and FontSize call value.ToString(), so they
        /// must use the two-argument form with a non-null value.
        /// </summary>
        private void SetTextProperty(TextStyle style)
        {
            SetTextProperty(style, null);
        }

        /// <summary>
        /// Sets test of vaarious style, color, font etc
        /// to an object
        /// </summary>
        /// <param name="style"></param>
        /// <param name="value"></param>
        private void SetTextProperty(TextStyle style, object value)
        {
            // Text objects get font and alignment changes, images get alignment, and user fields
            // get horizontal alignment only.
            for (int i = 0; i < layoutDesigner.SelectedObjects.Count; i++)
            {
                IEPILayoutObject layoutObject = layoutDesigner.SelectedObjects.Item(i).Data as IEPILayoutObject;

                // A null item ends the whole method, so later objects are left as they are and the
                // final Invalidate is skipped.
                if (layoutObject == null)
                {
                    return;
                }

                // The three type checks are independent blocks, and each object matches at most
                // one of them.
                if (layoutObject.Type == (int)epiLayoutObjType.epltext)
                {
                    int fontHeight, fontCharset, fontFamily, fontFamilyIndex;
                    short fontItalic, fontUnderlined, fontStrikeout, fontAngle;
                    short fontAlignHorizontal, fontAlignVertical;
                    short fontAlignHorz, fontAlignVert;
                    string fontName = null;
                    int fontIndex;

                    // Get current Font Properties of Object
                    layoutObject.GetTextFont(out fontHeight, out fontCharset, out fontFamily,
                        out fontFamilyIndex, out fontIndex, out fontItalic, out fontUnderlined,
                        out fontStrikeout, out fontAngle, out fontAlignHorizontal,
                        out fontAlignHorz, out fontAlignVert, out fontAlignVertical, ref fontName);

                    // Only the property chosen by style changes; every other value read above is
                    // written back unchanged by SetTextFont.
                    switch (style)
                    {
                        case TextStyle.Bold:
                            // Undo info is saved inside the loop, once per selected object, before
                            // that object's change.
                            layoutDesigner.SaveUndoInfoForObjects(2, "Font Change");
                            // The button's current Checked state decides the value, not the
                            // object's font: checked gives 700, which the comment marks as bold,
                            // and unchecked gives 400.
                            if (((StateButtonTool)this.tbBadgeDesigner.Tools["Bold"]).Checked)
                            {
                                //Change to Bold
                                fontIndex = 700;
                            }
                            else
                            {
                                fontIndex = 400;
                            }
                            this.isCreate = true;
                            break;
                        case TextStyle.Italic:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Font Change");
                            if (((StateButtonTool)this.tbBadgeDesigner.Tools["Italic"]).Checked)
                            {
                                fontItalic = 1;
                            }
                            else
                            {
                                fontItalic = 0;
                            }
                            this.isCreate = true;
                            break;
                        case TextStyle.Underline:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Font Change");
                            if (((StateButtonTool)this.tbBadgeDesigner.Tools["Underline"]).Checked)
                            {
                                fontUnderlined = 1;
                            }
                            else
                            {
                                fontUnderlined = 0;
                            }
                            this.isCreate = true;
                            break;
                        case TextStyle.Font:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Font Change");
                            // The name is set on the object and also kept in fontName, because
                            // SetTextFont below writes fontName as well; fontFamilyIndex takes the
                            // font list's selected index.
                            layoutObject.TextFontName = value.ToString();
                            fontName = value.ToString();
                            fontFamilyIndex = cmbFontList.SelectedIndex;
                            this.isCreate = true;
                            break;
                        case TextStyle.FontSize:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Font Change");
                            // The formula reduces to 20 units per size step: size 8 gives 160, and
                            // size 12 gives 160 + 4 × 20 = 240, which the next line negates to
                            // -240.
                            fontHeight = 160 + (int.Parse(value.ToString()) - 8) * 20;
                            fontHeight *= -1;
                            this.isCreate = true;
                            break;
                        case TextStyle.CenterAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            // Horizontal alignment is carried by the pair fontAlignHorizontal and
                            // fontAlignHorz: center is (0, 0), left (1, 0) and right (0, 1).
                            // TextJustificationLR is set alongside.
                            fontAlignHorizontal = 0;
                            fontAlignHorz = 0;
                            layoutObject.TextJustificationLR = TextJustificationLR.elTextJustifyLRCenter;
                            this.isCreate = true;
                            break;
                        case TextStyle.LeftAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            fontAlignHorizontal = 1;
                            fontAlignHorz = 0;
                            layoutObject.TextJustificationLR = TextJustificationLR.elTextJustifyLRLeft;
                            this.isCreate = true;
                            break;
                        case TextStyle.RightAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            fontAlignHorz = 1;
                            fontAlignHorizontal = 0;
                            layoutObject.TextJustificationLR = TextJustificationLR.elTextJustifyLRRight;
                            this.isCreate = true;
                            break;
                        case TextStyle.TopAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            // Vertical alignment uses the pair fontAlignVert and
                            // fontAlignVertical: top is (1, 0), middle (0, 0) and bottom (0, 1).
                            fontAlignVert = 1;
                            fontAlignVertical = 0;
                            layoutObject.TextJustificationTB = TextJustificationTB.elTextJustifyTBTop;
                            this.isCreate = true;
                            break;
                        case TextStyle.MiddleAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            fontAlignVertical = 0;
                            fontAlignVert = 0;
                            layoutObject.TextJustificationTB = TextJustificationTB.elTextJustifyTBMiddle;
                            this.isCreate = true;
                            break;
                        case TextStyle.BottomAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            fontAlignVertical = 1;
                            fontAlignVert = 0;
                            layoutObject.TextJustificationTB = TextJustificationTB.elTextJustifyTBBottom;
                            this.isCreate = true;
                            break;
                        // The colour and line styles change nothing here, but SetTextFont still
                        // writes the unchanged values back.
                        case TextStyle.TextColor:
                            break;
                        case TextStyle.FillColor:
                            break;
                        case TextStyle.LineColor:
                            break;
                        case TextStyle.LineWidth:
                            break;
                    }

                    // Set the Properties to the Object
                    layoutObject.SetTextFont(fontHeight, fontCharset, fontFamily,
                        fontFamilyIndex, fontIndex, fontItalic, fontUnderlined,
                        fontStrikeout, fontAngle, fontAlignHorizontal,
                        fontAlignHorz, fontAlignVert, fontAlignVertical, fontName);
                }

                // Images accept only the six alignment styles and use the image justification
                // properties; other styles leave them untouched.
                if (layoutObject.Type == (int)epiLayoutObjType.epllinkimage || layoutObject.Type == (int)epiLayoutObjType.epllocalimage)
                {
                    switch (style)
                    {
                        case TextStyle.CenterAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            layoutObject.ImageJustificationLR = ImageJustificationLR.elImageJustifyLRCenter;
                            this.isCreate = true;
                            break;
                        case TextStyle.LeftAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            layoutObject.ImageJustificationLR = ImageJustificationLR.elImageJustifyLRLeft;
                            this.isCreate = true;
                            break;
                        case TextStyle.RightAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            layoutObject.ImageJustificationLR = ImageJustificationLR.elImageJustifyLRRight;
                            this.isCreate = true;
                            break;
                        case TextStyle.TopAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            layoutObject.ImageJustificationTB = ImageJustificationTB.elImageJustifyTBTop;
                            this.isCreate = true;
                            break;
                        case TextStyle.MiddleAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            layoutObject.ImageJustificationTB = ImageJustificationTB.elImageJustifyTBMiddle;
                            this.isCreate = true;
                            break;
                        case TextStyle.BottomAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            layoutObject.ImageJustificationTB = ImageJustificationTB.elImageJustifyTBBottom;
                            this.isCreate = true;
                            break;
                    }
                }


                // User fields accept only the horizontal alignments; other styles are ignored for
                // them.
                if (layoutObject.Type == (int)epiLayoutObjType.epluserfield)
                {
                    switch (style)
                    {
                        case TextStyle.CenterAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            layoutObject.TextJustificationLR = TextJustificationLR.elTextJustifyLRCenter;
                            this.isCreate = true;
                            break;
                        case TextStyle.LeftAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            layoutObject.TextJustificationLR = TextJustificationLR.elTextJustifyLRLeft;
                            this.isCreate = true;
                            break;
                        case TextStyle.RightAlign:
                            layoutDesigner.SaveUndoInfoForObjects(2, "Justification");
                            layoutObject.TextJustificationLR = TextJustificationLR.elTextJustifyLRRight;
                            this.isCreate = true;
                            break;
                    }
                }
            }
            // A single repaint runs after every selected object has been processed.
            layoutDesigner.Invalidate();
        }

        /// <summary>
        /// Sets the Fill properties in the badging layout
        /// </summary>
        /// <param name="colorValue"></param>
        private void SetFillProperty(int colorValue)
        {
            // Any exception stops the loop and is swallowed, and the designer is still repainted
            // afterwards.
            try
            {
                for (int i = 0; i < layoutDesigner.SelectedObjects.Count; i++)
                {
                    IEPILayoutObject layoutObject = layoutDesigner.SelectedObjects.Item(i).Data as IEPILayoutObject;

                    // A null item returns at once, which also skips the repaint.
                    if (layoutObject == null)
                    {
                        return;
                    }

                    // The fill style and the third fill value are always 0; only the colour
                    // varies.
                    int fillStyle = 0;
                    int fillNF = 0;
                    int fillBF = 0;

                    // The drop-down value indexes colorList directly here, so value 0 uses
                    // colorList[0].
                    fillNF = ColorTranslator.ToWin32(colorList[colorValue]);

                    // Index 0 is stored as -(x + 1), the bitwise complement of its colour value x,
                    // which is always negative, e.g. 255 becomes -256.
                    if (colorValue == 0)
                    {
                        fillNF = -(ColorTranslator.ToWin32(colorList[colorValue]) + 1);
                    }
                    layoutObject.SetFillProps(fillStyle, fillNF, fillBF);
                }
            }
            catch
            {
            }

            layoutDesigner.Invalidate();
        }

        /// <summary>
        /// Sets the line color property
        /// in the badging layout
        /// </summary>
        /// <param name="property"></param>
        /// <param name="SetLineColor"></param>
        private void SetLineProperty(LineProperty property, int SetLineColor)
        {
            // As with fill, any exception is swallowed and the repaint still runs, unless a null
            // item has already returned.
            try
            {
                for (int i = 0; i < layoutDesigner.SelectedObjects.Count; i++)
                {
                    IEPILayoutObject layoutObject = layoutDesigner.SelectedObjects.Item(i).Data as IEPILayoutObject;

                    if (layoutObject == null)
                    {
                        return;
                    }

                    int penIndex;
                    int lineStyle;
                    int lineColor;
                    //Get the line propery of the object
                    layoutObject.GetLineProps(out penIndex, out lineStyle, out lineColor);

                    switch (property)
                    {
                        case LineProperty.Width:
                            // The second parameter carries the width for Width and the colour
                            // index for Color; the width is scaled by 20 into lineStyle, so 3
                            // gives 60.
                            lineStyle = SetLineColor  * 20;
                            break;
                        case LineProperty.Color:
                            lineColor = ColorTranslator.ToWin32(colorList[SetLineColor]);

                            // As with fill, index 0 becomes -(x + 1) and is always negative.
                            if (SetLineColor == 0)
                            {
                                lineColor = -(ColorTranslator.ToWin32(colorList[SetLineColor]) + 1);
                            }
                            break;
                    }

                    // Set the property to the object
                    layoutObject.SetLineProps(penIndex, lineStyle, lineColor);
                }
            }
            catch
            {
            }

            layoutDesigner.Invalidate();
        }

        /// <summary>
        /// Rotate the badging layout 
        /// 90 degrees to Left and Right side
        /// </summary>
        /// <param name="rotate"></param>
        private void Rotate90Degrees(Rotate rotate)
        {
            // One undo entry is saved before the loop, covering all selected objects together.
            layoutDesigner.SaveUndoInfoForObjects(2, "Rotate");

            for (int i = 0; i < layoutDesigner.SelectedObjects.Count; i++)
            {
                IEPILayoutObject layoutObject = layoutDesigner.SelectedObjects.Item(i).Data as IEPILayoutObject;
                if (layoutObject == null)
                {
                    // A null item ends the method before isCreate is set and before the repaint.
                    return;
                }
                switch (rotate)
                {
                    case Rotate.Left:
                        // Left rotates by -90 and right by 90.
                        layoutObject.Rotate(-90);
                        break;
                    case Rotate.Right:
                        layoutObject.Rotate(90);
                        break;
                }
            }
            // isCreate marks the layout as changed; Save clears it again.
            isCreate = true;
            layoutDesigner.Invalidate();
        }

        /// <summary>
        /// Clears the selection from the badging layout
        /// changes the icon status in the toll strip menu and status bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void layoutDesigner_ClearSelectionEvent(object sender, EventArgs e)
        {
            // checkSelect is held true only while the field list and toolbar are reset, then
            // cleared.
            checkSelect = true;
            // SelectedIndex -1 clears the field combo's selection.
            comboBoxFieldList.SelectedIndex = -1;
            this.enableDefaultValue();
            // These refreshes run after the default values have been restored.
            RefreshEdit();
            RefreshObjectProperty();
            checkSelect = false;
        }

        /// <summary>
        /// Methos to enable the icon status in the
        /// toll strip menu and status bar
        /// </summary>
        private void enableDefaultValue()
        {
            // The bold, italic and underline buttons are set to match their default flags either
            // way.
            if (bold)
            {
                ((StateButtonTool)this.tbBadgeDesigner.Tools["Bold"]).Checked = true;
            }
            else
            {
                ((StateButtonTool)this.tbBadgeDesigner.Tools["Bold"]).Checked = false;
            }
            if (italicValue)
            {
                ((StateButtonTool)this.tbBadgeDesigner.Tools["Italic"]).Checked = true;
            }
            else
            {
                ((StateButtonTool)this.tbBadgeDesigner.Tools["Italic"]).Checked = false;
            }
            if (underlineValue)
            {
                ((StateButtonTool)this.tbBadgeDesigner.Tools["Underline"]).Checked = true;
            }
            else
            {
                ((StateButtonTool)this.tbBadgeDesigner.Tools["Underline"]).Checked = false;
            }

            // Alignment buttons are only switched on here, when their default flag is set; a false
            // flag leaves the button's state as it was.
            if (leftAlign)
            {
                ((StateButtonTool)this.tbBadgeDesigner.Tools["Left Align"]).Checked = true;
            }
            if (centerAlign)
            {
                ((StateButtonTool)this.tbBadgeDesigner.Tools["Center Align"]).Checked = true;
            }
            if (rightAlign)
            {
                ((StateButtonTool)this.tbBadgeDesigner.Tools["Right Align"]).Checked = true;
            }
            if (topAlign)
            {
                ((StateButtonTool)this.tbBadgeDesigner.Tools["AlignTop"]).Checked = true;
            }
            if (middleAlign)
            {
                ((StateButtonTool)this.tbBadgeDesigner.Tools["AlignMiddle"]).Checked = true;
            }
            if (bottomAlign)
            {
                ((StateButtonTool)this.tbBadgeDesigner.Tools["AlignBottom"]).Checked = true;
            }
            // Each combo box returns to its stored default index.
            this.cmbSizeList.SelectedIndex = fontSizeDefaultValue;
            this.cmbFontList.SelectedIndex = fontNameDefaultValue;
            this.cmbLineWidth.SelectedIndex = lineWidthDefaultValue;
            this.cmbLineColorList.SelectedIndex = lineColorDefaultValue;
            this.cmbFillColor.SelectedIndex = fillColorDefaultValue;
            this.cmbTextColor.SelectedIndex = textColorDefaultValue;
        }

        /// <summary>
        /// This method initializes the zoom values 
        /// from 25% to 300%
        /// </summary>
        private void InitializeZoomValue()
        {
            // Seven steps in ascending order; positions 0 to 6 must match the indexes ZoomChange
            // assigns and ZmIndex computes, and EnableZoomMenu treats Count - 1 as the top step.
            zoomValue = new List<int>();
            zoomValue.Add(25);
            zoomValue.Add(50);
            zoomValue.Add(75);
            zoomValue.Add(100);
            zoomValue.Add(150);
            zoomValue.Add(200);
            zoomValue.Add(300);
        }

        /// <summary>
        /// Changes the zoom in or out 
        /// according to the value
        /// </summary>
        private void ZoomChange()
        {
            // A zoom equal to a list entry sets zoomIndex to that entry's position and checks the
            // matching "N%" button, e.g. 150 gives index 4 and the "150%" button.
            switch (layoutDesigner.Zoom)
            {
                case 25:
                    zoomIndex = 0;
                    break;
                case 50:
                    zoomIndex = 1;
                    break;
                case 75:
                    zoomIndex = 2;
                    break;
                case 100:
                    zoomIndex = 3;
                    break;
                case 150:
                    zoomIndex = 4;
                    break;
                case 200:
                    zoomIndex = 5;
                    break;
                case 300:
                    zoomIndex = 6;
                    break;
                // Any other zoom is a custom level: the "Other" button is checked and ZmIndex
                // derives zoomIndex from the zoom dialog's level.
                default:
                    ((StateButtonTool)this.tbBadgeDesigner.Tools["Other"]).InitializeChecked(true);
                    // ZmIndex must run before EnableZoomMenu, which reads zoomIndex.
                    ZmIndex();
                    EnableZoomMenu();
                    return;

            }
            ((StateButtonTool)this.tbBadgeDesigner.Tools[layoutDesigner.Zoom + "%"]).InitializeChecked(true);
            EnableZoomMenu();
        }

        /// <summary>
        /// Enables or disables the zoom menu in the 
        /// view option and toolbar according to the zoom value
        /// </summary>
        private void EnableZoomMenu()
        {
            // At the top step Zoom In is disabled, and at step 0 Zoom Out is disabled; the later
            // checks re-enable each button whenever the index is away from that end, e.g. index 3
            // enables both.
            if (zoomIndex == zoomValue.Count - 1)
            {
                this.tbBadgeDesigner.Tools["Zoom In"].SharedProps.Enabled = false;
                this.tbBadgeDesigner.Tools["Zoom Out"].SharedProps.Enabled = true;
            }
            if (zoomIndex == 0)
            {
                this.tbBadgeDesigner.Tools["Zoom Out"].SharedProps.Enabled = false;
                this.tbBadgeDesigner.Tools["Zoom In"].SharedProps.Enabled = true;
            }

            if (zoomIndex < zoomValue.Count - 1)
            {
                this.tbBadgeDesigner.Tools["Zoom In"].SharedProps.Enabled = true;
            }
            if (zoomIndex > 0)
            {
                this.tbBadgeDesigner.Tools["Zoom Out"].SharedProps.Enabled = true;
            }
        }

        /// <summary>
        /// when click on other button.
        /// This method parse the zoom level value
        /// and compare with the zoom index, so the current index is the value,
        /// entered in the Zoom diloag minus 1. So the index is the postion in 
        /// the zoomValue array.
        /// </summary>
        private void ZmIndex()
        {
            // The level comes from the zoom dialog, not from layoutDesigner.Zoom.
            int val = zoomDialog.ZoomLevel; // here value is the value entered in the Zoom Level Dialog
            // A value strictly between two entries maps to the lower entry's index, e.g. 120 gives
            // 3 (the 100 entry), and values above 300 give 6; values of 25 or below, or exactly
            // equal to an entry, leave zoomIndex unchanged.
            if (val > 25 && val < 50)
            {
                zoomIndex = 0;  // here 0,1,2,3.. correspond to the index of the zoomValue array.
            }
            if (val > 50 && val < 75)
            {
                zoomIndex = 1;
            }
            if (val > 75 && val < 100)
            {
                zoomIndex = 2;
            }
            if (val > 100 && val < 150)
            {
                zoomIndex = 3;
            }
            if (val > 150 && val < 200)
            {
                zoomIndex = 4;
            }
            if (val > 200 && val < 300)
            {
                zoomIndex = 5;
            }
            if (val > 300)
            {
                zoomIndex = 6;
            }
        }

        /// <summary>
        /// A true flag zooms in one step and false zooms out one step; neither moves past the ends
        /// of the list, and ZoomChange runs at the end either way.
        /// </summary>
        private void ToolZoom(bool flag)
        {
            if (flag)
            {
                // From a custom 120 (index 3), zooming in goes to index 4, which is 150.
                if (zoomIndex < zoomValue.Count - 1)
                {
                    zoomIndex++;
                    // Zoom sets the designer's level and calls ZoomChange, which re-derives
                    // zoomIndex from it.
                    Zoom(zoomValue[zoomIndex]);
                }
            }
            else
            {
                // With a custom zoom, zoomIndex points at the entry below the level, so it is
                // raised first and the decrement lands back on that entry: for 120 the index goes
                // 3, then 4, then 3, and the zoom becomes 100 rather than 75.
                if (((StateButtonTool)this.tbBadgeDesigner.Tools["Other"]).Checked)
                {
                    zoomIndex++;
                }
                // At index 0 nothing is zoomed; for a custom level above 300 the index goes 6,
                // then 7, then 6, giving 300.
                if (zoomIndex > 0)
                {
                    zoomIndex--;
                    this.Zoom(zoomValue[zoomIndex]);
                }
            }
            // Runs even when no step was taken, so the toolbar stays in sync; after a step, Zoom
            // has already called it once.
            this.ZoomChange();
        }
        #endregion
    }
    #endregion
}
