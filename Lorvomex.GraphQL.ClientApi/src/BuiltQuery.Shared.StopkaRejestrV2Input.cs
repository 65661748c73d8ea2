/*
 * Holds four optional string register fields as GraphQL input, each wrapped in a
 * QueryBuilderParameter with its own JSON converter. Every setter replaces the backing
 * InputPropertyInfo with a fixed wire name and the new value. GetPropertyValues later yields only
 * the fields whose Name was filled in, so properties never assigned are left out of the input
 * object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi {
    /// <summary>
    /// Element Rejestr
    /// </summary>
    [Description("Element Rejestr")]
    public class StopkaRejestrV2Input : IGraphQlInputObject
    {
        /// <summary>
        /// GetPropertyValues treats a null Name as never assigned; every setter writes a non-null
        /// name literal, so assigning once is enough to include the field.
        /// </summary>
        InputPropertyInfo _pelnaNazwa;
        InputPropertyInfo _krs;
        InputPropertyInfo _regon;
        InputPropertyInfo _bdo;

        /// <summary>
        /// Pełna nazwa
        /// </summary>
        [Description("Pełna nazwa")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PelnaNazwa {
            get => (QueryBuilderParameter<string>)_pelnaNazwa.Value;
            set => _pelnaNazwa = new InputPropertyInfo { Name = "PelnaNazwa", Value = value };
        }

        /// <summary>
        /// Numer Krajowego Rejestru Sądowego
        /// </summary>
        [Description("Numer Krajowego Rejestru Sądowego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Krs {
            get => (QueryBuilderParameter<string>)_krs.Value;
            // The wire name is the literal "KRS", not the C# property name, so renaming the
            // property leaves the name GetPropertyValues reports unchanged.
            set => _krs = new InputPropertyInfo { Name = "KRS", Value = value };
        }

        /// <summary>
        /// REGON
        /// </summary>
        [Description("REGON")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Regon {
            get => (QueryBuilderParameter<string>)_regon.Value;
            set => _regon = new InputPropertyInfo { Name = "REGON", Value = value };
        }

        /// <summary>
        /// Numer w Bazie Danych o Odpadach
        /// </summary>
        [Description("Numer w Bazie Danych o Odpadach")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Bdo {
            get => (QueryBuilderParameter<string>)_bdo.Value;
            set => _bdo = new InputPropertyInfo { Name = "BDO", Value = value };
        }

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Setting a property to null still stores a name, so it is yielded with a null Value;
            // only unassigned properties are skipped. Fields come out in this fixed order, and
            // because this is an iterator the checks run when it is enumerated, not when it is
            // called.
            if (_pelnaNazwa.Name != null)
                yield return _pelnaNazwa;
            if (_krs.Name != null)
                yield return _krs;
            if (_regon.Name != null)
                yield return _regon;
            if (_bdo.Name != null)
                yield return _bdo;
        }
    }
}
