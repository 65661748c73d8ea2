/*
 * Filter for credential listings, with ten optional criteria: a list of identifiers, five
 * credential flags, name fields and a nested self-invoicing filter. Setting a property records a
 * name/value pair in its backing field. GetPropertyValues then returns only the recorded pairs, in
 * the fixed order its checks are written, so unset criteria are left out. Json.NET writes each
 * property through the QueryBuilderParameterConverter matching its type: string collection,
 * nullable bool, string or SelfInvocingInput.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Filtr uprawnień
    /// </summary>
    [System.ComponentModel.Description("Filtr uprawnień")]
    public class CredentialFiltersFieldsInput : IGraphQlInputObject
    {
        /// <summary>
        /// Yields the identifiers first, then the five credential flags, then Name, FirstName and
        /// LastName, and SelfInvocing last. This order comes from the checks below, not from the
        /// order the properties are declared or assigned.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A field whose setter never ran has no Name, so its criterion is skipped rather than
            // sent as an empty value.
            if (_identifiers.Name != null)
                yield return _identifiers;
            if (_credentialsInvoiceRead.Name != null)
                yield return _credentialsInvoiceRead;
            if (_credentialsInvoiceWrite.Name != null)
                yield return _credentialsInvoiceWrite;
            if (_credentialsRead.Name != null)
                yield return _credentialsRead;
            if (_credentialsManage.Name != null)
                yield return _credentialsManage;
            if (_credentialsSelfInvoicing.Name != null)
                yield return _credentialsSelfInvoicing;
            // Name is yielded after the credential flags here, while
            // RequestedCredentialFiltersFieldsInput yields its Name second; each class keeps its
            // own fixed order.
            if (_name.Name != null)
                yield return _name;
            if (_firstName.Name != null)
                yield return _firstName;
            if (_lastName.Name != null)
                yield return _lastName;
            // The nested filter is yielded as one entry whose Value holds the SelfInvocingInput
            // parameter; its own fields are not flattened here.
            if (_selfInvocing.Name != null)
                yield return _selfInvocing;
        }

        /// <summary>
        /// Backing entry for the identifier list; an assigned empty collection is still yielded,
        /// because only Name is checked.
        /// </summary>
        private InputPropertyInfo _identifiers;
        /// <summary>
        /// Lista numerów identyfikacji ewidencyjnej/podatkowej
        /// </summary>
        [System.ComponentModel.Description("Lista numerów identyfikacji ewidencyjnej/podatkowej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> Identifiers
        {
            // The getter casts the stored Value back to the collection parameter type the setter
            // accepted.
            get => ((QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)_identifiers.Value);
            set => _identifiers = new InputPropertyInfo { Name = "Identifiers", Value = value };
        }
        
        /// <summary>
        /// Backing entry for the invoice-read flag.
        /// </summary>
        private InputPropertyInfo _credentialsInvoiceRead;
        /// <summary>
        /// Uprawnienie do odbierania faktur
        /// </summary>
        [System.ComponentModel.Description("Uprawnienie do odbierania faktur")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> CredentialsInvoiceRead
        {
            get => ((QueryBuilderParameter<bool?>)_credentialsInvoiceRead.Value);
            // A parameter holding null bool? still records the name "CredentialsInvoiceRead", so
            // the entry is yielded with that null value.
            set => _credentialsInvoiceRead = new InputPropertyInfo { Name = "CredentialsInvoiceRead", Value = value };
        }
        
        private InputPropertyInfo _credentialsInvoiceWrite;
        /// <summary>
        /// Uprawnienie do wysyłki faktur
        /// </summary>
        [System.ComponentModel.Description("Uprawnienie do wysyłki faktur")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> CredentialsInvoiceWrite
        {
            get => ((QueryBuilderParameter<bool?>)_credentialsInvoiceWrite.Value);
            // Same pattern as the other flags: the literal here fixes the name reported by
            // GetPropertyValues.
            set => _credentialsInvoiceWrite = new InputPropertyInfo { Name = "CredentialsInvoiceWrite", Value = value };
        }
        
        private InputPropertyInfo _credentialsRead;
        /// <summary>
        /// Uprawnienie do odczytu uprawnień
        /// </summary>
        [System.ComponentModel.Description("Uprawnienie do odczytu uprawnień")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> CredentialsRead
        {
            get => ((QueryBuilderParameter<bool?>)_credentialsRead.Value);
            // Replaces any earlier entry for CredentialsRead, so only the last assigned value is
            // kept.
            set => _credentialsRead = new InputPropertyInfo { Name = "CredentialsRead", Value = value };
        }
        
        /// <summary>
        /// Backing entry for the credential-manage flag; it stays unnamed until its setter runs.
        /// </summary>
        private InputPropertyInfo _credentialsManage;
        /// <summary>
        /// Uprawnienie do nadawania uprawnień
        /// </summary>
        [System.ComponentModel.Description("Uprawnienie do nadawania uprawnień")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> CredentialsManage
        {
            get => ((QueryBuilderParameter<bool?>)_credentialsManage.Value);
            set => _credentialsManage = new InputPropertyInfo { Name = "CredentialsManage", Value = value };
        }
        
        /// <summary>
        /// Backing entry for the self-invoicing credential flag, separate from the nested
        /// SelfInvocing filter below.
        /// </summary>
        private InputPropertyInfo _credentialsSelfInvoicing;
        /// <summary>
        /// Uprawnienie do samofakturowania
        /// </summary>
        [System.ComponentModel.Description("Uprawnienie do samofakturowania")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> CredentialsSelfInvoicing
        {
            get => ((QueryBuilderParameter<bool?>)_credentialsSelfInvoicing.Value);
            set => _credentialsSelfInvoicing = new InputPropertyInfo { Name = "CredentialsSelfInvoicing", Value = value };
        }
        
        /// <summary>
        /// Backing entry for Name; it stays distinct from FirstName and LastName, and each of the
        /// three is yielded on its own when set.
        /// </summary>
        private InputPropertyInfo _name;
        /// <summary>
        /// Nazwa
        /// </summary>
        [System.ComponentModel.Description("Nazwa")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Name
        {
            get => ((QueryBuilderParameter<string>)_name.Value);
            // Here "Name" is the wire name of this filter property, set through the Name member of
            // InputPropertyInfo.
            set => _name = new InputPropertyInfo { Name = "Name", Value = value };
        }
        
        private InputPropertyInfo _firstName;
        /// <summary>
        /// Imię
        /// </summary>
        [System.ComponentModel.Description("Imię")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> FirstName
        {
            get => ((QueryBuilderParameter<string>)_firstName.Value);
            // The literal "FirstName" is what GetPropertyValues reports for this value.
            set => _firstName = new InputPropertyInfo { Name = "FirstName", Value = value };
        }
        
        private InputPropertyInfo _lastName;
        /// <summary>
        /// Nazwisko
        /// </summary>
        [System.ComponentModel.Description("Nazwisko")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> LastName
        {
            get => ((QueryBuilderParameter<string>)_lastName.Value);
            // Setting LastName does not affect FirstName or Name; each keeps its own backing
            // entry.
            set => _lastName = new InputPropertyInfo { Name = "LastName", Value = value };
        }
        
        /// <summary>
        /// Backing entry for the nested self-invoicing filter, named "SelfInvocing" once set.
        /// </summary>
        private InputPropertyInfo _selfInvocing;
        /// <summary>
        /// Filtr samofakturowania
        /// </summary>
        [System.ComponentModel.Description("Filtr samofakturowania")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SelfInvocingInput>))]
        public QueryBuilderParameter<SelfInvocingInput> SelfInvocing
        {
            get => ((QueryBuilderParameter<SelfInvocingInput>)_selfInvocing.Value);
            // Stores the nested input object as the Value; its own GetPropertyValues is a separate
            // step that this class does not call.
            set => _selfInvocing = new InputPropertyInfo { Name = "SelfInvocing", Value = value };
        }
    }
}
