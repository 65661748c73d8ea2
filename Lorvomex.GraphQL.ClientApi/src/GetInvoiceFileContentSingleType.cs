using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Faktura w formacie HTML oraz PDF
    /// </summary>
    [Description("Faktura w formacie HTML oraz PDF")]
    public class GetInvoiceFileContentSingleType
    {
        /// <summary>
        /// Nazwa pliku pdf
        /// </summary>
        [Description("Nazwa pliku pdf")]
		public string PdfName { get; set; }
        /// <summary>
        /// Tablica bajtów pliku pdf
        /// </summary>
        [Description("Tablica bajtów pliku pdf")]
		public string PdfContent { get; set; }
        /// <summary>
        /// Widok HTML faktury
        /// </summary>
        [Description("Widok HTML faktury")]
		public string HtmlContent { get; set; }
        /// <summary>
        /// Typ pliku
        /// </summary>
        [Description("Typ pliku")]
		public string MimeType { get; set; }
    }
}
