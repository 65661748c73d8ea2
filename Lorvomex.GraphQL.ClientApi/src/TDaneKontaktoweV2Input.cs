/*
 * Holds contact details, an e-mail address and a phone number, as a GraphQL input object whose two
 * fields are sent only once assigned. Each setter stores the value with its wire name in a fresh
 * InputPropertyInfo. GetPropertyValues yields Email before Telefon and skips any field that was
 * not set.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description(@"Element Dane Kontaktowe")]
    public class TDaneKontaktoweV2Input : IGraphQlInputObject
    {
        [System.ComponentModel.Description(@"Adres e-mail
Minimum length: 3.
Maximum length: 255.
Pattern: (.)+@(.)+.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> Email
        {
            get { return (QueryBuilderParameter<System.String>)_email.Value; }
            // The 3 to 255 length and the pattern needing text on both sides of an @ are
            // documented only; the setter stores any string.
            set { _email = new InputPropertyInfo { Name = @"Email", Value = value }; }
        }
        private InputPropertyInfo _email = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Numer telefonu
Maximum length: 16.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> Telefon
        {
            get { return (QueryBuilderParameter<System.String>)_telefon.Value; }
            // The 16-character limit in the description is not checked by this setter.
            set { _telefon = new InputPropertyInfo { Name = @"Telefon", Value = value }; }
        }
        private InputPropertyInfo _telefon = new InputPropertyInfo();

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._email.Name  != default)
            {
                yield return this._email;
            }

            if (this._telefon.Name  != default)
            {
                // Setting only Telefon yields a single entry, so a phone number can be sent
                // without an e-mail address.
                yield return this._telefon;
            }

        }
    }
}
