using System;
using Prism.Ioc;
using Prism.Unity;
using PrilaDex.Common.Application.ViewModels.SideBars;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Interfaces.Entities;
using Unity;

namespace PrilaDex.Common.Module.Helpers
{
    /// <summary>
    /// Adds the filters, kinds and catalogs side bars to the card index whose rows are of type TDto:
    /// named ICardIndexPlugin&lt;TDto&gt; registrations, which the card index's view model takes as an array.
    /// </summary>
    public static class SideBarRegistration
    {
        public static void RegisterFiltersSideBar<TDto>(this IContainerProvider containerProvider)
        {
            containerProvider.GetContainer().RegisterType<ICardIndexPlugin<TDto>, SideBarMultipleFiltersViewModel<TDto>>(nameof(SideBarMultipleFiltersViewModel));
        }

        /// <summary>
        /// No side bar of kinds is in this program: the kinds repository of the card index is registered
        /// under the card index's code, and no more.
        /// </summary>
        public static void RegisterKindsSideBar<TDto, TKind>(this IContainerProvider containerProvider, Func<bool> canSaveKinds,
            Action openNewKind, Action<int> openEditKind, Func<bool> canSetKinds, string code) where TKind : class, ICartIndexKind, new()
        {
            containerProvider.GetContainer().RegisterFactory<ICardIndexKindRepository<TKind>>(code,
                container => container.Resolve<ICardIndexKindRepository<TKind>>());
        }

        /// <summary>
        /// The code is the table whose changes make the side bar read its catalogs again.
        /// </summary>
        public static void RegisterCatalogsSideBar<TDto>(this IContainerProvider containerProvider, Func<bool> canSaveCatalogs,
            Func<bool> canSetCatalogs, Action<string> showWithFilter, string code) where TDto : class
        {
            containerProvider.GetContainer().RegisterFactory<ICardIndexPlugin<TDto>>(nameof(SideBarCatalogsViewModel), container =>
            {
                var sideBar = container.Resolve<SideBarCatalogsViewModel<TDto>>();
                sideBar.CanSaveCatalogs = canSaveCatalogs;
                sideBar.CanSetCatalogs = canSetCatalogs;
                sideBar.OpenNewWindowWithCatalog = showWithFilter;
                sideBar.TableName = code;
                return sideBar;
            });
        }
    }
}
