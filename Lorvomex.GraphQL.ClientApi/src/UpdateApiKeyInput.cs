/*
 * Describes new values for a key record: its Guid? id, a name and an active flag, each optional.
 * Every setter replaces a named InputPropertyInfo entry, and GetPropertyValues yields Id, Name and
 * IsActive in that order for those that were assigned. A property left unset is missing from the
 * reported values entirely, not reported as null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>Nowe dane klucza</summary>
    [Description("Nowe dane klucza")]
    public class UpdateApiKeyInput : IGraphQlInputObject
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
        /// In GetPropertyValues, _name.Name is this entry's key, the literal "Name", not the value
        /// of the Name property.
        /// </summary>
        private InputPropertyInfo _name;

        /// <summary>Nazwa klucza</summary>
        [Description("Nazwa klucza")]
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

        private InputPropertyInfo _isActive;

        /// <summary>Status klucza</summary>
        [Description("Status klucza")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> IsActive
        {
            get
            {
                return (QueryBuilderParameter<bool?>)_isActive.Value;
            }
            set
            {
                // IsActive = false is stored and reported just like true. Only never assigning it
                // leaves it out.
                _isActive = new InputPropertyInfo { Name = "IsActive", Value = value };
            }
        }

        /// <summary>
        /// Example: setting IsActive and then Id yields Id first and IsActive second, because order
        /// follows the checks below.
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

            if (_isActive.Name != null)
            {
                yield return _isActive;
            }
        }
    }
}
