/*
 * Holds the input for creating a role: its name, the system it belongs to, and the name shown in
 * the application. GetPropertyValues returns only the properties that were assigned, in the order
 * Name, SystemType, BusinessName.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description(@"Rola")]
    public class CreateRoleRequest : IGraphQlInputObject
    {
        /// <summary>
        /// Setting Name to null still records an entry named "Name", so a deliberate null is kept
        /// distinct from leaving the property unset.
        /// </summary>
        [Description(@"Nazwa roli")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Name { get => (QueryBuilderParameter<string>)_name.Value; set => _name = new InputPropertyInfo { Name = "Name", Value = value }; }
        private InputPropertyInfo _name;

        [Description(@"Nazwa systemu, którego dotyczy rola")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> SystemType { get => (QueryBuilderParameter<string>)_systemType.Value; set => _systemType = new InputPropertyInfo { Name = "SystemType", Value = value }; }
        private InputPropertyInfo _systemType;

        [Description(@"Nazwa roli przezentowana w aplikacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> BusinessName { get => (QueryBuilderParameter<string>)_businessName.Value; set => _businessName = new InputPropertyInfo { Name = "BusinessName", Value = value }; }
        private InputPropertyInfo _businessName;

        /// <summary>
        /// A lazy iterator: the fields are read when it is enumerated, not when it is called.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Skips fields whose setter never ran, since only a setter fills in Name.
            if (_name.Name != null)
            {
                yield return _name;
            }

            if (_systemType.Name != null)
            {
                yield return _systemType;
            }

            if (_businessName.Name != null)
            {
                yield return _businessName;
            }

        }
    }
}
