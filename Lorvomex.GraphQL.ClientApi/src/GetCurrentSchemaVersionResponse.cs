using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wynik operacji pobrania aktualnych wersji schemy faktury KSeF Ministerstwa Finansów
    /// </summary>
    [Description("Wynik operacji pobrania aktualnych wersji schemy faktury KSeF Ministerstwa Finansów")]
    public class GetCurrentSchemaVersionResponse
    {
        /// <summary>
        /// Lista aktualnych wersji schemy KSeF
        /// </summary>
        [Description("Lista aktualnych wersji schemy KSeF")]
		public ICollection<KsefXsdVersion> SchemaVersion { get; set; }
    }
}
