/*
 * Contract for an invoice record that pairs a document id, number and index file name with XML
 * text.
 */
namespace Lorvomex.PL.Common.eArchive.DTO
{
  public interface IFakturaXmlDTO
  {
    int DocumentId { get; set; }
    string InvoiceNumber { get; set; }
    string IndexFileName { get; set; }
    string XmlContent { get; set; }
    InvoiceBoundEnumType InvoiceBoundEnumType { get; set; }
  }
}
