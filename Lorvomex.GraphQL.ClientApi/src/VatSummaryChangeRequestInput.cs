/*
 * Requests that a VAT summary line be assigned to a VAT register, using two Guids. Each setter
 * stores its value under the property's name. GetPropertyValues yields the assigned entries, with
 * the summary line first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    public class VatSummaryChangeRequestInput : IGraphQlInputObject
    {
        private InputPropertyInfo _vatSummaryLineId;
        private InputPropertyInfo _vatRegisterId;

        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> VatSummaryLineId
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_vatSummaryLineId.Value;
            }
            set
            {
                _vatSummaryLineId = new InputPropertyInfo { Name = "VatSummaryLineId", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> VatRegisterId
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_vatRegisterId.Value;
            }
            set
            {
                // Assigning null here still records the "VatRegisterId" entry, so it is sent with
                // a null Value rather than being omitted.
                _vatRegisterId = new InputPropertyInfo { Name = "VatRegisterId", Value = value };
            }
        }

        /// <summary>
        /// With only VatSummaryLineId set, this yields one entry. With both set, it yields
        /// VatSummaryLineId and then VatRegisterId.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_vatSummaryLineId.Name != null)
                yield return _vatSummaryLineId;
            if (_vatRegisterId.Name != null)
                yield return _vatRegisterId;
        }
    }
}
