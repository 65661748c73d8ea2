/*
 * Collects a new user's email, names and phone number, along with tenant id and tenant name
 * fields, as GraphQL input. Each setter stores its value under a fixed field name.
 * GetPropertyValues yields the assigned fields in declaration order and leaves out any whose
 * setter never ran.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description(@"Dane nowego użytkownika")]
    public class CreateUserInput : IGraphQlInputObject
    {
        private InputPropertyInfo _email;
    
        private InputPropertyInfo _firstName;
    
        private InputPropertyInfo _lastName;
    
        private InputPropertyInfo _phoneNumber;
    
        /// <summary>
        /// TenantId is a nullable Guid and TenantName is a string. Both can be set at once, and
        /// each assigned one is yielded without any check that they agree.
        /// </summary>
        private InputPropertyInfo _tenantId;
    
        private InputPropertyInfo _tenantName;
    
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Email
        {
            get { return (QueryBuilderParameter<string>)_email.Value; }
            set
            {
                // Each assignment replaces the field with a new InputPropertyInfo named "Email".
                // Changing that string changes the name reported for this value.
                _email = new InputPropertyInfo()
                    {Name = "Email", Value = value};
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> FirstName
        {
            get { return (QueryBuilderParameter<string>)_firstName.Value; }
            set
            {
                _firstName = new InputPropertyInfo()
                    {Name = "FirstName", Value = value};
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> LastName
        {
            get { return (QueryBuilderParameter<string>)_lastName.Value; }
            set
            {
                _lastName = new InputPropertyInfo()
                    {Name = "LastName", Value = value};
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PhoneNumber
        {
            get { return (QueryBuilderParameter<string>)_phoneNumber.Value; }
            set
            {
                _phoneNumber = new InputPropertyInfo()
                    {Name = "PhoneNumber", Value = value};
            }
        }

        /// <summary>
        /// The nullable Guid lets TenantId carry an explicit null, and once assigned, even to null,
        /// the field is reported.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
        public QueryBuilderParameter<System.Guid?> TenantId
        {
            get { return (QueryBuilderParameter<System.Guid?>)_tenantId.Value; }
            set
            {
                _tenantId = new InputPropertyInfo()
                    {Name = "TenantId", Value = value};
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> TenantName
        {
            get { return (QueryBuilderParameter<string>)_tenantName.Value; }
            set
            {
                _tenantName = new InputPropertyInfo()
                    {Name = "TenantName", Value = value};
            }
        }

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Six fields are checked in declaration order, from Email through TenantName. For
            // example, setting just TenantId and then Email yields those two, with Email first.
            if (_email.Name != null)
            {
                yield return _email;
            }
    
            if (_firstName.Name != null)
            {
                yield return _firstName;
            }
    
            if (_lastName.Name != null)
            {
                yield return _lastName;
            }
    
            if (_phoneNumber.Name != null)
            {
                yield return _phoneNumber;
            }
    
            if (_tenantId.Name != null)
            {
                yield return _tenantId;
            }
    
            if (_tenantName.Name != null)
            {
                yield return _tenantName;
            }
        }
    }
}
