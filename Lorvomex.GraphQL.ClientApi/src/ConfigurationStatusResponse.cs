/*
 * Says whether configuration is still required and which modules remain to fill; list entries are
 * non-nullable enum values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ConfigurationStatusResponse {
        public bool? IsRequiredConfiguration { get; set; }
            
        public ICollection<RequiredModulesToFillEnum> RequiredModulesToFill { get; set; }
    }
}
