/*
 * Settable property bag implementing IFakturaXmlDTO that holds a document id, number, index file
 * name and XML text.
 */
namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
	public class FakturaXmlDtoV3 : IFakturaXmlDTO
	{
		public int DocumentId { get; set; }
		public string InvoiceNumber { get; set; }
		public string IndexFileName { get; set; }
		public string XmlContent { get; set; }
		public InvoiceBoundEnumType InvoiceBoundEnumType { get; set; }
	}
}
