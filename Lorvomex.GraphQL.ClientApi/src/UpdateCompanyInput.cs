/*
 * Carries new company data for a GraphQL input object: a Guid? id, a name, an identifier and its
 * type, a tenant id, and an address given as AddressInput. Each setter stores a named
 * InputPropertyInfo, and each getter casts the stored value back to its parameter type.
 * GetPropertyValues yields the assigned entries in the order Id, Name, Identifier, IdentifierType,
 * TenantId, Address.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>Nowe dane firmy</summary>
    [Description("Nowe dane firmy")]
    public class UpdateCompanyInput : IGraphQlInputObject
    {
        private InputPropertyInfo _id;

        /// <summary>Unikalny ID rekordu</summary>
        [Description("Unikalny ID rekordu")]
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

        /// <summary>
        /// As elsewhere, _name.Name in GetPropertyValues is the entry key "Name", not the company
        /// name value.
        /// </summary>
        private InputPropertyInfo _name;

        /// <summary>Nazwa firmy</summary>
        [Description("Nazwa firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Name
        {
            get
            {
                return (QueryBuilderParameter<string>)_name.Value;
            }
            set
            {
                _name = new InputPropertyInfo { Name = "Name", Value = value };
            }
        }

        /// <summary>
        /// Identifier and IdentifierType are set independently. Nothing in this class requires both
        /// or checks the identifier against its type.
        /// </summary>
        private InputPropertyInfo _identifier;

        /// <summary>Numer identyfikacji ewidencyjnej/podatkowej</summary>
        [Description("Numer identyfikacji ewidencyjnej/podatkowej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Identifier
        {
            get
            {
                return (QueryBuilderParameter<string>)_identifier.Value;
            }
            set
            {
                _identifier = new InputPropertyInfo { Name = "Identifier", Value = value };
            }
        }

        private InputPropertyInfo _identifierType;

        /// <summary>Typ numeru identyfikacyjnego</summary>
        [Description("Typ numeru identyfikacyjnego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<IdentifierType?>))]
        public QueryBuilderParameter<IdentifierType?> IdentifierType
        {
            get
            {
                // The generic argument IdentifierType? names the type, not the property of the
                // same name, since C# resolves type positions to types.
                return (QueryBuilderParameter<IdentifierType?>)_identifierType.Value;
            }
            set
            {
                _identifierType = new InputPropertyInfo { Name = "IdentifierType", Value = value };
            }
        }

        private InputPropertyInfo _tenantId;

        /// <summary>Id organizacji</summary>
        [Description("Id organizacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> TenantId
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_tenantId.Value;
            }
            set
            {
                _tenantId = new InputPropertyInfo { Name = "TenantId", Value = value };
            }
        }

        /// <summary>
        /// The whole AddressInput travels as one parameter, so the nested object appears as a
        /// single entry under the key "Address".
        /// </summary>
        private InputPropertyInfo _address;

        /// <summary>Dane adresowe</summary>
        [Description("Dane adresowe")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AddressInput>))]
        public QueryBuilderParameter<AddressInput> Address
        {
            get
            {
                return (QueryBuilderParameter<AddressInput>)_address.Value;
            }
            set
            {
                // Assigning a new address replaces the entry outright. No part of an earlier
                // AddressInput is kept or merged.
                _address = new InputPropertyInfo { Name = "Address", Value = value };
            }
        }

        /// <summary>
        /// With only Address set, the sequence holds one entry. Properties that were never assigned
        /// do not appear, not even as nulls.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_id.Name != null)
            {
                yield return _id;
            }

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

            if (_tenantId.Name != null)
            {
                yield return _tenantId;
            }

            if (_address.Name != null)
            {
                yield return _address;
            }
        }
    }
}
