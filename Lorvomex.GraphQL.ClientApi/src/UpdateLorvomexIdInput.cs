/*
 * Holds a first name, last name and phone number for a GraphQL input object, each optional and
 * reported only once assigned. There is no id property, so the object carries only the values
 * themselves, not which record they belong to. GetPropertyValues yields first name, last name,
 * then phone number, skipping any that were not set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>Dane uzytkownika w AAD B2C</summary>
    [Description("Dane uzytkownika w AAD B2C")]
    public class UpdateLorvomexIdInput : IGraphQlInputObject
    {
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
        /// The phone number is a plain string. No format is enforced in this class, so whatever
        /// string is assigned, including an empty one, is reported.
        /// </summary>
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
        /// If only LastName and PhoneNumber are set, two entries come back, LastName first.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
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
        }
    }
}
