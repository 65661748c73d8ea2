/*
 * Keeps a map from assembly name to a selection flag for external modules, reachable through
 * ModulesSelection and through an object-typed indexer that returns null for unknown names.
 * Assigning null through the indexer removes the entry, a bool adds or overwrites it, and any
 * other type throws EVRIVIKValidationException.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.Common.Defs
{
  /// <summary>
  /// Obiekt dla klucza zaszytego w komponentach zewnętrznych.
  /// </summary>
  [Serializable()]
  public class ExternalModulesEntity
  {
    /// <summary>
    /// Created in the constructor and returned as this same instance by ModulesSelection, so
    /// callers can change it directly.
    /// </summary>
    Dictionary<string, bool> modulesSelection;

    /// <summary>
    /// Konstruktor
    /// </summary>
    public ExternalModulesEntity()
    {
      this.modulesSelection = new Dictionary<string, bool>();
    }

    /// <summary>
    /// Kolekcja zewnętrznych modułów
    /// </summary>
    public System.Collections.Generic.Dictionary<string, bool> ModulesSelection
    {
      get { return modulesSelection; }
    }

    /// <summary>
    /// Indekser dostępu do zaszytych w komponencie modułów
    /// </summary>
    /// <param name="assembly"></param>
    /// <returns></returns>
    public object this[string assembly]
    {
      get
      {
        if (this.modulesSelection.ContainsKey(assembly))
          return this.modulesSelection[assembly];
        else
          return null;
      }
      set
      {
        // Removing a name that is not present does nothing.
        if (value == null)
        {
          if (this.modulesSelection.ContainsKey(assembly))
            this.modulesSelection.Remove(assembly);
        }
        else if (value is bool)
        {
          if (this.modulesSelection.ContainsKey(assembly))
            this.modulesSelection[assembly] = (bool)value;
          else
            this.modulesSelection.Add(assembly, (bool)value);
        }
        else
          throw new EVRIVIKValidationException("ExternalModulesEntity: Wartość może być null lub typu bool. Podana wartość jest typu: " + value.GetType().ToString());
      }
    }

  }
}
