using PrilaDex.App.Interfaces.Navigation;

namespace PrilaDex.Handel.ApplicationLayer.Providers
{
    public class MainWindowHandleProvider : IMainWindowHandleProvider
    {
    }
}
