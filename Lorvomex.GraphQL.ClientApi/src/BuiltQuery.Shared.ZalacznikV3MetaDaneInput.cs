/*
 * Represents one key/value pair of descriptive data as two optional string input fields; the
 * setters record the wire name with the value, and GetPropertyValues yields only the ones that
 * were assigned.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi {
    /// <summary>
    /// Dane opisowe
    /// </summary>
    [Description("Dane opisowe")]
    public class ZalacznikV3MetaDaneInput : IGraphQlInputObject
    {
        InputPropertyInfo _klucz;
        InputPropertyInfo _wartosc;

        /// <summary>
        /// Klucz
        /// </summary>
        [Description("Klucz")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Klucz {
            get => (QueryBuilderParameter<string>)_klucz.Value;
            // Assigning again replaces the whole entry, so the last value set wins and Klucz never
            // appears twice.
            set => _klucz = new InputPropertyInfo { Name = "Klucz", Value = value };
        }

        /// <summary>
        /// Wartość
        /// </summary>
        [Description("Wartość")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Wartosc {
            get => (QueryBuilderParameter<string>)_wartosc.Value;
            set => _wartosc = new InputPropertyInfo { Name = "Wartosc", Value = value };
        }

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // This explicit interface member is reachable only through an IGraphQlInputObject
            // reference; it yields Klucz before Wartosc when both were set, and omits either one
            // that was not.
            if (_klucz.Name != null)
                yield return _klucz;
            if (_wartosc.Name != null)
                yield return _wartosc;
        }
    }
}
