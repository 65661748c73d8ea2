/*
 * Gathers the transaction-terms part of an invoice input object: agreed currency and exchange
 * rate, transport events, contracts, orders, batch numbers, delivery terms and the intermediary
 * flag. Each property keeps its name and value in a private InputPropertyInfo written only by its
 * setter, and the getter casts the value back. The explicit GetPropertyValues yields the eight
 * fields in declaration order when their Name is non-null. No setter checks its value against the
 * limits given in the descriptions; serialization of each value is delegated to the converter
 * named in its JsonConverter attribute.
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
    /// Warunki transakcji
    /// </summary>
    [System.ComponentModel.DescriptionAttribute(@"Warunki transakcji")]
    public class WarunkiTransakcjiV3Input : IGraphQlInputObject
    {
        private InputPropertyInfo _walutaUmowna;
        private InputPropertyInfo _transport;
        private InputPropertyInfo _kursUmowny;
        private InputPropertyInfo _podmiotPosredniczacy;
        private InputPropertyInfo _umowy;
        private InputPropertyInfo _zamowienia;
        private InputPropertyInfo _nrPartiiTowaru;
        /// <summary>
        /// Each field is assigned only by its own setter, so a non-null Name means that property
        /// was set at least once, which is the inclusion test in GetPropertyValues.
        /// </summary>
        private InputPropertyInfo _warunkiDostawy;

        /// <summary>
        /// Waluta umowna - trzyliterowy kod waluty (ISO-4217) w przypadkach, gdy na fakturze znajduje się informacja o kursie, po którym zostały przeliczone kwoty wykazane na fakturze w złotych. Nie dotyczy przypadków, o których mowa w Dziale VI ustawy
        /// </summary>
        /// <returns>KodWalutyV3</returns>
        [System.ComponentModel.DescriptionAttribute(@"Waluta umowna - trzyliterowy kod waluty (ISO-4217) w przypadkach, gdy na fakturze znajduje się informacja o kursie, po którym zostały przeliczone kwoty wykazane na fakturze w złotych. Nie dotyczy przypadków, o których mowa w Dziale VI ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<KodWalutyV3?>))]
        public QueryBuilderParameter<KodWalutyV3?> WalutaUmowna
        {
            get
            {
                // WalutaUmowna and KursUmowny are described as used together for amounts converted
                // to złoty, but they are stored independently, so setting one never sets or clears
                // the other.
                return (QueryBuilderParameter<KodWalutyV3?>)this._walutaUmowna.Value;
            }

            set
            {
                // Assigning a parameter with a null value still records Name "WalutaUmowna", so
                // the field is yielded rather than skipped.
                this._walutaUmowna = new InputPropertyInfo { Name = "WalutaUmowna", Value = value };
            }
        }

        /// <summary>
        /// Lista zdarzeń transportowych
        /// </summary>
        /// <returns>[TTransportV2]</returns>
        [System.ComponentModel.DescriptionAttribute(@"Lista zdarzeń transportowych")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TTransportV2Input>>))]
        public QueryBuilderParameter<ICollection<TTransportV2Input>> Transport
        {
            get
            {
                return (QueryBuilderParameter<ICollection<TTransportV2Input>>)this._transport.Value;
            }

            set
            {
                // The transport list is stored as given; its TTransportV2Input items are not
                // inspected here.
                this._transport = new InputPropertyInfo { Name = "Transport", Value = value };
            }
        }

        /// <summary>
        /// Kurs umowny - w przypadkach, gdy na fakturze znajduje się informacja o kursie, po którym zostały przeliczone kwoty wykazane na fakturze w PLN. Nie dotyczy przypadków, o których mowa w Dziale VI ustawy.
        /// </summary>
        /// <returns>decimal</returns>
        [System.ComponentModel.DescriptionAttribute(@"Kurs umowny - w przypadkach, gdy na fakturze znajduje się informacja o kursie, po którym zostały przeliczone kwoty wykazane na fakturze w PLN. Nie dotyczy przypadków, o których mowa w Dziale VI ustawy.
Typ wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku.
Total number of digits: 22.
Total number of digits in fraction: 6.
Pattern: -?([1-9]\d{0,15}|0)(\.\d{1,6})?.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KursUmowny
        {
            get
            {
                // The description allows up to 22 digits with at most 6 after the point, matching
                // the pattern -?([1-9]\d{0,15}|0)(\.\d{1,6})?, which gives 16 integer digits plus
                // 6 fraction digits. For example, 4.123456 fits the whole pattern, while 4.1234567
                // (seven fraction digits) and 01.5 (leading zero) do not.
                return (QueryBuilderParameter<decimal?>)this._kursUmowny.Value;
            }

            set
            {
                // The value is stored as given; the digit limits from the description are not
                // enforced in this class.
                this._kursUmowny = new InputPropertyInfo { Name = "KursUmowny", Value = value };
            }
        }

        /// <summary>
        /// Wartość &quot;1&quot; oznacza dostawę dokonaną przez podmiot, o którym mowa w art. 22 ust. 2d ustawy. Pole dotyczy przypadku, w którym podmiot uczestniczy w transakcji łańcuchowej innej niż procedura trójstronna uproszczona, o której mowa w art. 135 ust. 1 pkt 4 ustawy
        /// </summary>
        /// <returns>boolean</returns>
        [System.ComponentModel.DescriptionAttribute(@"Wartość ""1"" oznacza dostawę dokonaną przez podmiot, o którym mowa w art. 22 ust. 2d ustawy. Pole dotyczy przypadku, w którym podmiot uczestniczy w transakcji łańcuchowej innej niż procedura trójstronna uproszczona, o której mowa w art. 135 ust. 1 pkt 4 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> PodmiotPosredniczacy
        {
            get
            {
                return (QueryBuilderParameter<bool?>)this._podmiotPosredniczacy.Value;
            }

            set
            {
                // The description speaks of the value "1" while the property holds a nullable
                // bool; how that becomes the value sent is left to the converter in the attribute.
                this._podmiotPosredniczacy = new InputPropertyInfo { Name = "PodmiotPosredniczacy", Value = value };
            }
        }

        /// <summary>
        /// Lista umów
        /// </summary>
        /// <returns>[TUmowa]</returns>
        [System.ComponentModel.DescriptionAttribute(@"Lista umów")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TUmowaInput>>))]
        public QueryBuilderParameter<ICollection<TUmowaInput>> Umowy
        {
            get
            {
                return (QueryBuilderParameter<ICollection<TUmowaInput>>)this._umowy.Value;
            }

            set
            {
                // Umowy and Zamowienia are separate lists, each with its own entry and its own
                // inclusion check.
                this._umowy = new InputPropertyInfo { Name = "Umowy", Value = value };
            }
        }

        /// <summary>
        /// Lista zamówień
        /// </summary>
        /// <returns>[TZamowienie]</returns>
        [System.ComponentModel.DescriptionAttribute(@"Lista zamówień")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TZamowienieInput>>))]
        public QueryBuilderParameter<ICollection<TZamowienieInput>> Zamowienia
        {
            get
            {
                return (QueryBuilderParameter<ICollection<TZamowienieInput>>)this._zamowienia.Value;
            }

            set
            {
                this._zamowienia = new InputPropertyInfo { Name = "Zamowienia", Value = value };
            }
        }

        /// <summary>
        /// Numery partii towaru
        /// </summary>
        /// <returns>[String!]</returns>
        [System.ComponentModel.DescriptionAttribute(@"Numery partii towaru")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<string>>))]
        public QueryBuilderParameter<ICollection<string>> NrPartiiTowaru
        {
            get
            {
                // The element strings are stored as given; the schema note marks them non-null,
                // but nothing in this class inspects the collection.
                return (QueryBuilderParameter<ICollection<string>>)this._nrPartiiTowaru.Value;
            }

            set
            {
                this._nrPartiiTowaru = new InputPropertyInfo { Name = "NrPartiiTowaru", Value = value };
            }
        }

        /// <summary>
        /// Warunki dostawy towaru lub usługi
        /// </summary>
        /// <returns>String</returns>
        [System.ComponentModel.DescriptionAttribute(@"Warunki dostawy towaru lub usługi")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> WarunkiDostawy
        {
            get
            {
                return (QueryBuilderParameter<string>)this._warunkiDostawy.Value;
            }

            set
            {
                // The delivery terms are a single free-text value, unlike the typed lists above.
                this._warunkiDostawy = new InputPropertyInfo { Name = "WarunkiDostawy", Value = value };
            }
        }

        /// <summary>
        /// Yields the set fields in the fixed order WalutaUmowna, Transport, KursUmowny,
        /// PodmiotPosredniczacy, Umowy, Zamowienia, NrPartiiTowaru, WarunkiDostawy. For example,
        /// after setting only WarunkiDostawy and then WalutaUmowna, the sequence is WalutaUmowna
        /// followed by WarunkiDostawy. Being an iterator, it reads the fields during enumeration,
        /// not when called.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Each check is on Name, not Value, so a property assigned null is still yielded.
            if (this._walutaUmowna.Name != null)
            {
                yield return this._walutaUmowna;
            }

            if (this._transport.Name != null)
            {
                yield return this._transport;
            }

            if (this._kursUmowny.Name != null)
            {
                yield return this._kursUmowny;
            }

            if (this._podmiotPosredniczacy.Name != null)
            {
                yield return this._podmiotPosredniczacy;
            }

            if (this._umowy.Name != null)
            {
                yield return this._umowy;
            }

            if (this._zamowienia.Name != null)
            {
                yield return this._zamowienia;
            }

            if (this._nrPartiiTowaru.Name != null)
            {
                yield return this._nrPartiiTowaru;
            }

            if (this._warunkiDostawy.Name != null)
            {
                yield return this._warunkiDostawy;
            }
        }
    }
}
