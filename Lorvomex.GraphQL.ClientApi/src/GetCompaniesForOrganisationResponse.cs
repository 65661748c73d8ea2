using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Informacje o firmach w organizacji
    /// </summary>
    [Description("Informacje o firmach w organizacji")]
    public class GetCompaniesForOrganisationResponse
    {
        /// <summary>
        /// Organizacje
        /// </summary>
        [Description("Organizacje")]
		public ICollection<TenantAssignmentWithCompanyInfoViewModel> TenantAssignments { get; set; }
        /// <summary>
        /// Liczba organizacji do których przypisany jest bieżący użytkownik
        /// </summary>
        [Description("Liczba organizacji do których przypisany jest bieżący użytkownik")]
		public long? TotalTenantsCount { get; set; }
        /// <summary>
        /// Liczba firm w bieżącej organizacji
        /// </summary>
        [Description("Liczba firm w bieżącej organizacji")]
		public long? TotalCompanysCount { get; set; }
    }
}
