/*
 * Carries the one argument for adding a tag to the current company: its name, stored as a
 * name/value pair and returned by GetPropertyValues only after Name has been assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Parametry wejściowe dla dodawanego taga
    /// </summary>
    [System.ComponentModel.Description("Parametry wejściowe dla dodawanego taga")]
    public class AddTagForCurrentCompanyInput : IGraphQlInputObject
    {
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Yields nothing when Name was never set, so the caller gets an empty sequence rather
            // than a null entry.
            if (_name.Name != null)
                yield return _name;
        }

        private InputPropertyInfo _name;
        /// <summary>
        /// Nazwa dodawanego taga
        /// </summary>
        [System.ComponentModel.Description("Nazwa dodawanego taga")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Name
        {
            get => ((QueryBuilderParameter<string>)_name.Value);
            // The wire name "Name" comes from this literal, not from the property, so renaming the
            // property leaves the sent name unchanged.
            set => _name = new InputPropertyInfo { Name = "Name", Value = value };
        }
    }
}
