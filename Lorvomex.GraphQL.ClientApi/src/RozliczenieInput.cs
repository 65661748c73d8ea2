/*
 * Groups the deductions and charges of an invoice settlement as a GraphQL input object. Each list
 * is stored with its name in an InputPropertyInfo when assigned, and GetPropertyValues returns
 * only the assigned ones, Odliczenia before Obciazenia.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Rozliczenie na fakturze
    /// </summary>
    [Description(@"Rozliczenie na fakturze")]
    public class RozliczenieInput : IGraphQlInputObject
    {
        /// <summary>
        /// Odliczenia ujęte na fakturze
        /// </summary>
        [Description(@"Odliczenia ujęte na fakturze")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<OdliczenieInput>>))]
        public QueryBuilderParameter<ICollection<OdliczenieInput>> Odliczenia
        {
            get { return (QueryBuilderParameter<ICollection<OdliczenieInput>>)_odliczenia.Value; }
            // Assigning null still records the name, so the field is sent as an explicit null
            // instead of being left out.
            set { _odliczenia = new InputPropertyInfo { Name = "Odliczenia", Value = value }; }
        }
    
        /// <summary>
        /// Obciążenia ujęte na fakturze
        /// </summary>
        [Description(@"Obciążenia ujęte na fakturze")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<ObciazenieInput>>))]
        public QueryBuilderParameter<ICollection<ObciazenieInput>> Obciazenia
        {
            get { return (QueryBuilderParameter<ICollection<ObciazenieInput>>)_obciazenia.Value; }
            set { _obciazenia = new InputPropertyInfo { Name = "Obciazenia", Value = value }; }
        }
    
        private InputPropertyInfo _odliczenia;
        private InputPropertyInfo _obciazenia;
    
        /// <summary>
        /// Returns an empty sequence when neither list was assigned.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_odliczenia.Name != null)
                yield return _odliczenia;
            if (_obciazenia.Name != null)
                yield return _obciazenia;
        }
    }
}
