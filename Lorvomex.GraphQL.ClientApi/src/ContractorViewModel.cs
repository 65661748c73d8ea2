/*
 * Holds a minimal contractor record: id, identifier string and name, with no nested data.
 */
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ContractorViewModel {
        public Guid? Id { get; set; }
            
        public string Identifier { get; set; }
            
        public string Name { get; set; }
    }
}
