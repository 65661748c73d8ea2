/*
 * Returns a bitmap source for a marker name, typed as plain object.
 */
namespace PrilaDex.Common.Interfaces
{
	public interface ICustomMarkersProvider
	{
		object GetBitmapSource(string name);
	}
}
