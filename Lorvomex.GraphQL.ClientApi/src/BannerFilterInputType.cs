/*
 * Describes a filter over banner records for a GraphQL query builder. Each property pairs a field
 * name with a filter operation object, such as a string, date-time, boolean or UUID comparison.
 * The And and Or properties hold further instances of the same type, so conditions can nest to any
 * depth. Every setter replaces its whole InputPropertyInfo. GetPropertyValues walks the fifteen
 * fields in declaration order and hands out only the ones that were assigned.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description(@"Baner informacyjny wyświetlany użytkownikom systemu")]
    public class BannerFilterInputType : IGraphQlInputObject
    {
        /// <summary>
        /// An unassigned field keeps a null Name, and GetPropertyValues takes that null to mean the
        /// filter leaves the field out.
        /// </summary>
        private InputPropertyInfo _and;
    
        private InputPropertyInfo _or;
    
        private InputPropertyInfo _name;
    
        private InputPropertyInfo _title;
    
        private InputPropertyInfo _description;
    
        private InputPropertyInfo _bannerType;
    
        private InputPropertyInfo _startDateTime;
    
        private InputPropertyInfo _endDateTime;
    
        private InputPropertyInfo _destinationSystem;
    
        private InputPropertyInfo _isDraft;
    
        private InputPropertyInfo _id;
    
        private InputPropertyInfo _createdAt;
    
        private InputPropertyInfo _createdBy;
    
        private InputPropertyInfo _modifiedAt;
    
        private InputPropertyInfo _modifiedBy;
    
        /// <summary>
        /// Each element of the collection is itself a full BannerFilterInputType. For example, And
        /// = [A, B] combines two sub-filters, and each of them may again hold its own And or Or
        /// lists.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<BannerFilterInputType>>))]
        public QueryBuilderParameter<ICollection<BannerFilterInputType>> And
        {
            get { return (QueryBuilderParameter<ICollection<BannerFilterInputType>>)_and.Value; }
            set
            {
                // The key is stored in lowercase as "and", unlike the PascalCase keys of the other
                // fields. This string is the exact name GetPropertyValues reports, so renaming it
                // changes the key.
                _and = new InputPropertyInfo()
                    {Name = "and", Value = value};
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<BannerFilterInputType>>))]
        public QueryBuilderParameter<ICollection<BannerFilterInputType>> Or
        {
            get { return (QueryBuilderParameter<ICollection<BannerFilterInputType>>)_or.Value; }
            set
            {
                // Lowercase "or", like "and". Every other field uses its property name unchanged.
                _or = new InputPropertyInfo()
                    {Name = "or", Value = value};
            }
        }

        /// <summary>
        /// Newtonsoft.Json hands this property to
        /// QueryBuilderParameterConverter&lt;StringOperationFilterInput&gt; when serializing, as it
        /// does for every property here, each with its own type argument.
        /// </summary>
        [Description(@"Nazwa baneru")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Name
        {
            // The getter returns the stored Value cast back to the property type, with no default
            // put in its place.
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_name.Value; }
            set
            {
                _name = new InputPropertyInfo()
                    {Name = "Name", Value = value};
            }
        }

        [Description(@"Tytuł baneru")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Title
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_title.Value; }
            set
            {
                _title = new InputPropertyInfo()
                    {Name = "Title", Value = value};
            }
        }

        [Description(@"Opis/treść baneru")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Description
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_description.Value; }
            set
            {
                _description = new InputPropertyInfo()
                    {Name = "Description", Value = value};
            }
        }

        [Description(@"Typ baneru (Info, Warning, Alert)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<BannerTypeOperationFilterInput>))]
        public QueryBuilderParameter<BannerTypeOperationFilterInput> BannerType
        {
            get { return (QueryBuilderParameter<BannerTypeOperationFilterInput>)_bannerType.Value; }
            set
            {
                _bannerType = new InputPropertyInfo()
                    {Name = "BannerType", Value = value};
            }
        }

        /// <summary>
        /// Each date field takes its own DateTimeOperationFilterInput. A window over display time
        /// is therefore expressed as two separate conditions, one on StartDateTime and one on
        /// EndDateTime.
        /// </summary>
        [Description(@"Data i czas rozpoczęcia wyświetlania baneru")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> StartDateTime
        {
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_startDateTime.Value; }
            set
            {
                _startDateTime = new InputPropertyInfo()
                    {Name = "StartDateTime", Value = value};
            }
        }

        [Description(@"Data i czas zakończenia wyświetlania baneru (opcjonalne)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> EndDateTime
        {
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_endDateTime.Value; }
            set
            {
                _endDateTime = new InputPropertyInfo()
                    {Name = "EndDateTime", Value = value};
            }
        }

        [Description(@"System docelowy, w którym baner ma być wyświetlany")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DestinationSystemOperationFilterInput>))]
        public QueryBuilderParameter<DestinationSystemOperationFilterInput> DestinationSystem
        {
            get { return (QueryBuilderParameter<DestinationSystemOperationFilterInput>)_destinationSystem.Value; }
            set
            {
                _destinationSystem = new InputPropertyInfo()
                    {Name = "DestinationSystem", Value = value};
            }
        }

        /// <summary>
        /// IsDraft is filtered through a BooleanOperationFilterInput object rather than a plain
        /// bool, so the comparison travels together with the value.
        /// </summary>
        [Description(@"Flaga określająca czy baner jest w trybie roboczym")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
        public QueryBuilderParameter<BooleanOperationFilterInput> IsDraft
        {
            get { return (QueryBuilderParameter<BooleanOperationFilterInput>)_isDraft.Value; }
            set
            {
                _isDraft = new InputPropertyInfo()
                    {Name = "IsDraft", Value = value};
            }
        }

        [Description(@"Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value; }
            set
            {
                _id = new InputPropertyInfo()
                    {Name = "Id", Value = value};
            }
        }

        [Description(@"Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt
        {
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value; }
            set
            {
                _createdAt = new InputPropertyInfo()
                    {Name = "CreatedAt", Value = value};
            }
        }

        [Description(@"E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> CreatedBy
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value; }
            set
            {
                _createdBy = new InputPropertyInfo()
                    {Name = "CreatedBy", Value = value};
            }
        }

        [Description(@"Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt
        {
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value; }
            set
            {
                _modifiedAt = new InputPropertyInfo()
                    {Name = "ModifiedAt", Value = value};
            }
        }

        [Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value; }
            set
            {
                _modifiedBy = new InputPropertyInfo()
                    {Name = "ModifiedBy", Value = value};
            }
        }

        /// <summary>
        /// Declared as an explicit interface member, this can only be called through an
        /// IGraphQlInputObject reference.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The method runs lazily: each field is checked only when the enumeration reaches it.
            // The output always follows declaration order, whatever order the properties were set
            // in. For example, setting Title and then And yields "and" before "Title".
            if (_and.Name != null)
            {
                yield return _and;
            }
    
            if (_or.Name != null)
            {
                yield return _or;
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
    
            if (_id.Name != null)
            {
                yield return _id;
            }
    
            if (_createdAt.Name != null)
            {
                yield return _createdAt;
            }
    
            if (_createdBy.Name != null)
            {
                yield return _createdBy;
            }
    
            if (_modifiedAt.Name != null)
            {
                yield return _modifiedAt;
            }
    
            // A field assigned more than once appears only once, holding the last value set,
            // because each setter overwrites the whole field.
            if (_modifiedBy.Name != null)
            {
                yield return _modifiedBy;
            }
        }
    }
}
