/*
 * Holds the payment part of an invoice as a GraphQL input object. Each of the nine properties
 * wraps its QueryBuilderParameter in an InputPropertyInfo that pairs it with a fixed field name.
 * Assigning a property is what marks it as set. GetPropertyValues then yields only the set
 * entries, in declaration order, for the query builder to serialize. A property that is never
 * assigned is left out of the output, while one assigned null is still emitted under its name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Dane płatności na fakturze
    /// </summary>
    [Description(@"Dane płatności na fakturze")]
    public class PlatnoscInput : IGraphQlInputObject
    {
        /// <summary>
        /// Znacznik informujący, że kwota należności wynikająca z faktury została zapłacona
        /// </summary>
        [Description(@"Znacznik informujący, że kwota należności wynikająca z faktury została zapłacona")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Zaplacono
        {
            // The getter casts the stored Value back to QueryBuilderParameter<bool?>, the type the
            // setter put there.
            get { return (QueryBuilderParameter<bool?>)_zaplacono.Value; }
            // Every assignment builds a fresh InputPropertyInfo with the non-null name
            // "Zaplacono", even when value is null, so an explicit null is still reported by
            // GetPropertyValues. Assigning again replaces the entry rather than adding a second
            // one.
            set { _zaplacono = new InputPropertyInfo { Name = "Zaplacono", Value = value }; }
        }
    
        /// <summary>
        /// Data zapłaty, jeśli do wystawienia faktury płatność została dokonana
        /// </summary>
        [Description(@"Data zapłaty, jeśli do wystawienia faktury płatność została dokonana")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> DataZaplaty
        {
            get { return (QueryBuilderParameter<DateTime?>)_dataZaplaty.Value; }
            // The literal "DataZaplaty" is the name that gets emitted, and it is independent of
            // the C# property name; renaming the property does not change it.
            set { _dataZaplaty = new InputPropertyInfo { Name = "DataZaplaty", Value = value }; }
        }
    
        /// <summary>
        /// Forma płatności
        /// </summary>
        [Description(@"Forma płatności")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<FormaPlatnosci?>))]
        public QueryBuilderParameter<FormaPlatnosci?> FormaPlatnosci
        {
            get { return (QueryBuilderParameter<FormaPlatnosci?>)_formaPlatnosci.Value; }
            set { _formaPlatnosci = new InputPropertyInfo { Name = "FormaPlatnosci", Value = value }; }
        }
    
        /// <summary>
        /// Znacznik innej formy płatności: inna forma płatności
        /// </summary>
        [Description(@"Znacznik innej formy płatności: inna forma płatności")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> PlatnoscInna
        {
            get { return (QueryBuilderParameter<bool?>)_platnoscInna.Value; }
            // PlatnoscInna and OpisPlatnosci are stored independently, and nothing here checks
            // that one is set when the other is.
            set { _platnoscInna = new InputPropertyInfo { Name = "PlatnoscInna", Value = value }; }
        }
    
        /// <summary>
        /// Doprecyzowanie innej formy płatności
        /// </summary>
        [Description(@"Doprecyzowanie innej formy płatności")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> OpisPlatnosci
        {
            get { return (QueryBuilderParameter<string>)_opisPlatnosci.Value; }
            set { _opisPlatnosci = new InputPropertyInfo { Name = "OpisPlatnosci", Value = value }; }
        }
    
        /// <summary>
        /// Lista zapłat częściowych
        /// </summary>
        [Description(@"Lista zapłat częściowych")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TZaplataCzesciowaInput>>))]
        public QueryBuilderParameter<ICollection<TZaplataCzesciowaInput>> ZaplataCzesciowa
        {
            get { return (QueryBuilderParameter<ICollection<TZaplataCzesciowaInput>>)_zaplataCzesciowa.Value; }
            // The whole list travels as one parameter, so changing it means assigning a new
            // parameter; the setter keeps the value it is given without copying the collection.
            set { _zaplataCzesciowa = new InputPropertyInfo { Name = "ZaplataCzesciowa", Value = value }; }
        }
    
        /// <summary>
        /// Lista numerów rachunków bankowych
        /// </summary>
        [Description(@"Lista numerów rachunków bankowych")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TRachunekBankowyInput>>))]
        public QueryBuilderParameter<ICollection<TRachunekBankowyInput>> RachunekBankowy
        {
            get { return (QueryBuilderParameter<ICollection<TRachunekBankowyInput>>)_rachunekBankowy.Value; }
            set { _rachunekBankowy = new InputPropertyInfo { Name = "RachunekBankowy", Value = value }; }
        }
    
        /// <summary>
        /// Lista numerów rachunków bankowych faktora
        /// </summary>
        [Description(@"Lista numerów rachunków bankowych faktora")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TRachunekBankowyInput>>))]
        public QueryBuilderParameter<ICollection<TRachunekBankowyInput>> RachunekBankowyFaktora
        {
            get { return (QueryBuilderParameter<ICollection<TRachunekBankowyInput>>)_rachunekBankowyFaktora.Value; }
            // This uses the same element type as RachunekBankowy but has its own field and name,
            // so the two account lists are emitted as separate entries.
            set { _rachunekBankowyFaktora = new InputPropertyInfo { Name = "RachunekBankowyFaktora", Value = value }; }
        }
    
        /// <summary>
        /// Lista terminów płatności
        /// </summary>
        [Description(@"Lista terminów płatności")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TTerminPlatnosciInput>>))]
        public QueryBuilderParameter<ICollection<TTerminPlatnosciInput>> TerminPlatnosci
        {
            get { return (QueryBuilderParameter<ICollection<TTerminPlatnosciInput>>)_terminPlatnosci.Value; }
            set { _terminPlatnosci = new InputPropertyInfo { Name = "TerminPlatnosci", Value = value }; }
        }
    
        /// <summary>
        /// These are the backing entries, one per property. A field whose setter has never run has
        /// no Name, so GetPropertyValues skips it.
        /// </summary>
        private InputPropertyInfo _zaplacono;
        private InputPropertyInfo _dataZaplaty;
        private InputPropertyInfo _formaPlatnosci;
        private InputPropertyInfo _platnoscInna;
        private InputPropertyInfo _opisPlatnosci;
        private InputPropertyInfo _zaplataCzesciowa;
        private InputPropertyInfo _rachunekBankowy;
        private InputPropertyInfo _rachunekBankowyFaktora;
        private InputPropertyInfo _terminPlatnosci;
    
        /// <summary>
        /// This is implemented explicitly, so it is reachable only through an IGraphQlInputObject
        /// reference. Because it is an iterator, the fields are read during enumeration, not at the
        /// call, so assignments made in between still appear.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The order of these checks fixes the output order. For example, with only
            // TerminPlatnosci and Zaplacono set, Zaplacono is yielded first, whichever was
            // assigned first.
            if (_zaplacono.Name != null)
                yield return _zaplacono;
            if (_dataZaplaty.Name != null)
                yield return _dataZaplaty;
            if (_formaPlatnosci.Name != null)
                yield return _formaPlatnosci;
            if (_platnoscInna.Name != null)
                yield return _platnoscInna;
            if (_opisPlatnosci.Name != null)
                yield return _opisPlatnosci;
            if (_zaplataCzesciowa.Name != null)
                yield return _zaplataCzesciowa;
            if (_rachunekBankowy.Name != null)
                yield return _rachunekBankowy;
            if (_rachunekBankowyFaktora.Name != null)
                yield return _rachunekBankowyFaktora;
            // If no property was assigned, the sequence is empty.
            if (_terminPlatnosci.Name != null)
                yield return _terminPlatnosci;
        }
    }
}
