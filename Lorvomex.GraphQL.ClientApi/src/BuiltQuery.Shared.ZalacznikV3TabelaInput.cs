/*
 * Describes a table as optional input fields: descriptive key/value pairs, a description, header
 * columns, rows and summary strings. The collection-typed properties nest other input objects,
 * such as ZalacznikV3MetaDaneInput, inside this one, each behind its own QueryBuilderParameter
 * converter. Each setter stores the wire name together with the value, and GetPropertyValues
 * yields only the fields that were assigned, in declaration order.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi {
    /// <summary>
    /// Tabele
    /// </summary>
    [Description("Tabele")]
    public class ZalacznikV3TabelaInput : IGraphQlInputObject
    {
        /// <summary>
        /// There is one backing entry per property, and each stays out of GetPropertyValues until
        /// its setter has run once.
        /// </summary>
        InputPropertyInfo _metaDane;
        InputPropertyInfo _opis;
        InputPropertyInfo _naglowek;
        InputPropertyInfo _wiersz;
        InputPropertyInfo _suma;

        /// <summary>
        /// Dane opisowe dotyczące tabeli
        /// </summary>
        [Description("Dane opisowe dotyczące tabeli")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<ZalacznikV3MetaDaneInput>>))]
        public QueryBuilderParameter<ICollection<ZalacznikV3MetaDaneInput>> MetaDane {
            // The getter casts Value back to the declared parameter type; this holds because each
            // property writes and reads only its own field.
            get => (QueryBuilderParameter<ICollection<ZalacznikV3MetaDaneInput>>)_metaDane.Value;
            set => _metaDane = new InputPropertyInfo { Name = "MetaDane", Value = value };
        }

        /// <summary>
        /// Opis
        /// </summary>
        [Description("Opis")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Opis {
            get => (QueryBuilderParameter<string>)_opis.Value;
            set => _opis = new InputPropertyInfo { Name = "Opis", Value = value };
        }

        /// <summary>
        /// Nagłówek tabeli
        /// </summary>
        [Description("Nagłówek tabeli")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<ZalacznikV3TabelaNaglowekKolumnaInput>>))]
        public QueryBuilderParameter<ICollection<ZalacznikV3TabelaNaglowekKolumnaInput>> Naglowek {
            get => (QueryBuilderParameter<ICollection<ZalacznikV3TabelaNaglowekKolumnaInput>>)_naglowek.Value;
            // The name literal is set separately from the property, so this string alone decides
            // the key GetPropertyValues reports for the header columns, singular though the value
            // is a collection.
            set => _naglowek = new InputPropertyInfo { Name = "Naglowek", Value = value };
        }

        /// <summary>
        /// Wiersze tabeli
        /// </summary>
        [Description("Wiersze tabeli")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<ZalacznikV3TabelaWierszInput>>))]
        public QueryBuilderParameter<ICollection<ZalacznikV3TabelaWierszInput>> Wiersz {
            get => (QueryBuilderParameter<ICollection<ZalacznikV3TabelaWierszInput>>)_wiersz.Value;
            set => _wiersz = new InputPropertyInfo { Name = "Wiersz", Value = value };
        }

        /// <summary>
        /// Podsumowania tabeli
        /// </summary>
        [Description("Podsumowania tabeli")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<string>>))]
        public QueryBuilderParameter<ICollection<string>> Suma {
            get => (QueryBuilderParameter<ICollection<string>>)_suma.Value;
            // Suma holds plain strings, unlike MetaDane, Naglowek and Wiersz, whose collections
            // hold nested input objects.
            set => _suma = new InputPropertyInfo { Name = "Suma", Value = value };
        }

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // For example, setting only Opis and Wiersz yields two entries, Opis then Wiersz;
            // setting MetaDane to null as well yields three, with MetaDane first and its Value
            // null.
            if (_metaDane.Name != null)
                yield return _metaDane;
            if (_opis.Name != null)
                yield return _opis;
            if (_naglowek.Name != null)
                yield return _naglowek;
            if (_wiersz.Name != null)
                yield return _wiersz;
            if (_suma.Name != null)
                yield return _suma;
        }
    }
}
