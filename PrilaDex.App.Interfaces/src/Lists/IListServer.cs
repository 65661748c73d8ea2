using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.App.Interfaces.Lists
{
    /// <summary>
    /// Moves from a row id by a ListViewMove, reports a row's position, and holds its proxy.
    /// </summary>
    public interface IListServer
    {
        int ChangePosition(int id, ListViewMove move);
        CardIndexPosition CurrentPositionType(int id);
   
        IListServerProxy ListServerProxy { get; set; }
    }
}
