// Stand-in for Prism: Prism.Ioc.IContainerExtension, a container that both registers and resolves.
namespace Prism.Ioc
{
	public interface IContainerExtension : IContainerProvider, IContainerRegistry
	{
		/// <summary>
		/// Called by the bootstrapper once all registrations are done.
		/// </summary>
		void FinalizeExtension();
	}

	public interface IContainerExtension<out TContainer> : IContainerExtension
	{
		TContainer Instance { get; }
	}
}
