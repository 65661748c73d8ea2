/*
 * Memberless row type that keys PaymentTagsRepository's generic tag interface.
 */
namespace PrilaDex.Handel.Interfaces.DTO.Payments
{
    public class PaymentCardIndexDTO
    {
    }
}
