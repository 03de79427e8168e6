// Stand-in for Infragistics.Web.UI.EditorControls (WebTextEditor, WebNumericEditor, WebDatePicker, WebMaskEditor,
// WebMonthCalendar): not served by any registry. Each editor is an ASP.NET TextBox (the calendar a Calendar) whose
// Value is its text read as the editor's type.
using System;
using System.Globalization;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.EditorControls
{
    public class TextEditorClientEvents
    {
        public string ValueChanged { get; set; }
        public string KeyDown { get; set; }
        public string KeyPress { get; set; }
        public string Blur { get; set; }
        public string TextChanged { get; set; }
    }

    public class WebTextEditor : TextBox
    {
        public object Value { get { return Text; } set { Text = value == null ? string.Empty : Convert.ToString(value); } }
        public string NullText { get; set; }
        public System.Drawing.Color Color { get; set; }
        public TextEditorClientEvents ClientEvents { get; } = new TextEditorClientEvents();
        public TextEditorClientEvents ClientSideEvents { get { return ClientEvents; } }
    }

    public class WebMaskEditor : WebTextEditor
    {
        public string InputMask { get; set; }
    }

    public class WebNumericEditor : WebTextEditor
    {
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public double SpinDelta { get; set; } = 1;
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
        public bool Nullable { get; set; } = true;
        public int MinDecimalPlaces { get; set; }
        public string DataMode { get; set; }

        /// <summary>The number in the box, or null when it is empty or not a number.</summary>
        public new object Value
        {
            get { decimal d; return decimal.TryParse(Text, NumberStyles.Number, Culture, out d) ? (object)d : null; }
            set { Text = value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value, Culture); }
        }

        public int ValueInt { get { return Convert.ToInt32(Value ?? 0); } set { Value = value; } }
        public double ValueDouble { get { return Convert.ToDouble(Value ?? 0); } set { Value = value; } }
        public decimal ValueDecimal { get { return Convert.ToDecimal(Value ?? 0); } set { Value = value; } }
    }

    public class WebDatePicker : WebTextEditor
    {
        public string EditModeFormat { get; set; }
        public string DisplayModeFormat { get; set; }
        public bool Nullable { get; set; } = true;
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MaxValue;

        /// <summary>The date in the box (DateTime.MinValue when it is empty or not a date).</summary>
        public DateTime Date
        {
            get { DateTime d; return DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue; }
            set { Text = value == DateTime.MinValue ? string.Empty : value.ToString(string.IsNullOrEmpty(EditModeFormat) ? "g" : EditModeFormat); }
        }

        public new object Value
        {
            get { DateTime d = Date; return d == DateTime.MinValue ? (object)null : d; }
            set
            {
                if (value is DateTime dt) Date = dt;
                else if (value == null || value == DBNull.Value) Text = string.Empty;
                else { DateTime p; if (DateTime.TryParse(Convert.ToString(value), out p)) Date = p; else Text = Convert.ToString(value); }
            }
        }
    }

    public class WebDateTimeEditor : WebDatePicker { }

    public class WebMonthCalendar : System.Web.UI.WebControls.Calendar
    {
        public new DateTime SelectedDate { get { return base.SelectedDate; } set { base.SelectedDate = value; VisibleDate = value; } }
        public object SelectedValue { get { return SelectedDate; } set { SelectedDate = Convert.ToDateTime(value); } }
        public bool EnableMonthDropDown { get; set; }
        public bool EnableYearDropDown { get; set; }
    }
}
