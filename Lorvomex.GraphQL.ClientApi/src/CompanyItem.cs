using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The same three members as ResultItem. The two types are distinct, so values are not
    /// interchangeable without copying.
    /// </summary>
    public class CompanyItem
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
