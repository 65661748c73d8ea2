using Prism.Ioc;
using Prism.Unity;
using PrilaDex.Common.Application.ViewModels.CardIndex;
using Unity;

namespace PrilaDex.Common.Module.Helpers
{
    /// <summary>
    /// Adds the quick tag chooser to the card index whose rows are of type T. Nothing in this program builds
    /// the chooser from its column template or permission: the tag chooser over the card index's tag
    /// repository is registered under the card index's name, and no more.
    /// </summary>
    public static class MethodExtensionForQuickTagChooserRegistration
    {
        public static void RegisterQuickTagChooser<T>(this IContainerExtension containerExtension, string name, string columnTemplateKey,
            string permission = null)
        {
            containerExtension.GetContainer().RegisterType<CardIndexSetTagViewModel, CardIndexSetTagViewModel<T>>(name);
        }
    }
}
