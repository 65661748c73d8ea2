/*
 * Kinds of party identifier, each with Polish display text in its Description; None is 0 and so is
 * what an unset field holds.
 */
using System.ComponentModel;

namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum PartyIdentifierType
    {
        [Description("Brak")]
        None = 0,
        [Description("NIP")]
        Nip = 1,
        [Description("VAT-UE")]
        VatUE = 2,
        [Description("Podatkowy inny")]
        OtherTaxId = 3,
        [Description("Wewnętrzny")]
        Internal = 4
    }
}
