/*
 * Declares delivery number lookups per product: the next number to use, and the largest existing
 * number within a given range.
 */
namespace PrilaDex.Handel.BusinessLayer.Interfaces.Documents
{
    public interface IDeliveryNumeration
    {
        int GetNextDeliveryNumber(int productId, bool isUniqueDeliveryNumeration);

        int GetLargestDeliveryNumberExistingWithinRange(int productId, int firstNumber, int lastNumber);
    }
}
