/*
 * Describes the current company; IdentifierType tells how to read the Identifier string, and
 * IsDemo marks a demo company.
 */
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CurrentCompanyViewModel {
        public Guid? Id { get; set; }
            
        public string Name { get; set; }
            
        public string Identifier { get; set; }
            
        public IdentifierType? IdentifierType { get; set; }
            
        public bool? IsDemo { get; set; }
    }
}
