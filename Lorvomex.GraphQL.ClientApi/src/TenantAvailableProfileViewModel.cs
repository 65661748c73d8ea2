/*
 * Pairs one available application with the profiles that can be used in it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class TenantAvailableProfileViewModel {
        public AvailableApplicationViewModel AvailableApplication { get; set; }
            
        public ICollection<AvailableApplicationProfileViewModel> AvailableProfiles { get; set; }
    }
}
