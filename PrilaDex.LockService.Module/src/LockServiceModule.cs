/*
 * Prism module that, on initialization, registers SQL-backed implementations for the lock service
 * and SQL lock manager interfaces in the Unity container it got at construction.
 */
using Prism.Modularity;

using PrilaDex.Common.Application;
using PrilaDex.LockService.ApplicationLayer;
using PrilaDex.LockService.ApplicationLayer.Interfaces;
using PrilaDex.LockService.Infrastructure.DAL;
using PrilaDex.LockService.Interfaces;

using Lorvomex.Common.PrismLayer;

using Unity;
using Unity.Lifetime;

namespace PrilaDex.LockService.Module
{
    [Module(ModuleName = "LockServiceModule")]
    public class LockServiceModule : PrismBaseModule
    {
        private IUnityContainer container;

        public LockServiceModule(IUnityContainer container) : base(container)
        {
            // Kept so OnInitialized registers into this container rather than through the
            // containerProvider argument.
            this.container = container;
        }

        public override void OnInitialized(Prism.Ioc.IContainerProvider containerProvider)
        {
            // HierarchicalLifetimeManager gives each Unity container, and each child container,
            // its own single instance; the return value is discarded.
            _ = container.RegisterTypeWithOurPolicy<ILockService, SqlLockService>(new HierarchicalLifetimeManager());
            _ = container.RegisterTypeWithOurPolicy<ISqlLockManager, SqlLockManager>(new HierarchicalLifetimeManager());
        }
    }
}
