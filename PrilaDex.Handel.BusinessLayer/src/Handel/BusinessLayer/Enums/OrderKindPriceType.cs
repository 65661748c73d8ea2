/*
 * Stored as short; Gross is 0, so it is the default, and None sits apart at 255.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum OrderKindPriceType : short
    {
        Gross = 0,
        Net = 1,
        None = 255,
    }
}
