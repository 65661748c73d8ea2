using PrilaDex.Handel.ApplicationLayer.Interfaces;

namespace PrilaDex.Handel.ViewLayer.Services
{
    public class UIComponentRegistrar : IUIComponentRegistrar
    {
    }
}
