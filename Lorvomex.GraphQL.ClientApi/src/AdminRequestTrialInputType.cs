/*
 * Carries two optional arguments, a cloud module and an application of that module, as an input
 * object for a GraphQL query builder. Each setter stores its value together with a fixed field
 * name in an InputPropertyInfo. GetPropertyValues then reports only the fields whose setter has
 * run, the module first and then the application.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description(@"Prośba do administratora o uruchomienie triala")]
    public class AdminRequestTrialInputType : IGraphQlInputObject
    {
        /// <summary>
        /// Keeps a null Name until CloudModule is assigned, and that null keeps the field out of
        /// GetPropertyValues.
        /// </summary>
        private InputPropertyInfo _cloudModule;
    
        private InputPropertyInfo _cloudModuleApplication;
    
        [Description(@"Moduł dla którego jest aktywowany trial")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<CloudModuleType?>))]
        public QueryBuilderParameter<CloudModuleType?> CloudModule
        {
            get { return (QueryBuilderParameter<CloudModuleType?>)_cloudModule.Value; }
            set
            {
                // Assigning null still stores the name "CloudModule", so an explicit null is
                // reported while an untouched property is not.
                _cloudModule = new InputPropertyInfo()
                    {Name = "CloudModule", Value = value};
            }
        }

        [Description(@"Aplikacja modułu dla której jest aktywowany trial")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<CloudModuleApplicationType?>))]
        public QueryBuilderParameter<CloudModuleApplicationType?> CloudModuleApplication
        {
            get { return (QueryBuilderParameter<CloudModuleApplicationType?>)_cloudModuleApplication.Value; }
            set
            {
                _cloudModuleApplication = new InputPropertyInfo()
                    {Name = "CloudModuleApplication", Value = value};
            }
        }

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_cloudModule.Name != null)
            {
                yield return _cloudModule;
            }
    
            if (_cloudModuleApplication.Name != null)
            {
                yield return _cloudModuleApplication;
            }
        }
    }
}
