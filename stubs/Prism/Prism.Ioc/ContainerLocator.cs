// Stand-in for Prism: Prism.Ioc.ContainerLocator, the application-wide container.
using System;

namespace Prism.Ioc
{
	public static class ContainerLocator
	{
		private static Lazy<IContainerProvider> _lazyContainer;

		private static IContainerProvider _current;

		public static IContainerProvider Container => _current ?? (_current = _lazyContainer?.Value);

		/// <summary>
		/// The same container as <see cref="Container"/>, seen from its registering side.
		/// </summary>
		public static IContainerExtension Current => Container as IContainerExtension;

		public static void SetContainerExtension(Func<IContainerProvider> factory)
		{
			_lazyContainer = new Lazy<IContainerProvider>(factory);
			_current = null;
		}

		public static void ResetContainer()
		{
			_current = null;
			_lazyContainer = null;
		}
	}
}
