/*
 * Implements IDeliveryNumeration explicitly, so both methods are reachable only through that
 * interface. Each one throws NotSupportedException for any product id, range or flag, and never
 * returns a number.
 */
using System;
using PrilaDex.Handel.BusinessLayer.Interfaces.Documents;

namespace PrilaDex.Handel.DALCommon.Repositories
{
    public class DeliveryRepository : IDeliveryNumeration
    {
        int IDeliveryNumeration.GetLargestDeliveryNumberExistingWithinRange(int productId, int firstNumber, int lastNumber)
        {
            throw new NotSupportedException();
        }

        int IDeliveryNumeration.GetNextDeliveryNumber(int productId, bool isUniqueDeliveryNumeration)
        {
            throw new NotSupportedException();
        }
    }
}
