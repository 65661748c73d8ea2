/*
 * Pairs an id with a nullable enabled flag; null means neither state is set.
 */
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public  class CertificateType2
    {
		public System.Nullable<System.Boolean> Enabled
		{ get; set; }
		public System.Nullable<System.Guid> Id
		{ get; set; }
	}
}
