/*
 * Carries the footer element of a GraphQL input object: a list of information strings and a list
 * of register entries. Each property setter stores its name with the value in a private
 * InputPropertyInfo. The explicit GetPropertyValues yields those of the two fields whose Name was
 * set, that is, whose setter has run, with Informacje first.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Element Stopka
    /// </summary>
    [System.ComponentModel.DescriptionAttribute(@"Element Stopka")]
    public class StopkaV2Input : IGraphQlInputObject
    {
        private InputPropertyInfo _informacje;
        private InputPropertyInfo _rejestry;

        /// <summary>
        /// Informacje
        /// </summary>
        /// <returns>[String!]</returns>
        [System.ComponentModel.DescriptionAttribute(@"Informacje")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<string>>))]
        public QueryBuilderParameter<ICollection<string>> Informacje
        {
            get
            {
                return (QueryBuilderParameter<ICollection<string>>)this._informacje.Value;
            }

            set
            {
                // Assigning replaces the whole entry, and even a null value marks Informacje as
                // set.
                this._informacje = new InputPropertyInfo { Name = "Informacje", Value = value };
            }
        }

        /// <summary>
        /// Lista rejestrów
        /// </summary>
        /// <returns>[StopkaRejestrV2!]</returns>
        [System.ComponentModel.DescriptionAttribute(@"Lista rejestrów")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<StopkaRejestrV2Input>>))]
        public QueryBuilderParameter<ICollection<StopkaRejestrV2Input>> Rejestry
        {
            get
            {
                return (QueryBuilderParameter<ICollection<StopkaRejestrV2Input>>)this._rejestry.Value;
            }

            set
            {
                // Assigning Rejestry leaves Informacje untouched; each entry is tracked and
                // reported on its own.
                this._rejestry = new InputPropertyInfo { Name = "Rejestry", Value = value };
            }
        }

        /// <summary>
        /// Yields at most two entries, in the fixed order Informacje then Rejestry, whatever order
        /// they were assigned in. Fields are read when the sequence is enumerated, not when this is
        /// called.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._informacje.Name != null)
            {
                yield return this._informacje;
            }

            if (this._rejestry.Name != null)
            {
                yield return this._rejestry;
            }
        }
    }
}
