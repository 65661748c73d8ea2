using PrilaDex.Handel.BusinessLayer.Interfaces.Documents;

namespace PrilaDex.Handel.DALCommon.Repositories
{
    public class DeliveryRepository : IDeliveryNumeration
    {
    }
}
