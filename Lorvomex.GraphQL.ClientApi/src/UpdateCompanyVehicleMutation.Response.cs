/*
 * Reports with a nullable flag whether the vehicle update finished.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class UpdateCompanyVehicleMutationResponse
	{
		public bool? IsDone { get; set; }
	}
}
