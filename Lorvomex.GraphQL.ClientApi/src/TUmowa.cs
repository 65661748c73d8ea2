/*
 * Pairs a contract date with a contract number, both optional; a null date or null string means
 * the value was not supplied.
 */
using System;
using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The Description mirrors the summary so it can be read through reflection at runtime.
    /// </summary>
    [Description("Umowa transakcji do faktury")]
    public class TUmowa
    {
        /// <summary>
        /// Data umowy
        /// </summary>
        [Description("Data umowy")]
        public DateTime? DataUmowy { get; set; }

        /// <summary>
        /// Numer umowy
        /// </summary>
        [Description("Numer umowy")]
        public string NrUmowy { get; set; }
    }
}
