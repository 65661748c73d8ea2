/*
 * Carries one optional application value, a nullable CloudModuleApplicationType, as GraphQL input,
 * and yields it from GetPropertyValues only once it has been assigned.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class TriggerApplicationTrialUsedInput : IGraphQlInputObject
    {
        private InputPropertyInfo _cloudModuleApplication;
    
        [Description(@"Użyta aplikacja w ramach okresu próbnego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<CloudModuleApplicationType?>))]
        public QueryBuilderParameter<CloudModuleApplicationType?> CloudModuleApplication
        {
            get { return (QueryBuilderParameter<CloudModuleApplicationType?>)_cloudModuleApplication.Value; }
            set
            {
                // Even a null assignment stores the name "CloudModuleApplication", so the field
                // counts as set from then on.
                _cloudModuleApplication = new InputPropertyInfo()
                    {Name = "CloudModuleApplication", Value = value};
            }
        }

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_cloudModuleApplication.Name != null)
            {
                yield return _cloudModuleApplication;
            }
        }
    }
}
