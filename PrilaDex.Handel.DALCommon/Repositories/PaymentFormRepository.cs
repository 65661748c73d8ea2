/*
 * Declares PaymentFormRepository as an IPaymentFormRepository, with no members of its own.
 */
using PrilaDex.Handel.Interfaces.Repositories.Payments;

namespace PrilaDex.Handel.DALCommon.Repositories
{
    public class PaymentFormRepository : IPaymentFormRepository
    {
    }
}
