/*
 * Holds a method choice plus an optional phone number and email for a GraphQL input object. These
 * properties carry no Description attributes, so System.ComponentModel is not imported. Each
 * setter stores a named InputPropertyInfo, and GetPropertyValues yields method, phone number, then
 * email, skipping any that were not set.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class SetMfaMethodInput : IGraphQlInputObject
    {
        private InputPropertyInfo _method;

        /// <summary>
        /// The attribute makes Newtonsoft serialize this property through
        /// QueryBuilderParameterConverter&lt;MfaMethod?&gt; instead of its default handling.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<MfaMethod?>))]
        public QueryBuilderParameter<MfaMethod?> Method
        {
            get
            {
                return (QueryBuilderParameter<MfaMethod?>)_method.Value;
            }
            set
            {
                _method = new InputPropertyInfo { Name = "Method", Value = value };
            }
        }

        /// <summary>
        /// Nothing in this class ties PhoneNumber or Email to the chosen Method. Any combination,
        /// including all three or none, is accepted and reported exactly as assigned.
        /// </summary>
        private InputPropertyInfo _phoneNumber;

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PhoneNumber
        {
            get
            {
                return (QueryBuilderParameter<string>)_phoneNumber.Value;
            }
            set
            {
                _phoneNumber = new InputPropertyInfo { Name = "PhoneNumber", Value = value };
            }
        }

        private InputPropertyInfo _email;

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Email
        {
            get
            {
                return (QueryBuilderParameter<string>)_email.Value;
            }
            set
            {
                _email = new InputPropertyInfo { Name = "Email", Value = value };
            }
        }

        /// <summary>
        /// Yields in field order, Method, PhoneNumber, Email, whatever order they were set in.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_method.Name != null)
            {
                yield return _method;
            }

            if (_phoneNumber.Name != null)
            {
                yield return _phoneNumber;
            }

            if (_email.Name != null)
            {
                yield return _email;
            }
        }
    }
}
