using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace PrilaDex.Common.Styles.Generic.Commons
{
  /// <summary>
  /// Searches of the element tree for elements that carry attached properties.
  /// </summary>
  public static class DependencyObjectExtensions
  {
    /// <summary>
    /// The nearest element, starting with the element itself and going up through its parents, that has a value
    /// of type T set on it for any of the given attached properties; null when there is none. Steps up the visual
    /// tree, and the logical tree where an element has no visual parent (yet: the behaviours call this while the
    /// XAML is being loaded, before the element is shown).
    /// </summary>
    public static DependencyObject FindAttachedPropertyOwnerUp<T>(this DependencyObject dependencyObject, DependencyProperty[] attachedProperties)
    {
      var current = dependencyObject;
      while (current != null)
      {
        var owner = current;
        if (attachedProperties.Any(property => owner.ReadLocalValue(property) is T))
          return current;

        DependencyObject parent = current is Visual || current is Visual3D
          ? VisualTreeHelper.GetParent(current)
          : null;
        current = parent ?? LogicalTreeHelper.GetParent(current);
      }

      return null;
    }
  }
}
