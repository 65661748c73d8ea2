// Stand-in for Prism.Unity: Prism.Unity.PrismIocExtensions, the way from Prism's container abstractions
// back to the Unity container under them.
using Prism.Ioc;
using Unity;

namespace Prism.Unity
{
	public static class PrismIocExtensions
	{
		public static IUnityContainer GetContainer(this IContainerProvider containerProvider)
		{
			return ((IContainerExtension<IUnityContainer>)containerProvider).Instance;
		}

		public static IUnityContainer GetContainer(this IContainerRegistry containerRegistry)
		{
			return ((IContainerExtension<IUnityContainer>)containerRegistry).Instance;
		}

		/// <summary>
		/// For a value that is both provider and registry, where the two above would be ambiguous.
		/// </summary>
		public static IUnityContainer GetContainer(this IContainerExtension containerExtension)
		{
			return ((IContainerExtension<IUnityContainer>)containerExtension).Instance;
		}
	}
}
