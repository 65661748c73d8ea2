/*
 * Lists the companies linked to one user, who is identified by id and email.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UserTenantCompanyViewModel {
        public Guid? UserId { get; set; }
            
        public string Email { get; set; }
            
        public ICollection<CompanyDetailsViewModel> Companies { get; set; }
    }
}
