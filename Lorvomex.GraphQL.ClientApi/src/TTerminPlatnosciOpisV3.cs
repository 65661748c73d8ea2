/*
 * Describes a payment term in structured form: a nullable count, its unit of measure and the
 * starting event the count runs from.
 */
using System;
using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Ilosc is Int32?, so null means no count was given, which is distinct from zero.
    /// </summary>
    [Description("Opis terminu płatności")]
    public class TTerminPlatnosciOpisV3
    {
        /// <summary>
        /// Ilość
        /// </summary>
        [Description("Ilość")]
        public Int32? Ilosc { get; set; }

        /// <summary>
        /// Jednostka miary
        /// </summary>
        [Description("Jednostka miary")]
        public string Jednostka { get; set; }

        /// <summary>
        /// Zdarzenie początkowe
        /// </summary>
        [Description("Zdarzenie początkowe")]
        public string ZdarzeniePoczatkowe { get; set; }
    }
}
