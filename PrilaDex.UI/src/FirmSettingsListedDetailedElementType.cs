/*
 * Defines the element type for work parameters in listed/detailed views. It has a constant
 * identifier, name, help keyword and 16-pixel icon, and every other IListedDetailedElementType
 * member is forwarded to SimpleListedDetailedElementType. Enable grants access according to the
 * current user's parameters management permission from CorePermissions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PrilaDex.UI.Resources;
using PrilaDex.Tools;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
  /// <summary>
  /// Lista parametrów pracy
  /// </summary>
  public class FirmSettingsListedDetailedElementType : SimpleListedDetailedElementType, IListedDetailedElementType
  {
    /// <summary>
    /// Identyfikator typu
    /// </summary>
    public static readonly Guid TypeIdentifier = new Guid("42fe1d69-abc2-4485-acbf-6172c1b1d671");

    #region IListedDetailedElementType Members

    /// <summary>
    /// Identyfikator unikalny typu elementu
    /// </summary>
    public Guid Identifier
    {
      // All instances share the static TypeIdentifier, so it serves as the key for this type.
      get { return FirmSettingsListedDetailedElementType.TypeIdentifier; }
    }

    /// <summary>
    /// Nazwa typu elementu
    /// </summary>
    public string Name
    {
      get { return "Parametry pracy"; }
    }

    /// <summary>
    /// Explicit interface members like this one are reachable only through an
    /// IListedDetailedElementType reference, and each returns the base value unchanged.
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
      // Literal help keyword prefix for the lists of this type.
      get { return "150148"; }
    }

    /// <summary>
    /// Wizerunek reprezentujący dany typ elementów
    /// </summary>
    public System.Drawing.Image ListImage
    {
      // The icon is taken from the shared core image resources.
      get { return CoreImageResource.Parameters_16; }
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
    /// Reading and filtering go straight to the base implementation, and this type adds no
    /// filtering of its own.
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
      get { return base.DefaultSorter;}
    }

    #endregion

    #region Partial IListedDetailedElementType Members

    bool IListedDetailedElementType.PartialReadEnabled
    {
      get { return base.PartialReadEnabled; }
    }

    /// <summary>
    /// Partial reading and element counting likewise reuse the base behaviour.
    /// </summary>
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
      // Recomputed on every read of the property.
      get 
      {
        EnableState state = new EnableState();

        // Unlike the company data type, the right checked here is a predefined CorePermissions
        // value rather than an operation GUID.
        IResult result = SecurityManager.CheckCurrentUserOperationRight(CorePermissions.ParametersManagement);

        // The state is disabled and given a reason from Messenger only on an error result;
        // otherwise the newly constructed EnableState is returned.
        if (result.Error)
        {
          state.Enable = false;
          state.Reason = Messenger.FindUserMessage(result, false);
        }
        return state; 
      }
    }

    #endregion

  }//class FirmSettingsListedDetailedElementType
}//namespace PrilaDex.UI
