using Xunit;

// The program keeps its sessions in static state (FCommonServer): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
	/// <summary>The compiler's mark of a module initializer (.NET Framework does not have it).</summary>
	[AttributeUsage(AttributeTargets.Method)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

namespace Backend.Tests
{
	internal static class TestStart
	{
		/// <summary>
		/// Under Mono a Windows Forms synchronization context sends everything to the thread that made the run's first
		/// control, and xunit runs the tests on more than one thread: the program's binding lists, which send their
		/// changes through the context they were made in, would wait for a thread that no longer handles messages.
		/// </summary>
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void InstallNoWindowsFormsContext()
		{
			System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
		}
	}
}
