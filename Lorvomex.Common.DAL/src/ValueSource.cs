/*
 * Origin of a value; Unknown is zero, so it is the default.
 */
namespace Lorvomex.Common.DAL
{

	public enum ValueSource
	{
		Unknown = 0,
		Default = 1,
		UserInterface = 2,
	}
}
