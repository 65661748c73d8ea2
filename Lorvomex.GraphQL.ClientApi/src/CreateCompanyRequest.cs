/*
 * Carries the input for creating a company: tenant reference, naming and tax identification, role
 * assignments, a demo flag, address, AppStream settings and users. Every property stores its value
 * with a fixed wire name in a private InputPropertyInfo, and GetPropertyValues emits only the
 * assigned ones, in declaration order. A caller therefore sets just the fields it wants to send.
 * Several values are themselves input objects or collections of them, and each property names its
 * own converter through a JsonConverter attribute.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel;
using System;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description(@"Firma zarządzana przez organizację")]
    public class CreateCompanyRequest : IGraphQlInputObject
    {
        /// <summary>
        /// TenantId and Tenant are separate fields with no link between them in this class. Setting
        /// one leaves the other unassigned and absent from GetPropertyValues.
        /// </summary>
        [Description(@"Id organizacji, do której należy firma")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<System.Guid?> TenantId { get => (QueryBuilderParameter<System.Guid?>)_tenantId.Value; set => _tenantId = new InputPropertyInfo { Name = "TenantId", Value = value }; }
        private InputPropertyInfo _tenantId;

        [Description(@"Nazwa firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Name { get => (QueryBuilderParameter<string>)_name.Value; set => _name = new InputPropertyInfo { Name = "Name", Value = value }; }
        private InputPropertyInfo _name;

        /// <summary>
        /// Identifier and IdentifierType are independent properties. Nothing here requires them to
        /// be set together.
        /// </summary>
        [Description(@"Numer identyfikacji ewidencyjnej/podatkowej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Identifier { get => (QueryBuilderParameter<string>)_identifier.Value; set => _identifier = new InputPropertyInfo { Name = "Identifier", Value = value }; }
        private InputPropertyInfo _identifier;

        [Description(@"Typ numeru identyfikacyjnego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.IdentifierType?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.IdentifierType?> IdentifierType { get => (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.IdentifierType?>)_identifierType.Value; set => _identifierType = new InputPropertyInfo { Name = "IdentifierType", Value = value }; }
        private InputPropertyInfo _identifierType;

        /// <summary>
        /// The emitted name is the literal "VatNumberUE", not the C# spelling VatNumberUe. Renaming
        /// the property does not change what is sent unless the literal in the setter is changed
        /// too.
        /// </summary>
        [Description(@"Numer VAT UE")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> VatNumberUe { get => (QueryBuilderParameter<string>)_vatNumberUe.Value; set => _vatNumberUe = new InputPropertyInfo { Name = "VatNumberUE", Value = value }; }
        private InputPropertyInfo _vatNumberUe;

        [Description(@"Organizacja, do której należy firma")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.TenantInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.TenantInput> Tenant { get => (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.TenantInput>)_tenant.Value; set => _tenant = new InputPropertyInfo { Name = "Tenant", Value = value }; }
        private InputPropertyInfo _tenant;

        /// <summary>
        /// The whole collection is one value of one entry. To change it, assign a new collection;
        /// the previous InputPropertyInfo is discarded.
        /// </summary>
        [Description(@"Lista ról przypisanych do firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.RoleAssignmentInput>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.RoleAssignmentInput>> RoleAssignments { get => (QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.RoleAssignmentInput>>)_roleAssignments.Value; set => _roleAssignments = new InputPropertyInfo { Name = "RoleAssignments", Value = value }; }
        private InputPropertyInfo _roleAssignments;

        /// <summary>
        /// Being bool?, this allows four outcomes: true, false, an explicit null once assigned, or
        /// no entry at all when never assigned.
        /// </summary>
        [Description(@"Określa czy firma działa w trybie Demo (połączenie z https://ksef-demo.mf.gov.pl/)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> IsDemo { get => (QueryBuilderParameter<bool?>)_isDemo.Value; set => _isDemo = new InputPropertyInfo { Name = "IsDemo", Value = value }; }
        private InputPropertyInfo _isDemo;

        [Description(@"Dane adresowe firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.AddressInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AddressInput> Address { get => (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AddressInput>)_address.Value; set => _address = new InputPropertyInfo { Name = "Address", Value = value }; }
        private InputPropertyInfo _address;

        /// <summary>
        /// The C# name Nip is emitted as "NIP", so the property name and the wire name differ in
        /// case.
        /// </summary>
        [Description(@"To pole niedługo zostanie usunięte")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Nip { get => (QueryBuilderParameter<string>)_nip.Value; set => _nip = new InputPropertyInfo { Name = "NIP", Value = value }; }
        private InputPropertyInfo _nip;

        [Description(@"AppStream firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.AppStreamInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamInput> AppStream { get => (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamInput>)_appStream.Value; set => _appStream = new InputPropertyInfo { Name = "AppStream", Value = value }; }
        private InputPropertyInfo _appStream;

        /// <summary>
        /// Users is the last field, so its entry always comes after all the others in the output.
        /// </summary>
        [Description(@"Lista użytkowników firmie")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.UserInput>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.UserInput>> Users { get => (QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.UserInput>>)_users.Value; set => _users = new InputPropertyInfo { Name = "Users", Value = value }; }
        private InputPropertyInfo _users;

        /// <summary>
        /// Yields at most twelve entries, from TenantId to Users in field order. For example, if
        /// only IsDemo and then Name are set, it yields Name first and then IsDemo, because order
        /// follows the checks below and not the order of assignment.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Only a setter writes a Name, so a null Name means this field was never assigned and
            // is left out.
            if (_tenantId.Name != null)
            {
                yield return _tenantId;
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

            if (_vatNumberUe.Name != null)
            {
                yield return _vatNumberUe;
            }

            if (_tenant.Name != null)
            {
                yield return _tenant;
            }

            if (_roleAssignments.Name != null)
            {
                yield return _roleAssignments;
            }

            if (_isDemo.Name != null)
            {
                yield return _isDemo;
            }

            if (_address.Name != null)
            {
                yield return _address;
            }

            if (_nip.Name != null)
            {
                yield return _nip;
            }

            if (_appStream.Name != null)
            {
                yield return _appStream;
            }

            if (_users.Name != null)
            {
                yield return _users;
            }

        }
    }
}
