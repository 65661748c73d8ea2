/*
 * Holds two optional flags for filtering recipients, Foreign and Own. Each is recorded as a
 * name/value pair when set and returned by GetPropertyValues only then.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class FiltersFieldsRecipientsInput : IGraphQlInputObject
    {
        /// <summary>
        /// Yields Foreign before Own. Setting both, or neither, is allowed, since the flags are not
        /// checked against each other.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_foreign.Name != null)
                yield return _foreign;
            if (_own.Name != null)
                yield return _own;
        }

        private InputPropertyInfo _foreign;
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Foreign
        {
            get => ((QueryBuilderParameter<bool?>)_foreign.Value);
            // A parameter holding a null bool? is still yielded under "Foreign", unlike leaving
            // the property unset.
            set => _foreign = new InputPropertyInfo { Name = "Foreign", Value = value };
        }
        
        private InputPropertyInfo _own;
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Own
        {
            get => ((QueryBuilderParameter<bool?>)_own.Value);
            // Each assignment replaces the previous Own entry.
            set => _own = new InputPropertyInfo { Name = "Own", Value = value };
        }
    }
}
