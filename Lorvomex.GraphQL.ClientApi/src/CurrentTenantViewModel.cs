/*
 * Describes the current tenant by id, name, identifier with its type, and a subscription number
 * held as a string.
 */
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CurrentTenantViewModel {
        public Guid? Id { get; set; }
            
        public string Name { get; set; }
            
        public string Identifier { get; set; }
            
        public IdentifierType? IdentifierType { get; set; }
            
        public string SubscriptionNumber { get; set; }
    }
}
