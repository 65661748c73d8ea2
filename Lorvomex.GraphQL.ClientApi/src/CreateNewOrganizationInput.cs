/*
 * Gathers the data for a new organization as GraphQL input: a name, an identifier with its type, a
 * subscription number, an address, a flag, statistics entries, and partner and representative
 * codes. Each setter stores its value with a fixed field name. GetPropertyValues yields the
 * assigned fields in declaration order and skips those never set. Nested input, such as the
 * AddressInput or the list of key-value pairs, is held as a single property value like any other.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description(@"Dane nowej organizacji")]
    public class CreateNewOrganizationInput : IGraphQlInputObject
    {
        private InputPropertyInfo _name;
    
        /// <summary>
        /// Identifier and IdentifierType are separate fields that nothing here ties together, so
        /// setting one without the other is accepted.
        /// </summary>
        private InputPropertyInfo _identifier;
    
        private InputPropertyInfo _identifierType;
    
        private InputPropertyInfo _subscriptionNumber;
    
        private InputPropertyInfo _address;
    
        private InputPropertyInfo _accountOffice;
    
        private InputPropertyInfo _statisticsData;
    
        private InputPropertyInfo _partnerId;
    
        private InputPropertyInfo _representativeId;
    
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Name
        {
            get { return (QueryBuilderParameter<string>)_name.Value; }
            set
            {
                _name = new InputPropertyInfo()
                    {Name = "Name", Value = value};
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Identifier
        {
            get { return (QueryBuilderParameter<string>)_identifier.Value; }
            set
            {
                _identifier = new InputPropertyInfo()
                    {Name = "Identifier", Value = value};
            }
        }

        /// <summary>
        /// In the type arguments here, IdentifierType names the enum, while the property of the
        /// same name is the member being declared.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<IdentifierType?>))]
        public QueryBuilderParameter<IdentifierType?> IdentifierType
        {
            get { return (QueryBuilderParameter<IdentifierType?>)_identifierType.Value; }
            set
            {
                _identifierType = new InputPropertyInfo()
                    {Name = "IdentifierType", Value = value};
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> SubscriptionNumber
        {
            get { return (QueryBuilderParameter<string>)_subscriptionNumber.Value; }
            set
            {
                _subscriptionNumber = new InputPropertyInfo()
                    {Name = "SubscriptionNumber", Value = value};
            }
        }

        /// <summary>
        /// Address takes a whole AddressInput object as one value, so its parts are set on that
        /// object, not here.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<AddressInput>))]
        public QueryBuilderParameter<AddressInput> Address
        {
            get { return (QueryBuilderParameter<AddressInput>)_address.Value; }
            set
            {
                _address = new InputPropertyInfo()
                    {Name = "Address", Value = value};
            }
        }

        /// <summary>
        /// AccountOffice is a nullable bool, so it can carry true, false or null. Once assigned,
        /// even to null, it is reported.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> AccountOffice
        {
            get { return (QueryBuilderParameter<bool?>)_accountOffice.Value; }
            set
            {
                _accountOffice = new InputPropertyInfo()
                    {Name = "AccountOffice", Value = value};
            }
        }

        /// <summary>
        /// StatisticsData is a collection of string key-value pair inputs; for example, two entries
        /// give a list of two pairs. Nothing here checks for duplicate keys or an empty list.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<KeyValuePairOfStringAndStringInput>>))]
        public QueryBuilderParameter<ICollection<KeyValuePairOfStringAndStringInput>> StatisticsData
        {
            get { return (QueryBuilderParameter<ICollection<KeyValuePairOfStringAndStringInput>>)_statisticsData.Value; }
            set
            {
                _statisticsData = new InputPropertyInfo()
                    {Name = "StatisticsData", Value = value};
            }
        }

        [Description(@"Identyfikator partnera")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PartnerId
        {
            get { return (QueryBuilderParameter<string>)_partnerId.Value; }
            set
            {
                _partnerId = new InputPropertyInfo()
                    {Name = "PartnerId", Value = value};
            }
        }

        [Description(@"Kod użytkownika (reprezentanta)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> RepresentativeId
        {
            get { return (QueryBuilderParameter<string>)_representativeId.Value; }
            set
            {
                _representativeId = new InputPropertyInfo()
                    {Name = "RepresentativeId", Value = value};
            }
        }

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The result has at most nine entries, one per field, in declaration order from Name
            // to RepresentativeId, regardless of the order in which the properties were assigned.
            if (_name.Name != null)
            {
                yield return _name;
            }
    
            if (_identifier.Name != null)
            {
                yield return _identifier;
            }
    
            if (_identifierType.Name != null)
            {
                yield return _identifierType;
            }
    
            if (_subscriptionNumber.Name != null)
            {
                yield return _subscriptionNumber;
            }
    
            if (_address.Name != null)
            {
                yield return _address;
            }
    
            if (_accountOffice.Name != null)
            {
                yield return _accountOffice;
            }
    
            if (_statisticsData.Name != null)
            {
                yield return _statisticsData;
            }
    
            if (_partnerId.Name != null)
            {
                yield return _partnerId;
            }
    
            if (_representativeId.Name != null)
            {
                yield return _representativeId;
            }
        }
    }
}
