/*
 * Asks an object to move focus to its content.
 */
namespace PrilaDex.Common.Interfaces
{
	public interface IFocusableContent
	{
		void FocusContent();
	}
}
