/*
 * Reports initialization state as three separate enum values, namely subscription, initialization
 * status and task type, plus error details as a string.
 */
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class InitializationStatusResponse {
        public ModuleSubscriptionStatusEnum? ModuleSubscriptionStatusValue { get; set; }
            
        public InitializationStatusEnum? InitializationStatusValue { get; set; }
            
        public InitializationTaskTypeEnum? InitializationTaskTypeValue { get; set; }
            
        public string ErrorDetails { get; set; }
    }
}
