/*
 * Collects up to nine optional fields for a GraphQL input object: two nullable type selections,
 * four nullable consent flags and three string identifiers. Each public property wraps its value
 * in a QueryBuilderParameter and keeps it, under a fixed name, in a private InputPropertyInfo
 * field. Only the setter gives that field a Name. GetPropertyValues later walks the nine fields in
 * declaration order and yields just the named ones, so the caller sees exactly the properties that
 * were assigned, in field order rather than in the order they were set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>Zapytanie o aktywację triala</summary>
    [Description("Zapytanie o aktywację triala")]
    public class Input : IGraphQlInputObject
    {
        /// <summary>
        /// Backing entry for CloudModule. Only the setter below fills it, and GetPropertyValues
        /// checks its Name to decide whether to report it.
        /// </summary>
        private InputPropertyInfo _cloudModule;

        /// <summary>Moduł dla którego jest aktywowany trial</summary>
        [Description("Moduł dla którego jest aktywowany trial")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<CloudModuleType?>))]
        public QueryBuilderParameter<CloudModuleType?> CloudModule
        {
            get
            {
                // Returns the parameter the setter stored, cast back from the untyped Value. The
                // setter only ever puts a QueryBuilderParameter<CloudModuleType?> here, so the
                // cast matches.
                return (QueryBuilderParameter<CloudModuleType?>)_cloudModule.Value;
            }
            set
            {
                // Builds a fresh entry on every assignment, so setting CloudModule twice leaves a
                // single entry holding the last value. Assigning null still gives the entry a
                // Name, so null is reported instead of omitted.
                _cloudModule = new InputPropertyInfo { Name = "CloudModule", Value = value };
            }
        }

        private InputPropertyInfo _cloudModuleApplication;

        /// <summary>Aplikacja modułu dla której jest aktywowany trial</summary>
        [Description("Aplikacja modułu dla której jest aktywowany trial")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<CloudModuleApplicationType?>))]
        public QueryBuilderParameter<CloudModuleApplicationType?> CloudModuleApplication
        {
            get
            {
                return (QueryBuilderParameter<CloudModuleApplicationType?>)_cloudModuleApplication.Value;
            }
            set
            {
                // The string literal, not the C# property name, is the key this entry carries.
                // Renaming one without the other makes them differ.
                _cloudModuleApplication = new InputPropertyInfo { Name = "CloudModuleApplication", Value = value };
            }
        }

        /// <summary>
        /// The four consent flags are bool?, so each parameter can hold true, false or null. Once
        /// the setter has run, false is reported just like true.
        /// </summary>
        private InputPropertyInfo _marketingEndDeviceConsent;

        /// <summary>"Wyrażenie zgody na kontakt telefoniczny"</summary>
        [Description("\"Wyrażenie zgody na kontakt telefoniczny\"")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> MarketingEndDeviceConsent
        {
            get
            {
                return (QueryBuilderParameter<bool?>)_marketingEndDeviceConsent.Value;
            }
            set
            {
                _marketingEndDeviceConsent = new InputPropertyInfo { Name = "MarketingEndDeviceConsent", Value = value };
            }
        }

        private InputPropertyInfo _marketingEmailConsent;

        /// <summary>"Wyrażenie zgody na kontakt mailowy"</summary>
        [Description("\"Wyrażenie zgody na kontakt mailowy\"")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> MarketingEmailConsent
        {
            get
            {
                return (QueryBuilderParameter<bool?>)_marketingEmailConsent.Value;
            }
            set
            {
                _marketingEmailConsent = new InputPropertyInfo { Name = "MarketingEmailConsent", Value = value };
            }
        }

        private InputPropertyInfo _personalDataForPartnersConsent;

        /// <summary>Wyrażenie zgody na udostępnienie danych kontaktowych partnerom</summary>
        [Description("Wyrażenie zgody na udostępnienie danych kontaktowych partnerom")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> PersonalDataForPartnersConsent
        {
            get
            {
                return (QueryBuilderParameter<bool?>)_personalDataForPartnersConsent.Value;
            }
            set
            {
                _personalDataForPartnersConsent = new InputPropertyInfo { Name = "PersonalDataForPartnersConsent", Value = value };
            }
        }

        private InputPropertyInfo _newsletterConsent;

        /// <summary>Wyrażenie zgody na otrzymywanie przydatnych informacji i treści edukacyjnych</summary>
        [Description("Wyrażenie zgody na otrzymywanie przydatnych informacji i treści edukacyjnych")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> NewsletterConsent
        {
            get
            {
                return (QueryBuilderParameter<bool?>)_newsletterConsent.Value;
            }
            set
            {
                _newsletterConsent = new InputPropertyInfo { Name = "NewsletterConsent", Value = value };
            }
        }

        /// <summary>
        /// The three identifiers are plain strings. This class checks neither their format nor
        /// whether they are empty, so an empty string is stored and reported like any other value.
        /// </summary>
        private InputPropertyInfo _partnerId;

        /// <summary>Identyfikator partnera</summary>
        [Description("Identyfikator partnera")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PartnerId
        {
            get
            {
                return (QueryBuilderParameter<string>)_partnerId.Value;
            }
            set
            {
                _partnerId = new InputPropertyInfo { Name = "PartnerId", Value = value };
            }
        }

        private InputPropertyInfo _representativeId;

        /// <summary>Kod użytkownika</summary>
        [Description("Kod użytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> RepresentativeId
        {
            get
            {
                return (QueryBuilderParameter<string>)_representativeId.Value;
            }
            set
            {
                _representativeId = new InputPropertyInfo { Name = "RepresentativeId", Value = value };
            }
        }

        private InputPropertyInfo _accountExecutiveId;

        /// <summary>Identyfikator handlowca</summary>
        [Description("Identyfikator handlowca")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> AccountExecutiveId
        {
            get
            {
                return (QueryBuilderParameter<string>)_accountExecutiveId.Value;
            }
            set
            {
                _accountExecutiveId = new InputPropertyInfo { Name = "AccountExecutiveId", Value = value };
            }
        }

        /// <summary>
        /// Explicit interface implementation, so it can be reached only through an
        /// IGraphQlInputObject reference. As an iterator, it reads the fields when the sequence is
        /// enumerated, not when the method is called, so a property set in between is still seen.
        /// Example: setting PartnerId and then MarketingEmailConsent yields MarketingEmailConsent
        /// first and PartnerId second, because the checks follow field order.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A Name exists only after the setter has run. This check is what keeps properties
            // that were never assigned out of the output.
            if (_cloudModule.Name != null)
            {
                yield return _cloudModule;
            }

            if (_cloudModuleApplication.Name != null)
            {
                yield return _cloudModuleApplication;
            }

            if (_marketingEndDeviceConsent.Name != null)
            {
                yield return _marketingEndDeviceConsent;
            }

            if (_marketingEmailConsent.Name != null)
            {
                yield return _marketingEmailConsent;
            }

            if (_personalDataForPartnersConsent.Name != null)
            {
                yield return _personalDataForPartnersConsent;
            }

            if (_newsletterConsent.Name != null)
            {
                yield return _newsletterConsent;
            }

            if (_partnerId.Name != null)
            {
                yield return _partnerId;
            }

            if (_representativeId.Name != null)
            {
                yield return _representativeId;
            }

            // Last of the nine checks. If no property was assigned, the sequence ends empty.
            if (_accountExecutiveId.Name != null)
            {
                yield return _accountExecutiveId;
            }
        }
    }
}
