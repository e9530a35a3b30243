// Stands in for the Infragistics XamDataGrid (Infragistics.Windows.DataPresenter) as TrussesPlus uses it:
// DataSource, FieldLayouts[0].Fields[i].Label, Records, ActiveRecord, SelectedItems.Records,
// BringRecordIntoView and the SelectedItemsChanged event. Written from our callers, over the WPF DataGrid:
// DataSource feeds ItemsSource, each Field is a column (binding path = Name, header = Label), records wrap the items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Infragistics.Windows.DataPresenter.Events;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]

namespace Infragistics.Windows.DataPresenter
{
    public class XamDataGrid : DataGrid
    {
        public static readonly DependencyProperty DataSourceProperty =
            DependencyProperty.Register("DataSource", typeof(IEnumerable), typeof(XamDataGrid),
            new PropertyMetadata(null, (d, e) => ((XamDataGrid)d).OnDataSourceChanged()));

        private Type _autoType;

        public XamDataGrid()
        {
            AutoGenerateColumns = false;
            CanUserAddRows = false;
            CanUserDeleteRows = false;
            FieldLayouts = new ObservableCollection<FieldLayout>();
            SelectedItems = new SelectedRecords(this);
        }

        public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged;

        public IEnumerable DataSource
        {
            get { return (IEnumerable)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        /// <summary>Field layouts declared in XAML, or one made from the item type's public properties.</summary>
        public ObservableCollection<FieldLayout> FieldLayouts { get; }

        public IList<Record> Records
        {
            get { return Items.Cast<object>().Where(i => i != CollectionView.NewItemPlaceholder).Select(i => (Record)new DataRecord(this, i)).ToList(); }
        }

        public Record ActiveRecord
        {
            get { return CurrentItem == null || CurrentItem == CollectionView.NewItemPlaceholder ? null : new DataRecord(this, CurrentItem); }
            set { CurrentItem = (value as DataRecord)?.DataItem; }
        }

        public new SelectedRecords SelectedItems { get; }

        internal IList SelectedDataItems { get { return base.SelectedItems; } }

        public void BringRecordIntoView(Record record)
        {
            if (record is DataRecord dr) { ScrollIntoView(dr.DataItem); }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            Refresh();
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectedItemsChanged?.Invoke(this, new SelectedItemsChangedEventArgs());
        }

        private void OnDataSourceChanged()
        {
            ItemsSource = DataSource;
            if (IsInitialized) { Refresh(); }
        }

        /// <summary>Without layouts from XAML, makes one from the item type (kept while the type stays); then rebuilds the columns.</summary>
        private void Refresh()
        {
            Type itemType = ItemType();
            if ((FieldLayouts.Count == 0 || _autoType != null) && itemType != null && itemType != _autoType)
            {
                FieldLayout layout = new FieldLayout();
                foreach (PropertyInfo p in Properties(itemType).Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
                {
                    layout.Fields.Add(new Field { Name = p.Name });
                }
                FieldLayouts.Clear();
                FieldLayouts.Add(layout);
                _autoType = itemType;
            }
            BuildColumns(itemType);
        }

        private Type ItemType()
        {
            IEnumerable source = DataSource;
            if (source == null) { return null; }
            Type generic = source.GetType().GetInterfaces().Append(source.GetType())
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            if (generic != null && generic.GetGenericArguments()[0] != typeof(object)) { return generic.GetGenericArguments()[0]; }
            object first = source.Cast<object>().FirstOrDefault();
            return first?.GetType();
        }

        /// <summary>Public instance properties, one per name (a property hidden with 'new' counts once).</summary>
        private static IEnumerable<PropertyInfo> Properties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).GroupBy(p => p.Name).Select(g => g.First());
        }

        /// <summary>One column per field of the first layout: bool properties as check boxes, the rest as text.</summary>
        private void BuildColumns(Type itemType)
        {
            Columns.Clear();
            if (FieldLayouts.Count == 0) { return; }
            foreach (Field field in FieldLayouts[0].Fields)
            {
                Type type = itemType == null ? null : Properties(itemType).FirstOrDefault(p => p.Name == field.Name)?.PropertyType;
                DataGridBoundColumn column = type == typeof(bool) ? new DataGridCheckBoxColumn() : new DataGridTextColumn();
                column.Binding = new Binding(field.Name);
                column.Header = field.Label ?? field.Name;
                field.Column = column;
                Columns.Add(column);
            }
        }
    }

    /// <summary>The grid's selection, as records.</summary>
    public class SelectedRecords
    {
        private readonly XamDataGrid _grid;

        internal SelectedRecords(XamDataGrid grid)
        {
            _grid = grid;
        }

        public IList<Record> Records
        {
            get { return _grid.SelectedDataItems.Cast<object>().Select(i => (Record)new DataRecord(_grid, i)).ToList(); }
        }
    }

    [ContentProperty("Fields")]
    public class FieldLayout
    {
        public FieldLayout()
        {
            Fields = new ObservableCollection<Field>();
        }

        public ObservableCollection<Field> Fields { get; }
    }

    /// <summary>A column of the grid: Name is the item property shown, Label the column header.</summary>
    public class Field
    {
        private object _label;

        public string Name { get; set; }

        public object Label
        {
            get { return _label; }
            set
            {
                _label = value;
                if (Column != null) { Column.Header = value ?? Name; }
            }
        }

        internal DataGridColumn Column { get; set; }
    }

    /// <summary>A row of the grid.</summary>
    public abstract class Record
    {
        protected readonly XamDataGrid Grid;

        protected Record(XamDataGrid grid)
        {
            Grid = grid;
        }

        public virtual bool IsDataRecord { get { return false; } }

        /// <summary>The grid shows flat lists: no record has a parent.</summary>
        public Record ParentRecord { get { return null; } }

        public abstract bool IsSelected { get; set; }
    }

    /// <summary>A row that shows one item of the DataSource.</summary>
    public class DataRecord : Record
    {
        internal DataRecord(XamDataGrid grid, object dataItem) : base(grid)
        {
            DataItem = dataItem;
        }

        public object DataItem { get; }

        public override bool IsDataRecord { get { return true; } }

        public override bool IsSelected
        {
            get { return Grid.SelectedDataItems.Contains(DataItem); }
            set
            {
                if (value == IsSelected) { return; }
                if (!value) { Grid.SelectedDataItems.Remove(DataItem); }
                else if (Grid.SelectionMode == DataGridSelectionMode.Single) { Grid.SelectedItem = DataItem; }
                else { Grid.SelectedDataItems.Add(DataItem); }
            }
        }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public class SelectedItemsChangedEventArgs : EventArgs
    {
    }
}
