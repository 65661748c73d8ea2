/*
 * Describes an invoice attachment block for a GraphQL input object: a header string plus lists of
 * metadata entries, text lines and tables. Each property records its name and value in a private
 * InputPropertyInfo through its setter. The explicit GetPropertyValues yields those of the four
 * fields whose Name the setter has filled in, with the header first.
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
    /// Załącznik do faktury VAT
    /// </summary>
    [System.ComponentModel.DescriptionAttribute(@"Załącznik do faktury VAT")]
    public class ZalacznikV3Input : IGraphQlInputObject
    {
        private InputPropertyInfo _naglowek;
        private InputPropertyInfo _metaDane;
        private InputPropertyInfo _tekst;
        /// <summary>
        /// Only the setters write these fields, so a non-null Name marks a property assigned at
        /// least once, even with a null value.
        /// </summary>
        private InputPropertyInfo _tabela;

        /// <summary>
        /// Nagłówek bloku danych
        /// </summary>
        /// <returns>String</returns>
        [System.ComponentModel.DescriptionAttribute(@"Nagłówek bloku danych")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Naglowek
        {
            get
            {
                return (QueryBuilderParameter<string>)this._naglowek.Value;
            }

            set
            {
                // Reassigning Naglowek replaces the previous entry, so GetPropertyValues never
                // yields it twice.
                this._naglowek = new InputPropertyInfo { Name = "Naglowek", Value = value };
            }
        }

        /// <summary>
        /// Dane opisowe
        /// </summary>
        /// <returns>[ZalacznikV3MetaDane!]</returns>
        [System.ComponentModel.DescriptionAttribute(@"Dane opisowe")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<ZalacznikV3MetaDaneInput>>))]
        public QueryBuilderParameter<ICollection<ZalacznikV3MetaDaneInput>> MetaDane
        {
            get
            {
                return (QueryBuilderParameter<ICollection<ZalacznikV3MetaDaneInput>>)this._metaDane.Value;
            }

            set
            {
                // The nested ZalacznikV3MetaDaneInput items are stored in the collection as given;
                // this class does not walk them.
                this._metaDane = new InputPropertyInfo { Name = "MetaDane", Value = value };
            }
        }

        /// <summary>
        /// Część tekstowa bloku danych
        /// </summary>
        /// <returns>[String!]</returns>
        [System.ComponentModel.DescriptionAttribute(@"Część tekstowa bloku danych")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<string>>))]
        public QueryBuilderParameter<ICollection<string>> Tekst
        {
            get
            {
                return (QueryBuilderParameter<ICollection<string>>)this._tekst.Value;
            }

            set
            {
                this._tekst = new InputPropertyInfo { Name = "Tekst", Value = value };
            }
        }

        /// <summary>
        /// Tabele
        /// </summary>
        /// <returns>[ZalacznikV3Tabela!]</returns>
        [System.ComponentModel.DescriptionAttribute(@"Tabele")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<ZalacznikV3TabelaInput>>))]
        public QueryBuilderParameter<ICollection<ZalacznikV3TabelaInput>> Tabela
        {
            get
            {
                return (QueryBuilderParameter<ICollection<ZalacznikV3TabelaInput>>)this._tabela.Value;
            }

            set
            {
                // Tabela holds a list of ZalacznikV3TabelaInput despite its singular name, and is
                // reported under that name.
                this._tabela = new InputPropertyInfo { Name = "Tabela", Value = value };
            }
        }

        /// <summary>
        /// Yields in the order Naglowek, MetaDane, Tekst, Tabela, regardless of assignment order;
        /// with only Tekst and Naglowek set, the sequence is Naglowek then Tekst. Fields are read
        /// when the sequence is enumerated.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._naglowek.Name != null)
            {
                yield return this._naglowek;
            }

            if (this._metaDane.Name != null)
            {
                yield return this._metaDane;
            }

            if (this._tekst.Name != null)
            {
                yield return this._tekst;
            }

            if (this._tabela.Name != null)
            {
                yield return this._tabela;
            }
        }
    }
}
