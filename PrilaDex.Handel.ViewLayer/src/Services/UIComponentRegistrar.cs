using PrilaDex.Handel.ApplicationLayer.Interfaces;

namespace PrilaDex.Handel.ViewLayer.Services
{
    public class UIComponentRegistrar : IUIComponentRegistrar
    {
        /// <summary>
        /// Adds the view layer's style dictionaries to the application's resources. The view layer holds none
        /// (its views, the report designer's host among them, carry their own resources and name no shared
        /// style), so nothing is added.
        /// </summary>
        void IUIComponentRegistrar.RegisterStyles()
        {
        }
    }
}
