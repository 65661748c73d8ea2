/*
 * Collects the optional fields of a payment element (payment terms, bank accounts, discount, paid
 * flag and date, payment form, partial payments) for a GraphQL input object and reports only those
 * that were assigned. Each public property wraps a private InputPropertyInfo: the setter stores
 * the property name together with the value, and the getter casts the value back. The explicit
 * IGraphQlInputObject.GetPropertyValues walks the eleven fields in a fixed order and yields those
 * whose Name is non-null, which is how an assigned property is told apart from one never touched.
 * Newtonsoft.Json serializes each property through the QueryBuilderParameterConverter named in its
 * attribute.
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
    /// Element Płatność
    /// </summary>
    [System.ComponentModel.DescriptionAttribute(@"Element Płatność")]
    public class PlatnoscV3Input : IGraphQlInputObject
    {
        /// <summary>
        /// Backing state for the properties below. Each field is written only by its own property
        /// setter and read by its getter and by GetPropertyValues, so a non-null Name means that
        /// setter has run at least once.
        /// </summary>
        private InputPropertyInfo _terminPlatnosci;
        private InputPropertyInfo _znacznikZaplatyCzesciowej;
        private InputPropertyInfo _rachunekBankowy;
        private InputPropertyInfo _rachunekBankowyFaktora;
        private InputPropertyInfo _skonto;
        private InputPropertyInfo _zaplacono;
        private InputPropertyInfo _dataZaplaty;
        private InputPropertyInfo _formaPlatnosci;
        private InputPropertyInfo _platnoscInna;
        private InputPropertyInfo _opisPlatnosci;
        private InputPropertyInfo _zaplataCzesciowa;

        /// <summary>
        /// Lista terminów płatności
        /// </summary>
        /// <returns>[TTerminPlatnosciV3!]</returns>
        [System.ComponentModel.DescriptionAttribute(@"Lista terminów płatności")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TTerminPlatnosciV3Input>>))]
        public QueryBuilderParameter<ICollection<TTerminPlatnosciV3Input>> TerminPlatnosci
        {
            get
            {
                // The cast to QueryBuilderParameter<ICollection<TTerminPlatnosciV3Input>> matches
                // what the setter stored, since no other code in this class writes the field.
                return (QueryBuilderParameter<ICollection<TTerminPlatnosciV3Input>>)this._terminPlatnosci.Value;
            }

            set
            {
                // Every assignment builds a fresh InputPropertyInfo, so a second assignment
                // replaces the first rather than adding a duplicate entry. The Name is set even
                // when value is null, so assigning null still counts the property as set, and
                // GetPropertyValues yields it with a null Value.
                this._terminPlatnosci = new InputPropertyInfo { Name = "TerminPlatnosci", Value = value };
            }
        }

        /// <summary>
        /// Znacznik informujący, że należność wynikająca z faktury została zapłacona w części lub w całości: true - zapłacono w części; false - zapłacono w całości
        /// </summary>
        /// <returns>boolean</returns>
        [System.ComponentModel.DescriptionAttribute(@"Znacznik informujący, że należność wynikająca z faktury została zapłacona w części lub w całości: true - zapłacono w części; false - zapłacono w całości")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ZnacznikZaplatyCzesciowej
        {
            get
            {
                return (QueryBuilderParameter<bool?>)this._znacznikZaplatyCzesciowej.Value;
            }

            set
            {
                // For example, a parameter carrying true is recorded under Name
                // "ZnacznikZaplatyCzesciowej" and, per the description, marks the amount as paid
                // in part; a parameter carrying false marks it as paid in full.
                this._znacznikZaplatyCzesciowej = new InputPropertyInfo { Name = "ZnacznikZaplatyCzesciowej", Value = value };
            }
        }

        /// <summary>
        /// Lista numerów rachunków bankowych
        /// </summary>
        /// <returns>[TRachunekBankowyV2]</returns>
        [System.ComponentModel.DescriptionAttribute(@"Lista numerów rachunków bankowych")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TRachunekBankowyV2Input>>))]
        public QueryBuilderParameter<ICollection<TRachunekBankowyV2Input>> RachunekBankowy
        {
            get
            {
                return (QueryBuilderParameter<ICollection<TRachunekBankowyV2Input>>)this._rachunekBankowy.Value;
            }

            set
            {
                // The Name literal matches the property name, and that string, not the C#
                // identifier, is what the yielded entry carries, so keep the two in step when
                // renaming.
                this._rachunekBankowy = new InputPropertyInfo { Name = "RachunekBankowy", Value = value };
            }
        }

        /// <summary>
        /// Lista numerów rachunków bankowych faktora
        /// </summary>
        /// <returns>[TRachunekBankowyV2]</returns>
        [System.ComponentModel.DescriptionAttribute(@"Lista numerów rachunków bankowych faktora")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TRachunekBankowyV2Input>>))]
        public QueryBuilderParameter<ICollection<TRachunekBankowyV2Input>> RachunekBankowyFaktora
        {
            get
            {
                return (QueryBuilderParameter<ICollection<TRachunekBankowyV2Input>>)this._rachunekBankowyFaktora.Value;
            }

            set
            {
                // Tracked in its own field, independent of RachunekBankowy: setting one never
                // marks the other as set, and both may be yielded together.
                this._rachunekBankowyFaktora = new InputPropertyInfo { Name = "RachunekBankowyFaktora", Value = value };
            }
        }

        /// <summary>
        /// Skonto
        /// </summary>
        /// <returns>TSkontoV2</returns>
        [System.ComponentModel.DescriptionAttribute(@"Skonto")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TSkontoV2Input>))]
        public QueryBuilderParameter<TSkontoV2Input> Skonto
        {
            get
            {
                return (QueryBuilderParameter<TSkontoV2Input>)this._skonto.Value;
            }

            set
            {
                // Holds a single nested TSkontoV2Input rather than a list, unlike the account and
                // term properties.
                this._skonto = new InputPropertyInfo { Name = "Skonto", Value = value };
            }
        }

        /// <summary>
        /// Znacznik informujący, że kwota należności wynikająca z faktury została zapłacona
        /// </summary>
        /// <returns>boolean</returns>
        [System.ComponentModel.DescriptionAttribute(@"Znacznik informujący, że kwota należności wynikająca z faktury została zapłacona")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Zaplacono
        {
            get
            {
                return (QueryBuilderParameter<bool?>)this._zaplacono.Value;
            }

            set
            {
                this._zaplacono = new InputPropertyInfo { Name = "Zaplacono", Value = value };
            }
        }

        /// <summary>
        /// Data zapłaty, jeśli do wystawienia faktury płatność została dokonana
        /// </summary>
        /// <returns>Time</returns>
        [System.ComponentModel.DescriptionAttribute(@"Data zapłaty, jeśli do wystawienia faktury płatność została dokonana")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> DataZaplaty
        {
            get
            {
                // The schema note calls this type Time while the property holds DateTime?; how it
                // is written to JSON is left to the converter named in the attribute, not to this
                // class.
                return (QueryBuilderParameter<DateTime?>)this._dataZaplaty.Value;
            }

            set
            {
                this._dataZaplaty = new InputPropertyInfo { Name = "DataZaplaty", Value = value };
            }
        }

        /// <summary>
        /// Forma płatności
        /// </summary>
        /// <returns>FormaPlatnosci</returns>
        [System.ComponentModel.DescriptionAttribute(@"Forma płatności")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<FormaPlatnosci?>))]
        public QueryBuilderParameter<FormaPlatnosci?> FormaPlatnosci
        {
            get
            {
                // Here the generic argument FormaPlatnosci? names the type, not this property,
                // because C# looks up type arguments among types only, so the shared name does not
                // clash.
                return (QueryBuilderParameter<FormaPlatnosci?>)this._formaPlatnosci.Value;
            }

            set
            {
                this._formaPlatnosci = new InputPropertyInfo { Name = "FormaPlatnosci", Value = value };
            }
        }

        /// <summary>
        /// Znacznik innej formy płatności: inna forma płatności
        /// </summary>
        /// <returns>boolean</returns>
        [System.ComponentModel.DescriptionAttribute(@"Znacznik innej formy płatności: inna forma płatności")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> PlatnoscInna
        {
            get
            {
                return (QueryBuilderParameter<bool?>)this._platnoscInna.Value;
            }

            set
            {
                // PlatnoscInna and OpisPlatnosci are described as a pair, yet each setter touches
                // only its own field, so either can be set and yielded without the other.
                this._platnoscInna = new InputPropertyInfo { Name = "PlatnoscInna", Value = value };
            }
        }

        /// <summary>
        /// Doprecyzowanie innej formy płatności
        /// </summary>
        /// <returns>String</returns>
        [System.ComponentModel.DescriptionAttribute(@"Doprecyzowanie innej formy płatności")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> OpisPlatnosci
        {
            get
            {
                return (QueryBuilderParameter<string>)this._opisPlatnosci.Value;
            }

            set
            {
                this._opisPlatnosci = new InputPropertyInfo { Name = "OpisPlatnosci", Value = value };
            }
        }

        /// <summary>
        /// Lista zapłat częściowych
        /// </summary>
        /// <returns>[TZaplataCzesciowa]</returns>
        [System.ComponentModel.DescriptionAttribute(@"Lista zapłat częściowych")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TZaplataCzesciowaInput>>))]
        public QueryBuilderParameter<ICollection<TZaplataCzesciowaInput>> ZaplataCzesciowa
        {
            get
            {
                return (QueryBuilderParameter<ICollection<TZaplataCzesciowaInput>>)this._zaplataCzesciowa.Value;
            }

            set
            {
                // Assigning ZaplataCzesciowa does not change ZnacznikZaplatyCzesciowej; the two
                // are reported independently.
                this._zaplataCzesciowa = new InputPropertyInfo { Name = "ZaplataCzesciowa", Value = value };
            }
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IGraphQlInputObject reference. As an iterator, its body runs during enumeration, so a
        /// property assigned after the call but before iteration is still included. The order is
        /// fixed by the checks below, not by assignment order: setting Zaplacono, then Skonto, then
        /// TerminPlatnosci yields TerminPlatnosci, Skonto, Zaplacono.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Name is non-null once the matching setter has run, since each setter writes a
            // literal name; that is the only test for including the field.
            if (this._terminPlatnosci.Name != null)
            {
                yield return this._terminPlatnosci;
            }

            if (this._znacznikZaplatyCzesciowej.Name != null)
            {
                yield return this._znacznikZaplatyCzesciowej;
            }

            if (this._rachunekBankowy.Name != null)
            {
                yield return this._rachunekBankowy;
            }

            if (this._rachunekBankowyFaktora.Name != null)
            {
                yield return this._rachunekBankowyFaktora;
            }

            if (this._skonto.Name != null)
            {
                yield return this._skonto;
            }

            if (this._zaplacono.Name != null)
            {
                yield return this._zaplacono;
            }

            if (this._dataZaplaty.Name != null)
            {
                yield return this._dataZaplaty;
            }

            if (this._formaPlatnosci.Name != null)
            {
                yield return this._formaPlatnosci;
            }

            if (this._platnoscInna.Name != null)
            {
                yield return this._platnoscInna;
            }

            if (this._opisPlatnosci.Name != null)
            {
                yield return this._opisPlatnosci;
            }

            // This is the last check, so ZaplataCzesciowa comes after every other set field in the
            // yielded sequence.
            if (this._zaplataCzesciowa.Name != null)
            {
                yield return this._zaplataCzesciowa;
            }
        }
    }
}
