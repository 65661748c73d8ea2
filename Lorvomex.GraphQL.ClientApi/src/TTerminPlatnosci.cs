/*
 * Holds a payment term as an optional due date and a free-text description; both are nullable and
 * unset by default.
 */
using System;
using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// This attribute text can be read at runtime through reflection.
    /// </summary>
    [Description("Termin płatności")]
    public class TTerminPlatnosci
    {
        /// <summary>
        /// Termin płatności
        /// </summary>
        [Description("Termin płatności")]
        public DateTime? TerminPlatnosci { get; set; }

        /// <summary>
        /// Opis terminu płatności
        /// </summary>
        [Description("Opis terminu płatności")]
        public string TerminPlatnosciOpis { get; set; }
    }
}
