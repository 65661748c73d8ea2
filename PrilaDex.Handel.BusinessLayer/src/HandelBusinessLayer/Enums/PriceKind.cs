/*
 * Gross or net price kind stored as short; None is 0, so an unset field is neither gross nor net.
 */
using System.ComponentModel;

namespace PrilaDex.HandelBusinessLayer.Enums
{
    /// <summary>
    /// Rodzaj ceny (Brutto/Netto)
    /// </summary>
    public enum PriceKind : short
    {
        [Description("")]
        None = 0,
        [Description("Brutto")]
        Gross = 1,
        [Description("Netto")]
        Net = 2
    }
}
