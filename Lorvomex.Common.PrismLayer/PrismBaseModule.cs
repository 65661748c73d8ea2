using Prism.Ioc;
using Prism.Modularity;
using Unity;

namespace Lorvomex.Common.PrismLayer
{
    /// <summary>
    /// Base of the Prism modules that register their services straight into the application's Unity container.
    /// The module gets that container in its constructor and does its registrations in <see cref="OnInitialized"/>,
    /// so <see cref="RegisterTypes"/> has nothing to add through the container registry.
    /// </summary>
    /// <seealso cref="IModule" />
    public abstract class PrismBaseModule : IModule
    {
        /// <summary>
        /// The application's container the module registers into.
        /// </summary>
        protected readonly IUnityContainer Container;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrismBaseModule" /> class.
        /// </summary>
        /// <param name="container">The application's Unity container.</param>
        protected PrismBaseModule(IUnityContainer container)
        {
            this.Container = container;
        }

        /// <summary>
        /// Registers the types: nothing here, the module registers into <see cref="Container"/> in <see cref="OnInitialized"/>.
        /// </summary>
        /// <param name="containerRegistry">The container registry.</param>
        public virtual void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        /// <summary>
        /// Registers the module's services and starts it; called by the module manager once the module's types are registered.
        /// </summary>
        /// <param name="containerProvider">The container provider.</param>
        public abstract void OnInitialized(IContainerProvider containerProvider);
    }
}
