// Stand-in for the DevExpress WPF data grid (DevExpress.Xpf.Grid): GridControl shows its
// ItemsSource in a WPF DataGrid, with GridColumn columns (FieldName, Header, Width, ReadOnly) and a
// view: TableView (AutoWidth, ColumnHeaderClick) or TreeListView (rows are shown as a flat list).
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace DevExpress.Xpf.Grid
{
    public enum AutoGenerateColumnsMode { None, AddNew }

    public class GridControl : ContentControl
    {
        readonly DataGrid grid = new DataGrid { AutoGenerateColumns = false, CanUserAddRows = false, CanUserDeleteRows = false };
        object itemsSource;
        AutoGenerateColumnsMode autoGenerate;
        DataViewBase view;

        public GridControl()
        {
            Content = grid;
            grid.Sorting += (s, e) =>
            {
                var tv = view as TableView;
                if (tv == null) return;
                var args = new ColumnHeaderClickEventArgs(e.Column as GridColumn);
                tv.OnColumnHeaderClick(this, args);
                e.Handled = args.Handled;
            };
            // AddNew: a column is made for each field that no column shows yet.
            grid.AutoGeneratingColumn += (s, e) =>
            {
                foreach (var c in grid.Columns)
                    if (c is GridColumn && ((GridColumn)c).FieldName == e.PropertyName) { e.Cancel = true; return; }
                e.Column = new GridColumn { FieldName = e.PropertyName, Header = e.Column.Header, IsReadOnly = e.Column.IsReadOnly };
            };
        }

        public object ItemsSource { get { return itemsSource; } set { itemsSource = value; grid.ItemsSource = value as IEnumerable; } }
        public object SelectedItem { get { return grid.SelectedItem; } set { grid.SelectedItem = value; } }
        public ObservableCollection<DataGridColumn> Columns { get { return grid.Columns; } }
        public AutoGenerateColumnsMode AutoGenerateColumns { get { return autoGenerate; } set { autoGenerate = value; grid.AutoGenerateColumns = value != AutoGenerateColumnsMode.None; } }

        public DataViewBase View
        {
            get { return view; }
            set
            {
                view = value;
                var tv = value as TableView;
                grid.ColumnWidth = tv != null && tv.AutoWidth ? new DataGridLength(1, DataGridLengthUnitType.Star) : DataGridLength.SizeToHeader;
            }
        }

        // Redraws the rows from the items, e.g. after the code changed their fields.
        public void RefreshData()
        {
            grid.CommitEdit(DataGridEditingUnit.Row, true);
            grid.Items.Refresh();
        }
    }

    public abstract class DataViewBase : DependencyObject
    {
    }

    public delegate void ColumnHeaderClickEventHandler(object sender, ColumnHeaderClickEventArgs e);

    public class TableView : DataViewBase
    {
        public bool AutoWidth { get; set; }
        public bool ShowGroupPanel { get; set; }   // the stand-in has no group panel
        // Raised when a column header is clicked; Handled keeps the grid from sorting by it.
        public event ColumnHeaderClickEventHandler ColumnHeaderClick;
        internal void OnColumnHeaderClick(object grid, ColumnHeaderClickEventArgs e) { ColumnHeaderClick?.Invoke(grid, e); }
    }

    public class TreeListView : DataViewBase
    {
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
    }

    public class ColumnHeaderClickEventArgs : RoutedEventArgs
    {
        public ColumnHeaderClickEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; private set; }
    }

    // A column bound to the field FieldName: a check box for bool fields, text otherwise.
    public class GridColumn : DataGridBoundColumn
    {
        string fieldName;
        public string FieldName { get { return fieldName; } set { fieldName = value; Binding = new Binding(value); } }
        public bool ReadOnly { get { return IsReadOnly; } set { IsReadOnly = value; } }

        bool IsBool(object item)
        {
            var p = item == null || fieldName == null ? null : item.GetType().GetProperty(fieldName);
            return p != null && (p.PropertyType == typeof(bool) || p.PropertyType == typeof(bool?));
        }

        FrameworkElement CheckBox()
        {
            var c = new CheckBox { IsEnabled = !IsReadOnly, HorizontalAlignment = HorizontalAlignment.Center };
            c.SetBinding(ToggleButton.IsCheckedProperty, new Binding(fieldName) { Mode = IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            return c;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            if (IsBool(dataItem)) return CheckBox();
            var t = new TextBlock();
            BindingOperations.SetBinding(t, TextBlock.TextProperty, Binding);
            return t;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            if (IsBool(dataItem)) return CheckBox();
            var t = new TextBox();
            BindingOperations.SetBinding(t, TextBox.TextProperty, Binding);
            return t;
        }
    }
}
