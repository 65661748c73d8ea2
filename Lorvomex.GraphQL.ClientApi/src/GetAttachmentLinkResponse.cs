using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wynik operacji pobrania linku do załącznika
    /// </summary>
    [Description("Wynik operacji pobrania linku do załącznika")]
    public class GetAttachmentLinkResponse
    {
        /// <summary>
        /// Link do pobrania załącznika
        /// </summary>
        [Description("Link do pobrania załącznika")]
		public string Link { get; set; }
    }
}
