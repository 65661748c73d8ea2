/*
 * Describes an advance invoice that a later invoice refers to, as a GraphQL input object.
 * According to the descriptions, the advance is given either by a flag plus a number issued
 * outside KSeF or by its KSeF number. Here all three fields are independent optional entries. Each
 * setter stores the value with its wire name in a private InputPropertyInfo, and GetPropertyValues
 * yields only the assigned ones, in declaration order. No code ties the fields together, so
 * choosing which to set is left to the caller.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description(@"Element Faktura zaliczkowa")]
    public class FakturaZaliczkowaV2Input : IGraphQlInputObject
    {
        [System.ComponentModel.Description(@"Znacznik faktury zaliczkowej wystawionej poza KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Boolean>>))]
        public QueryBuilderParameter<System.Nullable<System.Boolean>> NrKSeFzn
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Boolean>>)_nrKSeFzn.Value; }
            // The wire name is NrKSeFZN, with a capital ZN, unlike the C# name NrKSeFzn. The
            // GraphQL field name comes from this string.
            set { _nrKSeFzn = new InputPropertyInfo { Name = @"NrKSeFZN", Value = value }; }
        }
        private InputPropertyInfo _nrKSeFzn = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Numer faktury zaliczkowej wystawionej poza KSeF. Pole obowiązkowe dla faktury wystawianej po wydaniu towaru lub wykonaniu usługi, o której mowa w art. 106f ust. 3 ustawy i ostatniej z faktur, o której mowa w art. 106f ust. 4 ustawy.
Typ znakowy ograniczony do 256 znaków.
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> NrFaZaliczkowej
        {
            get { return (QueryBuilderParameter<System.String>)_nrFaZaliczkowej.Value; }
            // The documented 1 to 256 character limits are not checked. Any string, including
            // null, is stored and marks the field as set.
            set { _nrFaZaliczkowej = new InputPropertyInfo { Name = @"NrFaZaliczkowej", Value = value }; }
        }
        private InputPropertyInfo _nrFaZaliczkowej = new InputPropertyInfo();


        [System.ComponentModel.Description(@"Numer identyfikujący fakturę zaliczkową w KSeF. Pole obowiązkowe w przypadku, gdy faktura zaliczkowa była wystawiona za pomocą KSeF.
Numer identyfikujący fakturę w Krajowym Systemie e-Faktur (KSeF).
Pattern: ([1-9]((\d[1-9])|([1-9]\d))\d{7}|M\d{9}|[A-Z]{3}\d{7})-(20[2-9][0-9]|2[1-9][0-9]{2}|[3-9][0-9]{3})(0[1-9]|1[0-2])(0[1-9]|[1-2][0-9]|3[0-1])-([0-9A-F]{6})-?([0-9A-F]{6})-([0-9A-F]{2}).")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.String>))]
        public QueryBuilderParameter<System.String> NrKSeFFaZaliczkowej
        {
            get { return (QueryBuilderParameter<System.String>)_nrKSeFFaZaliczkowej.Value; }
            // The KSeF number pattern in the description is not applied here; the string is passed
            // on exactly as given.
            set { _nrKSeFFaZaliczkowej = new InputPropertyInfo { Name = @"NrKSeFFaZaliczkowej", Value = value }; }
        }
        private InputPropertyInfo _nrKSeFFaZaliczkowej = new InputPropertyInfo();

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A field counts as set once its Name differs from the default, and only the setters
            // give it a Name.
            if (this._nrKSeFzn.Name  != default)
            {
                yield return this._nrKSeFzn;
            }

            if (this._nrFaZaliczkowej.Name  != default)
            {
                yield return this._nrFaZaliczkowej;
            }

            if (this._nrKSeFFaZaliczkowej.Name  != default)
            {
                yield return this._nrKSeFFaZaliczkowej;
            }

        }
    }
}
