// Stand-in for DevExpress.Xpf.Grid: GridControl is a list box over its rows with the row-handle calls the views
// make; rows are not grouped, so a row handle is the row's index and there are no group rows.
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public class GridColumn : FrameworkContentElement
    {
        public string FieldName { get; set; }

        public object Header { get; set; }

        public int VisibleIndex { get; set; }

        public DataTemplate CellTemplate { get; set; }

        public int GroupIndex { get; set; } = -1;

        public TableView View { get; set; }
    }

    public class GridColumnCollection : ObservableCollection<GridColumn>
    {
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : RoutedEventArgs
    {
    }

    public class TableView : FrameworkContentElement
    {
        internal GridControl Grid { get; set; }

        public GridControl DataControl => Grid;

        public ObservableCollection<GridColumn> GroupedColumns { get; } = new ObservableCollection<GridColumn>();

        /// <summary>Never raised: cells are not drawn, so none is edited.</summary>
        public event CellValueChangedEventHandler CellValueChanged
        {
            add { }
            remove { }
        }

        public int FocusedRowHandle
        {
            get => Grid?.SelectedIndex ?? -1;
            set
            {
                if (Grid != null)
                {
                    Grid.SelectedIndex = value;
                }
            }
        }

        public void ScrollIntoView(int rowHandle)
        {
            if (Grid != null && Grid.IsValidRowHandle(rowHandle))
            {
                Grid.ScrollIntoView(Grid.Items[rowHandle]);
            }
        }
    }

    public class GridControl : ListBox
    {
        private const int InvalidRowHandle = int.MinValue;
        private TableView _view;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        public TableView View
        {
            get => _view;
            set
            {
                _view = value;
                if (value != null)
                {
                    value.Grid = this;
                }
            }
        }

        public int VisibleRowCount => Items.Count;

        /// <summary>
        /// This stub gives the whole selected row object here, whereas DevExpress gives the value
        /// of the focused cell in the focused column.
        /// </summary>
        public object CurrentCellValue => SelectedItem;

        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < Items.Count;

        public bool IsGroupRowHandle(int rowHandle) => false;

        public int GetRowHandleByVisibleIndex(int visibleIndex) => visibleIndex;

        public object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? Items[rowHandle] : null;

        public int GetParentRowHandle(int rowHandle) => InvalidRowHandle;

        public int GetChildRowCount(int rowHandle) => 0;

        public int GetChildRowHandle(int rowHandle, int childIndex) => InvalidRowHandle;

        public int GetRowLevelByRowHandle(int rowHandle) => 0;

        public object GetGroupRowValue(int rowHandle) => null;

        public bool ExpandGroupRow(int rowHandle) => false;

        public bool CollapseGroupRow(int rowHandle) => false;

        public void ExpandAllGroups()
        {
        }

        public void CollapseAllGroups()
        {
        }

        public void ClearGrouping()
        {
            foreach (GridColumn column in Columns)
            {
                column.GroupIndex = -1;
            }
        }
    }
}
