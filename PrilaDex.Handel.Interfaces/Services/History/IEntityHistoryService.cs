/*
 * Declares two void methods, ShowHistoryDetails and ShowHistory, taking integer ids and a data
 * name.
 */
namespace PrilaDex.Handel.Interfaces.Services.History
{
    public interface IEntityHistoryService
    {
        void ShowHistoryDetails(int id, bool isCardIndex);

        void ShowHistory(int entityId, string dataName, int id);
    }
}
