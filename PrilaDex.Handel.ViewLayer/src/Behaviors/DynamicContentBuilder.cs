using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

namespace PrilaDex.Handel.ViewLayer.Behaviors
{
    /// <summary>
    /// Deferred content builder - pozyskanie zasobu (content) pod prezentację widoków tylko wtedy 
    /// gdy prezentowany widok jest widzialny dla użytkownika.
    /// Zaletą takiego podejścia jest zniwelowanie ładowania do pamięci wszystkich widoków 
    /// niezależnie czy jeden z nich prezentuje użytkownikowi. Natomiast podejście tradycyjne karze 
    /// aplikację przetwarzaniem (ładowaniem do pamięci) za dużej liczby obiektów w stosunku do potrzeb aplikacji.
    /// </summary>
    public static class DynamicContentBuilder
    {
        /// <summary>
        /// Definicja zależności umownej DeferedContent dla widoków
        /// </summary>
        public static readonly DependencyProperty DeferedContentProperty =
            DependencyProperty.RegisterAttached("DeferedContent", typeof(object), typeof(DynamicContentBuilder), new PropertyMetadata(null, OnDeferedContentChanged));

        public static object GetDeferedContent(DependencyObject obj)
        {
            return obj.GetValue(DeferedContentProperty);
        }

        public static void SetDeferedContent(DependencyObject obj, object value)
        {
            obj.SetValue(DeferedContentProperty, value);
        }
        /// <summary>
        /// Metoda zachowuje się operacyjnie w przypadku załadowania widoku 
        /// Wykorztsuje dispatcher w celu poprwanego wykonania obiektu w ramach wątku uruchomieniowego widoku WPF
        /// Zależność DeferedContent - zawiera pozyskaną operacyjną referencję do obiektu nadrzędnego (np view)
        /// </summary>
        private static void OnDeferedContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Works only on a ContentControl that already holds a value; clearing DeferedContent
            // does not remove the handler added earlier.
            var contentControl = d as ContentControl;
            if (contentControl != null && GetDeferedContent(contentControl) != null)
            {
                // Each non-null assignment adds another handler, but the Content null check keeps
                // the content from being set twice.
                contentControl.IsVisibleChanged += (s, ev) =>
                {
                    if (contentControl.IsVisible)
                    {
                        if (contentControl.Content == null)
                        {
                            // Background priority lets the view finish its current layout pass
                            // before the heavier content is built.
                            Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() =>
                            {
                                var matrixObject = GetDeferedContent(contentControl) as DependencyObject;
                                if (matrixObject != null)
                                {
                                    // The DataContext binding is read before the object enters the
                                    // tree and set again afterwards, so the binding defined with
                                    // the deferred object stays active under its new parent.
                                    var backupBinding = BindingOperations.GetBinding(matrixObject, FrameworkElement.DataContextProperty);
                                    contentControl.Content = matrixObject;
                                    if (backupBinding != null)
                                    {
                                        //Przekazanie bindingu prezentacji danych względem obiektu widoku
                                        (contentControl.Content as FrameworkElement).SetBinding(FrameworkElement.DataContextProperty, backupBinding);
                                    }
                                }
                            }), DispatcherPriority.Background);
                        }
                    }
                };
            }
        }
    }
}
