using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wynik operacji pobrania ustawień załączników
    /// </summary>
    [Description("Wynik operacji pobrania ustawień załączników")]
    public class GetAttachmentSettingsResponse
    {
        /// <summary>
        /// Lista dozwolonych rozszerzeń
        /// </summary>
        [Description("Lista dozwolonych rozszerzeń")]
		public ICollection<string> AllowedAttachmentExtensions { get; set; }
        /// <summary>
        /// Lista dozwolonych nagłówków
        /// </summary>
        [Description("Lista dozwolonych nagłówków")]
		public ICollection<string> AllowedAttachmentMimeTypes { get; set; }
    }
}
