/*
 * Kinds of own bank account; the first, 0, is what an unset field holds.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefOwnBankAccountType
    {
        AccountForReceivableSettlements = 0,
        AccountForinvoiceManagement = 1,
        AccountsForPersonalManagement = 2,
    }
}
