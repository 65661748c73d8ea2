using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Response dla mutacji GrantAccessToCompanies
    /// </summary>
    [Description("Response dla mutacji GrantAccessToCompanies")]
    public class GrantAccessToCompaniesResponse
    {
        /// <summary>
        /// Lista przypisanych firm
        /// </summary>
        [Description("Lista przypisanych firm")]
		public ICollection<ResultItem> Results { get; set; }
    }
}
