/*
 * Holds one nullable Success flag, which stays null when no value is assigned.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Odpowiedź
    /// </summary>
    [Description("Odpowiedź")]
    public class UpdateMyConsentsResponse
    {
        public bool? Success { get; set; }
    }
}
