/*
 * How much of a list is selected: none, current row, subset or all.
 */
namespace PrilaDex.App.Interfaces.Enums
{
    public enum SelectionStatus
    {
        None,
        Current,
        Subset,
        All
    }
}
