/*
 * Identifies the taxpayer on an invoice as a GraphQL input object. It has the same fields as
 * TDaneIdentyfikacyjneTrzeciPodmiotV2Input except the internal identifier. Identification can go
 * through the tax number, an EU VAT prefix and number, a country code plus another tax identifier,
 * or the flag that no identifier is given, next to the full name. Every property stores its value
 * under a fixed wire name in a private InputPropertyInfo that the setter replaces whole.
 * GetPropertyValues returns only the assigned properties, in declaration order, without checking
 * that the chosen identifiers fit together.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description(@"Dane identyfikacyjne podatnika")]
    public class TDaneIdentyfikacyjneV2Input : IGraphQlInputObject
    {
        [System.ComponentModel.Description(@"Numer NIP")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> Nip
        {
            get { return (QueryBuilderParameter<System.String>)_nip.Value; }
            // The wire name NIP is upper case, unlike the Nip property, and NIP is what
            // GetPropertyValues reports.
            set { _nip = new InputPropertyInfo { Name = @"NIP", Value = value }; }
        }
        private InputPropertyInfo _nip = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Imię i nazwisko lub nazwa
Typ znakowy ograniczony do 512 znaków
Minimum length: 1.
Maximum length: 512.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> PelnaNazwa
        {
            get { return (QueryBuilderParameter<System.String>)_pelnaNazwa.Value; }
            // The documented 1 to 512 length is not checked; the string is stored unchanged.
            set { _pelnaNazwa = new InputPropertyInfo { Name = @"PelnaNazwa", Value = value }; }
        }
        private InputPropertyInfo _pelnaNazwa = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Kod (prefiks) nabywcy VAT UE, o którym mowa w art. 106e ust. 1 pkt 24 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 4 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<PrefixPodatnika>>))]
        public QueryBuilderParameter<System.Nullable<PrefixPodatnika>> KodUe
        {
            get { return (QueryBuilderParameter<System.Nullable<PrefixPodatnika>>)_kodUe.Value; }
            // The prefix is a nullable value type. Assigning null still marks KodUE as set, so it
            // is sent with no value instead of being omitted.
            set { _kodUe = new InputPropertyInfo { Name = @"KodUE", Value = value }; }
        }
        private InputPropertyInfo _kodUe = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Numer Identyfikacyjny VAT kontrahenta UE
Pattern: (\d|[A-Z]|\+|\*){1,12}.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> NrVatUe
        {
            get { return (QueryBuilderParameter<System.String>)_nrVatUe.Value; }
            // The documented pattern allows 1 to 12 characters from digits, capital letters, plus
            // and asterisk; nothing here applies it.
            set { _nrVatUe = new InputPropertyInfo { Name = @"NrVatUE", Value = value }; }
        }
        private InputPropertyInfo _nrVatUe = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Kod kraju nadania identyfikatora podatkowego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<KodKraju>>))]
        public QueryBuilderParameter<System.Nullable<KodKraju>> KodKraju
        {
            get { return (QueryBuilderParameter<System.Nullable<KodKraju>>)_kodKraju.Value; }
            set { _kodKraju = new InputPropertyInfo { Name = @"KodKraju", Value = value }; }
        }
        private InputPropertyInfo _kodKraju = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Identyfikator podatkowy inny
Pattern: [a-zA-Z0-9]{1,50}.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> NrId
        {
            get { return (QueryBuilderParameter<System.String>)_nrId.Value; }
            // The NrID pattern allows 1 to 50 ASCII letters or digits and is likewise not checked
            // on assignment.
            set { _nrId = new InputPropertyInfo { Name = @"NrID", Value = value }; }
        }
        private InputPropertyInfo _nrId = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Podmiot nie posiada identyfikatora podatkowego lub identyfikator nie występuje na fakturze: 1- tak")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Boolean>>))]
        public QueryBuilderParameter<System.Nullable<System.Boolean>> BrakId
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Boolean>>)_brakId.Value; }
            // Whether BrakID is sent depends only on whether this setter ran, so a value of false
            // is sent just like true.
            set { _brakId = new InputPropertyInfo { Name = @"BrakID", Value = value }; }
        }
        private InputPropertyInfo _brakId = new InputPropertyInfo();

        /// <summary>
        /// Yields up to seven entries, starting with NIP. With nothing assigned the sequence is
        /// empty. Because the method is an iterator, the checks run during enumeration.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._nip.Name  != default)
            {
                yield return this._nip;
            }

            if (this._pelnaNazwa.Name  != default)
            {
                yield return this._pelnaNazwa;
            }

            if (this._kodUe.Name  != default)
            {
                yield return this._kodUe;
            }

            if (this._nrVatUe.Name  != default)
            {
                yield return this._nrVatUe;
            }

            if (this._kodKraju.Name  != default)
            {
                yield return this._kodKraju;
            }

            if (this._nrId.Name  != default)
            {
                yield return this._nrId;
            }

            if (this._brakId.Name  != default)
            {
                yield return this._brakId;
            }

        }
    }
}
