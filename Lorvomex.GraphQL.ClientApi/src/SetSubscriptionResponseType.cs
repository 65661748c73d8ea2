/*
 * Reports the subscription outcome with a success flag, a typed error category and a message.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class SetSubscriptionResponseType
	{
		public bool? Success { get; set; }

		public SetSubscriptionErrorType? ErrorType { get; set; }

		public string ErrorMessage { get; set; }
	}
}
