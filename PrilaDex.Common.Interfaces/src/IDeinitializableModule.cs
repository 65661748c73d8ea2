/*
 * A Prism module that can also be torn down by calling Deinitialize.
 */
using Prism.Modularity;

namespace PrilaDex.Common.Interfaces
{
	public interface IDeinitializableModule: IModule
	{
		void Deinitialize();
	}
}
