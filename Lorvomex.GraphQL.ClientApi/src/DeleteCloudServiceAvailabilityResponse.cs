using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wynik operacji usunięcia modułu
    /// </summary>
    [Description("Wynik operacji usunięcia modułu")]
    public class DeleteCloudServiceAvailabilityResponse
    {
        /// <summary>
        /// True - usunięto
        /// </summary>
        [Description("True - usunięto")]
		public bool? Deleted { get; set; }
    }
}
