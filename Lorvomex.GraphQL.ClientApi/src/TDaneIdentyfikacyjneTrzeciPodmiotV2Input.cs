/*
 * Identifies a third party on an invoice as a GraphQL input object, next to its full name. It
 * offers several ways to identify the party: an internal identifier, a tax number, an EU VAT
 * prefix and number, a country code with another tax identifier, or a flag that no identifier is
 * given. Each property keeps its value and wire name in its own InputPropertyInfo, which is
 * replaced whole on every assignment. GetPropertyValues yields the assigned properties in
 * declaration order. Nothing in the class stops a caller from setting several identifiers at once,
 * so picking a consistent combination is the caller's job.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description(@"Element Dane identyfikacyjne podmiotu trzeciego")]
    public class TDaneIdentyfikacyjneTrzeciPodmiotV2Input : IGraphQlInputObject
    {
        [System.ComponentModel.Description(@"Identyfikator wewnętrzny z NIP")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> IdWew
        {
            get { return (QueryBuilderParameter<System.String>)_idWew.Value; }
            // The wire name is IDWew. Several wire names here (IDWew, NIP, KodUE, NrVatUE, NrID,
            // BrakID) differ in case from their C# property names, and it is these strings that
            // are sent.
            set { _idWew = new InputPropertyInfo { Name = @"IDWew", Value = value }; }
        }
        private InputPropertyInfo _idWew = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Numer NIP")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> Nip
        {
            get { return (QueryBuilderParameter<System.String>)_nip.Value; }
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
            // The documented length of 1 to 512 is not enforced, so an empty or longer string is
            // stored unchanged.
            set { _pelnaNazwa = new InputPropertyInfo { Name = @"PelnaNazwa", Value = value }; }
        }
        private InputPropertyInfo _pelnaNazwa = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Kod (prefiks) nabywcy VAT UE, o którym mowa w art. 106e ust. 1 pkt 24 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 4 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<PrefixPodatnika>>))]
        public QueryBuilderParameter<System.Nullable<PrefixPodatnika>> KodUe
        {
            get { return (QueryBuilderParameter<System.Nullable<PrefixPodatnika>>)_kodUe.Value; }
            // The prefix is a nullable value type. Assigning null still marks KodUE as set, so it
            // is sent without a value rather than omitted.
            set { _kodUe = new InputPropertyInfo { Name = @"KodUE", Value = value }; }
        }
        private InputPropertyInfo _kodUe = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Numer Identyfikacyjny VAT kontrahenta UE
Pattern: (\d|[A-Z]|\+|\*){1,12}.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> NrVatUe
        {
            get { return (QueryBuilderParameter<System.String>)_nrVatUe.Value; }
            // The documented pattern allows 1 to 12 characters drawn from digits, capital letters,
            // plus and asterisk. It is description only and is not applied when the value is
            // stored.
            set { _nrVatUe = new InputPropertyInfo { Name = @"NrVatUE", Value = value }; }
        }
        private InputPropertyInfo _nrVatUe = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Kod kraju nadania identyfikatora podatkowego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<KodKraju>>))]
        public QueryBuilderParameter<System.Nullable<KodKraju>> KodKraju
        {
            get { return (QueryBuilderParameter<System.Nullable<KodKraju>>)_kodKraju.Value; }
            // KodKraju and NrID together describe a foreign identifier, yet each one is set and
            // sent on its own.
            set { _kodKraju = new InputPropertyInfo { Name = @"KodKraju", Value = value }; }
        }
        private InputPropertyInfo _kodKraju = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Identyfikator podatkowy inny
Pattern: [a-zA-Z0-9]{1,50}.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> NrId
        {
            get { return (QueryBuilderParameter<System.String>)_nrId.Value; }
            // The NrID pattern allows 1 to 50 ASCII letters or digits; this setter does not check
            // it.
            set { _nrId = new InputPropertyInfo { Name = @"NrID", Value = value }; }
        }
        private InputPropertyInfo _nrId = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Podmiot nie posiada identyfikatora podatkowego lub identyfikator nie występuje na fakturze: 1- tak")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Boolean>>))]
        public QueryBuilderParameter<System.Nullable<System.Boolean>> BrakId
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Boolean>>)_brakId.Value; }
            // A BrakID of false is still sent, because presence depends on whether the setter ran,
            // not on the value it stored.
            set { _brakId = new InputPropertyInfo { Name = @"BrakID", Value = value }; }
        }
        private InputPropertyInfo _brakId = new InputPropertyInfo();

        /// <summary>
        /// Yields at most eight entries, with IDWew first and BrakID last. An object with no setter
        /// calls yields an empty sequence.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._idWew.Name  != default)
            {
                yield return this._idWew;
            }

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
