/*
 * Describes new user data for a GraphQL input object: a Guid? id plus first name, last name, email
 * and phone number as strings. Each setter records a named InputPropertyInfo, so the property
 * counts as set even when given null. Each getter casts the stored value back to its parameter
 * type. GetPropertyValues yields the set entries in field order, starting with Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>Nowe dane uzytkownika</summary>
    [Description("Nowe dane uzytkownika")]
    public class UpdateUserInput : IGraphQlInputObject
    {
        /// <summary>
        /// Id is optional like the rest. An instance that has names but no Id yields those names
        /// alone.
        /// </summary>
        private InputPropertyInfo _id;

        /// <summary>Id usera</summary>
        [Description("Id usera")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> Id
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_id.Value;
            }
            set
            {
                _id = new InputPropertyInfo { Name = "Id", Value = value };
            }
        }

        private InputPropertyInfo _firstName;

        /// <summary>Imię</summary>
        [Description("Imię")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> FirstName
        {
            get
            {
                return (QueryBuilderParameter<string>)_firstName.Value;
            }
            set
            {
                _firstName = new InputPropertyInfo { Name = "FirstName", Value = value };
            }
        }

        private InputPropertyInfo _lastName;

        /// <summary>Nazwisko</summary>
        [Description("Nazwisko")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> LastName
        {
            get
            {
                return (QueryBuilderParameter<string>)_lastName.Value;
            }
            set
            {
                _lastName = new InputPropertyInfo { Name = "LastName", Value = value };
            }
        }

        /// <summary>
        /// Email is a string with no format check here.
        /// </summary>
        private InputPropertyInfo _email;

        /// <summary>Email</summary>
        [Description("Email")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Email
        {
            get
            {
                return (QueryBuilderParameter<string>)_email.Value;
            }
            set
            {
                // A second assignment overwrites the first entry, so only the latest Email is
                // reported.
                _email = new InputPropertyInfo { Name = "Email", Value = value };
            }
        }

        private InputPropertyInfo _phoneNumber;

        /// <summary>Numer telefonu</summary>
        [Description("Numer telefonu")]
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

        /// <summary>
        /// Runs when the sequence is enumerated. Example: setting PhoneNumber, then Id, then Email
        /// yields Id, Email, PhoneNumber.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_id.Name != null)
            {
                yield return _id;
            }

            if (_firstName.Name != null)
            {
                yield return _firstName;
            }

            if (_lastName.Name != null)
            {
                yield return _lastName;
            }

            if (_email.Name != null)
            {
                yield return _email;
            }

            if (_phoneNumber.Name != null)
            {
                yield return _phoneNumber;
            }
        }
    }
}
