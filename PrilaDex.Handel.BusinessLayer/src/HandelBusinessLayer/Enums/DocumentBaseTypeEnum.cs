/*
 * Base document kinds stored as short; no member has 6, and Sale at 0 is the default.
 */
namespace PrilaDex.HandelBusinessLayer.Enums
{
    public enum DocumentBaseTypeEnum : short
    {
        Sale = 0,
        Purchase = 1,
        Store = 2,
        Payment = 3,
        ForeignOrder = 4,
        OwnOrder = 5,
        Waybills = 7,
        Offer = 8,
        Commission = 9
    }
}
