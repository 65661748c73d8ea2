/*
 * Payment methods; UNDEFINED is 0, and CASH to MOBILE take 1 to 7.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum PaymentTypeEnum
    {
        UNDEFINED,
        CASH,
        CARD,
        VOUCHER,
        CHECK,
        CREDIT,
        BANK_TRANSFER,
        MOBILE,
    }
}
