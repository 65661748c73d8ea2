/*
 * Carries a company id, a nullable success flag and an error text; a null Success is not the same
 * as false.
 */
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public  class AssignCertificateToCompanyResult
    {
		public System.Nullable<System.Guid> CompanyId
		{ get; set; }
		public System.Nullable<System.Boolean> Success
		{ get; set; }
		public System.String ErrorMessage
		{ get; set; }
	}
}
