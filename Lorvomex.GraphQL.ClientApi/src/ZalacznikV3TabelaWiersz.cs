/*
 * Holds one attachment table row as a collection of cell strings.
 */
using System.Collections.Generic;
using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// WierszKomentarz has no initializer, so it stays null until it is set.
    /// </summary>
    [Description("Wiersze tabeli")]
    public class ZalacznikV3TabelaWiersz
    {
        /// <summary>
        /// Zawartość pola
        /// </summary>
        [Description("Zawartość pola")]
        public ICollection<string> WierszKomentarz { get; set; }

    }
}
