using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Response
    /// </summary>
    [Description("Response")]
    public class CreateNewOrganizationResponse
    {
        /// <summary>
        /// Identyfikator tenanta
        /// </summary>
        [Description("Identyfikator tenanta")]
		public Guid? TenantId { get; set; }
        /// <summary>
        /// Tenant status
        /// </summary>
        [Description("Tenant status")]
		public TenantStatus? Status { get; set; }
        /// <summary>
        /// Firma utworzona razem z organizacją
        /// </summary>
        [Description("Firma utworzona razem z organizacją")]
		public Company Company { get; set; }
    }
}
