/*
 * Two order kinds stored as short at 86 and 103; no member is 0, so an unset field holds an
 * unnamed value.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum OrderKindType : short
    {
        Foreign = 86,
        ForeignCurrency = 103,
    }
}
