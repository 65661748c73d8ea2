/*
 * Links a company id to a certificate id with a nullable authorization flag. CertificateInfo keeps
 * a collection of these records for each certificate.
 */
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public  class AssignedCompany
    {
		[DescriptionAttribute("")]
		public System.Nullable<System.Guid> CompanyId
		{ get; set; }
		[DescriptionAttribute("")]
		public System.Nullable<System.Guid> CertificateId
		{ get; set; }
		[DescriptionAttribute("")]
		public System.Nullable<bool> IsActiveAuthorization
		{ get; set; }
	}
}
