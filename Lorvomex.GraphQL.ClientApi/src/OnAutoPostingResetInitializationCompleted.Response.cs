/*
 * Reports whether resetting initialization failed, with an accompanying error message.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class OnAutoPostingResetInitializationCompletedResponse
	{
		public bool? HasFailed { get; set; }

		public string ErrorMessage { get; set; }
	}
}
