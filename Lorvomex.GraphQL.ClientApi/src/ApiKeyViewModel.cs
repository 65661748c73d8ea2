/*
 * Carries one API key record as plain settable properties; every value-type property is nullable,
 * so an unset field stays null.
 */
using System;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ApiKeyViewModel
    {
        public System.Guid? Id{ get; set; }

        public string Key{ get; set; }

        public string Name{ get; set; }

        public System.DateTime? CreatedAt{ get; set; }

        public string CompanyName{ get; set; }

        public bool? IsActive{ get; set; }

        public string CreatedBy{ get; set; }
    }
}
