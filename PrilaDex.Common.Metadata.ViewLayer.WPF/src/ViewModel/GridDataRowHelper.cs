/*
 * Decides whether a grid cell is read-only and which operation buttons a row shows, by evaluating
 * metadata rules against the row. IsReadOnlyEx checks static flags and rule sets on the column,
 * then on its parent item. ComputeRule compiles a rule with the table's enum provider and
 * evaluates it through GridDataRowValueProvider. Button filtering reuses both.
 */
using System.Collections.Generic;
using System.Data;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using System.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public static class GridDataRowHelper
    {
        public static bool IsReadOnly(GridUIItem.Column column, GridDataRow row)
        {
            return IsReadOnlyEx(column, row).isReadOnly;
        }
        /// <summary>
        /// Check column, next row and itws parent for modification roles
        /// </summary>
        /// <param name="column"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public static (bool isReadOnly, string message) IsReadOnlyEx(GridUIItem.Column column, GridDataRow row)
        {
            if (column != null )
            {
                if (column.ReadOnly)
                {
                    return (true, null);
                }
                //GridUIItem.Column
                var result = IsReadOnlyEx(column.Modifiable, row);
                if (result.isReadOnly)
                {
                    return result;
                }

                //item, parrent of column
                var parentGui = column.Parent;
                if (parentGui != null)
                {
                    if (parentGui.IsReadOnly)
                    {
                        return (true, null);
                    }

                    result = IsReadOnlyEx(parentGui.Metadata?.Modifiable, row);
                    if (result.isReadOnly)
                    {
                        return result;
                    }
                }
            }

            return (false, null);
        }

        /// <summary>
        /// When a single Rule is set, Rules is not consulted. A rule makes the cell read-only only
        /// when it evaluates to exactly false; true or null (blank expression, detached row) moves
        /// on. Example: three rules giving true, null and false return the third rule's message.
        /// </summary>
        private static (bool isReadOnly, string message) IsReadOnlyEx(ModifiableMetadata modifiable, GridDataRow row)
        {
            if (modifiable != null && row != null)
            {
                if (modifiable.Rule != null)
                {
                    bool? isFalse = false;
                    bool? isTrue = ComputeRule(row, modifiable.Rule.Expression);
                    if (isFalse == isTrue)
                    {
                        return (true, modifiable.Rule.Message);
                    }
                }
                else if (modifiable.Rules != null)
                {
                    foreach (var rule in modifiable.Rules)
                    {
                        bool? isFalse = false;
                        bool? isTrue = ComputeRule(row, rule.Expression);
                        if (isFalse == isTrue)
                        {
                            return (true, rule.Message);
                        }
                    }
                }
            }

            return (false, null);
        }

        /// <summary>
        /// Returns null for a blank rule, a null row or a detached row. Otherwise it compiles the
        /// rule on every call and evaluates it against the row's values; the cast throws if the
        /// compiled expression is not boolean.
        /// </summary>
        public static bool? ComputeRule(GridDataRow row, string rule)
        {
            if (!string.IsNullOrWhiteSpace(rule) && row is GridDataRow dataRow && dataRow.RowState != DataRowState.Detached)
            {
                var vp = new GridDataRowValueProvider(dataRow);
                var condition = (IBooleanExpression)ODataCompileHelper.Compile(rule, row.Table.EnumValueProvider);

                return condition.Evaluate(vp);
            }

            return null;
        }

        /// <summary>
        /// A null or empty list is returned as is, so the result can be null. Read-only state is
        /// computed once and shared by every button's check.
        /// </summary>
        public static IList<ButtonItem> GetRowItemButtonItems(GridUIItem.Column guiColumn, GridDataRow row)
        {
            if (guiColumn.ButtonItems?.Count > 0)
            {
                var isReadOnly = GridDataRowHelper.IsReadOnly(guiColumn, row);
                return guiColumn.ButtonItems.Where(b => IsItemVisible(b, isReadOnly, row)).ToList();
            }
            return guiColumn.ButtonItems;

        }

        /// <summary>
        /// Any condition evaluating to false hides the button; null results do not. A button that
        /// passes is still hidden when the cell is read-only and HideWhenDisabled is set.
        /// </summary>
        private static bool IsItemVisible(ButtonItem bi, bool isReadOnly, GridDataRow row)
        {
            if (bi.OperationDetails.UIOperationConditions?.Any() == true)
            {
                foreach (var condition in bi.OperationDetails.UIOperationConditions)
                {
                    var result = GridDataRowHelper.ComputeRule(row, condition.Expression);
                    if (result == false)
                    {
                        return false;
                    }
                }
            }

            if (isReadOnly && bi.OperationDetails.HideWhenDisabled)
            {
                return false;
            }

            return true;
        }
    }
}
