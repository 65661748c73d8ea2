    /*
     * Wraps a single optional field, WierszKomentarz, a collection of strings, as a GraphQL input
     * object; GetPropertyValues yields it only after its setter has run.
     */
    namespace Lorvomex.GraphQL.ClientApi
    {
        #pragma warning disable
        
        [System.ComponentModel.DescriptionAttribute(
        @"Wiersze tabeli")]
        public class ZalacznikV3TabelaWierszInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
        {
            private InputPropertyInfo _wierszKomentarz;
            
            /// <summary>
            /// Zawartość pola
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Zawartość pola")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<string>> WierszKomentarz
            {
                get
                {
                    // Returns the stored collection parameter as given; no per-item check of the
                    // strings is made here.
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)_wierszKomentarz.Value;
                }
                set
                {
                    // The setter stores the collection parameter as one value; an empty collection
                    // or null still counts as set, so GetPropertyValues yields it.
                    _wierszKomentarz = new InputPropertyInfo { Name = "WierszKomentarz", Value = value };
                }
            }
            
            System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
            {
                // With one field, the sequence is either empty or a single WierszKomentarz entry.
                if (_wierszKomentarz.Name != null)
                {
                    yield return _wierszKomentarz;
                }
            }
        }
    }
