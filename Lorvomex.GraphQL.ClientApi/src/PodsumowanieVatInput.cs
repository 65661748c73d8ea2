/*
 * Carries a VAT summary as a GraphQL input object. It follows the same pattern as the other
 * inputs: four properties each store their QueryBuilderParameter together with a fixed name in a
 * private InputPropertyInfo. GetPropertyValues yields only the entries whose setter has run.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Podsumowanie VAT pozycji
    /// </summary>
    [Description(@"Podsumowanie VAT pozycji")]
    public class PodsumowanieVatInput : IGraphQlInputObject
    {
        /// <summary>
        /// Stawka podatku VAT
        /// </summary>
        [Description(@"Stawka podatku VAT")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StawkaPodatku?>))]
        public QueryBuilderParameter<StawkaPodatku?> StawkaPodatku
        {
            get { return (QueryBuilderParameter<StawkaPodatku?>)_stawkaPodatku.Value; }
            set { _stawkaPodatku = new InputPropertyInfo { Name = "StawkaPodatku", Value = value }; }
        }
    
        /// <summary>
        /// Wartość netto
        /// </summary>
        [Description(@"Wartość netto")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> WartoscNetto
        {
            get { return (QueryBuilderParameter<decimal?>)_wartoscNetto.Value; }
            // No relation between WartoscNetto, KwotaVat and KwotaVatKurs is checked here, and
            // each value is sent exactly as assigned.
            set { _wartoscNetto = new InputPropertyInfo { Name = "WartoscNetto", Value = value }; }
        }
    
        /// <summary>
        /// Kwota VAT
        /// </summary>
        [Description(@"Kwota VAT")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaVat
        {
            get { return (QueryBuilderParameter<decimal?>)_kwotaVat.Value; }
            set { _kwotaVat = new InputPropertyInfo { Name = "KwotaVat", Value = value }; }
        }
    
        /// <summary>
        /// W przypadku gdy faktura jest wystawiona w walucie obcej, kwota podatku VAT w PLN przeliczona według kursu
        /// </summary>
        [Description(@"W przypadku gdy faktura jest wystawiona w walucie obcej, kwota podatku VAT w PLN przeliczona według kursu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaVatKurs
        {
            get { return (QueryBuilderParameter<decimal?>)_kwotaVatKurs.Value; }
            // If this is left unassigned, it is omitted from the output entirely rather than sent
            // as null.
            set { _kwotaVatKurs = new InputPropertyInfo { Name = "KwotaVatKurs", Value = value }; }
        }
    
        private InputPropertyInfo _stawkaPodatku;
        private InputPropertyInfo _wartoscNetto;
        private InputPropertyInfo _kwotaVat;
        private InputPropertyInfo _kwotaVatKurs;
    
        /// <summary>
        /// Entries are yielded in the fixed order StawkaPodatku, WartoscNetto, KwotaVat,
        /// KwotaVatKurs. For example, setting only KwotaVat and then StawkaPodatku gives two
        /// entries, with StawkaPodatku first.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_stawkaPodatku.Name != null)
                yield return _stawkaPodatku;
            if (_wartoscNetto.Name != null)
                yield return _wartoscNetto;
            if (_kwotaVat.Name != null)
                yield return _kwotaVat;
            if (_kwotaVatKurs.Name != null)
                yield return _kwotaVatKurs;
        }
    }
}
