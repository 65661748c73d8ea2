/*
 * Fills an ItemsControl's item list from a resource key. When the key is set to a non-empty
 * string, the control gets a composite list: first one fixed extra Inventory entry, then the live
 * AllUserActiveInventories collection of the resource stored under that key. The get and set
 * methods are the accessors XAML uses to set the key.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using PrilaDex.HandelBusinessLayer.Entities;
using PrilaDex.Handel.Interfaces.Sources.Inventories;

namespace PrilaDex.Handel.ViewLayer.Behaviors
{
    public static class ItemsControlInventorySourceBehavior
    {
        public static readonly DependencyProperty RepositoryResourceKeyProperty = DependencyProperty.Register(
            "RepositoryResourceKey",
            typeof(string),
            typeof(ItemsControl),
            new PropertyMetadata(string.Empty, new PropertyChangedCallback(RepositoryResourceKeyPropertyChanged)));

        public static string GetRepositoryResourceKey(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(RepositoryResourceKeyProperty);
        }

        public static void SetRepositoryResourceKey(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(RepositoryResourceKeyProperty, value);
        }

        private static void RepositoryResourceKeyPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var control = d as ItemsControl;
            var repositoryKey = e.NewValue as string;

            // A control that is not an ItemsControl, or a null or empty key, changes nothing, so
            // clearing the key leaves the earlier ItemsSource in place.
            if (control != null && !string.IsNullOrEmpty(repositoryKey))
            {
                var colection = new CompositeCollection();
                var coll = new CollectionContainer();

                // This entry always comes first, ahead of every inventory from the source, for
                // example as an option that stands for all inventories.
                colection.Add(new Inventory
                {
                    InventoryCode = "Wszystkie"
                });

                // FindResource searches up the element tree and then the application resources,
                // and throws if the key is not found. A resource of another type makes source
                // null, so the container stays empty.
                var source = control.FindResource(repositoryKey) as IInventoriesLookUpEditSource;

                var binding = new Binding("AllUserActiveInventories")
                {
                    Source = source
                };

                // A CollectionContainer is not in the element tree and cannot inherit a
                // DataContext, so the binding needs an explicit Source.
                BindingOperations.SetBinding(coll, CollectionContainer.CollectionProperty, binding);

                colection.Add(coll);

                // Any ItemsSource set before is replaced.
                control.ItemsSource = colection;
            }
            
        }
    }
}
