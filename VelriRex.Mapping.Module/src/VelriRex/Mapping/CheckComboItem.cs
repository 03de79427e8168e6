/*
 * CheckComboItem is a source item for a checkable combo list with a name, value, enabled flag and
 * checked flag. Every set of IsChecked, even to the same value, raises the static OnItemChecked
 * event with the item, so one subscriber hears about every item.
 */
namespace VelriRex.Mapping
{
    /// <summary>
    /// check combo source class 
    /// </summary>
    public class CheckComboItem
    {
        public delegate void ItemCheked(CheckComboItem f);
        public static event ItemCheked OnItemChecked;

        public string Name { get; set; }
        public string Value { get; set; }
        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            set 
            {
                // The field is stored before the event fires so handlers read the new state.
                isChecked = value;
                if (OnItemChecked != null)
                    OnItemChecked(this);
            }
        }

        private bool isEnabled = true;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

    }
}
