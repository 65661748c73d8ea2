using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wynik operacji pobrania listy obsługiwanych typów notyfikacji e-mailowych
    /// </summary>
    [Description("Wynik operacji pobrania listy obsługiwanych typów notyfikacji e-mailowych")]
    public class GetEArchiveNotificationsResponse
    {
        /// <summary>
        /// Lista typów notyfikacji e-mailowych
        /// </summary>
        [Description("Lista typów notyfikacji e-mailowych")]
		public ICollection<EArchiveNotificationType> Notifications { get; set; }
    }
}
