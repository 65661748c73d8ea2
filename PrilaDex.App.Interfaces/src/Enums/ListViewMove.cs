/*
 * The four moves through a list: first, previous, next and last.
 */
namespace PrilaDex.App.Interfaces.Enums
{
    public enum ListViewMove
    {
        First,
        Previous,
        Next,
        Last
    }
}
