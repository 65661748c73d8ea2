using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.App.Interfaces.Lists
{
    /// <summary>
    /// Registers and unregisters navigation clients, moves from a row id by a ListViewMove on a
    /// client's behalf, and reports a row's CardIndexPosition.
    /// </summary>
    public interface IListNavigationServer
    {
        void RegisterListNavigationClient(IListNavigationClient client);
        void UnregisterListNavigationClient(IListNavigationClient client);
        int ChangePosition(int id, ListViewMove move,IListNavigationClient client);
        CardIndexPosition CurrentPositionType(int id);
    }
}
