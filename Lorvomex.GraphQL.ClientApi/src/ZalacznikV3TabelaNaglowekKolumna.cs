/*
 * Describes one attachment table column header: its text and an optional column type from
 * ZalacznikV3TabelaTypKolumny.
 */
using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Typ is nullable, so a header can leave out its type.
    /// </summary>
    [Description("Nagłówek tabeli")]
    public class ZalacznikV3TabelaNaglowekKolumna
    {
        /// <summary>
        /// Zawartość pola
        /// </summary>
        [Description("Zawartość pola")]
        public string NaglowekKomentarz { get; set; }

        /// <summary>
        /// Typ pola
        /// </summary>
        [Description("Typ pola")]
        public ZalacznikV3TabelaTypKolumny? Typ { get; set; }
    }
}
