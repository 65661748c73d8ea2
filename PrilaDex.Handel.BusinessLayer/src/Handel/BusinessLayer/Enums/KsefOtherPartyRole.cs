/*
 * Lists the roles another party can hold on a KSeF invoice as plain int values, each with a
 * Description that pairs the role's number with its Polish name.
 */
using System.ComponentModel;

namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefOtherPartyRole
    {
        [Description("1 - Faktor")]
        Factor = 1,
        [Description("2 - Odbiorca")]
        Recipient = 2,
        [Description("3 - Podmiot pierwotny")]
        OriginalEntity = 3,
        [Description("4 - Dodatkowy nabywca")]
        AdditionalBuyer = 4,
        [Description("5 - Wystawca faktury")]
        InvoiceIssuer = 5,
        [Description("6 - Dokonujący płatności")]
        Payer = 6,
        [Description("7 - JST - wystawca")]
        LocalGovernmentIssuer = 7,
        [Description("8 - JST - odbiorca")]
        LocalGovernmentRecipient = 8,
        [Description("9 - GRV - wystawca")]
        VatGroupMemberIssuer = 9,
        [Description("10 - GRV - odbiorca")]
        VatGroupMemberRecipient = 10,
        [Description("11 - Pracownik")]
        Employee = 11,
        /// <summary>
        /// Other jumps to 99, outside the 1 to 11 run, so a stored value from 12 to 98 names no
        /// member.
        /// </summary>
        [Description("Rola inna")]
        Other = 99,
    }
}
