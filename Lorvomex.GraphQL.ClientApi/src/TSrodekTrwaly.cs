using System;
using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Fixed asset data. It holds only the date the new asset was put into use, and that date is
    /// nullable.
    /// </summary>
    [Description("Środek trwały")]
    public class TSrodekTrwaly
    {
        /// <summary>
        /// Należy podać datę dopuszczenia nowego środka do użytku
        /// </summary>
        [Description("Należy podać datę dopuszczenia nowego środka do użytku")]
        public DateTime? DataDopuszczenia { get; set; }
    }
}
