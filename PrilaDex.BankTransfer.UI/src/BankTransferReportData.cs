/*
 * Wraps a currency or plain bank-transfer document as serializable report data and turns its
 * fields into display strings. The document stored by either constructor drives every property.
 * Title and charges are read from the concrete type. The three Hide flags are true for a plain
 * document so its SWIFT/BIC and charges fields can be hidden.
 */
using System.Xml.Serialization;
using PrilaDex.BankTransfer.Service;
using System;
using PrilaDex.Documents;
using System.Collections.Generic;

namespace PrilaDex.BankTransfer.UI
{
  [Serializable()]
  public class BankTransferReportData : BankTransferControlData
  {

    /// <summary>
    /// Shared by all instances and set once in the static constructor: comma as the decimal
    /// separator and a space between thousand groups, regardless of the current culture.
    /// </summary>
    private static System.Globalization.NumberFormatInfo formatProvider;
    static BankTransferReportData()
    {
      formatProvider = new System.Globalization.NumberFormatInfo();
      formatProvider.NumberDecimalSeparator = ",";
      formatProvider.NumberGroupSeparator = " ";
    }

    private BankTransferDocument doc = null;

    public BankTransferReportData(BankTransferCurrencyDocument document) : base(document) 
    {
      doc = document;
    }

    public BankTransferReportData(BankTransferPlainDocument document) : base(document) 
    {
      doc = document;
    }


    public string Title
    {
      get
      {
        // The runtime type decides which Title is read; a document of neither type yields an empty
        // string.
        if (doc is BankTransferCurrencyDocument)
          return (doc as BankTransferCurrencyDocument).Title;
        else if (doc is BankTransferPlainDocument)
          return (doc as BankTransferPlainDocument).Title;
        else
          return string.Empty;
      }
    }

    public string Id
    {
      get
      {
        return doc.Id.GuidId.ToString();
      }
    }

    public string Amount
    {
      get
      {
        // Three sections cover positive, negative and zero amounts with two decimals, followed by
        // a space and the currency. For example, 1234567.5 gives "1 234 567,50", -12.3 gives
        // "-12,30", and zero gives "0,00".
        return string.Format(formatProvider,
          "{0:#,##0.00;-#,##0.00;0.00} {1}",
          doc.Amount,
          doc.Currency);
      }
    }

    public string IssueDate
    {
      get
      {
        return doc.IssueDate.ToString();
      }
    }

    /// <summary>
    /// Lista historii dokumentu 
    /// </summary>
    [XmlIgnore]
    public IList<IDocumentHistoryEntry> DocumentHistory { get; set; }
    
    public string PrincipalSwiftBic
    {
      get
      {
        return doc.Principal.SwiftBicCode;
      }
    }

    public bool HidePrincipalSwiftBic
    {
      get
      {
        return doc is BankTransferPlainDocument;
      }
    }

    public string RecipientSwiftBic
    {
      get
      {
        return doc.Recipient.SwiftBicCode;
      }
    }

    public bool HideRecipientSwiftBic
    {
      get
      {
        return doc is BankTransferPlainDocument;
      }
    }
    
    public string Charges
    {
      get
      {
        // Only a currency document carries charges, and their description is returned; any other
        // document gives an empty string.
        return doc is BankTransferCurrencyDocument ? 
                    (doc as BankTransferCurrencyDocument).Charges.GetDescription() : 
                    string.Empty;
      }
    }

    public bool HideCharges
    {
      get
      {
        return doc is BankTransferPlainDocument;
      }
    }
  }
}
