/*
 * Both explicit history members throw NotSupportedException without reading their arguments. So no
 * entity history and no history details are ever shown through this class.
 */
using System;
using PrilaDex.Handel.Interfaces.Services.History;

namespace PrilaDex.Handel.ApplicationLayer.Services.History
{
    public class EntityHistoryService : IEntityHistoryService
    {
        void IEntityHistoryService.ShowHistory(int entityId, string dataName, int id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// It throws for any id and for either value of isCardIndex.
        /// </summary>
        void IEntityHistoryService.ShowHistoryDetails(int id, bool isCardIndex)
        {
            throw new NotSupportedException();
        }
    }
}
