/*
 * Subscription payload for one auto-posting initialization step: the task status and type, plus
 * the error type and details as strings.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class OnAutoPostingInitializationStatusChangedResponse
	{
		public ProcessTaskStatusEnum? Status { get; set; }

		public InitializationTaskTypeEnum? TaskType { get; set; }

		public string ErrorDetails { get; set; }

		public string ErrorType { get; set; }
	}
}
