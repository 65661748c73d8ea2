/*
 * Holds the footer of an invoice as two collections, free-text information lines and register
 * entries. Both are null until assigned.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description("Element Stopka")]
    public partial class StopkaV2
    {
        [System.ComponentModel.Description(@"Informacje")]
        public System.Collections.Generic.ICollection<string> Informacje { get; set; }

        [System.ComponentModel.Description(@"Lista rejestrów")]
        public System.Collections.Generic.ICollection<StopkaRejestrV2> Rejestry { get; set; }
    }
}
