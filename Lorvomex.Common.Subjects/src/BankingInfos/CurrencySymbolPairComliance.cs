/*
 * Four-valued result for a pair of currency symbols. Compliant is the zero default value.
 */
namespace Lorvomex.Common.Subjects.BankingInfos
{
    public enum CurrencySymbolPairComliance
    {
        Compliant,
        FirstEmptyIncopliant,
        SecondEmptyIncopliant,
        Incompliant
    }
}
