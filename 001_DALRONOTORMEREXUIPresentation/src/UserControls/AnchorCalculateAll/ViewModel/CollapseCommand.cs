/*
 * Collapses the group rows of a DevExpress grid that are grouped by the column given as the
 * command parameter, together with their direct children. Execute visits each visible top-level
 * group row and hands it to CollapseRows. CollapseRows walks down through group children, passing
 * over levels grouped by other fields, until it meets rows at the target field. CollapseChildren
 * then collapses the direct children of each matched row. Errors in these walks are logged through
 * a logger resolved from the service locator when the command is created.
 */
using System;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public partial class CollapseCommand : ICommand
    {
        /// <summary>
        /// Resolved once per command instance, at construction.
        /// </summary>
        IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        public bool CanExecute(object parameter)
        {
            // Always true, so the command is available from any column.
            return true;
        }
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Runs from a column's menu: every group row of the grid is collapseed at that column's level.
        /// </summary>
        public void Execute(object parameter)
        {
            // Parameters that are not a GridColumn attached to a GridControl are ignored.
            if (parameter is GridColumn column && column.View?.DataControl is GridControl grid)
            {
                // VisibleRowCount is read on every pass, so the bound follows the grid as rows are
                // hidden during the loop.
                for (int item = 0; item < grid.VisibleRowCount; item++)
                {
                    int rowHandle = grid.GetRowHandleByVisibleIndex(item);
                    // Only level-0 group rows start a walk, and matching begins with their
                    // children.
                    if (grid.IsGroupRowHandle(rowHandle) && grid.GetRowLevelByRowHandle(rowHandle) == 0)
                    {
                        CollapseRows(rowHandle, grid, column.FieldName);
                    }
                }
            }
        }

        public void CollapseRows(int groupRowHandle, GridControl grid, string fieldName)
        {
            try
            {
                // An invalid handle ends this branch without logging.
                if (!grid.IsValidRowHandle(groupRowHandle))
                    return;

                var view = grid.View as DevExpress.Xpf.Grid.TableView;

                // Collapse child rows
                int childCount = grid.GetChildRowCount(groupRowHandle);
                for (int i = 0; i < childCount; i++)
                {
                    int childHandle = grid.GetChildRowHandle(groupRowHandle, i);

                    if (grid.IsGroupRowHandle(childHandle))
                    {

                        int childLevel = grid.GetRowLevelByRowHandle(childHandle);

                        // The child's level indexes the view's grouped columns. With grouping by
                        // Region then Site and the Site column chosen, a level-1 child is checked
                        // against GroupedColumns[1], which is Site, so it is collapsed; had Region
                        // been chosen, the walk would go down into it instead.
                        if (view.GroupedColumns[childLevel].FieldName == fieldName)
                        {
                            grid.CollapseGroupRow(childHandle);
                            // After a match the walk goes no deeper through CollapseRows; only the
                            // matched row's direct children are collapsed.
                            CollapseChildren(childHandle, grid);
                        }
                        else
                        {
                            CollapseRows(childHandle, grid, fieldName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in CollapseRows()", ex);
            }
        }

        public void CollapseChildren(int groupRowHandle, GridControl grid)
        {
            try
            {
                int childCount = grid.GetChildRowCount(groupRowHandle);
                for (int i = 0; i < childCount; i++)
                {
                    int childHandle = grid.GetChildRowHandle(groupRowHandle, i);
                    // The loop stops at the first child whose handle is not valid.
                    if (grid.IsValidRowHandle(childHandle))
                    {
                        grid.CollapseGroupRow(childHandle);
                    }
                    else
                        return;
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in CollapseChildren()", ex);
            }
        }

        /// <summary>
        /// Collapses a single group row and does nothing for an invalid handle; child rows are not
        /// touched.
        /// </summary>
        public void CollapseParentRows(int groupRowHandle, GridControl grid)
        {
            if (grid.IsValidRowHandle(groupRowHandle))
            {
                grid.CollapseGroupRow(groupRowHandle);
            }
        }
    }
}
