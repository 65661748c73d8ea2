/*
 * A currency described by its name, shortcut and active flag, optionally backed by a dictionary
 * element. While an element is attached, each property setter writes the new value both to the
 * field and to that element. Currency2Element turns the currency into a new element that has an
 * empty identifier.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;


namespace Lorvomex.Common.Subjects.Currencies
{
  public class CCurrency : ICurrency
  {

    private bool active;
    private string name;
    private string shortcut;
    private IElement dictElement;
    public CCurrency(string currencyName, string shortcut, bool active)
    {
      name = currencyName;
      this.shortcut = shortcut;
      this.active = active;
    }

    /// <summary>
    /// Copies only the three values, so no dictionary element is attached.
    /// </summary>
    public CCurrency(ICurrency currency)
      : this(currency.Name, currency.Shortcut, currency.Active)
    {
    }

    public CCurrency(IElement dictElement)
      : this(dictElement.Title, dictElement.Shortcut, dictElement.Active)
    {
      // Keeps a new CElement built from the argument rather than the argument itself, so setters
      // below change only that new element.
      this.dictElement = new CElement(dictElement);
    }

    public IElement Currency2Element()
    {
      var retVal = default(CElement);
      // With an element, all its fields are copied, including account, description, attributes and
      // kind; the identifier is always CIdentifier.Empty.
      if (dictElement != null)
      {
        retVal = new CElement(CIdentifier.Empty, dictElement.Shortcut, dictElement.Title, dictElement.Active, dictElement.AccountNo, dictElement.Description, dictElement.ExtendedAttributes, dictElement.ElementKind);
      }
      else
      {
        var objName = name ?? String.Empty;
        var objShortcut = shortcut ?? String.Empty;
        // Null name or shortcut becomes an empty string, so the element never holds null in those
        // two values.
        retVal = new CElement(CIdentifier.Empty, objShortcut, objName, active, String.Empty, String.Empty, default(IEnumerable<IExAttribute>), CIdentifier.Empty);
      }
      return retVal;
    }

    #region Properties

    [DisplayName("Aktywna")]
    public bool Active
    {
      get { return active; }
      set { active = value; if (dictElement != null) dictElement.Active = value; }
    }

    [DisplayName("Nazwa")]
    public string Name
    {
      get { return name; }
      set { name = value; if (dictElement != null) dictElement.Title = value; }
    }

    [DisplayName("Kod")]
    public string Shortcut
    {
      get { return shortcut; }
      set { shortcut = value;  if (dictElement != null) dictElement.Shortcut = value; }
    }

    /// <summary>
    /// Replacing the element does not reload name, shortcut or active from it; only later setter
    /// calls keep the two in step.
    /// </summary>
    public IElement Element { get => dictElement; set => dictElement = value; }
    #endregion

  }
}
