/*
 * Registers types in a container, optionally as singletons or under a name. T2 must derive from or
 * implement T1.
 */
namespace PrilaDex.Common.Interfaces
{
	public interface IDIContainer
	{
		void Register<T>(bool singleteon);
		void Register<T1, T2>(bool singleton) where T2 : T1;
		void Register<T1, T2>(string name) where T2 : T1;
	}
}
