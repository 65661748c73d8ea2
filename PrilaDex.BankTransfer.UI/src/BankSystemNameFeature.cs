using System;

using Lorvomex.Common.Defs;

using PrilaDex.BankTransfer.Service;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI
{
  /// <summary>
  /// Implementacja <see cref="IListedDetailedElementFeature"/>
  /// </summary>
  public class BankSystemNameFeature : SimpleTextFeature, IListedDetailedElementFeature
  {
    /// <summary>
    /// Fixed identifier that BankSystemElement.GetFeatureValue matches against to return the name.
    /// </summary>
    private static readonly Guid identifier = new Guid("{29602CC9-4704-4e11-B7C3-B5EE8331B227}");

    #region IListedDetailedElementFeature Members

    /// <summary>
    /// Identyfikator funkcji
    /// </summary>
    new public Guid Identifier
    {
      get { return identifier; }
    }

    /// <summary>
    /// Nazwa funkcji
    /// </summary>
    new public string FeatureName
    {
      get { return Resources.BankSystemName; }
    }

    /// <summary>
    /// Nazwa funkcji
    /// </summary>
    new public string Text
    {
      get { return Resources.BankSystemName; }
    }
    
    /// <summary>
    /// Używany element XML
    /// </summary>
    new public string XmlElementName
    {
      get { return @"Name"; }
    }

    /// <summary>
    /// Szerokość domyślna kolumny
    /// </summary>
    public override int ColumnWidth
    {
      // Default column width, the same for all three bank system features.
      get { return 250; }
    }

    /// <summary>
    /// Identyfikator funkcji
    /// </summary>
    /// <returns></returns>
    new public static Guid GetIdentifier()
    {
      // Static copy of Identifier, so the value can be compared without creating a feature.
      return identifier;
    }

    #endregion
  }
}
