/*
 * Holds one data block of an invoice attachment: a header string, descriptive metadata entries,
 * text lines and tables. The three collections start null and are independent of each other.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description("Załącznik do faktury VAT")]
    public partial class ZalacznikV3
    {
        [System.ComponentModel.Description(@"Nagłówek bloku danych")]
        public string Naglowek { get; set; }

        /// <summary>
        /// MetaDane, Tekst and Tabela may each be null, empty or filled, regardless of the others.
        /// </summary>
        [System.ComponentModel.Description(@"Dane opisowe")]
        public System.Collections.Generic.ICollection<ZalacznikV3MetaDane> MetaDane { get; set; }

        [System.ComponentModel.Description(@"Część tekstowa bloku danych")]
        public System.Collections.Generic.ICollection<string> Tekst { get; set; }

        [System.ComponentModel.Description(@"Tabele")]
        public System.Collections.Generic.ICollection<ZalacznikV3Tabela> Tabela { get; set; }
    }
}
