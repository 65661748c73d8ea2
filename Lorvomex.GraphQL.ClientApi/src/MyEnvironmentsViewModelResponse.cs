/*
 * Lists the current user's environments as a collection of view models.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class MyEnvironmentsViewModelResponse
	{
		public ICollection<EnvironmentViewModel> Environments { get; set; }
	}
}
