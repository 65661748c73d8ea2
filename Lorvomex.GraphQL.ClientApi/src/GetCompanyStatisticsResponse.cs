using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Dane zawierające statystyki faktur we wszystkich firmach w organizacji
    /// </summary>
    [Description("Dane zawierające statystyki faktur we wszystkich firmach w organizacji")]
    public class GetCompanyStatisticsResponse
    {
        /// <summary>
        /// Organizacje
        /// </summary>
        [Description("Organizacje")]
		public ICollection<TenantAssignmentViewModel> TenantAssignments { get; set; }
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
