/*
 * Carries the input for updating a role: the same three text fields as CreateRoleRequest, plus an
 * Id Guid. GetPropertyValues leaves out every field that was never assigned, so a caller can send
 * Id together with only the fields it sets.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UpdateRoleRequest : IGraphQlInputObject
    {
        /// <summary>
        /// Each setter writes its fixed wire name even for a null value, so clearing a field by
        /// assigning null is reported differently from leaving it untouched.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Name { get => (QueryBuilderParameter<string>)_name.Value; set => _name = new InputPropertyInfo { Name = "Name", Value = value }; }
        private InputPropertyInfo _name;

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> SystemType { get => (QueryBuilderParameter<string>)_systemType.Value; set => _systemType = new InputPropertyInfo { Name = "SystemType", Value = value }; }
        private InputPropertyInfo _systemType;

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> BusinessName { get => (QueryBuilderParameter<string>)_businessName.Value; set => _businessName = new InputPropertyInfo { Name = "BusinessName", Value = value }; }
        private InputPropertyInfo _businessName;

        /// <summary>
        /// Id is the last field, so its entry is yielded after the text fields even when Id is
        /// assigned first.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<System.Guid?> Id { get => (QueryBuilderParameter<System.Guid?>)_id.Value; set => _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        private InputPropertyInfo _id;

        /// <summary>
        /// Runs lazily through the explicit interface, reading each field at enumeration time.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Skips fields whose setter never ran; only a setter writes Name.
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

            if (_id.Name != null)
            {
                yield return _id;
            }

        }
    }
}
