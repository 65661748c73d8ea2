/*
 * A marker attribute that holds no data, so only its presence on a member can be detected.
 */
namespace PrilaDex.Common.Interfaces.Attributes
{
	public class CardIndexKindProperty : System.Attribute
	{
		public CardIndexKindProperty()
		{
		}
	}
}
