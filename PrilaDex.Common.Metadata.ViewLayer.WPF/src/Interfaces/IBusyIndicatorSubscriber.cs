/*
 * Subscribers state whether they need a busy indicator and receive, via Register, a provider that
 * shows and hides it.
 */
namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    public interface IBusyIndicatorProvider
    {
        void ShowBusyIndicator();

        void HideBusyIndicator();
    }

    public interface IBusyIndicatorSubscriber
    {
        bool NeedsBusyIndicator { get; }

        void Register(IBusyIndicatorProvider provider);
    }
}
