using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Faktury zbiorcze PDF w archiwum ZIP.
    /// </summary>
    [Description("Faktury zbiorcze PDF w archiwum ZIP.")]
    public class GetInvoiceFileContentActionGroupType
    {
        /// <summary>
        /// Nazwa archiwum ZIP
        /// </summary>
        [Description("Nazwa archiwum ZIP")]
		public string ZipName { get; set; }
        /// <summary>
        /// Tablica bajtów Archiwum ZIP
        /// </summary>
        [Description("Tablica bajtów Archiwum ZIP")]
		public string ZipContent { get; set; }
        /// <summary>
        /// Typ pliku
        /// </summary>
        [Description("Typ pliku")]
		public string MimeType { get; set; }
    }
}
