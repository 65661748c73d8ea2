// Stand-in for Prism: Prism.Modularity.ModuleState and InitializationMode.
namespace Prism.Modularity
{
	public enum ModuleState
	{
		NotStarted,
		LoadingTypes,
		ReadyForInitialization,
		Initializing,
		Initialized
	}

	public enum InitializationMode
	{
		/// <summary>Initialized at startup, as soon as its dependencies are.</summary>
		WhenAvailable,

		/// <summary>Initialized only when asked for.</summary>
		OnDemand
	}
}
