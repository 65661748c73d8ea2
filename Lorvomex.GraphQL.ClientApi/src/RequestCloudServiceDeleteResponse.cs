using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Odpowiedź
    /// </summary>
    [Description("Odpowiedź")]
    public class RequestCloudServiceDeleteResponse
    {
        /// <summary>
        /// True jeżeli mutacja wykonała się poprawnie
        /// </summary>
        [Description("True jeżeli mutacja wykonała się poprawnie")]
		public bool? Success { get; set; }
    }
}
