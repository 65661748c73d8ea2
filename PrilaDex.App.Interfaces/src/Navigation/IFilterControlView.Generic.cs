/*
 * A generic filter view that re-declares the base view-model property with new, keeping the same
 * type.
 */
namespace PrilaDex.App.Interfaces.Navigation
{
    public interface IFilterControlView<T> : IFilterControlView
    {
        new IFilterControlViewModel FilterControlViewModel { get; set; }
    }
}
