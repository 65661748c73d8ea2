/*
 * Contract for opening views asynchronously from a supplier delegate and for managing a cached
 * view instance, which can be created, shown again, cleared or prepared to revert. Every method is
 * generic over a reference-type view, and OpenViewParams describes the opening.
 */
using System;
using System.Threading.Tasks;

namespace PrilaDex.Navigation.Interfaces
{
    public interface IAppNavigator
    {
        Task<TView> ShowViewAsync<TView>(Func<TView> viewSupplier, OpenViewParams openViewParams) where TView : class;
        void CreateCacheView<TView>(TView view, OpenViewParams openViewParams) where TView : class;
        bool ShowCacheView<TView>(TView view, OpenViewParams openViewParams) where TView : class;
        void ClearCacheView<TView>(TView view) where TView : class;
        bool PrepeareCacheViewToRevert<TView>(TView view) where TView : class;
    }
}
