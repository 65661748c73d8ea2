/*
 * Carries one extra key/value line for an invoice as a GraphQL input object, optionally tied to a
 * row number. Each of the three properties keeps its value and wire name in a private
 * InputPropertyInfo that is replaced on every assignment. GetPropertyValues reports only the
 * assigned properties, in declaration order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description(@"Pola przeznaczone dla wykazywania dodatkowych danych na fakturze, w tym wymaganych przepisami prawa, dla których nie przewidziano innych pól/elementów")]
    public class DodatkowyOpisPolaV2Input : IGraphQlInputObject
    {
        [System.ComponentModel.Description(@"Numer wiersza podany w polu NrWierszaFa lub NrWierszaZam, jeśli informacja odnosi się wyłącznie do danej pozycji faktury.
Liczby naturalne większe od zera.
Minimum exclusive value: 0.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> NrWiersza
        {
            get { return (QueryBuilderParameter<System.String>)_nrWiersza.Value; }
            // The row number is held as a string parameter, and the greater-than-zero rule in the
            // description is not checked by this setter.
            set { _nrWiersza = new InputPropertyInfo { Name = @"NrWiersza", Value = value }; }
        }
        private InputPropertyInfo _nrWiersza = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Klucz.
Typ znakowy ograniczony do 256 znaków.
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> Klucz
        {
            get { return (QueryBuilderParameter<System.String>)_klucz.Value; }
            // Klucz and Wartosc are stored independently, so setting only one of them makes
            // GetPropertyValues yield only that one.
            set { _klucz = new InputPropertyInfo { Name = @"Klucz", Value = value }; }
        }
        private InputPropertyInfo _klucz = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Wartość.
Typ znakowy ograniczony do 256 znaków.
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> Wartosc
        {
            get { return (QueryBuilderParameter<System.String>)_wartosc.Value; }
            set { _wartosc = new InputPropertyInfo { Name = @"Wartosc", Value = value }; }
        }
        private InputPropertyInfo _wartosc = new InputPropertyInfo();

        /// <summary>
        /// GetPropertyValues is an iterator, so the set/unset checks run when the sequence is
        /// enumerated, not when the method is called. Assigning a property between the call and the
        /// enumeration changes what comes out.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._nrWiersza.Name  != default)
            {
                yield return this._nrWiersza;
            }

            if (this._klucz.Name  != default)
            {
                yield return this._klucz;
            }

            if (this._wartosc.Name  != default)
            {
                yield return this._wartosc;
            }

        }
    }
}
