/*
 * Holds an order as a list of ZamowienieWierszV3 lines and a total value. Wartosc is stored
 * independently of the lines.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description("Element Zamówienie")]
    public partial class ZamowienieV3
    {
        [System.ComponentModel.Description(@"Lista wierszy zamówienia")]
        public System.Collections.Generic.ICollection<ZamowienieWierszV3> Wiersze { get; set; }

        [System.ComponentModel.Description(@"Wartość zamówienia")]
        public decimal? Wartosc { get; set; }
    }
}
