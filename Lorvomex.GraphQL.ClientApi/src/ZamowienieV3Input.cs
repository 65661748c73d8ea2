/*
 * Represents an order for a GraphQL input object: a list of order rows and the order value. Each
 * setter stores its property name with the value in a private InputPropertyInfo. The explicit
 * GetPropertyValues yields Wiersze and then Wartosc, each only when its setter has run.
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
    /// Element Zamówienie
    /// </summary>
    [System.ComponentModel.DescriptionAttribute(@"Element Zamówienie")]
    public class ZamowienieV3Input : IGraphQlInputObject
    {
        private InputPropertyInfo _wiersze;
        private InputPropertyInfo _wartosc;

        /// <summary>
        /// Lista wierszy zamówienia
        /// </summary>
        /// <returns>[ZamowienieWierszV3!]</returns>
        [System.ComponentModel.DescriptionAttribute(@"Lista wierszy zamówienia")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<ZamowienieWierszV3Input>>))]
        public QueryBuilderParameter<ICollection<ZamowienieWierszV3Input>> Wiersze
        {
            get
            {
                return (QueryBuilderParameter<ICollection<ZamowienieWierszV3Input>>)this._wiersze.Value;
            }

            set
            {
                // Assigning null still records Name "Wiersze", so the entry is yielded with a null
                // Value.
                this._wiersze = new InputPropertyInfo { Name = "Wiersze", Value = value };
            }
        }

        /// <summary>
        /// Wartość zamówienia
        /// </summary>
        /// <returns>Decimal</returns>
        [System.ComponentModel.DescriptionAttribute(@"Wartość zamówienia")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Wartosc
        {
            get
            {
                // The order value is kept apart from the rows; nothing here sums Wiersze to derive
                // or check Wartosc.
                return (QueryBuilderParameter<decimal?>)this._wartosc.Value;
            }

            set
            {
                this._wartosc = new InputPropertyInfo { Name = "Wartosc", Value = value };
            }
        }

        /// <summary>
        /// With only Wartosc set, the sequence holds one entry named Wartosc; setting Wiersze
        /// afterwards still places Wiersze first.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._wiersze.Name != null)
            {
                yield return this._wiersze;
            }

            if (this._wartosc.Name != null)
            {
                yield return this._wartosc;
            }
        }
    }
}
