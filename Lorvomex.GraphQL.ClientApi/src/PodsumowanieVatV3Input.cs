/*
 * Holds up to four VAT summary values for a GraphQL input object and reports only the ones a
 * caller has assigned. Each setter stores its value together with a field name in an
 * InputPropertyInfo. GetPropertyValues later walks those four records in declaration order and
 * skips any whose Name was never filled in. Assigning null still marks a field as set, so an
 * explicit null is reported while an untouched field is left out.
 */
using System.Collections.Generic;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Podsumowanie VAT pozycji
    /// </summary>
    [System.ComponentModel.Description("Podsumowanie VAT pozycji")]
    public class PodsumowanieVatV3Input : IGraphQlInputObject
    {
        /// <summary>
        ///  Stawka podatku VAT
        /// </summary>
        [System.ComponentModel.Description("Stawka podatku VAT")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StawkaPodatkuV3?>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StawkaPodatkuV3?> StawkaPodatku
        {
            get
            {
                 // The getter casts the stored object back to the property's parameter type and
                 // returns whatever the setter stored, null included.
                 return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StawkaPodatkuV3?>)_stawkaPodatku.Value;
            }
            set
            {
                 // Replacing the whole record, not just Value, is what fills in Name.
                 // GetPropertyValues reports the value under this string, so renaming it changes
                 // the key the value is sent with.
                 _stawkaPodatku = new InputPropertyInfo { Name = "StawkaPodatku", Value = value };
            }
        }
        
        /// <summary>
        ///  Wartość netto
        /// </summary>
        [System.ComponentModel.Description("Wartość netto")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> WartoscNetto
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_wartoscNetto.Value;
            }
            set
            {
                 _wartoscNetto = new InputPropertyInfo { Name = "WartoscNetto", Value = value };
            }
        }
        
        /// <summary>
        ///  Kwota VAT
        /// </summary>
        [System.ComponentModel.Description("Kwota VAT")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaVat
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_kwotaVat.Value;
            }
            set
            {
                 _kwotaVat = new InputPropertyInfo { Name = "KwotaVat", Value = value };
            }
        }
        
        /// <summary>
        /// "W przypadku gdy faktura jest wystawiona w walucie obcej, kwota podatku VAT w PLN przeliczona według kursu"
        /// </summary>
        [System.ComponentModel.Description("W przypadku gdy faktura jest wystawiona w walucie obcej, kwota podatku VAT w PLN przeliczona według kursu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaVatKurs
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_kwotaVatKurs.Value;
            }
            set
            {
                 _kwotaVatKurs = new InputPropertyInfo { Name = "KwotaVatKurs", Value = value };
            }
        }
        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through
        /// IGraphQlInputObject. As an iterator it reads the fields when enumerated, not when
        /// called, so later assignments still show up.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A null Name means the StawkaPodatku setter has not run. Such a field is omitted
            // entirely rather than reported as null.
            if (_stawkaPodatku.Name != null)
            {
                yield return _stawkaPodatku;
            }
            
            if (_wartoscNetto.Name != null)
            {
                yield return _wartoscNetto;
            }
            
            if (_kwotaVat.Name != null)
            {
                yield return _kwotaVat;
            }
            
            if (_kwotaVatKurs.Name != null)
            {
                yield return _kwotaVatKurs;
            }
            
        }
        
        /// <summary>
        /// Each record pairs a field name with a value and keeps a null Name until its property is
        /// assigned.
        /// </summary>
        private InputPropertyInfo _stawkaPodatku;
        private InputPropertyInfo _wartoscNetto;
        private InputPropertyInfo _kwotaVat;
        private InputPropertyInfo _kwotaVatKurs;
    }
}
#pragma warning restore 1591
