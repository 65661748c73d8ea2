// Stand-in for DevExpress.Xpf.Core.Serialization.DXSerializer (DevExpress WPF core): replaces the layout serializer's
// AllowProperty event, which a grid raises for each property it is about to write into a saved layout; a handler
// sets Allow to false to leave the property out.
using System.Windows;

namespace DevExpress.Xpf.Core.Serialization
{
    public delegate void AllowPropertyEventHandler(object sender, AllowPropertyEventArgs e);

    public class AllowPropertyEventArgs : RoutedEventArgs
    {
        public AllowPropertyEventArgs(RoutedEvent routedEvent, object source, DependencyProperty dependencyProperty)
            : base(routedEvent, source)
        {
            DependencyProperty = dependencyProperty;
            Allow = true;
        }

        public DependencyProperty DependencyProperty { get; private set; }

        public bool Allow { get; set; }
    }

    public static class DXSerializer
    {
        public static readonly RoutedEvent AllowPropertyEvent = EventManager.RegisterRoutedEvent("AllowProperty", RoutingStrategy.Direct, typeof(AllowPropertyEventHandler), typeof(DXSerializer));

        /// <summary>Asks the element's AllowProperty handlers whether the property may be written into the layout.</summary>
        internal static bool IsAllowed(UIElement element, DependencyProperty property)
        {
            var args = new AllowPropertyEventArgs(AllowPropertyEvent, element, property);
            element.RaiseEvent(args);
            return args.Allow;
        }
    }
}
