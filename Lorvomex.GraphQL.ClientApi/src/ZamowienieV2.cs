/*
 * Holds an order as a list of ZamowienieWierszV2 lines and a total value. Wartosc is not computed
 * from the lines.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description("Element Zamówienie")]
    public partial class ZamowienieV2
    {
        [System.ComponentModel.Description(@"Lista wierszy zamówienia")]
        public System.Collections.Generic.ICollection<ZamowienieWierszV2> Wiersze { get; set; }

        [System.ComponentModel.Description(@"Wartość zamówienia")]
        public decimal? Wartosc { get; set; }
    }
}
