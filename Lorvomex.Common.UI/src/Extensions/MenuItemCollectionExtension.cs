namespace Lorvomex.Common.UI.Extensions
{
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;

  /// <summary>
  /// Rozszerzenia metod do MenuItemCollection
  /// </summary>
  public static class MenuItemCollectionExtension
  {
    /// <summary>
    /// Dodaje element do colekcji jeżeli element nie był wcześniej dodany
    /// </summary>
    /// <param name="collection">Rozszeżanie kolekcji</param>
    /// <param name="menuItem">Element do dodania</param>
    public static void AddExclusive(this Menu.MenuItemCollection collection, MenuItem menuItem)
    {
      // Captions are compared ignoring case, so "File" blocks "FILE"; a null caption only matches
      // another null caption.
      bool contains = collection.OfType<MenuItem>().Any(item => string.Equals(item.Text, menuItem.Text, System.StringComparison.OrdinalIgnoreCase));
      if (!contains)
        collection.Add(menuItem);
    }

    /// <summary>
    /// Dodaje element na początek colekcji jeżeli element nie był wcześniej dodany
    /// </summary>
    /// <param name="collection">Rozszeżanie kolekcji</param>
    /// <param name="menuItem">Element do dodania</param>
    /// <remarks>Zmienia indeksy bieżących elementów</remarks>
    public static void AddExclusiveAsFirst(this Menu.MenuItemCollection collection, MenuItem menuItem)
    {
      bool contains = collection.OfType<MenuItem>().Any(item => string.Equals(item.Text, menuItem.Text, System.StringComparison.OrdinalIgnoreCase));
      if (!contains)
      {
        // Distinct compares references, so it does not remove items whose captions match.
        IEnumerable<MenuItem> newItems = new List<MenuItem>() { menuItem }.Concat(collection.OfType<MenuItem>()).Distinct().ToList();
        // The collection is rebuilt because there is no insert at the front, which shifts the
        // indexes of the existing items.
        collection.Clear();
        collection.AddRange(newItems.ToArray());
      }
    }
  }
}
