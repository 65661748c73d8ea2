/*
 * Describes the company data element type for listed/detailed views. It has a fixed identifier,
 * display name, help keyword and icon, and forwards every other IListedDetailedElementType member
 * to SimpleListedDetailedElementType. Access is decided by Enable, which asks SecurityManager
 * whether the current user holds the company data change operation right. The forwarding members
 * are explicit interface implementations, so callers reach them only through an
 * IListedDetailedElementType reference.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PrilaDex.Tools;
using PrilaDex.UI.Resources;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.UI.Controls;

namespace PrilaDex.UI
{
  /// <summary>
  /// Lista elementów definiująca listę z kompresowanymi danymi określającymi prowadzącego działalność
  /// </summary>
  public class CompanyDataListedDetailedElementType : SimpleListedDetailedElementType, IListedDetailedElementType
  {
    /// <summary>
    /// Identyfikator typu
    /// </summary>
    public static readonly Guid TypeIdentifier = new Guid("9D7B13A7-526A-4D58-BADE-E2B50FF20C12");

    #region IListedDetailedElementType Members

    /// <summary>
    /// Identyfikator unikalny typu elementu
    /// </summary>
    public Guid Identifier
    {
      // Returns the static TypeIdentifier, so every instance reports the same identity;
      // Config10Chosen keys its stored selections by this value.
      get { return CompanyDataListedDetailedElementType.TypeIdentifier; }
    }

    /// <summary>
    /// Nazwa typu elementu
    /// </summary>
    public string Name
    {
      // Fixed literal name, while the icon comes from shared resources.
      get { return "Dane firmy"; }
    }

    /// <summary>
    /// This explicit implementation is visible only through the interface and returns the base
    /// value unchanged, as do the members that follow it.
    /// </summary>
    string IListedDetailedElementType.HelpKeyWordForFilter
    {
      get { return base.HelpKeyWordForFilter; }
    }

    string IListedDetailedElementType.HelpKeyWordForChooseElement
    {
      get { return base.HelpKeyWordForChooseElement; }
    }

    string IListedDetailedElementType.HelpKeyWordForChooseElements
    {
      get { return base.HelpKeyWordForChooseElements; }
    }

    /// <summary>
    /// Słowo kluczowe wykorzystywane jako początek identyfikatora okienka pomocy dla list elementów typu <see cref="Name"/>
    /// </summary>
    public string HelpKeyWordForList
    {
      // Help keyword prefix for lists of this type, returned as a literal instead of the base
      // value.
      get { return "150135"; }
    }

    /// <summary>
    /// Wizerunek reprezentujący dany typ elementów
    /// </summary>
    public System.Drawing.Image ListImage
    {
      get { return CoreImageResource.Company_16; }
    }

    Guid IListedDetailedElementType.Parent
    {
      get { return base.Parent; }
    }

    string IListedDetailedElementType.XmlElementName
    {
      get { return base.XmlElementName; }
    }

    List<IListedDetailedElementTypeAction> IListedDetailedElementType.ListActions
    {
      get { return base.ListActions; }
    }

    List<IListedDetailedElementAction> IListedDetailedElementType.ElementActions
    {
      get { return base.ElementActions; }
    }

    List<IListedDetailedElementFeature> IListedDetailedElementType.Features
    {
      get { return base.Features; }
    }

    bool IListedDetailedElementType.InheritFromParent
    {
      get { return base.InheritFromParent; }
    }

    /// <summary>
    /// Retrieval of all elements or of elements by GUID is done entirely by the base class, with
    /// the filters passed on as given.
    /// </summary>
    IResult IListedDetailedElementType.GetElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeatureGroupValue> filters)
    {
      return base.GetElements(out elements, filters);
    }

    IResult IListedDetailedElementType.GetElementsByGuids(out List<IListedDetailedElement> elements, List<System.Guid> guids)
    {
      return base.GetElementsByGuids(out elements, guids);
    }

    IListedDetailedSorter IListedDetailedElementType.DefaultSorter
    {
      get { return base.DefaultSorter; }
    }

    #endregion

    #region Partial IListedDetailedElementType Members

    /// <summary>
    /// Partial reading support and element counting are delegated to the base implementation
    /// unchanged.
    /// </summary>
    bool IListedDetailedElementType.PartialReadEnabled
    {
      get { return base.PartialReadEnabled; }
    }

    IResult IListedDetailedElementType.GetPartialElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeature> visibleFeatures, List<IListedDetailedElementFeatureGroupValue> filters)
    {
      return base.GetPartialElements(out elements, visibleFeatures, filters);
    }

    IResult IListedDetailedElementType.GetElementsCount(out int elementsCount, List<IListedDetailedElementFeatureGroupValue> filters)
    {
      return base.GetElementsCount(out elementsCount, filters);
    }

    #endregion

    #region IEnableableElement Members

    /// <summary>
    /// Sprawdza czy użytkownik ma dostęp do danego typu elementu
    /// </summary>
    public PrilaDex.UI.EnableState Enable
    {
      // Recomputed on each read, so a change in the user's rights shows up the next time Enable is
      // queried.
      get
      {
        EnableState state = new EnableState();

        // Checks the right to change company data, with the operation GUID wrapped in a
        // CIdentifier.
        IResult result = SecurityManager.CheckCurrentUserOperationRight(new CIdentifier(FCompany.DataChangeOperationGuid));

        // The state is disabled and given a user-facing reason only on an error result; otherwise
        // the newly constructed EnableState is returned untouched.
        if (result.Error)
        {
          state.Enable = false;
          state.Reason = Messenger.FindUserMessage(result, false);
        }
        return state;
      }
    }

    #endregion

  }//class CompanyDataListedDetailedElementType
}//namespace PrilaDex.UI
