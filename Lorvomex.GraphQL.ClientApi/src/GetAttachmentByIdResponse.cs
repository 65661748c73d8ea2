using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wynik operacji pobrania załącznika
    /// </summary>
    [Description("Wynik operacji pobrania załącznika")]
    public class GetAttachmentByIdResponse
    {
        /// <summary>
        /// Załącznik
        /// </summary>
        [Description("Załącznik")]
		public Attachment Attachment { get; set; }
    }
}
