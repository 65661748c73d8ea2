/*
 * Gathers the editable fields of a banner for a GraphQL input object: identity, text, type,
 * display window, target system and a draft flag. Each of the nine properties writes a named
 * InputPropertyInfo in its setter and reads it back with a cast in its getter. GetPropertyValues
 * walks the fields in declaration order and yields only those whose setter ran. An unset field is
 * therefore left out, while a field set to null is reported as null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>Dane do aktualizacji baneru</summary>
    [Description("Dane do aktualizacji baneru")]
    public class UpdateBannerInput : IGraphQlInputObject
    {
        /// <summary>
        /// Id is optional like every other field. An instance without Id still yields its other
        /// assigned entries.
        /// </summary>
        private InputPropertyInfo _id;

        /// <summary>Identyfikator baneru</summary>
        [Description("Identyfikator baneru")]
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
        /// Name, Title and Description are plain strings, with no length or emptiness checks in
        /// this class.
        /// </summary>
        private InputPropertyInfo _name;

        /// <summary>Nazwa baneru</summary>
        [Description("Nazwa baneru")]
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

        private InputPropertyInfo _title;

        /// <summary>Tytuł baneru</summary>
        [Description("Tytuł baneru")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Title
        {
            get
            {
                return (QueryBuilderParameter<string>)_title.Value;
            }
            set
            {
                _title = new InputPropertyInfo { Name = "Title", Value = value };
            }
        }

        /// <summary>
        /// A property named Description sits beside the [Description] attributes without conflict,
        /// because attribute names are looked up as types.
        /// </summary>
        private InputPropertyInfo _description;

        /// <summary>Opis/treść baneru</summary>
        [Description("Opis/treść baneru")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Description
        {
            get
            {
                return (QueryBuilderParameter<string>)_description.Value;
            }
            set
            {
                _description = new InputPropertyInfo { Name = "Description", Value = value };
            }
        }

        private InputPropertyInfo _bannerType;

        /// <summary>Typ baneru (Info, Warning, Alert)</summary>
        [Description("Typ baneru (Info, Warning, Alert)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<BannerType?>))]
        public QueryBuilderParameter<BannerType?> BannerType
        {
            get
            {
                // The property and its type share the name BannerType. In type positions such as
                // this generic argument, C# resolves the name to the type, so the cast is
                // unaffected by the property.
                return (QueryBuilderParameter<BannerType?>)_bannerType.Value;
            }
            set
            {
                _bannerType = new InputPropertyInfo { Name = "BannerType", Value = value };
            }
        }

        /// <summary>
        /// StartDateTime and EndDateTime are independent. This class does not compare them, so any
        /// pair, or either one alone, is stored and reported as given.
        /// </summary>
        private InputPropertyInfo _startDateTime;

        /// <summary>Data i czas rozpoczęcia wyświetlania baneru</summary>
        [Description("Data i czas rozpoczęcia wyświetlania baneru")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> StartDateTime
        {
            get
            {
                return (QueryBuilderParameter<DateTime?>)_startDateTime.Value;
            }
            set
            {
                _startDateTime = new InputPropertyInfo { Name = "StartDateTime", Value = value };
            }
        }

        /// <summary>
        /// Leaving EndDateTime unset omits it from GetPropertyValues, while setting it to null
        /// reports an explicit null. The two lead to different output.
        /// </summary>
        private InputPropertyInfo _endDateTime;

        /// <summary>Data i czas zakończenia wyświetlania baneru (opcjonalne)</summary>
        [Description("Data i czas zakończenia wyświetlania baneru (opcjonalne)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> EndDateTime
        {
            get
            {
                return (QueryBuilderParameter<DateTime?>)_endDateTime.Value;
            }
            set
            {
                _endDateTime = new InputPropertyInfo { Name = "EndDateTime", Value = value };
            }
        }

        private InputPropertyInfo _destinationSystem;

        /// <summary>System docelowy, w którym baner ma być wyświetlany</summary>
        [Description("System docelowy, w którym baner ma być wyświetlany")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DestinationSystem?>))]
        public QueryBuilderParameter<DestinationSystem?> DestinationSystem
        {
            get
            {
                // As with BannerType, the name DestinationSystem here means the type, not the
                // property of the same name.
                return (QueryBuilderParameter<DestinationSystem?>)_destinationSystem.Value;
            }
            set
            {
                _destinationSystem = new InputPropertyInfo { Name = "DestinationSystem", Value = value };
            }
        }

        private InputPropertyInfo _isDraft;

        /// <summary>Flaga określająca czy baner jest w trybie roboczym</summary>
        [Description("Flaga określająca czy baner jest w trybie roboczym")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> IsDraft
        {
            get
            {
                return (QueryBuilderParameter<bool?>)_isDraft.Value;
            }
            set
            {
                // false is a real value here and is yielded. Only an IsDraft that was never
                // assigned is skipped.
                _isDraft = new InputPropertyInfo { Name = "IsDraft", Value = value };
            }
        }

        /// <summary>
        /// Nine independent checks in field order. Example: setting IsDraft and then Id yields Id
        /// first and IsDraft last, with nothing in between.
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

            if (_title.Name != null)
            {
                yield return _title;
            }

            if (_description.Name != null)
            {
                yield return _description;
            }

            if (_bannerType.Name != null)
            {
                yield return _bannerType;
            }

            if (_startDateTime.Name != null)
            {
                yield return _startDateTime;
            }

            if (_endDateTime.Name != null)
            {
                yield return _endDateTime;
            }

            if (_destinationSystem.Name != null)
            {
                yield return _destinationSystem;
            }

            if (_isDraft.Name != null)
            {
                yield return _isDraft;
            }
        }
    }
}
