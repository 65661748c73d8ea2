using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wynik operacji pobrania linku do udostępnienia
    /// </summary>
    [Description("Wynik operacji pobrania linku do udostępnienia")]
    public class GetAttachmentShareLinkResponse
    {
        /// <summary>
        /// Link do udostępnienia
        /// </summary>
        [Description("Link do udostępnienia")]
		public string ShareLink { get; set; }
    }
}
