/*
 * Lists the per-company results of detaching a certificate, reusing the assignment result element
 * type.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji odpinania certyfikatu KSeF od firm")]
	public class UnassignKSeFCertificateToCompanyResponse
	{
		public ICollection<AssignCertificateToCompanyResult> Result { get; set; }
	}
}
