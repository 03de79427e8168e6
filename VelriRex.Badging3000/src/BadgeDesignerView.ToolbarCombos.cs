/*
 * Fills the badge designer's toolbar combo boxes for font size, line width, font name, line color,
 * fill color and text color with values and drawn preview images, wires the field list, records
 * each combo's starting selection index in a matching default field, and attaches a value-changed
 * handler to each. Each style handler parses the chosen item and passes it to SetTextColor,
 * SetFillProperty, SetLineProperty or SetTextProperty. When checkSelect is false and
 * layoutDesigner has nothing selected, the handler also stores the new index as the default. The
 * field list handler instead writes the chosen field into every selected layout object and
 * repaints. InitializeToolBarComboBox must run before any handler fires, because it fills
 * colorList and assigns the combo fields the handlers read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using VelriRex.BL.ClientDataHandler;
using Infragistics.Win;
using EPIBUILDER;
using VelriRex.Badging3000.Properties;

namespace VelriRex.Badging3000
{
    public partial class BadgeDesignerView : Form
    {
        #region Data events

        /// <summary>
        /// Subscribers are kept in the delegate dataChanged, which OnDataChanged invokes.
        /// </summary>
        public event EventHandler DataChanged
        {
            add { dataChanged += value; }
            remove { dataChanged -= value; }
        }

        #endregion Data events

        #region Public Methods

        public void OnDataChanged()
        {
            // With no subscribers the delegate is null, so the check makes raising the event a
            // no-op instead of a call on null.
            if (dataChanged != null)
                dataChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Initialize the toolbar combo boxes
        /// </summary>
        private void InitializeToolBarComboBox()
        {
            // The tool stored under "SizeList" must be a ComboBoxTool; otherwise the cast yields
            // null and the Add calls below fail.
            cmbSizeList = tbBadgeDesigner.Tools["SizeList"] as ComboBoxTool;
            // initialize combo box
            int[] fontSize = new int[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };

            //fill combobox of font size
            foreach (int a in fontSize)
            {
                // Each item's value is the point size itself, so the size handler gets numbers
                // such as 12 rather than positions.
                cmbSizeList.ValueList.ValueListItems.Add(a);
            }
            //default index of combobox
            cmbSizeList.SelectedIndex = 4;
            // The default fields hold selection indices, not values: index 4 of the size array is
            // 12, so the default font size is 12.
            fontSizeDefaultValue = cmbSizeList.SelectedIndex;
            cmbSizeList.ToolValueChanged += new ToolEventHandler(comboBox_ToolValueChanged);

            //create comboBox for line width
            cmbLineWidth = tbBadgeDesigner.Tools["LineWidth"] as ComboBoxTool;
            // One 40×9 bitmap is reused, and each pass paints a taller bar over the previous one.
            // The rectangle starts at x 10, so only columns 10 to 39 are painted, and index 8
            // (height 9) fills the full bitmap height.
            Bitmap img = new Bitmap(40, 9);
            Graphics gra = Graphics.FromImage(img);
            cmbLineWidth.ValueList.DisplayStyle = ValueListDisplayStyle.Picture;
            for (int index = 0; index < 9; index++)
            {
                Rectangle r = new Rectangle(10, 0, 40, index + 1);
                gra.FillRectangle(Brushes.Black, r);
                // The item value equals the loop index 0 to 8, one less than the height of its
                // bar. The width handler passes this index straight to SetLineProperty, so the
                // 1-pixel bar sends 0.
                cmbLineWidth.ValueList.ValueListItems.Add(index);
                // Cloning at each pass freezes the bitmap as it looks now. Without it every item
                // would share one image that ends up showing the tallest bar.
                cmbLineWidth.ValueList.ValueListItems[index].Appearance.Image = img.Clone();
            }
            // The bitmap and Graphics can be released here because each item already holds its own
            // clone.
            gra.Dispose();
            img.Dispose();
            cmbLineWidth.SelectedIndex = 0;
            lineWidthDefaultValue = cmbLineWidth.SelectedIndex;
            cmbLineWidth.ToolValueChanged += new ToolEventHandler(cbtLineWidth_ToolValueChanged);

            //create fontlist for choose fontname
            cmbFontList = tbBadgeDesigner.Tools["FontList"] as FontListTool;
            cmbFontList.Value = "Times New Roman";
            // The font default is whatever index the tool reports once its value is set by name to
            // "Times New Roman".
            fontNameDefaultValue = cmbFontList.SelectedIndex;
            cmbFontList.ToolValueChanged += new ToolEventHandler(fltFontName_ToolValueChanged);

            //create comboBox for list of fields in text object
            comboBoxFieldList = tbBadgeDesigner.Tools["FieldList"] as ComboBoxTool;
            comboBoxFieldList.ToolValueChanged += new ToolEventHandler(comboBoxFieldList_ToolValueChanged);

            //create comboBox for choose line color
            Bitmap img4line = new Bitmap(55, 12);
            Image img0line = Properties.Resources.cross;
            // The cross resource, used as a tiled texture, stands for Transparent in the swatches.
            // The cloned brush txt is shared by the line and fill loops, so it is disposed only at
            // the end.
            TextureBrush txtBr = new TextureBrush(img0line);
            TextureBrush txt = (TextureBrush)txtBr.Clone();

            Graphics gr4Line = Graphics.FromImage(img4line);

            // Keys 0 to 16 become the item values of the colour combos. Key 0, Transparent, is
            // drawn with the cross texture because a transparent solid fill would show nothing.
            colorList.Add(0, Color.Transparent);
            colorList.Add(1, Color.Black);
            colorList.Add(2, Color.Maroon);
            colorList.Add(3, Color.Green);
            colorList.Add(4, Color.Olive);
            colorList.Add(5, Color.Navy);
            colorList.Add(6, Color.DarkMagenta);
            colorList.Add(7, Color.DarkCyan);
            colorList.Add(8, Color.Gray);
            colorList.Add(9, Color.Silver);
            colorList.Add(10, Color.Red);
            colorList.Add(11, Color.Lime);
            colorList.Add(12, Color.Yellow);
            colorList.Add(13, Color.Blue);
            colorList.Add(14, Color.Magenta);
            colorList.Add(15, Color.Cyan);
            colorList.Add(16, Color.White);
            cmbLineColorList = tbBadgeDesigner.Tools["LineColor"] as ComboBoxTool;
            cmbLineColorList.ValueList.DisplayStyle = ValueListDisplayStyle.Picture;
            for (int index = 0; index < colorList.Count; index++)
            {
                // The rectangle is 20 high on a 12-high bitmap, so every fill covers the whole
                // visible height and replaces the previous colour. Each clone therefore shows a
                // single swatch, and column 0 is never painted.
                Rectangle r = new Rectangle(1, 0, 55, 20);
                if (index == 0)
                {
                    gr4Line.FillRectangle(txt, r);
                }
                else
                {
                    using (SolidBrush br = new SolidBrush(colorList[index]))
                    {
                        gr4Line.FillRectangle(br, r);
                    }
                }
                cmbLineColorList.ValueList.ValueListItems.Add(index);
                cmbLineColorList.ValueList.ValueListItems[index].Appearance.Image = img4line.Clone();
            }
            // Index 1 selects key 1, Black, as the default line colour.
            cmbLineColorList.SelectedIndex = 1;
            lineColorDefaultValue = cmbLineColorList.SelectedIndex;
            cmbLineColorList.ToolValueChanged += new ToolEventHandler(cmbLineColorList_ToolValueChanged);
            
            //create comboBox for fill colorz
            Bitmap img4fill = new Bitmap(55, 12);
            Graphics gr4fill = Graphics.FromImage(img4fill);
            cmbFillColor = tbBadgeDesigner.Tools["FillColor"] as ComboBoxTool;
            cmbFillColor.ValueList.DisplayStyle = ValueListDisplayStyle.Picture;
            for (int index = 0; index < colorList.Count; index++)
            {
                Rectangle r = new Rectangle(1, 0, 55, 20);
                if (index == 0)
                {
                    gr4fill.FillRectangle(txt, r);
                }
                else
                {
                    using (SolidBrush br = new SolidBrush(colorList[index]))
                    {
                        gr4fill.FillRectangle(br, r);
                    }
                }
                cmbFillColor.ValueList.ValueListItems.Add(index);
                cmbFillColor.ValueList.ValueListItems[index].Appearance.Image = img4fill.Clone();
            }
            // Index 0 selects Transparent, so new shapes default to no fill.
            cmbFillColor.SelectedIndex = 0;
            fillColorDefaultValue = cmbFillColor.SelectedIndex;
            cmbFillColor.ToolValueChanged += new ToolEventHandler(cmbFillColor_ToolValueChanged);

            //create comboBox for choose text color
            Bitmap img4textColor = new Bitmap(55, 12);
            Graphics gr4text = Graphics.FromImage(img4textColor);
            cmbTextColor = tbBadgeDesigner.Tools["TextColor"] as ComboBoxTool;
            cmbTextColor.ValueList.DisplayStyle = ValueListDisplayStyle.Picture;
            for (int index = 1; index < colorList.Count; index++)
            {
                Rectangle r = new Rectangle(1, 0, 55, 20);
                using (SolidBrush br = new SolidBrush(colorList[index]))
                {
                    gr4text.FillRectangle(br, r);
                }
                cmbTextColor.ValueList.ValueListItems.Add(index);
                cmbTextColor.ValueList.ValueListItems[index - 1].Appearance.Image = img4textColor.Clone();
            }
            cmbTextColor.SelectedIndex = 0;
            textColorDefaultValue = cmbTextColor.SelectedIndex;
            cmbTextColor.ToolValueChanged += new ToolEventHandler(cmbTextColor_ToolValueChanged);

            // Disposal waits until here because the cross brush is shared by both the line and
            // fill loops.
            gr4Line.Dispose();
            img4line.Dispose();
            txt.Dispose();
            txtBr.Dispose();
            gr4fill.Dispose();
            img4fill.Dispose();
            gr4text.Dispose();
            img4textColor.Dispose();

        }

        /// <summary>
        /// Combobox list of all fields
        /// </summary> 
        private void comboBoxFieldList_ToolValueChanged(object sender, ToolEventArgs e)
        {
            // While checkFieldList is true a change of the field list is ignored, and the selected
            // objects keep their text.
            if (!checkFieldList)
            {
                for (int index = 0; index < layoutDesigner.SelectedObjects.Count; index++)
                {
                    EPIBUILDER.IEPILayoutObject layoutObject = layoutDesigner.SelectedObjects.Item(index).Data as EPIBUILDER.IEPILayoutObject;
                    // Text and FieldName both receive the selected item's string, so a field
                    // object displays its own field name.
                    layoutObject.Text = (tbBadgeDesigner.Tools["FieldList"] as ComboBoxTool).ValueList.SelectedItem.ToString();
                    layoutObject.FieldName = (tbBadgeDesigner.Tools["FieldList"] as ComboBoxTool).ValueList.SelectedItem.ToString();
                }
                layoutDesigner.Invalidate();
            }
        }

        /// <summary>
        /// Event change color text for label when combobox selected index changed
        /// </summary>
        private void cmbTextColor_ToolValueChanged(object sender, ToolEventArgs e)
        {
            // Choosing Black gives value 1, and SetTextColor(0) is called. SetTextColor thus
            // receives the item position, not the colorList key.
            SetTextColor(int.Parse((e.Tool as ComboBoxTool).Value.ToString()) - 1);
            // If objects are selected, or checkSelect is set, the new choice is applied but the
            // stored default stays unchanged.
            if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
            {
                textColorDefaultValue = cmbTextColor.SelectedIndex;
            }
        }

        /// <summary>
        /// Event change fill color when combobox selected color changed
        /// </summary>
        private void cmbFillColor_ToolValueChanged(object sender, ToolEventArgs e)
        {
            // Unlike the text colour, the fill colour key is passed unchanged, so Transparent
            // arrives as 0.
            SetFillProperty(int.Parse((e.Tool as ComboBoxTool).Value.ToString()));
            if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
            {
                fillColorDefaultValue = cmbFillColor.SelectedIndex;
            }
        }

        /// <summary>
        /// Event change line color when combobox selected color changed
        /// </summary>
        private void cmbLineColorList_ToolValueChanged(object sender, ToolEventArgs e)
        {
            // The line colour key is passed as is, so choosing Black sends 1 with
            // LineProperty.Color.
            SetLineProperty(LineProperty.Color, int.Parse((e.Tool as ComboBoxTool).Value.ToString()));
            if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
            {
                lineColorDefaultValue = cmbLineColorList.SelectedIndex;
            }
        }

        /// <summary>
        /// Event change width of line when combobox selected index changed
        /// </summary> 
        private void cbtLineWidth_ToolValueChanged(object sender, ToolEventArgs e)
        {
            // The width value is the item index 0 to 8 set up during initialization, not a pixel
            // count.
            SetLineProperty(LineProperty.Width, int.Parse((e.Tool as ComboBoxTool).Value.ToString()));
            if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
            {
                lineWidthDefaultValue = cmbLineWidth.SelectedIndex;
            }
        }

        private void fltFontName_ToolValueChanged(object sender, ToolEventArgs e)
        {
            FontListTool fontToll = e.Tool as FontListTool;
            if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
            {
                fontNameDefaultValue = fontToll.SelectedIndex;
            }
            // The font name is passed as its string value, for example "Times New Roman".
            SetTextProperty(TextStyle.Font, (fontToll.Value).ToString());
        }

        private void comboBox_ToolValueChanged(object sender, ToolEventArgs e)
        {
            ComboBoxTool comboBox = e.Tool as ComboBoxTool;
            if (!checkSelect && layoutDesigner.SelectedObjects.Count < 1)
            {
                fontSizeDefaultValue = cmbSizeList.SelectedIndex;
            }
            // The size is passed as the combo's display text, such as "12", rather than its
            // numeric Value.
            SetTextProperty(TextStyle.FontSize, comboBox.Text);
        }
        #endregion Event Handling
    }
}
