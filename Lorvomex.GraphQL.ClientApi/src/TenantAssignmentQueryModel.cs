/*
 * Holds one tenant with its name, role name and status, and the company assignments under it as a
 * nested collection.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class TenantAssignmentQueryModel
    {
        public System.Guid? TenantId{ get; set; }

        public string TenantName{ get; set; }

        public string RoleName{ get; set; }

        public global::Lorvomex.GraphQL.ClientApi.TenantStatus? Status{ get; set; }

        public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.CompanyAssignmentQueryModel> CompanyAssignments{ get; set; }
    }
}
