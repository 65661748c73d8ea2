/*
 * Holds the details users give about themselves as GraphQL input: photo, first name, last name and
 * phone number. Setting a property records its value under a fixed name, and GetPropertyValues
 * reports the set fields in that order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description(@"Nowe dane uzytkownika")]
    public class CreateMyUserInput : IGraphQlInputObject
    {
        /// <summary>
        /// PhotoFile is typed as QueryBuilderParameter&lt;object&gt;, so the compiler places no
        /// limit on the kind of value stored. Its converter attribute uses object as its type
        /// argument as well.
        /// </summary>
        private InputPropertyInfo _photoFile;
    
        private InputPropertyInfo _firstName;
    
        private InputPropertyInfo _lastName;
    
        private InputPropertyInfo _phoneNumber;
    
        [Description(@"Zdjecie uzytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<object>))]
        public QueryBuilderParameter<object> PhotoFile
        {
            get { return (QueryBuilderParameter<object>)_photoFile.Value; }
            set
            {
                // Each assignment builds a fresh InputPropertyInfo, so setting PhotoFile twice
                // keeps only the second value.
                _photoFile = new InputPropertyInfo()
                    {Name = "PhotoFile", Value = value};
            }
        }

        [Description(@"Imię")]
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

        [Description(@"Nazwisko")]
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

        [Description(@"Numer telefonu")]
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

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A field never assigned keeps a null Name and is skipped. A field set to null is
            // still yielded, so a caller can pass an explicit null for a single field. For
            // example, setting only LastName = null yields exactly one entry, "LastName".
            if (_photoFile.Name != null)
            {
                yield return _photoFile;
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
        }
    }
}
