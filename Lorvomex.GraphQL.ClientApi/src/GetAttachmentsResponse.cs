using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wynik operacji pobrania załączników
    /// </summary>
    [Description("Wynik operacji pobrania załączników")]
    public class GetAttachmentsResponse
    {
        /// <summary>
        /// Lista załączników
        /// </summary>
        [Description("Lista załączników")]
		public ICollection<Attachment> Attachments { get; set; }
    }
}
