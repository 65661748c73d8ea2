/*
 * Holds a payment due date and a free-text description of it as a GraphQL input object. Each of
 * the two properties keeps its value and wire name in a private InputPropertyInfo.
 * GetPropertyValues yields the date before the description and leaves out either one that was
 * never assigned.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description(@"Termin płatności")]
    public class TTerminPlatnosciInput : IGraphQlInputObject
    {
        [System.ComponentModel.Description(@"Termin płatności")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
        public QueryBuilderParameter<System.Nullable<System.DateTime>> TerminPlatnosci
        {
            get { return (QueryBuilderParameter<System.Nullable<System.DateTime>>)_terminPlatnosci.Value; }
            // The date is a nullable DateTime serialized through the attached
            // QueryBuilderParameterConverter, so its text form is decided by that converter.
            set { _terminPlatnosci = new InputPropertyInfo { Name = @"TerminPlatnosci", Value = value }; }
        }
        private InputPropertyInfo _terminPlatnosci = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Opis terminu płatności")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> TerminPlatnosciOpis
        {
            get { return (QueryBuilderParameter<System.String>)_terminPlatnosciOpis.Value; }
            set { _terminPlatnosciOpis = new InputPropertyInfo { Name = @"TerminPlatnosciOpis", Value = value }; }
        }
        private InputPropertyInfo _terminPlatnosciOpis = new InputPropertyInfo();

        /// <summary>
        /// Setting only TerminPlatnosciOpis yields just that entry, so a description can be sent
        /// without a date.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._terminPlatnosci.Name  != default)
            {
                yield return this._terminPlatnosci;
            }

            if (this._terminPlatnosciOpis.Name  != default)
            {
                yield return this._terminPlatnosciOpis;
            }

        }
    }
}
