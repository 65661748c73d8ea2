/*
 * Lists the application profiles held by one user, who is identified by id and email.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UserTenantProfileViewModel {
        public Guid? UserId { get; set; }
            
        public string Email { get; set; }
            
        public ICollection<ApplicationProfileViewModel> UserProfiles { get; set; }
    }
}
