// Stand-in for Prism.Unity.Wpf: Prism.Unity.PrismBootstrapper, the Prism start-up sequence on the
// Unity container (served package Unity 5.11).
using Prism.Ioc;

namespace Prism.Unity
{
	public abstract class PrismBootstrapper : PrismBootstrapperBase
	{
		protected override IContainerExtension CreateContainerExtension()
		{
			return new UnityContainerExtension();
		}
	}
}
