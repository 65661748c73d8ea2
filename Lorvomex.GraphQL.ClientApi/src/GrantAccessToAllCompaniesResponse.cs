using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Response dla mutacji GrantAccessToAllCompanies
    /// </summary>
    [Description("Response dla mutacji GrantAccessToAllCompanies")]
    public class GrantAccessToAllCompaniesResponse
    {
        /// <summary>
        /// Lista przypisanych firm
        /// </summary>
        [Description("Lista przypisanych firm")]
		public ICollection<CompanyItem> Results { get; set; }
    }
}
