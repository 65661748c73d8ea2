/*
 * Holds a date range, a start date and an end date, as a GraphQL input object. Both ends are
 * optional nullable DateTime parameters stored with their wire names in private InputPropertyInfo
 * fields. GetPropertyValues yields DataOd and then DataDo, skipping any end that was never
 * assigned.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description(@"Uniwersalny element służący do przechowywania zakresu dat")]
    public class ZakresDatV2Input : IGraphQlInputObject
    {
        [System.ComponentModel.Description(@"Data od")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
        public QueryBuilderParameter<System.Nullable<System.DateTime>> DataOd
        {
            get { return (QueryBuilderParameter<System.Nullable<System.DateTime>>)_dataOd.Value; }
            // No check relates the two dates, so a DataOd later than DataDo is stored and sent as
            // given.
            set { _dataOd = new InputPropertyInfo { Name = @"DataOd", Value = value }; }
        }
        private InputPropertyInfo _dataOd = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Data do")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
        public QueryBuilderParameter<System.Nullable<System.DateTime>> DataDo
        {
            get { return (QueryBuilderParameter<System.Nullable<System.DateTime>>)_dataDo.Value; }
            set { _dataDo = new InputPropertyInfo { Name = @"DataDo", Value = value }; }
        }
        private InputPropertyInfo _dataDo = new InputPropertyInfo();

        /// <summary>
        /// Leaving DataDo unassigned yields a single DataOd entry, which leaves the range open at
        /// the end in what is sent.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._dataOd.Name  != default)
            {
                yield return this._dataOd;
            }

            if (this._dataDo.Name  != default)
            {
                yield return this._dataDo;
            }

        }
    }
}
