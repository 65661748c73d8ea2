    /*
     * Holds two optional input fields for a GraphQL input object: a string NaglowekKomentarz and a
     * Typ of type nullable ZalacznikV3TabelaTypKolumny enum. Setters tag each value with its field
     * name in an InputPropertyInfo, and GetPropertyValues yields just the tagged fields,
     * NaglowekKomentarz before Typ.
     */
    namespace Lorvomex.GraphQL.ClientApi
    {
        #pragma warning disable
        
        [System.ComponentModel.DescriptionAttribute(
        @"Nagłówek tabeli")]
        public class ZalacznikV3TabelaNaglowekKolumnaInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
        {
            private InputPropertyInfo _naglowekKomentarz;
            private InputPropertyInfo _typ;
            
            /// <summary>
            /// Zawartość pola
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Zawartość pola")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> NaglowekKomentarz
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_naglowekKomentarz.Value;
                }
                set
                {
                    // Stored under the name NaglowekKomentarz, which matches the property;
                    // renaming the property alone would not change the name reported.
                    _naglowekKomentarz = new InputPropertyInfo { Name = "NaglowekKomentarz", Value = value };
                }
            }
            
            /// <summary>
            /// Typ pola
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Typ pola")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.ZalacznikV3TabelaTypKolumny>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.ZalacznikV3TabelaTypKolumny>> Typ
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.ZalacznikV3TabelaTypKolumny>>)_typ.Value;
                }
                set
                {
                    // Setting Typ to null still fills in the Name "Typ", so null is sent as a
                    // value. A Typ that was never assigned is skipped by GetPropertyValues.
                    _typ = new InputPropertyInfo { Name = "Typ", Value = value };
                }
            }
            
            System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
            {
                // Yields at most two entries in a fixed order; with only Typ set the sequence
                // holds just the Typ entry, and with neither set it is empty.
                if (_naglowekKomentarz.Name != null)
                {
                    yield return _naglowekKomentarz;
                }
                
                if (_typ.Name != null)
                {
                    yield return _typ;
                }
            }
        }
    }
