using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Grid;


namespace PrilaDex.Handel.ViewLayer.Behaviors
{
    /// <summary>
    /// Class GridPropertySwitchBehavior
    /// Zachowanie przełącza zestaw kolumn (z zasobów) oraz kryteria filtru wskazanego grida
    /// w zależności od stanu zaznaczenia CheckBox
    /// </summary>
    public static class GridPropertySwitchBehavior
    {
        // Using a DependencyProperty as the backing store for ColumnsKeyUnchecked.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ColumnsKeyUncheckedProperty =
            DependencyProperty.RegisterAttached("ColumnsKeyUnchecked", typeof(string), typeof(System.Windows.Controls.Primitives.ToggleButton),
            new PropertyMetadata());

        public static string GetColumnsKeyUnchecked(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(ColumnsKeyUncheckedProperty);
        }

        public static void SetColumnsKeyUnchecked(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(ColumnsKeyUncheckedProperty, value);
        }
        // Using a DependencyProperty as the backing store for ColumnsKeyCheked.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ColumnsKeyCheckedProperty =
            DependencyProperty.RegisterAttached("ColumnsKeyChecked", typeof(string), typeof(System.Windows.Controls.Primitives.ToggleButton),
            new PropertyMetadata());

        public static string GetColumnsKeyChecked(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(ColumnsKeyCheckedProperty);
        }

        public static void SetColumnsKeyChecked(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(ColumnsKeyCheckedProperty, value);
        }
        /// <summary>
        /// FilterCriteria - kryteria filrtu dla opcji zaznaczonej
        /// </summary>
        // Using a DependencyProperty as the backing store for FilterCriteria.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty FilterCriteriaCheckedProperty =
            DependencyProperty.RegisterAttached("FilterCriteriaChecked", typeof(string), typeof(GridPropertySwitchBehavior),
            new PropertyMetadata(null));

        public static string GetFilterCriteriaChecked(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(FilterCriteriaCheckedProperty);
        }

        public static void SetFilterCriteriaChecked(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(FilterCriteriaCheckedProperty, value);
        }

        /// <summary>
        /// FilterCriteria - kryteria filrtu dla opcji niezaznaczonej
        /// </summary>
        // Using a DependencyProperty as the backing store for FilterCriteria.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty FilterCriteriaUncheckedProperty =
            DependencyProperty.RegisterAttached("FilterCriteriaUnchecked", typeof(string), typeof(GridPropertySwitchBehavior),
            new PropertyMetadata(string.Empty));

        public static string GetFilterCriteriaUnchecked(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(FilterCriteriaUncheckedProperty);
        }
        /// <summary>
        /// Ustawia wartośc zaleności FilterCriteriaUnchecked
        /// </summary>
        /// <param name="dependencyObject">Obiekt dependency object</param>
        /// <param name="value">nowa wartość zalezności</param>
        public static void SetFilterCriteriaUnchecked(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(FilterCriteriaUncheckedProperty, value);
        }
        /// <summary>
        /// Using a DependencyProperty as the backing store for AffectedGrid.  This enables animation, styling, binding, etc...
        /// AffectedGrid - zależność dependency object definiujaca representanta grida ma który ma nastąpić zmiana
        /// </summary>
        public static readonly DependencyProperty AffectedGridProperty =
            DependencyProperty.RegisterAttached("AffectedGrid", typeof(GridControl), typeof(GridPropertySwitchBehavior),
            new PropertyMetadata(null, AffectedGridPropertyChanged));


        public static GridControl GetAffectedGrid(DependencyObject dependencyObject)
        {
            return (GridControl)dependencyObject.GetValue(AffectedGridProperty);
        }

        public static void SetAffectedGrid(DependencyObject dependencyObject, GridControl value)
        {
            dependencyObject.SetValue(AffectedGridProperty, value);
        }
        /// <summary>
        /// AffectedGridPropertyChanged - zmiana grida dla którego przelączone mają być wartości opcjie
        /// </summary>
        private static void AffectedGridPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a CheckBox target gets handlers; the property can be set on any other element
            // and then has no effect.
            var check = d as CheckBox;
            var grid = e.NewValue as GridControl;
            // The handler reads IsChecked at the time it runs, so the same delegate serves
            // Checked, Unchecked and grid focus alike.
            RoutedEventHandler eventHandler = (sender, eventArgs) =>
            {
                // Focus moving between elements inside the grid does not reapply the settings.
                var focusArgs = eventArgs as KeyboardFocusChangedEventArgs;
                if (focusArgs != null && focusArgs.OldFocus is Visual && grid.IsAncestorOf((Visual)focusArgs.OldFocus))
                {
                    return;
                }
                if (check != null)
                {
                    // An indeterminate (null) IsChecked leaves the grid's columns and filter
                    // untouched.
                    if (check.IsChecked.HasValue)
                    {
                        IEnumerable<GridColumn> columnsToApply = null;
                        string newColumnsResourceKey = null;
                        string newFilterCriteria = null;
                        if (check.IsChecked.Value)
                        {
                            newColumnsResourceKey = GetColumnsKeyChecked(check);
                            newFilterCriteria = GetFilterCriteriaChecked(check);
                        }
                        else
                        {
                            newColumnsResourceKey = GetColumnsKeyUnchecked(check);
                            newFilterCriteria = GetFilterCriteriaUnchecked(check);
                        }
                        // A null resource key keeps the current columns; FindResource throws if a
                        // non-null key is not found in the grid's resource scope.
                        if (newColumnsResourceKey != null)
                        {
                            columnsToApply = grid.FindResource(newColumnsResourceKey) as IEnumerable<GridColumn>;
                        }
                        // A null filter leaves the existing FilterString in place. The unchecked
                        // filter defaults to an empty string, so unchecking clears the filter
                        // unless it is set otherwise; the checked filter defaults to null and
                        // keeps it.
                        if (newFilterCriteria != null)
                        {
                            grid.FilterString = newFilterCriteria;
                        }
                        // The reference comparison skips reassigning when the same column set is
                        // already applied, which avoids rebuilding the grid's columns on every
                        // focus.
                        if (columnsToApply != null && grid.ColumnsSource != columnsToApply)
                        {
                            // A GridColumn can belong to only one grid, so a shared column set
                            // from resources is first detached from any other grid that still
                            // holds it.
                            foreach (GridColumn column in columnsToApply)
                            {
                                if (column.Parent != null)
                                {
                                    var gridWithColumn = column.Parent as GridControl;
                                    if (gridWithColumn != null && gridWithColumn != grid)
                                    {
                                        gridWithColumn.Columns.Clear();
                                    }
                                }
                            }
                            grid.ColumnsSource = columnsToApply;
                        }
                    }
                }
            };
            // Handlers are attached only when both ends are known; setting AffectedGrid to null
            // attaches nothing new.
            if (check != null && grid != null)
            {
                // A new lambda is created on each change, so the -= calls do not remove handlers
                // from an earlier change; they only keep this call from adding the same delegate
                // twice.
                grid.GotKeyboardFocus -= eventHandler.Invoke;
                // Reapplying on focus makes the grid take its column set and filter even if the
                // box state was set before the handlers were attached.
                grid.GotKeyboardFocus += eventHandler.Invoke;
                check.Checked -= eventHandler;
                check.Checked += eventHandler;
                check.Unchecked -= eventHandler;
                check.Unchecked += eventHandler;
            }
        }
    }
}
