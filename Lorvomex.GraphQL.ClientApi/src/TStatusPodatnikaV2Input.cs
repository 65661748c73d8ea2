/*
 * Flags the legal status of the selling taxpayer as a GraphQL input object of four nullable
 * booleans: liquidation, restructuring, bankruptcy, or an enterprise in inheritance. Each flag is
 * stored with its wire name in its own InputPropertyInfo, which is replaced on assignment.
 * GetPropertyValues yields only the flags that were assigned, in declaration order. The class does
 * not limit how many flags are set at once, so any combination, including none, can be sent.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description(@"Status prawny podatnika")]
    public class TStatusPodatnikaV2Input : IGraphQlInputObject
    {
        [System.ComponentModel.Description(@"Faktura dokumentująca sprzedaż dokonywaną przez podatnika znajdującego się w stanie likwidacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Boolean>>))]
        public QueryBuilderParameter<System.Nullable<System.Boolean>> WLikwidcji
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Boolean>>)_wLikwidcji.Value; }
            // The wire names WLikwidcji and WUpdalosci are spelled exactly like their property
            // names, and GetPropertyValues reports those strings, so changing the spelling changes
            // the field that is sent.
            set { _wLikwidcji = new InputPropertyInfo { Name = @"WLikwidcji", Value = value }; }
        }
        private InputPropertyInfo _wLikwidcji = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Faktura dokumentująca sprzedaż dokonywaną przez podatnika, który jest w trakcie postępowania restrukturyzacyjnego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Boolean>>))]
        public QueryBuilderParameter<System.Nullable<System.Boolean>> WPostepowaniuRestr
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Boolean>>)_wPostepowaniuRestr.Value; }
            // A flag set to false is still sent, because only the setter call, not the value,
            // decides whether the field appears.
            set { _wPostepowaniuRestr = new InputPropertyInfo { Name = @"WPostepowaniuRestr", Value = value }; }
        }
        private InputPropertyInfo _wPostepowaniuRestr = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Faktura dokumentująca sprzedaż dokonywaną przez podatnika znajdującego się w stanie upadłości")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Boolean>>))]
        public QueryBuilderParameter<System.Nullable<System.Boolean>> WUpdalosci
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Boolean>>)_wUpdalosci.Value; }
            set { _wUpdalosci = new InputPropertyInfo { Name = @"WUpdalosci", Value = value }; }
        }
        private InputPropertyInfo _wUpdalosci = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Faktura dokumentująca sprzedaż dokonywaną przez przedsiębiorstwo w spadku")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Boolean>>))]
        public QueryBuilderParameter<System.Nullable<System.Boolean>> WSpadku
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Boolean>>)_wSpadku.Value; }
            set { _wSpadku = new InputPropertyInfo { Name = @"WSpadku", Value = value }; }
        }
        private InputPropertyInfo _wSpadku = new InputPropertyInfo();

        /// <summary>
        /// If only WSpadku was set, the sequence holds one entry named WSpadku. If nothing was set,
        /// the sequence is empty.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._wLikwidcji.Name  != default)
            {
                yield return this._wLikwidcji;
            }

            if (this._wPostepowaniuRestr.Name  != default)
            {
                yield return this._wPostepowaniuRestr;
            }

            if (this._wUpdalosci.Name  != default)
            {
                yield return this._wUpdalosci;
            }

            if (this._wSpadku.Name  != default)
            {
                yield return this._wSpadku;
            }

        }
    }
}
