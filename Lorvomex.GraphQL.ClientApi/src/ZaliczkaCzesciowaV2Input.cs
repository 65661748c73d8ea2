/*
 * Describes one partial advance payment, with its date, amount and currency rate, as a GraphQL
 * input object. Each value is kept with its wire name in a private InputPropertyInfo that is
 * replaced on assignment. GetPropertyValues yields DataPlatnosci, KwotaPlatnosci and KursWaluty in
 * that order, skipping unassigned ones. The date range, digit limits and patterns in the
 * descriptions are not applied here, so values reach the converter as stored.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description(@"Element zaliczka częściowa")]
    public class ZaliczkaCzesciowaV2Input : IGraphQlInputObject
    {
        [System.ComponentModel.Description(@"Data otrzymania płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy
Data zdarzenia w okresie od 2006-01-01 do 2050-01-01
Minimum inclusive value: 2006-01-01.
Maximum inclusive value: 2050-01-01.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
        public QueryBuilderParameter<System.Nullable<System.DateTime>> DataPlatnosci
        {
            get { return (QueryBuilderParameter<System.Nullable<System.DateTime>>)_dataPlatnosci.Value; }
            // A date outside the documented range is still accepted by the setter and marks the
            // field as set.
            set { _dataPlatnosci = new InputPropertyInfo { Name = @"DataPlatnosci", Value = value }; }
        }
        private InputPropertyInfo _dataPlatnosci = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Kwota płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy, składająca się na kwotę w polu P_15. W przypadku faktur korygujących korekta kwoty wynikającej z faktury korygowanej
Wartość numeryczna 18 znaków max, w tym 2 znaki po przecinku
Total number of digits: 18.
Total number of digits in fraction: 2.
Pattern: -?([1-9]\d{0,15}|0)(\.\d{1,2})?.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Decimal>>))]
        public QueryBuilderParameter<System.Nullable<System.Decimal>> KwotaPlatnosci
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Decimal>>)_kwotaPlatnosci.Value; }
            // The amount is a nullable decimal. The documented pattern allows at most 16 integer
            // digits and 2 decimals, so 1234.567 would fail that pattern, yet it is stored here
            // unchanged.
            set { _kwotaPlatnosci = new InputPropertyInfo { Name = @"KwotaPlatnosci", Value = value }; }
        }
        private InputPropertyInfo _kwotaPlatnosci = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w Dziale VI ustawy
Typ wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku
Total number of digits: 22.
Total number of digits in fraction: 6.
Pattern: -?([1-9]\d{0,15}|0)(\.\d{1,6})?.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Decimal>>))]
        public QueryBuilderParameter<System.Nullable<System.Decimal>> KursWaluty
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Decimal>>)_kursWaluty.Value; }
            // The rate pattern allows up to 6 decimals, so 4.123456 fits it and 4.1234567 does
            // not; this setter checks neither.
            set { _kursWaluty = new InputPropertyInfo { Name = @"KursWaluty", Value = value }; }
        }
        private InputPropertyInfo _kursWaluty = new InputPropertyInfo();

        /// <summary>
        /// An object with only KwotaPlatnosci set yields one entry. Each check is evaluated when
        /// the iterator is enumerated.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._dataPlatnosci.Name  != default)
            {
                yield return this._dataPlatnosci;
            }

            if (this._kwotaPlatnosci.Name  != default)
            {
                yield return this._kwotaPlatnosci;
            }

            if (this._kursWaluty.Name  != default)
            {
                yield return this._kursWaluty;
            }

        }
    }
}
