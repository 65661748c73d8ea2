/*
 * Classifies the kind of record another party comes from; Unknown is 0, so an unset field holds
 * it.
 */
using System.ComponentModel;

namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefOtherPartyType
    {
        [Description("Nieznany")]
        Unknown = 0,
        [Description("Oddział")]
        Branch = 1,
        [Description("Kontrahent")]
        Contractor = 2,
        [Description("Pracownik")]
        Employee = 3,
    }
}
