/*
 * Identifies one user by id together with first and last name.
 */
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CategoryRuleUserResponse {
        public Guid? UserId { get; set; }
            
        public string UserFirstName { get; set; }
            
        public string UserLastName { get; set; }
    }
}
