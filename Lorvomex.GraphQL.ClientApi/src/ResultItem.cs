using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The same shape as CompanyItem, but it is a separate type, and each needs its own mapping.
    /// </summary>
    public class ResultItem
    {
        /// <summary>
        /// ID firmy
        /// </summary>
        [Description("ID firmy")]
        public System.Guid? CompanyId{ get; set; }

        /// <summary>
        /// Nazwa firmy
        /// </summary>
        [Description("Nazwa firmy")]
        public string CompanyName{ get; set; }

        /// <summary>
        /// Identyfikator firmy
        /// </summary>
        [Description("Identyfikator firmy")]
        public string CompanyIdentifier{ get; set; }
    }
}
