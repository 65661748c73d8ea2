using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wynik operacji usunięcia klucza Api
    /// </summary>
    [Description("Wynik operacji usunięcia klucza Api")]
    public class DeleteApiKeyResponse
    {
        /// <summary>
        /// True - usunięto
        /// </summary>
        [Description("True - usunięto")]
		public bool? Deleted { get; set; }
    }
}
