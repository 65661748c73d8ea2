/*
 * Declares KsefBankAccountSourceType as an enum with no named values; only casts produce values.
 */
namespace PrilaDex.Handel.Interfaces.Enums
{
    public enum KsefBankAccountSourceType
    {
    }
}
