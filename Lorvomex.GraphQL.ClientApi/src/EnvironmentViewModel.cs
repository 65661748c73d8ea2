/*
 * Describes one environment the user can enter: its id, name, type, status, the roles held there,
 * and the tenant and company it belongs to.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class EnvironmentViewModel {
        public Guid? EnvironmentId { get; set; }
            
        public string Name { get; set; }
            
        public EnvironmentType? Type { get; set; }
            
        public EnvironmentStatus? Status { get; set; }
            
        /// <summary>
        /// Tenant and Company are single nested entities, and Roles is a collection.
        /// </summary>
        public ICollection<RoleReadEntity> Roles { get; set; }
            
        public TenantReadEntity Tenant { get; set; }
            
        public CompanyReadEntity Company { get; set; }
            
        public bool? IsDemo { get; set; }
    }
}
