using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Odpowiedź z wynikiem operacji przypisania aplikacji do organizacji
    /// </summary>
    [Description("Odpowiedź z wynikiem operacji przypisania aplikacji do organizacji")]
    public class AssignApplicationToTenantResponse
    {
        /// <summary>
        /// Tri-state result: true, false, or null when the service returned no value. Treat null as
        /// unknown rather than as failure.
        /// </summary>
        public bool? Success { get; set; }
    }
}
