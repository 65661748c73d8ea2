using Lorvomex.PL.Common.eArchive.API.Interfaces;

namespace PrilaDex.Handel.ApplicationLayer.Services.EArchive
{
    public class KsefSendingHistoryService : IKsefSendingHistoryService
    {
    }
}
