/*
 * Pairs an order date with an order number; neither is required, and TUmowa uses the same shape
 * for contracts.
 */
using System;
using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The Description text can be retrieved through System.ComponentModel at runtime.
    /// </summary>
    [Description("Zamówienie dotyczące warunków transakcji")]
    public class TZamowienie
    {
        /// <summary>
        /// Data zamówienia
        /// </summary>
        [Description("Data zamówienia")]
        public DateTime? DataZamowienia { get; set; }

        /// <summary>
        /// Numer zamówienia
        /// </summary>
        [Description("Numer zamówienia")]
        public string NrZamowienia { get; set; }
    }
}
