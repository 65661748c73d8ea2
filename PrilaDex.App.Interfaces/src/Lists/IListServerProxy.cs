using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.App.Interfaces.Lists
{
    /// <summary>
    /// A proxy that opens a list view by id, moves through it, reports positions, resets navigation
    /// buttons and is told when the view is closing.
    /// </summary>
    public interface IListServerProxy
    {
        bool OpenListView(int id, bool editable);
        int ChangePosition(int id, ListViewMove move);
        CardIndexPosition CurrentPositionType(int id);
        void ResetNavigationButtons();
        void ClosingListView();
    }
}
