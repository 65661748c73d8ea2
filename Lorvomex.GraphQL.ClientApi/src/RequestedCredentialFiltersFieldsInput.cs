/*
 * Filter for requested credentials: a list of identifiers, a name and five credential flags. Each
 * setter stores its value under a fixed wire name, and GetPropertyValues returns only the assigned
 * ones, in the order of its checks. Unlike CredentialFiltersFieldsInput, it has no first-name,
 * last-name or nested self-invoicing criteria.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Filtr uprawnień
    /// </summary>
    [System.ComponentModel.Description("Filtr uprawnień")]
    public class RequestedCredentialFiltersFieldsInput : IGraphQlInputObject
    {
        /// <summary>
        /// Yields Identifiers, then Name, then the five credential flags. Name comes second here,
        /// where CredentialFiltersFieldsInput yields it after the flags.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_identifiers.Name != null)
                yield return _identifiers;
            // Unset criteria have no Name and are left out, so a filter with only Name set
            // produces a single entry.
            if (_name.Name != null)
                yield return _name;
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
        }

        /// <summary>
        /// Backing entry for the identifier list.
        /// </summary>
        private InputPropertyInfo _identifiers;
        /// <summary>
        /// Lista numerów identyfikacji ewidencyjnej/podatkowej
        /// </summary>
        [System.ComponentModel.Description("Lista numerów identyfikacji ewidencyjnej/podatkowej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> Identifiers
        {
            get => ((QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)_identifiers.Value);
            // An assigned empty collection is still recorded and yielded, because only Name is
            // checked.
            set => _identifiers = new InputPropertyInfo { Name = "Identifiers", Value = value };
        }
        
        private InputPropertyInfo _name;
        /// <summary>
        /// Nazwa
        /// </summary>
        [System.ComponentModel.Description("Nazwa")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Name
        {
            get => ((QueryBuilderParameter<string>)_name.Value);
            // The literal "Name" decides the reported name for this value.
            set => _name = new InputPropertyInfo { Name = "Name", Value = value };
        }
        
        private InputPropertyInfo _credentialsInvoiceRead;
        /// <summary>
        /// Uprawnienie do odbierania faktur
        /// </summary>
        [System.ComponentModel.Description("Uprawnienie do odbierania faktur")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> CredentialsInvoiceRead
        {
            get => ((QueryBuilderParameter<bool?>)_credentialsInvoiceRead.Value);
            // Stores the flag parameter under "CredentialsInvoiceRead"; a null bool? inside it is
            // still yielded.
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
            // Reassigning replaces the earlier entry, so the flag is yielded once with its latest
            // value.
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
            // Each of the five flags has its own backing entry, so setting one does not set the
            // others.
            set => _credentialsRead = new InputPropertyInfo { Name = "CredentialsRead", Value = value };
        }
        
        private InputPropertyInfo _credentialsManage;
        /// <summary>
        /// Uprawnienie do nadawania uprawnień
        /// </summary>
        [System.ComponentModel.Description("Uprawnienie do nadawania uprawnień")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> CredentialsManage
        {
            get => ((QueryBuilderParameter<bool?>)_credentialsManage.Value);
            // The literal "CredentialsManage" is what GetPropertyValues reports.
            set => _credentialsManage = new InputPropertyInfo { Name = "CredentialsManage", Value = value };
        }
        
        private InputPropertyInfo _credentialsSelfInvoicing;
        /// <summary>
        /// Uprawnienie do samofakturowania
        /// </summary>
        [System.ComponentModel.Description("Uprawnienie do samofakturowania")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> CredentialsSelfInvoicing
        {
            get => ((QueryBuilderParameter<bool?>)_credentialsSelfInvoicing.Value);
            // Last in the yield order; when all seven criteria are set, it is the seventh entry.
            set => _credentialsSelfInvoicing = new InputPropertyInfo { Name = "CredentialsSelfInvoicing", Value = value };
        }
    }
}
