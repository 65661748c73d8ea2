/*
 * Holds a role by id and name only.
 */
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class RoleInfo {
        public Guid? Id { get; set; }
            
        public string Name { get; set; }
    }
}
