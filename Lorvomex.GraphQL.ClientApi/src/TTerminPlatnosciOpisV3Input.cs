    /*
     * Collects three optional input fields for a GraphQL input object: Ilosc as a nullable int,
     * and Jednostka and ZdarzeniePoczatkowe as strings. Each setter stores its value in an
     * InputPropertyInfo together with a fixed field name, and each getter hands that value back.
     * GetPropertyValues reports only the fields whose name has been filled in, so the caller
     * chooses which fields appear just by which properties it assigns.
     */
    namespace Lorvomex.GraphQL.ClientApi
    {
        #pragma warning disable
        
        [System.ComponentModel.DescriptionAttribute(
        @"Opis terminu płatności")]
        public class TTerminPlatnosciOpisV3Input : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
        {
            private InputPropertyInfo _ilosc;
            private InputPropertyInfo _jednostka;
            private InputPropertyInfo _zdarzeniePoczatkowe;
            
            /// <summary>
            /// Ilość
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Ilość")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<int>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<int>> Ilosc
            {
                get
                {
                    // The cast turns the stored Value back into the property's type; it holds
                    // because the Ilosc setter is the only code that writes _ilosc.
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<int>>)_ilosc.Value;
                }
                set
                {
                    // Each set replaces the whole InputPropertyInfo, so the last assignment wins.
                    // Even assigning null gives the field a Name, which keeps it in
                    // GetPropertyValues.
                    _ilosc = new InputPropertyInfo { Name = "Ilosc", Value = value };
                }
            }
            
            /// <summary>
            /// Jednostka miary
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Jednostka miary")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Jednostka
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_jednostka.Value;
                }
                set
                {
                    _jednostka = new InputPropertyInfo { Name = "Jednostka", Value = value };
                }
            }
            
            /// <summary>
            /// Zdarzenie początkowe
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Zdarzenie początkowe")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> ZdarzeniePoczatkowe
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_zdarzeniePoczatkowe.Value;
                }
                set
                {
                    _zdarzeniePoczatkowe = new InputPropertyInfo { Name = "ZdarzeniePoczatkowe", Value = value };
                }
            }
            
            /// <summary>
            /// Declared as an explicit interface member, so it can only be called through an
            /// IGraphQlInputObject reference. As an iterator it reads the fields when the sequence
            /// is enumerated, so a setter run after the call but before enumeration is still seen.
            /// </summary>
            System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
            {
                // Set fields come out in the order Ilosc, Jednostka, ZdarzeniePoczatkowe; with
                // none set the sequence is empty.
                if (_ilosc.Name != null)
                {
                    yield return _ilosc;
                }
                
                if (_jednostka.Name != null)
                {
                    yield return _jednostka;
                }
                
                if (_zdarzeniePoczatkowe.Name != null)
                {
                    yield return _zdarzeniePoczatkowe;
                }
            }
        }
    }
