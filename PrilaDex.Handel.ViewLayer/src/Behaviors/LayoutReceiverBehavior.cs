/*
 * Links a GridControl, ComboBox or CheckBox to the layout store under a string key. Setting the
 * key looks upward for a Control carrying LayoutEmitterBehavior's SaveLayoutEventName or
 * SaveLayoutPropertyChangedName and registers GridSaveRequested and GridLoadRequested handlers on
 * that owner. When the emitter raises either routed event on the owner, the handler queues the
 * matching LayoutStoreFacade save or load call for this element on the dispatcher. The owner is
 * looked up only once, at the moment the key changes, so the key only takes effect if the owner is
 * reachable then.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Styles.Generic.Commons;
using System.Windows.Threading;


namespace PrilaDex.Handel.ViewLayer.Behaviors
{
    /// <summary>
    /// LayoutReceiverBehavior - klasa odbierająca sygnał utworzenia/pozyskania layoutgrid
    /// Definuje właściwości dependency objects takie jak: GridLayoutKey, ComboBoxKey, CheckBoxKey.
    /// Wykonują one zadania przygotowania obiektu resource pod klase LayoutStoreFacade
    /// </summary>
    public static class LayoutReceiverBehavior
    {
        /// <summary>
        /// GridLayoutKey - definicja dependency object zależność umowna w pamięci aplikacji w zasobach aplikacji 
        /// </summary>
        public static readonly DependencyProperty GridLayoutKeyProperty =
            DependencyProperty.RegisterAttached("GridLayoutKey", typeof(string), typeof(LayoutReceiverBehavior), new PropertyMetadata(GridLayoutKeyPropertyChanged));

        /// <summary>
        /// Reading the key triggers nothing; all wiring happens in the change callback.
        /// </summary>
        public static string GetGridLayoutKey(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(GridLayoutKeyProperty);
        }

        public static void SetGridLayoutKey(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(GridLayoutKeyProperty, value);
        }

        /// <summary>
        /// ComboBoxKey - definicja właściwości dependency object do określenia klucza, pod którym zapisywany jest stan ComboBox
        /// </summary>
        public static readonly DependencyProperty ComboBoxKeyProperty =
            DependencyProperty.RegisterAttached("ComboBoxKey", typeof(string), typeof(LayoutReceiverBehavior), new PropertyMetadata(ComboBoxKeyPropertyChanged));

        public static string GetComboBoxKey(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(ComboBoxKeyProperty);
        }

        public static void SetComboBoxKey(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(ComboBoxKeyProperty, value);
        }

        /// <summary>
        /// Follows the same pattern as CheckBoxKeyPropertyChanged and GridLayoutKeyPropertyChanged;
        /// only the element type and the facade methods differ.
        /// </summary>
        private static void ComboBoxKeyPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var comboBox = dependencyObject as ComboBox;
            // The new key is captured by the handlers below, so later saves and loads always use
            // the key that was current when they were registered.
            var layoutGroupKey = e.NewValue as string;
            // A null or empty key, or a target that is not a ComboBox, is ignored; handlers
            // registered for an earlier key stay in place.
            if (comboBox != null && !string.IsNullOrEmpty(layoutGroupKey))
            {
                // Both emitter properties count, so a LookUpEdit using SaveLayoutEventName and a
                // control using SaveLayoutPropertyChangedName can each serve as the owner.
                var ownerwithSaveLayoutEvent = dependencyObject.FindAttachedPropertyOwnerUp<string>(new[] { LayoutEmitterBehavior.SaveLayoutEventNameProperty, LayoutEmitterBehavior.SaveLayoutPropertyChangedNameProperty }) as Control;
                // With no such ancestor, or one that is not a Control, nothing is registered and
                // the ComboBox state is never saved or loaded.
                if (ownerwithSaveLayoutEvent != null)
                {
                    RoutedEventHandler saveEventHandler = (sender, eventArgs) =>
                    {
                        // The handler runs on the UI thread, so CurrentDispatcher is the UI
                        // dispatcher; BeginInvoke defers the save until the raising event has
                        // finished.
                        Dispatcher.CurrentDispatcher.BeginInvoke(() =>
                        {
                            LayoutStoreFacade.ExecuteComboBoxStateSave(layoutGroupKey, comboBox);
                        });
                    };
                    // GridSaveRequested uses Direct routing and is raised on the owner itself, so
                    // it must be handled there rather than on the ComboBox.
                    LayoutEmitterBehavior.AddGridSaveRequestedHandler(ownerwithSaveLayoutEvent, saveEventHandler);

                    RoutedEventHandler loadEventHandler = (sender, eventArgs) =>
                    {
                        Dispatcher.CurrentDispatcher.BeginInvoke(() =>
                        {
                            // The facade parses the stored text as an int and falls back to
                            // SelectedValue 0 when no item matches.
                            LayoutStoreFacade.ExecuteComboBoxStateLoad(layoutGroupKey, comboBox);
                        });
                    };
                    // Each key change adds another pair of handlers, so changing the key twice
                    // makes one save request write under both keys.
                    LayoutEmitterBehavior.AddGridLoadRequestedHandler(ownerwithSaveLayoutEvent, loadEventHandler);
                }
            }
        }

        /// <summary>
        /// CheckBoxKey - definicja właściwości dependency object do określenia nazwy checkBox do layoutService
        /// </summary>
        public static readonly DependencyProperty CheckBoxKeyProperty =
            DependencyProperty.RegisterAttached("CheckBoxKey", typeof(string), typeof(LayoutReceiverBehavior), new PropertyMetadata(CheckBoxKeyPropertyChanged));

        public static string GetCheckBoxKey(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(CheckBoxKeyProperty);
        }

        public static void SetCheckBoxKey(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(CheckBoxKeyProperty, value);
        }

        private static void CheckBoxKeyPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var checkBox = dependencyObject as CheckBox;
            var layoutGroupKey = e.NewValue as string;
            // Same guards as the ComboBox case: only a CheckBox with a non-empty key is wired.
            if (checkBox != null && !string.IsNullOrEmpty(layoutGroupKey))
            {
                var ownerwithSaveLayoutEvent = dependencyObject.FindAttachedPropertyOwnerUp<string>(new[] { LayoutEmitterBehavior.SaveLayoutEventNameProperty, LayoutEmitterBehavior.SaveLayoutPropertyChangedNameProperty }) as Control;
                if (ownerwithSaveLayoutEvent != null)
                {


                    RoutedEventHandler saveEventHandler = (sender, eventArgs) =>
                    {
                        Dispatcher.CurrentDispatcher.BeginInvoke(() =>
                        {
                            // The facade stores IsChecked as text; a null (indeterminate) state is
                            // saved as an empty string.
                            LayoutStoreFacade.ExecuteCheckBoxStateSave(layoutGroupKey, checkBox);
                        });
                    };
                    LayoutEmitterBehavior.AddGridSaveRequestedHandler(ownerwithSaveLayoutEvent, saveEventHandler);

                    RoutedEventHandler loadEventHandler = (sender, eventArgs) =>
                    {
                        Dispatcher.CurrentDispatcher.BeginInvoke(() =>
                        {
                            // On load, any stored text other than "true" (compared
                            // case-insensitively), or no stored value at all, sets the box to
                            // unchecked.
                            LayoutStoreFacade.ExecuteCheckBoxStateLoad(layoutGroupKey, checkBox);
                        });
                    };
                    LayoutEmitterBehavior.AddGridLoadRequestedHandler(ownerwithSaveLayoutEvent, loadEventHandler);
                }
            }
        }
        /// <summary>
        /// GridLayoutKeyPropertyChanged- zmiana zależności utworzonej przez GridLayoutKeyProperty (dependency object) w kontekście zależności umownej
        /// <see cref="LayoutReceiverBehavior.GridLayoutKeyProperty"/>
        /// </summary>
        /// <param name="dependencyObject">Obiekt nadzędzny dla zdarzeń - zazwyczaj grid</param>
        /// <param name="e">Parametry zdarzeń</param>
        private static void GridLayoutKeyPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var grid = dependencyObject as GridControl;
            var gridLayoutKey = e.NewValue as string;
            // dependencyObject is usually a grid; anything else, or an empty key, is skipped.
            if (grid != null && !string.IsNullOrEmpty(gridLayoutKey))
            {
                // Every receiver under the same owner shares its events, so a single save request
                // saves the grid together with its sibling combo boxes and check boxes.
                var ownerwithSaveLayoutEvent = dependencyObject.FindAttachedPropertyOwnerUp<string>(new[] { LayoutEmitterBehavior.SaveLayoutEventNameProperty, LayoutEmitterBehavior.SaveLayoutPropertyChangedNameProperty }) as Control;
                if (ownerwithSaveLayoutEvent != null)
                {
                    RoutedEventHandler saveEventHandler = (sender, eventArgs) =>
                    {
                        Dispatcher.CurrentDispatcher.BeginInvoke(() =>
                        {
                            // The facade serializes the grid layout to a MemoryStream and stores
                            // it with gridLayoutKey as both key arguments.
                            LayoutStoreFacade.ExecuteGridLayoutSave(gridLayoutKey, grid);
                        });
                    };
                    LayoutEmitterBehavior.AddGridSaveRequestedHandler(ownerwithSaveLayoutEvent, saveEventHandler);

                    RoutedEventHandler loadEventHandler = (sender, eventArgs) =>
                    {
                        Dispatcher.CurrentDispatcher.BeginInvoke(() =>
                        {
                            // The facade restores the layout only when the store returns a stream;
                            // with nothing stored, the grid keeps its current layout.
                            LayoutStoreFacade.ExecuteGridLayoutLoad(gridLayoutKey, grid);
                        });
                    };
                    // For a LookUpEdit owner, the load handler fires on each PopupOpening and the
                    // save handler on each PopupClosed.
                    LayoutEmitterBehavior.AddGridLoadRequestedHandler(ownerwithSaveLayoutEvent, loadEventHandler);
                }
            }
        }
    }
}
