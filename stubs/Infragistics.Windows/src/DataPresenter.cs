// Stand-in for Infragistics.Windows.DataPresenter (XamDataGrid with its field layouts, records and cells): the
// grid derives from WPF's DataGrid. Each Field of the first FieldLayout becomes a column bound to the item's value
// of the same name (a DataRowView column or a property), drawn through the field's CellValuePresenter style when
// it has one; with no fields the DataGrid generates its columns. Records, cells and the active record read and
// write the bound items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Infragistics.Windows.DataPresenter.Events;

[assembly: System.Windows.Markup.XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]

namespace Infragistics.Windows.DataPresenter
{
    public enum GroupByAreaLocation { AboveDataArea, BelowDataArea, None }

    public class FieldSettings
    {
        public bool? AllowEdit { get; set; }
        public Style CellValuePresenterStyle { get; set; }
    }

    public class FieldLayoutSettings
    {
        public bool? AutoGenerateFields { get; set; }
        public bool? AllowAddNew { get; set; }
        public bool? AllowDelete { get; set; }
    }

    public class Field
    {
        private object label;
        internal DataGridColumn Column;

        public string Name { get; set; }
        public FieldSettings Settings { get; set; }

        /// <summary>The column header; a change shows at once.</summary>
        public object Label
        {
            get { return label ?? Name; }
            set { label = value; if (Column != null) Column.Header = Label; }
        }
    }

    /// <summary>A field with no value of its own in the item: its cells only show their presenter.</summary>
    public class UnboundField : Field
    {
    }

    public class FieldCollection : ObservableCollection<Field>
    {
        public Field this[string name]
        {
            get { return this.FirstOrDefault(f => f.Name == name); }
        }
    }

    [ContentProperty("Fields")]
    public class FieldLayout
    {
        private readonly FieldCollection fields = new FieldCollection();

        public FieldCollection Fields
        {
            get { return fields; }
        }
    }

    public class FieldLayoutCollection : ObservableCollection<FieldLayout>
    {
    }

    public class Record
    {
        internal readonly XamDataGrid Grid;

        internal Record(XamDataGrid grid, object item)
        {
            Grid = grid;
            DataItem = item;
        }

        public object DataItem { get; private set; }

        public int Index
        {
            get { return Grid.Items.IndexOf(DataItem); }
        }

        public bool IsSelected
        {
            get { return Grid.SelectedItems.Contains(DataItem); }
            set
            {
                if (value && !IsSelected) Grid.SelectedItems.Add(DataItem);
                else if (!value) Grid.SelectedItems.Remove(DataItem);
            }
        }

        public bool IsActive
        {
            get { return Equals(Grid.CurrentItem, DataItem); }
            set { if (value) { Grid.CurrentItem = DataItem; Grid.SelectedItem = DataItem; } }
        }
    }

    public class DataRecord : Record
    {
        internal DataRecord(XamDataGrid grid, object item) : base(grid, item)
        {
            Cells = new CellCollection(this);
        }

        public CellCollection Cells { get; private set; }
    }

    public class CellCollection
    {
        private readonly DataRecord record;
        private readonly Dictionary<string, Cell> cells = new Dictionary<string, Cell>();

        internal CellCollection(DataRecord record)
        {
            this.record = record;
        }

        /// <summary>By field name; a name the layout does not list still reads the item's value.</summary>
        public Cell this[string name]
        {
            get
            {
                Cell cell;
                if (!cells.TryGetValue(name, out cell))
                    cells[name] = cell = new Cell(record, record.Grid.FieldOf(name) ?? new Field { Name = name });
                return cell;
            }
        }

        /// <summary>By the position of the field in the layout, or of the item's property when there is no layout.</summary>
        public Cell this[int index]
        {
            get { return this[record.Grid.FieldNames(record.DataItem)[index]]; }
        }

