using System;
using Prism.Ioc;

namespace PrilaDex.Common.Module.Helpers
{
    /// <summary>
    /// Adds the quick tag chooser to the card index whose rows are of type T (list key, column
    /// template key, permission). How the chooser is built is not in the checkout, so the call
    /// refuses.
    /// </summary>
    public static class MethodExtensionForQuickTagChooserRegistration
    {
        public static void RegisterQuickTagChooser<T>(this IContainerExtension containerExtension, string name, string columnTemplateKey,
            string permission = null)
        {
            throw new NotSupportedException();
        }
    }
}
