using System;
using PrilaDex.Handel.ApplicationLayer.Interfaces;

namespace PrilaDex.Handel.ViewLayer.Services
{
    public class UIComponentRegistrar : IUIComponentRegistrar
    {
        void IUIComponentRegistrar.RegisterStyles()
        {
            throw new NotSupportedException();
        }
    }
}
