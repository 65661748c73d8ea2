/*
 * An interface with no members, so any class can implement it.
 */
namespace PrilaDex.Handel.Interfaces.Views
{
    public interface IRelatedElementsViewer
    {
    }
}
