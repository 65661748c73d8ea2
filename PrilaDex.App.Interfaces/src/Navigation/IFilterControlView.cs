/*
 * A filter view holding its settable filter control view model.
 */
using PrilaDex.App.Interfaces.Navigation;

namespace PrilaDex.App.Interfaces.Navigation
{
    public interface IFilterControlView
    {
        IFilterControlViewModel FilterControlViewModel { get; set; }
    }
}
