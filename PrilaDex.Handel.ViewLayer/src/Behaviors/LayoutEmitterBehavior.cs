using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;


namespace PrilaDex.Handel.ViewLayer.Behaviors
{
    /// <summary>
    /// LayoutEmitterBehavior - klasa definiujaca zależności dependency object dla komunikatu o załadowaniu i zapisaniu układu grid
    /// </summary>
    public static class LayoutEmitterBehavior
    {
        /// <summary>
        /// Direct routing means only handlers on the raising element run, so receivers must
        /// register on that same control.
        /// </summary>
        public static readonly RoutedEvent GridLoadRequestedEvent =
            EventManager.RegisterRoutedEvent("GridLoadRequested", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(LayoutEmitterBehavior));

        public static void AddGridLoadRequestedHandler(DependencyObject o, RoutedEventHandler handler)
        {
            ((UIElement)o).AddHandler(GridLoadRequestedEvent, handler);
        }

        public static void RemoveGridLoadRequestedHandler(DependencyObject o, RoutedEventHandler handler)
        {
            ((UIElement)o).RemoveHandler(GridLoadRequestedEvent, handler);
        }

        public static readonly RoutedEvent GridSaveRequestedEvent =
            EventManager.RegisterRoutedEvent("GridSaveRequested", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(LayoutEmitterBehavior));

        public static void AddGridSaveRequestedHandler(DependencyObject o, RoutedEventHandler handler)
        {
            ((UIElement)o).AddHandler(GridSaveRequestedEvent, handler);
        }

        public static void RemoveGridSaveRequestedHandler(DependencyObject o, RoutedEventHandler handler)
        {
            ((UIElement)o).RemoveHandler(GridSaveRequestedEvent, handler);
        }
        /// <summary>
        /// LoadLayoutEventNameProperty - zależność dependency object definiuja nazwę umownego zdarzenia dla wymuszenia załadowania ukladu grida
        /// </summary>
        public static readonly DependencyProperty LoadLayoutEventNameProperty =
        DependencyProperty.RegisterAttached("LoadLayoutEventName", typeof(string),
            typeof(LayoutEmitterBehavior), new PropertyMetadata(LoadLayoutEventNamePropertyChanged));

        public static string GetLoadLayoutEventName(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(LoadLayoutEventNameProperty);
        }

        public static void SetLoadLayoutEventName(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(LoadLayoutEventNameProperty, value);
        }

        /// <summary>
        /// The property value is never read; any change attaches another PopupOpening handler, so
        /// setting it more than once raises the load event as many times. The target must be a
        /// LookUpEdit.
        /// </summary>
        private static void LoadLayoutEventNamePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var lookup = d as LookUpEdit;
            lookup.PopupOpening += new OpenPopupEventHandler((sender, eventArgs) =>
            {
                // Raised on PopupOpening, so saved layouts are restored before the popup content
                // is shown.
                lookup.RaiseEvent(new RoutedEventArgs(GridLoadRequestedEvent, lookup));
            });

        }
        /// <summary>
        /// SaveLayoutEventName - deklaracja zależności dependency objects do przekazania nazwy zdarzenia wymuszającego zapis ukladu grid
        /// Tworzenie wzorca obserwator/obserwowany
        /// </summary>
        public static readonly DependencyProperty SaveLayoutEventNameProperty =
        DependencyProperty.RegisterAttached("SaveLayoutEventName", typeof(string),
            typeof(LayoutEmitterBehavior), new PropertyMetadata(SaveLayoutEventNamePropertyChanged));

        public static string GetSaveLayoutEventName(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(SaveLayoutEventNameProperty);
        }

        public static void SetSaveLayoutEventName(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(SaveLayoutEventNameProperty, value);
        }
        /// <summary>
        /// SaveLayoutPropertyChangedName - nazwa zależności, której zmiana wartości wymusza zapis układu
        /// </summary>
        public static readonly DependencyProperty SaveLayoutPropertyChangedNameProperty =
        DependencyProperty.RegisterAttached("SaveLayoutPropertyChangedName", typeof(string),
            typeof(LayoutEmitterBehavior), new PropertyMetadata(SaveLayoutPropertyChangedNamePropertyChanged));

        public static string GetSaveLayoutPropertyChangedName(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(SaveLayoutPropertyChangedNameProperty);
        }

        public static void SetSaveLayoutPropertyChangedName(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(SaveLayoutPropertyChangedNameProperty, value);
        }
        /// <summary>
        /// SaveLayoutPropertyChangedNamePropertyChanged
        /// Wyszukuje w kontrolce zależność o podanej nazwie i przy każdej zmianie jej wartości
        /// wywołuje zdarzenie GridSaveRequested.
        /// </summary>
        private static void SaveLayoutPropertyChangedNamePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // PropertyFilterOptions.All includes properties that are still unset, so a property is
            // found even before it gets a value.
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(dependencyObject, new Attribute[] { new PropertyFilterAttribute(PropertyFilterOptions.All) }))
            {
                var dependencyProperty = DependencyPropertyDescriptor.FromProperty(descriptor);
                if (dependencyProperty != null)
                {
                    // Matches by dependency property name; an unmatched name attaches nothing and
                    // fails silently.
                    if (dependencyProperty.Name == e.NewValue as string)
                    {
                        var control = dependencyObject as UIElement; //UIElement to element obsługujący zdarzenia
                        if (control != null)
                        {
                            EventHandler handler = (sender, args) =>
                            {
                                control.RaiseEvent(new RoutedEventArgs(GridSaveRequestedEvent, control));
                            };
                            // AddValueChanged holds a strong reference to the control, which keeps
                            // it alive as long as the handler is registered, so the handler is
                            // removed while the control is unloaded; each later change of the name
                            // adds another handler.
                            dependencyProperty.AddValueChanged(control, handler); //nowe zdarzenie
                            var element = control as FrameworkElement;
                            if (element != null)
                            {
                                element.Unloaded += (s, a) => dependencyProperty.RemoveValueChanged(control, handler);
                                element.Loaded += (s, a) =>
                                {
                                    dependencyProperty.RemoveValueChanged(control, handler);
                                    dependencyProperty.AddValueChanged(control, handler);
                                };
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// SaveLayoutEventNamePropertyChanged - zmiany wartosci w zależności SaveLayoutEventNamePropertyChanged dependency object
        /// Powstałe zdarzenia sa umieszczone w sąsiadach np kontroleki LookUpEdit
        /// Przekazania innej wartości do dependency object aktywuje tworzenie nowego zdarzenia union między np popUpEdit w  variancie popUpclosed i <see cref="GridControl"/> w wariancie  <see cref="GridSaveRequestedEvent"/>
        /// </summary>
        private static void SaveLayoutEventNamePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Like the load variant, the value is ignored and each change adds one more
            // PopupClosed handler. A non-LookUpEdit target is not supported.
            var lookup = d as LookUpEdit;
            lookup.PopupClosed += new ClosePopupEventHandler((sender, eventArgs) =>
            {
                // Saving on PopupClosed pairs with loading on PopupOpening, so the state changed
                // inside the popup is persisted for its next opening.
                lookup.RaiseEvent(new RoutedEventArgs(GridSaveRequestedEvent, lookup));
            });
        }
    }
}
