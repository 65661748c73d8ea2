using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Statystyka dla organizacji
    /// </summary>
    [Description("Statystyka dla organizacji")]
    public class TenantAssignmentViewModel
    {
        /// <summary>
        /// Id organizacji
        /// </summary>
        [Description("Id organizacji")]
        public System.Guid? TenantId{ get; set; }

        /// <summary>
        /// Nazwa organizacji
        /// </summary>
        [Description("Nazwa organizacji")]
        public string TenantName{ get; set; }

        /// <summary>
        /// [Obsolete] Nazwa roli - nieużywane po migracji na OPA
        /// </summary>
        [Description("[Obsolete] Nazwa roli - nieużywane po migracji na OPA")]
        [System.Obsolete("RoleName is no longer used after OPA migration. Will be removed in future version.")]
        public string RoleName{ get; set; }

        /// <summary>
        /// Status organizacji
        /// </summary>
        [Description("Status organizacji")]
        public global::Lorvomex.GraphQL.ClientApi.TenantStatus? Status{ get; set; }

        /// <summary>
        /// Lista firm organizacji
        /// </summary>
        [Description("Lista firm organizacji")]
        public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.CompanyAssignmentViewModel> CompanyAssignments{ get; set; }
    }
}
