/*
 * Lets an object report its control name as a string.
 */
using Prism.Mvvm;

namespace PrilaDex.Common.Interfaces
{
	public interface IControlNameProvider
	{
		string GetControlName();
	}
}
