// Stand-in for Prism: Prism.Modularity.IModule, a module the module manager creates and initializes.
using Prism.Ioc;

namespace Prism.Modularity
{
	public interface IModule
	{
		void RegisterTypes(IContainerRegistry containerRegistry);

		void OnInitialized(IContainerProvider containerProvider);
	}
}
