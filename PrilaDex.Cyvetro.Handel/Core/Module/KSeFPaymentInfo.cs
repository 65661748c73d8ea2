/*
 * KSeFPaymentInfo declares no named values; without a cast its only value is 0.
 */
namespace PrilaDex.Cyvetro.Handel.Core.Module
{
    public enum KSeFPaymentInfo
    {
    }
}
