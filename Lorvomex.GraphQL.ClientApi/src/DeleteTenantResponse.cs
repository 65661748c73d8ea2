using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wynik operacji usunięcia organizacji
    /// </summary>
    [Description("Wynik operacji usunięcia organizacji")]
    public class DeleteTenantResponse
    {
        /// <summary>
        /// True - usunięto
        /// </summary>
        [Description("True - usunięto")]
		public bool? Deleted { get; set; }
    }
}