        public int Count
        {
            get { return record.Grid.FieldNames(record.DataItem).Count; }
        }
    }

    public class Cell
    {
        internal Cell(DataRecord record, Field field)
        {
            Record = record;
            Field = field;
        }

        public DataRecord Record { get; private set; }
        public Field Field { get; private set; }

        public object Value
        {
            get { return XamDataGrid.ReadValue(Record.DataItem, Field.Name); }
            set { XamDataGrid.WriteValue(Record.DataItem, Field.Name, value); }
        }

        public bool EndEditMode()
        {
            return Record.Grid.CommitEdit(DataGridEditingUnit.Row, true);
        }
    }

    /// <summary>
    /// One cell's content: Value holds the item's value of the field, and a change made through the
    /// presenter's template is written back to the item and raised as the grid's CellChanged.
    /// </summary>
    public class CellValuePresenter : ContentControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object),
            typeof(CellValuePresenter), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public static readonly DependencyProperty FieldProperty = DependencyProperty.Register("Field", typeof(Field),
            typeof(CellValuePresenter), new PropertyMetadata(null, (d, e) => ((CellValuePresenter)d).Load()));

        private bool loading;

        public CellValuePresenter()
        {
            DataContextChanged += (s, e) => Load();
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public Field Field
        {
            get { return (Field)GetValue(FieldProperty); }
            set { SetValue(FieldProperty, value); }
        }

        public DataRecord Record
        {
            get { XamDataGrid grid = Grid; return grid == null ? null : new DataRecord(grid, DataContext); }
        }

        private XamDataGrid Grid
        {
            get
            {
                DependencyObject d = this;
                while (d != null && !(d is XamDataGrid))
                    d = System.Windows.Media.VisualTreeHelper.GetParent(d);
                return (XamDataGrid)d;
            }
        }

        private void Load()
        {
            if (Field == null) return;
            loading = true;
            Value = Field is UnboundField ? null : XamDataGrid.ReadValue(DataContext, Field.Name);
            Content = Value;
            loading = false;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CellValuePresenter p = (CellValuePresenter)d;
            if (p.loading || p.Field == null || p.Field is UnboundField) return;
            XamDataGrid.WriteValue(p.DataContext, p.Field.Name, e.NewValue);
            p.Content = e.NewValue;
            XamDataGrid grid = p.Grid;
            if (grid != null)
                grid.RaiseCellChanged(new DataRecord(grid, p.DataContext).Cells[p.Field.Name]);
        }
    }

    public class XamDataGrid : DataGrid
    {
        private readonly FieldLayoutCollection fieldLayouts = new FieldLayoutCollection();
        private IEnumerable dataSource;

        public XamDataGrid()
        {
            AutoGenerateColumns = false;
            CanUserAddRows = false;
            SelectionUnit = DataGridSelectionUnit.FullRow;
            CellEditEnding += (s, e) =>
            {
                if (e.EditAction == DataGridEditAction.Commit && e.Row.Item != null)
                    Dispatcher.BeginInvoke(new Action(() =>
                        RaiseCellChanged(new DataRecord(this, e.Row.Item).Cells[FieldNameOf(e.Column)])));
            };
            SelectionChanged += (s, e) =>
            {
                if (SelectedItemsChanged != null) SelectedItemsChanged(this, new SelectedItemsChangedEventArgs(typeof(Record)));
            };
        }

        public event EventHandler<CellChangedEventArgs> CellChanged;
        public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged;

        public FieldLayoutCollection FieldLayouts
        {
            get { return fieldLayouts; }
        }

        public FieldLayoutSettings FieldLayoutSettings { get; set; }
        public FieldSettings FieldSettings { get; set; }
        public GroupByAreaLocation GroupByAreaLocation { get; set; }

        public IEnumerable DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                BuildColumns();
                ItemsSource = value;
            }
        }

        public IList<Record> Records
        {
            get { return Items.Cast<object>().Select(i => (Record)new DataRecord(this, i)).ToList(); }
        }

        public Record ActiveRecord
        {
            get
            {
                object item = CurrentItem ?? SelectedItem;
                return item == null || !Items.Contains(item) ? null : new DataRecord(this, item);
            }
            set { if (value != null) value.IsActive = true; }
        }

        public Cell ActiveCell
        {
            get
            {
                DataGridCellInfo current = CurrentCell;
                return current.Column == null || current.Item == null || !Items.Contains(current.Item) ? null
                    : new DataRecord(this, current.Item).Cells[FieldNameOf(current.Column)];
            }
        }

        internal void RaiseCellChanged(Cell cell)
        {
            if (CellChanged != null) CellChanged(this, new CellChangedEventArgs(cell));
        }

        private FieldLayout Layout
        {
            get { return fieldLayouts.Count > 0 && fieldLayouts[0].Fields.Count > 0 ? fieldLayouts[0] : null; }
        }

        internal Field FieldOf(string name)
        {
            return Layout == null ? null : Layout.Fields[name];
        }

        internal IList<string> FieldNames(object item)
        {
            if (Layout != null)
                return Layout.Fields.Select(f => f.Name).ToList();
            return TypeDescriptor.GetProperties(item).Cast<PropertyDescriptor>().Select(p => p.Name).ToList();
        }

        private string FieldNameOf(DataGridColumn column)
        {
            Field field = Layout == null ? null : Layout.Fields.FirstOrDefault(f => f.Column == column);
            return field != null ? field.Name : Convert.ToString(column.SortMemberPath);
        }

        private void BuildColumns()
        {
            Columns.Clear();
            FieldLayout layout = Layout;
            AutoGenerateColumns = layout == null;
            IsReadOnly = FieldSettings != null && FieldSettings.AllowEdit == false;
            if (layout == null) return;
            foreach (Field field in layout.Fields)
            {
                FieldSettings settings = field.Settings ?? FieldSettings ?? new FieldSettings();
                DataGridColumn column;
                if (settings.CellValuePresenterStyle == null && !(field is UnboundField))
                {
                    column = new DataGridTextColumn { Binding = new Binding(field.Name) };
                }
                else
                {
                    FrameworkElementFactory presenter = new FrameworkElementFactory(typeof(CellValuePresenter));
                    if (settings.CellValuePresenterStyle != null)
                        presenter.SetValue(StyleProperty, settings.CellValuePresenterStyle);
                    presenter.SetValue(CellValuePresenter.FieldProperty, field);
                    column = new DataGridTemplateColumn { CellTemplate = new DataTemplate { VisualTree = presenter } };
                }
                column.SortMemberPath = field.Name;
                column.IsReadOnly = settings.AllowEdit == false || IsReadOnly;
                column.Header = field.Label;
                field.Column = column;
                Columns.Add(column);
            }
        }

        internal static object ReadValue(object item, string name)
        {
            PropertyDescriptor p = item == null ? null : TypeDescriptor.GetProperties(item)[name];
            return p == null ? null : p.GetValue(item);
        }

        internal static void WriteValue(object item, string name, object value)
        {
            PropertyDescriptor p = item == null ? null : TypeDescriptor.GetProperties(item)[name];
            if (p != null && !p.IsReadOnly)
                p.SetValue(item, value != null ? value : item is System.Data.DataRowView ? DBNull.Value
                    : p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : null);
        }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public class CellChangedEventArgs : EventArgs
    {
        public CellChangedEventArgs(Cell cell)
        {
            Cell = cell;
        }

        public Cell Cell { get; private set; }
    }

    public class SelectedItemsChangedEventArgs : EventArgs
    {
        public SelectedItemsChangedEventArgs(Type type)
        {
            Type = type;
        }

        /// <summary>The kind of item whose selection changed (records here).</summary>
        public Type Type { get; private set; }
    }
}
