using System;
using System.Collections.Generic;
using System.Drawing;

using PrilaDex.BankTransfer.Service;
using Lorvomex.Common.Defs;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI
{
  /// <summary>
  /// Implementacja <see cref="IListedDetailedElementType"/>
  /// </summary>
  public class BankSystemElementType : IListedDetailedElementType
  {
    private List<IListedDetailedElementTypeAction> listActions;
    private List<IListedDetailedElementAction> elementActions;
    private List<IListedDetailedElementFeature> features;

    /// <summary>
    /// Konstruktor
    /// </summary>
    public BankSystemElementType()
    {
      // Add and delete are list-level actions; their order here is the order they are offered.
      listActions = new List<IListedDetailedElementTypeAction>
      {
        new BankSystemAddNewAction(),
        new BankSystemDeleteAction(),
      };

      // Stays empty: no action is tied to a single element beyond the list actions.
      elementActions = new List<IListedDetailedElementAction>();
      // The name feature must stay first, because the default sorter takes features[0].
      features = new List<IListedDetailedElementFeature>
        {
          new BankSystemNameFeature(),
          new BankSystemTransferFormatFeature(),
          new BankSystemStatementFormatFeature(),
        };
    }

    #region IListedDetailedElementType Members

    /// <summary>
    /// Domyślny sorter
    /// </summary>
    public IListedDetailedSorter DefaultSorter
    {
      // A new sorter on every read, always sorting by bank system name.
      get { return new ListedDetailedSorter(features[0]); }
    }

    /// <summary>
    /// Możliwe akcje na pojedynczym elemencie
    /// </summary>
    public List<IListedDetailedElementAction> ElementActions
    {
      get { return elementActions; }
    }

    /// <summary>
    /// Możliwość dostępu do elementów ze strony struktury drzewa
    /// </summary>
    public EnableState Enable
    {
      get 
      { 
        // A fresh state each time; the type is always enabled in the tree.
        EnableState enabled = new EnableState();
        enabled.Enable = true;
        return enabled; 
      }
    }

    /// <summary>
    /// Wszystkie możliwe funkcje na elemętach
    /// </summary>
    public List<IListedDetailedElementFeature> Features
    {
      get { return features; }
    }

    /// <summary>
    /// Pobranie ilości dostępnych elementów dla aktualnego typu.
    /// </summary>
    /// <param name="elementCount">Ilość dostępnych elementów</param>
    /// <param name="filters">Aktualne parametry filtrowania</param>
    /// <returns>Rezultat operacji</returns>
    public IResult GetElementsCount(
      out int elementCount,
      List<IListedDetailedElementFeatureGroupValue> filters)
    {
      // Filters are ignored; the count is always of all bank systems.
      CResult result = new CResult(Resources.GetAllBankSystems);

      elementCount = 0;
      // Any exception is folded into the result, leaving the count at zero.
      try
      {
        IList<IBankSystem> bankSystems;
        result.Check(FBankSystem.GetAllBankSystems(out bankSystems));

        elementCount = bankSystems.Count;
      }
      catch (Exception ex)
      {
        // The caller sees the failure only through the returned result.
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// Pobranie wszystkich dostępnych elementów dla aktualnego typu.
    /// </summary>
    /// <param name="elements">Lista zwracanych elementów</param>
    /// <param name="filters">Aktualne parametry filtrowania</param>
    /// <returns>Rezultat operacji</returns>
    public IResult GetElements(
      out List<IListedDetailedElement> elements,
      List<IListedDetailedElementFeatureGroupValue> filters)
    {
      // Filters are ignored here as well. Unlike the count, no try/catch wraps this method.
      CResult result = new CResult(Resources.GetAllBankSystems);
      elements = new List<IListedDetailedElement>();

      IList<IBankSystem> bankSystems;
      result.Check(FBankSystem.GetAllBankSystems(out bankSystems));

      // If the service call fails, bankSystems may be unset and the loop may throw.
      foreach (IBankSystem bankSystem in bankSystems)
      {
        elements.Add(new BankSystemElement(bankSystem));
      }

      return result.Error ? result : result;
    }

    /// <summary>
    /// Pobierz pojedynczy element
    /// </summary>
    /// <param name="elements">Lista zwracanych elementów</param>
    /// <param name="guids"></param>
    /// <returns>Rezultat operacji</returns>
    public IResult GetElementsByGuids(
      out List<IListedDetailedElement> elements,
      List<Guid> guids)
    {
      // Unlike the other methods, the result title is a literal, not a resource string.
      CResult result = new CResult("BankSystemElementType.GetElementsByGuids");
      elements = new List<IListedDetailedElement>();

      try
      {
        // One service lookup per identifier, in the given order; an empty list returns an empty,
        // successful result.
        foreach (Guid guid in guids)
        {
          IBankSystem bankSystem;
          // Verify aborts on the first failed lookup, so later identifiers are skipped while
          // earlier elements stay in the list.
          EVRIVIKUtility.Verify(FBankSystem.GetBankSystem(new CIdentifier(guid), out bankSystem));

          elements.Add(new BankSystemElement(bankSystem));  
        }
      }
      catch (Exception e)
      {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Pomoc dotycząca operacji zaznaczania elementu
    /// </summary>
    public string HelpKeyWordForChooseElement
    {
      get { return @"160014"; }
    }

    /// <summary>
    /// Pomoc dotycząca operacji zaznaczania elementów
    /// </summary>
    public string HelpKeyWordForChooseElements
    {
      get { return @"160013"; }
    }

    /// <summary>
    /// Pomoc dotycząca górnej części okna wyszukiwania
    /// </summary>
    public string HelpKeyWordForFilter
    {
      get { return @"160012"; }
    }

    /// <summary>
    /// Pomoc dotycząca dolnej części okna wyszukiwania
    /// </summary>
    public string HelpKeyWordForList
    {
      get { return @"160011"; }
    }

    /// <summary>
    /// Identyfikator typu elementu
    /// </summary>
    public Guid Identifier
    {
      // Fixed identifier of this element type; changing it would detach anything already keyed by
      // it.
      get { return new Guid(@"{57EEA44F-4313-4680-B9E3-8C0463107D1D}"); }
    }

    /// <summary>
    /// Dziedziczenie uprawnień od rodzica
    /// </summary>
    public bool InheritFromParent
    {
      get { return false; }
    }

    /// <summary>
    /// Akcje możliwe do wywołania ze strony listy elementów wybranego typu
    /// </summary>
    public List<IListedDetailedElementTypeAction> ListActions
    {
      get { return listActions; }
    }

    /// <summary>
    /// Ikona elementu
    /// </summary>
    public Image ListImage
    {
      get { return PrilaDex.BankTransfer.UI.Resources.systemy_bankowe_16; }
    }

    /// <summary>
    /// Nazwa typu
    /// </summary>
    public string Name
    {
      get { return PrilaDex.BankTransfer.UI.Resources.BankSystems; }
    }

    /// <summary>
    /// Identyfikator typu nadrzędnego
    /// </summary>
    public Guid Parent
    {
      // Guid.Empty means the type has no parent.
      get { return Guid.Empty; }
    }

    /// <summary>
    /// Używany element XML
    /// </summary>
    public string XmlElementName
    {
      get { return @"BankSystems"; }
    }

    /// <summary>
    /// Pobranie wszystkich dostępnych elementów dla aktualnego typu.
    /// </summary>
    /// <param name="elements">Lista zwracanych elementów</param>
    /// <param name="visibleFeatures">Lista aktualnie wyświetlanych funkcji</param>
    /// <param name="filters">Aktualne parametry filtrowania</param>
    /// <returns>Rezultat operacji</returns>
    public IResult GetPartialElements(
      out List<IListedDetailedElement> elements,
      List<IListedDetailedElementFeature> visibleFeatures,
      List<IListedDetailedElementFeatureGroupValue> filters)
    {
      // mechanizm ograniczonego pobierania nie dotyczy tego typu elementów
      return GetElements(out elements, filters);
    }

    /// <summary>
    /// Informacja czy typ implementuje mechanizm ograniczonego pobierania elementów
    /// </summary>
    public bool PartialReadEnabled
    {
      // False, so callers take the full read that GetPartialElements delegates to.
      get { return false; }
    }

    #endregion
  }
}
