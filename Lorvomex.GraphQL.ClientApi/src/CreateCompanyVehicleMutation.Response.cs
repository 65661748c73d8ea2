/*
 * Returns the created vehicle, reusing the shared vehicle response shape.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class CreateCompanyVehicleMutationResponse
	{
		public CompanyVehiclesResponse CompanyVehicle { get; set; }
	}
}
