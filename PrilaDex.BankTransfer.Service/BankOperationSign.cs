namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// Side of a bank operation on the statement's account: a debit (obciążenie) or a credit (uznanie); UNKNOWN when
    /// the statement did not say.
    /// </summary>
    public enum BankOperationSign
    {
        UNKNOWN = 0,
        DEBIT = 1,
        CREDIT = 2
    }
}
