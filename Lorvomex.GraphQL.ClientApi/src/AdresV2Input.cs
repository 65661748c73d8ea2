/*
 * Holds the address fields of an invoice party as a GraphQL input object whose fields are sent
 * only once assigned. Each public property keeps its value, together with a fixed wire name, in
 * its own InputPropertyInfo field. GetPropertyValues walks those fields in declaration order and
 * yields just the ones a setter has touched. A caller builds the object by setting only the fields
 * it wants sent, then hands it on wherever an IGraphQlInputObject is read.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description(@"Dane adresowe podmiotów wyszczególnionych na fakturze")]
    public class AdresV2Input : IGraphQlInputObject
    {
        [System.ComponentModel.Description(@"Kod kraju")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<KodKraju>>))]
        public QueryBuilderParameter<System.Nullable<KodKraju>> KodKraju
        {
            get { return (QueryBuilderParameter<System.Nullable<KodKraju>>)_kodKraju.Value; }
            // Setting replaces the whole InputPropertyInfo, so the Name that marks the field as
            // set is written together with the value. Assigning null still sets the Name, so the
            // field is sent with a null value rather than left out.
            set { _kodKraju = new InputPropertyInfo { Name = @"KodKraju", Value = value }; }
        }
        /// <summary>
        /// Starts with no Name, which is how GetPropertyValues tells that KodKraju was never
        /// assigned.
        /// </summary>
        private InputPropertyInfo _kodKraju = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Adres [Address].
Typ znakowy ograniczony do 512 znaków.
Minimum length: 1.
Maximum length: 512.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> AdresL1
        {
            get { return (QueryBuilderParameter<System.String>)_adresL1.Value; }
            // The 1 to 512 length in the description is not checked here; any string is stored as
            // given.
            set { _adresL1 = new InputPropertyInfo { Name = @"AdresL1", Value = value }; }
        }
        private InputPropertyInfo _adresL1 = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Adres [Address].
Typ znakowy ograniczony do 512 znaków.
Minimum length: 1.
Maximum length: 512.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> AdresL2
        {
            get { return (QueryBuilderParameter<System.String>)_adresL2.Value; }
            set { _adresL2 = new InputPropertyInfo { Name = @"AdresL2", Value = value }; }
        }
        private InputPropertyInfo _adresL2 = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Globalny numer lokalizacyjny")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> Gln
        {
            get { return (QueryBuilderParameter<System.String>)_gln.Value; }
            // The wire name is GLN, not the C# property name Gln, and this string is what
            // GetPropertyValues passes on, so renaming the property leaves the sent name
            // unchanged.
            set { _gln = new InputPropertyInfo { Name = @"GLN", Value = value }; }
        }
        private InputPropertyInfo _gln = new InputPropertyInfo();

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Only a setter gives Name a value, so this check skips unassigned fields. Fields come
            // out in the order KodKraju, AdresL1, AdresL2, GLN.
            if (this._kodKraju.Name  != default)
            {
                yield return this._kodKraju;
            }

            if (this._adresL1.Name  != default)
            {
                yield return this._adresL1;
            }

            if (this._adresL2.Name  != default)
            {
                yield return this._adresL2;
            }

            if (this._gln.Name  != default)
            {
                yield return this._gln;
            }

        }
    }
}
