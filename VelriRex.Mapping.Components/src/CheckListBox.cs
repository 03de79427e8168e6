/*
 * ListBox whose items are CheckBoxes built from a DataTable. Assigning Source creates one checkbox
 * per row, labelled from the DisplayMember column and tagged from the ValueMember column, so both
 * member names must be set before Source. Checking or unchecking a box selects that item and
 * raises CheckChanged. The index-based helpers read and set check states, and getAllChecked maps
 * the checked tags back to source rows.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Data;

namespace VelriRex.Mapping.Components
{
    public class CheckListBox : ListBox
    {
        static CheckListBox()
        {
           
        }

        public CheckListBox()
        {
          
 
        }
        private string _sDisplayMember;
        public string DisplayMember
        {
            set
            {
                _sDisplayMember = value;
            }
            get
            {
                return _sDisplayMember;
            }
        }

        private string _sValueMember;
        public string ValueMember
        {
            set
            {
                _sValueMember = value;
            }
            get
            {
                return _sValueMember;
            }
        }

        private DataTable _sSource;
        public DataTable Source
        {
            // Every assignment runs CreateList at once. A null table throws NullReferenceException
            // there, and items already in the list are kept, because CreateList only appends.
            set
            {
                _sSource = value;
                CreateList();
            }
            get
            {
                return _sSource;
            }
        }

        private void CreateList()
        {
            CheckBox cbx;
            // Each row gets a new CheckBox, and the box itself is the ListBox item, which is why
            // the helpers below cast Items entries straight to CheckBox.
            foreach (DataRow dr in _sSource.Rows)
            {
                cbx = new CheckBox();
                cbx.Margin = new System.Windows.Thickness(4.0);
                cbx.Checked += new RoutedEventHandler(item_Checked);
                cbx.Unchecked += new RoutedEventHandler(item_Unchecked);
                // Both values are stored as strings, so the original column types are lost.
                // getAllChecked later compares a string tag against the ValueMember column.
                cbx.Content = dr[DisplayMember].ToString();
                cbx.Tag = dr[ValueMember].ToString();
                // If Width was never set it is NaN, and NaN minus 10 stays NaN, which leaves each
                // checkbox auto-sized. A set width such as 200 gives boxes 190 wide.
                cbx.Width = this.Width-10;
                this.Items.Add(cbx);
            }
        }

        public event EventHandler CheckChanged;
        private void item_Checked(object sender, RoutedEventArgs e)
        {
            // Items holds the checkboxes themselves, so IndexOf(sender) finds the toggled box, and
            // SelectedIndex follows the last toggle whether it came from a click, SetItemChecked
            // or the Space key.
            this.SelectedIndex = this.Items.IndexOf(sender);
            if (CheckChanged != null)
            {
                CheckChanged(sender, e);
            }
        }
        private void item_Unchecked(object sender, RoutedEventArgs e)
        {
            this.SelectedIndex = this.Items.IndexOf(sender);
            if (CheckChanged != null)
            {
                CheckChanged(sender, e);
            }
        }

        public void SetItemChecked(int Index, Boolean IsEnable)
        {
            ((CheckBox)this.Items[Index]).IsChecked = IsEnable;
        }

        public bool GetItemChecked(int Index)
        {
            // IsChecked is a nullable bool. A box whose IsChecked was set to null throws
            // InvalidOperationException here and in every other helper that reads .Value.
            return ((CheckBox)this.Items[Index]).IsChecked.Value;
        }


        /// <summary>
        /// Returns Guid.Empty for an unchecked item and the string tag for a checked one, so
        /// callers receive either a Guid or a string; a checked item tagged "42" returns "42".
        /// </summary>
        public object GetItemCheckValue(int Index)
        {

            CheckBox cbx = (CheckBox)this.Items[Index];
            if (!cbx.IsChecked.Value)
            {
                return Guid.Empty;
            }
            else
            {
                return cbx.Tag;
            }
        }

        public object GetDisplayMember(int index)
        {
            CheckBox cbx = (CheckBox)this.Items[index];
            if (!cbx.IsChecked.Value)
            {
                return string.Empty;
            }
            else
            {
                return cbx.Content;
            }
        }

        public void CheckAllItems()
        {
            // The foreach casts every item to CheckBox, so any non-CheckBox added to Items makes
            // this and CountCheckItems throw InvalidCastException.
            foreach (CheckBox cbx in this.Items)
            {
                cbx.IsChecked = true;
            }
        }
        public void UnCheckAllItems()
        {
            foreach (CheckBox cbx in this.Items)
            {
                cbx.IsChecked = false;
            }
        }

        public int CountCheckItems
        {
            get
            {
                Int32 count = 0;
                foreach (CheckBox cbx in this.Items)
                {
                    if (cbx.IsChecked.Value)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        public DataTable getAllChecked()
        {
            // Clone copies only the schema, so dtCopy starts with the source's columns and no
            // rows.
            DataTable dtCopy = _sSource.Clone();
            foreach (CheckBox cbx in this.Items)
            {
                if (cbx.IsChecked.Value)
                {
                    // Get DATA ROW
                    DataRow[] rows = _sSource.Select(string.Format("{0} = '{1}'", ValueMember, Convert.ToString(cbx.Tag).Replace("'", "''")));

                    if (rows.Length > 0)
                    {
                        // Add to return tabel
                        dtCopy.ImportRow(rows[0]);
                    }
                }
            }

            // The Check column is added after the rows are imported, so every returned row ends up
            // with Check set to true. A source table that already has a column named Check makes
            // this Add throw DuplicateNameException.
            dtCopy.Columns.Add("Check", typeof(Boolean));

            foreach (DataRow newrow in dtCopy.Rows)
            {
                newrow["Check"] = true;
            }

            return dtCopy;

        }

        /// <summary>
        /// The Space key toggles the selected item; with no selection, and for other keys, the base
        /// ListBox handling runs.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.SelectedItem == null)
            {
                base.OnKeyDown(e);
                return;
            }

            if (e.Key == Key.Space)
            // Space Key to check/uncheck
            {

                CheckBox cbx = (CheckBox)this.SelectedItem;
                // Changing IsChecked fires the Checked or Unchecked handler, so keyboard toggles
                // also move the selection and raise CheckChanged.
                cbx.IsChecked = !cbx.IsChecked.Value;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }
    }
}
