using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Response Id
    /// </summary>
    [Description("Response Id")]
    public class AddCloudServiceAvailabilityResponse
    {
        /// <summary>
        /// Identyfikator nowego rekordu
        /// </summary>
        [Description("Identyfikator nowego rekordu")]
		public Guid? Id { get; set; }
    }
}
