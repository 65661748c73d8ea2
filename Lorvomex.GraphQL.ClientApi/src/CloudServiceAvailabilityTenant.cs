using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Module availability at organisation level. It holds both the Tenant object and the TenantId,
    /// and either may be set without the other.
    /// </summary>
    public class CloudServiceAvailabilityTenant
    {
        public global::Lorvomex.GraphQL.ClientApi.TenantResponse Tenant{ get; set; }

        public System.Guid? TenantId{ get; set; }

        /// <summary>
        /// The module type is a plain string here, whereas other types use the CloudModuleType
        /// enum, so compare it as text.
        /// </summary>
        public string CloudModuleType{ get; set; }

        /// <summary>
        /// Nullable trial flag. A null value cannot be read as a non-trial.
        /// </summary>
        public bool? IsTrial{ get; set; }

        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [Description("Unikalny Id rekordu")]
        public System.Guid? Id{ get; set; }

        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [Description("Data utworzenia rekordu")]
        public System.DateTime? CreatedAt{ get; set; }

        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [Description("E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy{ get; set; }

        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [Description("Data modyfikacji rekordu")]
        public System.DateTime? ModifiedAt{ get; set; }

        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy{ get; set; }
    }
}
