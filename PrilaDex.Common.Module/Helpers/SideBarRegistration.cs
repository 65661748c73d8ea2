using System;
using Prism.Ioc;

namespace PrilaDex.Common.Module.Helpers
{
    /// <summary>
    /// Adds the filters, kinds and catalogs side bars to the card index whose rows are of type
    /// TDto. How the side bars are built from these arguments is not in the checkout, so the calls
    /// refuse.
    /// </summary>
    public static class SideBarRegistration
    {
        public static void RegisterFiltersSideBar<TDto>(this IContainerProvider containerProvider)
        {
            throw new NotSupportedException();
        }

        public static void RegisterKindsSideBar<TDto, TKind>(this IContainerProvider containerProvider, Func<bool> canSaveKinds,
            Action openNewKind, Action<int> openEditKind, Func<bool> canSetKinds, string code)
        {
            throw new NotSupportedException();
        }

        public static void RegisterCatalogsSideBar<TDto>(this IContainerProvider containerProvider, Func<bool> canSaveCatalogs,
            Func<bool> canSetCatalogs, Action<string> showWithFilter, string code)
        {
            throw new NotSupportedException();
        }
    }
}
