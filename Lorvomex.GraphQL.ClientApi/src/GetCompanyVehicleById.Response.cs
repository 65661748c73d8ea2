/*
 * Wraps one vehicle, in the same shape that vehicle lists use.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class GetCompanyVehicleByIdResponse
	{
		public CompanyVehiclesResponse Vehicle { get; set; }
	}
}
