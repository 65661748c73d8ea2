// Stand-in for Prism: Prism.Ioc.ContainerLocator, the application-wide container.
using System;

namespace Prism.Ioc
{
	public static class ContainerLocator
	{
		private static Lazy<IContainerProvider> _lazyContainer;

		private static IContainerProvider _current;

		public static IContainerProvider Container => _current ?? (_current = _lazyContainer?.Value);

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
