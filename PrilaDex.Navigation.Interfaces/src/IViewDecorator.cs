/*
 * Contract for a wrapper that holds a view as a settable untyped object.
 */
namespace PrilaDex.Navigation.Interfaces
{
    public interface IViewDecorator
    {
        object View { get; set; }
    }
}
