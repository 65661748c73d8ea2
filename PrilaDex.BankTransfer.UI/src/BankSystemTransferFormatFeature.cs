using System;

using Lorvomex.Common.Defs;

using PrilaDex.BankTransfer.Service;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI
{
  /// <summary>
  /// Implementacja <see cref="IListedDetailedElementFeature"/>
  /// </summary>
  public class BankSystemTransferFormatFeature : SimpleTextFeature, IListedDetailedElementFeature
  {
    /// <summary>
    /// Fixed identifier that BankSystemElement.GetFeatureValue matches to return the transfer-out
    /// format name.
    /// </summary>
    private static readonly Guid identifier = new Guid("{4835602C-9F1D-4662-A97A-4F50F0E444B9}");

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
      get { return Resources.BankSystemTransferFormat; }
    }

    /// <summary>
    /// Nazwa funkcji
    /// </summary>
    new public string Text
    {
      get { return Resources.BankSystemTransferFormat; }
    }
    
    /// <summary>
    /// Używany element XML
    /// </summary>
    new public string XmlElementName
    {
      // XML element name under which this column is stored; renaming it changes the stored layout.
      get { return @"TransferFormat"; }
    }

    /// <summary>
    /// Szerokość domyślna kolumny
    /// </summary>
    public override int ColumnWidth
    {
      get { return 250; }
    }

    /// <summary>
    /// Identyfikator funkcji
    /// </summary>
    /// <returns></returns>
    new public static Guid GetIdentifier()
    {
      // Static access to the same identifier, used by BankSystemElement without an instance.
      return identifier;
    }

    #endregion
  }
}
