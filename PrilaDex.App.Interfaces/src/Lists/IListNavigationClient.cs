/*
 * A navigation client that holds its server, resets its buttons and is told by id when a move
 * completes.
 */
using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.App.Interfaces.Lists
{
    public interface IListNavigationClient
    {
        IListNavigationServer ListNavigationServer { get; set;  }
        void ResetNavigationButtons();
        void MoveCardIndexPositionCompleted(int id);
    }
}
