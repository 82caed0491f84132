/*
 * Expands the group rows of a DevExpress grid that are grouped by the column given as the command
 * parameter, and opens the ancestors of each such row. Execute starts from each visible top-level
 * group row. ExpandRows descends through group children at other grouping levels until it meets
 * rows at the target field and expands them. ExpandParents then climbs back up, expanding each
 * parent. Errors in both walks are logged through a logger resolved from the service locator.
 */
using System;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public partial class ExpandCommand : ICommand
    {
        IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        public bool CanExecute(object parameter)
        {
            return true;
        }
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Runs from a column's menu: every group row of the grid is expanded at that column's level.
        /// </summary>
        public void Execute(object parameter)
        {
            if (parameter is GridColumn column && column.View?.DataControl is GridControl grid)
            {
                // The loop re-reads VisibleRowCount, which changes as rows are expanded, and only
                // level-0 group rows start a walk.
                for (int item = 0; item < grid.VisibleRowCount; item++)
                {
                    int rowHandle = grid.GetRowHandleByVisibleIndex(item);
                    if (grid.IsGroupRowHandle(rowHandle) && grid.GetRowLevelByRowHandle(rowHandle) == 0)
                    {
                        ExpandRows(rowHandle, grid, column.FieldName);
                    }
                }
            }
        }

        public void ExpandRows(int groupRowHandle, GridControl grid, string fieldName)
        {
            try
            {
                if (!grid.IsValidRowHandle(groupRowHandle))
                    return;

                var view = grid.View as DevExpress.Xpf.Grid.TableView;

                // Expand child rows
                int childCount = grid.GetChildRowCount(groupRowHandle);
                for (int i = 0; i < childCount; i++)
                {
                    int childHandle = grid.GetChildRowHandle(groupRowHandle, i);

                    if (grid.IsGroupRowHandle(childHandle))
                    {

                        int childLevel = grid.GetRowLevelByRowHandle(childHandle);

                        // As in CollapseCommand, the child's level indexes GroupedColumns: a match
                        // is expanded, and any other group row is searched further down.
                        if (view.GroupedColumns[childLevel].FieldName == fieldName)
                        {
                            grid.ExpandGroupRow(childHandle);
                            // A matched row is shown only if its ancestors are open too, hence the
                            // climb after expanding it.
                            ExpandParents(childHandle, grid);
                        }
                        else
                        {
                            ExpandRows(childHandle, grid, fieldName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in ExpandRows()", ex);
            }
        }

        private void ExpandParents(int groupRowHandle, GridControl grid)
        {
            try
            {
                // Recursion stops once the parent handle is not valid, which ends the climb at the
                // top of the grouping.
                int parentHandle = grid.GetParentRowHandle(groupRowHandle);
                if (grid.IsValidRowHandle(parentHandle))
                {
                    grid.ExpandGroupRow(parentHandle);
                    ExpandParents(parentHandle, grid);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in ExpandParents()", ex);
            }
        }

        /// <summary>
        /// Expands one valid group row without touching its parents or children.
        /// </summary>
        public void ExpandParentRows(int groupRowHandle, GridControl grid)
        {
            if (grid.IsValidRowHandle(groupRowHandle))
            {
                grid.ExpandGroupRow(groupRowHandle);
            }
        }
    }
}
