    /*
     * Gathers the optional input fields of one order line for the GraphQL client: identifiers,
     * classification codes, quantity, unit, prices, amounts, tax rates and procedure markers.
     * Every public property writes into its own private InputPropertyInfo and labels the value
     * with a fixed field name. For eight properties that name is spelled differently from the C#
     * property (GTIN, PKWIU, CN, PKOB, GTU, JM, StawkaOSS, LP). GetPropertyValues is the read
     * side: it checks all twenty-eight fields in a fixed order and yields the ones whose name has
     * been filled in. No property checks its value or derives it from another.
     */
    namespace Lorvomex.GraphQL.ClientApi
    {
        #pragma warning disable
        
        /// <summary>
        /// The class description and each property's DescriptionAttribute can be read at run time
        /// through reflection, separately from the XML doc summaries, so editing one does not
        /// change the other.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute(
        @"Element Wiersz zamówienia")]
        public class ZamowienieWierszV2Input : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
        {
            /// <summary>
            /// There is one backing field per public property. Each is written only by its own
            /// setter and read by its getter and by GetPropertyValues. Adding a property therefore
            /// means adding a field, a setter that names it, and a matching check in
            /// GetPropertyValues.
            /// </summary>
            private InputPropertyInfo _podatekVatTaxFree;
            private InputPropertyInfo _znacznikZamowieniaTowaruLubUslugi;
            private InputPropertyInfo _stanPrzed;
            private InputPropertyInfo _wartoscVat;
            private InputPropertyInfo _znacznikTowaruLubUslugi;
            private InputPropertyInfo _unikalnyNumer;
            private InputPropertyInfo _dataDostawy;
            private InputPropertyInfo _nazwa;
            private InputPropertyInfo _gtin;
            private InputPropertyInfo _pkwiu;
            private InputPropertyInfo _cn;
            private InputPropertyInfo _pkob;
            private InputPropertyInfo _gtu;
            private InputPropertyInfo _dodatkoweInfo;
            private InputPropertyInfo _jm;
            private InputPropertyInfo _ilosc;
            private InputPropertyInfo _cenaNetto;
            private InputPropertyInfo _cenaBrutto;
            private InputPropertyInfo _kwotaOpustu;
            private InputPropertyInfo _wartoscNetto;
            private InputPropertyInfo _wartoscBrutto;
            private InputPropertyInfo _stawkaPodatku;
            private InputPropertyInfo _proceduraVat;
            private InputPropertyInfo _kwotaAkcyzy;
            private InputPropertyInfo _kursWaluty;
            private InputPropertyInfo _procedura;
            private InputPropertyInfo _stawkaOss;
            private InputPropertyInfo _lp;
            
            /// <summary>
            /// Stawka podatku od wartości dodanej w przypadku, o którym mowa w dziale XII w rozdziale 6a ustawy
            /// Wartość procentowa z dokładnością do 6 miejsc po przecinku
            /// Total number of digits: 9.
            /// Total number of digits in fraction: 6.
            /// Minimum inclusive value: 0.
            /// Maximum inclusive value: 100.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Stawka podatku od wartości dodanej w przypadku, o którym mowa w dziale XII w rozdziale 6a ustawy
Wartość procentowa z dokładnością do 6 miejsc po przecinku
Total number of digits: 9.
Total number of digits in fraction: 6.
Minimum inclusive value: 0.
Maximum inclusive value: 100.")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<decimal>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>> PodatekVatTaxFree
            {
                // When this object is written by Newtonsoft.Json, the JsonConverter attribute
                // above sends this property through QueryBuilderParameterConverter for a nullable
                // decimal instead of the default handling. Every property in this class carries
                // such a converter for its own type.
                get
                {
                    // The cast restores the nullable-decimal parameter type from Value, which
                    // InputPropertyInfo uses for every field type here; it holds because only the
                    // PodatekVatTaxFree setter writes this field.
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>>)_podatekVatTaxFree.Value;
                }
                set
                {
                    // The description limits the value to 0 through 100, with at most 9 digits and
                    // 6 of them after the point, but the setter stores whatever it is given. A
                    // value of 150.5 would be kept as is and reported under PodatekVatTaxFree.
                    _podatekVatTaxFree = new InputPropertyInfo { Name = "PodatekVatTaxFree", Value = value };
                }
            }
            
            /// <summary>
            /// Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość "1"
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość ""1""")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>> ZnacznikZamowieniaTowaruLubUslugi
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>>)_znacznikZamowieniaTowaruLubUslugi.Value;
                }
                set
                {
                    // A nullable bool: once assigned, true, false and null are all reported,
                    // because the Name is filled in each time. Only leaving the property untouched
                    // keeps it out of GetPropertyValues.
                    _znacznikZamowieniaTowaruLubUslugi = new InputPropertyInfo { Name = "ZnacznikZamowieniaTowaruLubUslugi", Value = value };
                }
            }
            
            /// <summary>
            /// Znacznik stanu przed korektą w przypadku faktury korygującej lub faktury korygującej fakturę wystawioną w związku z art. 106f ust. 3 ustawy, w przypadku gdy korekta dotyczy danych wykazanych w pozycjach faktury i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzania braku zmiany wartości danej pozycji
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Znacznik stanu przed korektą w przypadku faktury korygującej lub faktury korygującej fakturę wystawioną w związku z art. 106f ust. 3 ustawy, w przypadku gdy korekta dotyczy danych wykazanych w pozycjach faktury i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzania braku zmiany wartości danej pozycji")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>> StanPrzed
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>>)_stanPrzed.Value;
                }
                set
                {
                    // StanPrzed, ZnacznikTowaruLubUslugi and ZnacznikZamowieniaTowaruLubUslugi are
                    // three nullable bools with separate fields and names, so setting one never
                    // changes another.
                    _stanPrzed = new InputPropertyInfo { Name = "StanPrzed", Value = value };
                }
            }
            
            /// <summary>
            /// Kwota podatku w przypadku, o którym mowa w art. 106e ust. 10 ustawy
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Kwota podatku w przypadku, o którym mowa w art. 106e ust. 10 ustawy")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<decimal>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>> WartoscVat
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>>)_wartoscVat.Value;
                }
                set
                {
                    // The parameter is kept as given; this class applies no rounding or scale to
                    // the tax amount.
                    _wartoscVat = new InputPropertyInfo { Name = "WartoscVat", Value = value };
                }
            }
            
            /// <summary>
            /// Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość "1"
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość ""1""")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>> ZnacznikTowaruLubUslugi
            {
                get
                {
                    // Reads back this field only. It is not linked to
                    // ZnacznikZamowieniaTowaruLubUslugi, even though both share one description.
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>>)_znacznikTowaruLubUslugi.Value;
                }
                set
                {
                    // This field is reported as ZnacznikTowaruLubUslugi, and
                    // ZnacznikZamowieniaTowaruLubUslugi under its own name, so a caller can set
                    // both, either or neither.
                    _znacznikTowaruLubUslugi = new InputPropertyInfo { Name = "ZnacznikTowaruLubUslugi", Value = value };
                }
            }
            
            /// <summary>
            /// Uniwersalny unikalny numer wiersza faktury
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Uniwersalny unikalny numer wiersza faktury")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> UnikalnyNumer
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_unikalnyNumer.Value;
                }
                set
                {
                    // Any string parameter, null included, is stored and marks UnikalnyNumer as
                    // set; no format or uniqueness check is made here.
                    _unikalnyNumer = new InputPropertyInfo { Name = "UnikalnyNumer", Value = value };
                }
            }
            
            /// <summary>
            /// Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.
            /// Pole wypełnia się dla przypadku, gdy dla poszczególnych pozycji faktury występują różne daty
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.
Pole wypełnia się dla przypadku, gdy dla poszczególnych pozycji faktury występują różne daty")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.DateTime>> DataDostawy
            {
                get
                {
                    // The getter only reads back what was stored; it never fills in a default
                    // date.
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.DateTime>>)_dataDostawy.Value;
                }
                set
                {
                    // The DateTime is stored without conversion, so its Kind and any time of day
                    // pass on exactly as the caller gave them. How it is written to JSON is left
                    // to the QueryBuilderParameterConverter named on the property.
                    _dataDostawy = new InputPropertyInfo { Name = "DataDostawy", Value = value };
                }
            }
            
            /// <summary>
            /// Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korekta)
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korekta)")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Nazwa
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_nazwa.Value;
                }
                set
                {
                    // Like every setter here, this replaces the previous InputPropertyInfo, so
                    // calling it twice keeps only the second Nazwa.
                    _nazwa = new InputPropertyInfo { Name = "Nazwa", Value = value };
                }
            }
            
            /// <summary>
            /// Globalny numer jednostki handlowej
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Globalny numer jednostki handlowej")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Gtin
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_gtin.Value;
                }
                set
                {
                    // The entry is labelled GTIN, not Gtin. GetPropertyValues reports this
                    // literal, so editing it changes the name in the yielded entry, while renaming
                    // the property does not.
                    _gtin = new InputPropertyInfo { Name = "GTIN", Value = value };
                }
            }
            
            /// <summary>
            /// Symbol Polskiej Klasyfikacji Wyrobów i Usług
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Symbol Polskiej Klasyfikacji Wyrobów i Usług")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Pkwiu
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_pkwiu.Value;
                }
                set
                {
                    // Labelled PKWIU in capitals; as with GTIN, keep the literal and the property
                    // name Pkwiu apart when editing.
                    _pkwiu = new InputPropertyInfo { Name = "PKWIU", Value = value };
                }
            }
            
            /// <summary>
            /// Symbol Nomenklatury Scalonej
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Symbol Nomenklatury Scalonej")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Cn
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_cn.Value;
                }
                set
                {
                    // Labelled CN; the string is stored without any length or pattern check.
                    _cn = new InputPropertyInfo { Name = "CN", Value = value };
                }
            }
            
            /// <summary>
            /// Symbol Polskiej Klasyfikacji Obiektów Budowlanych
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Symbol Polskiej Klasyfikacji Obiektów Budowlanych")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Pkob
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_pkob.Value;
                }
                set
                {
                    // Labelled PKOB; like CN, it is a plain string with no validation here.
                    _pkob = new InputPropertyInfo { Name = "PKOB", Value = value };
                }
            }
            
            /// <summary>
            /// Oznaczenie dotyczące dostawy towarów i świadczenia usług
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Oznaczenie dotyczące dostawy towarów i świadczenia usług")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.Gtu>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.Gtu>> Gtu
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.Gtu>>)_gtu.Value;
                }
                set
                {
                    // Holds a nullable Gtu enum and is labelled GTU. Null is stored as a set
                    // value, unlike a Gtu that was never assigned, which GetPropertyValues skips.
                    _gtu = new InputPropertyInfo { Name = "GTU", Value = value };
                }
            }
            
            /// <summary>
            /// Pole przeznaczone do wpisania przez sprzedawcę dodatkowych danych, które nie zostały uwzględnione w elementach struktury i nie są wymagane przepisami, a które mogą znaleźć się na fakturze
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Pole przeznaczone do wpisania przez sprzedawcę dodatkowych danych, które nie zostały uwzględnione w elementach struktury i nie są wymagane przepisami, a które mogą znaleźć się na fakturze")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> DodatkoweInfo
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_dodatkoweInfo.Value;
                }
                set
                {
                    // Free text stored as given; its length is not limited here.
                    _dodatkoweInfo = new InputPropertyInfo { Name = "DodatkoweInfo", Value = value };
                }
            }
            
            /// <summary>
            /// Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Jm
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_jm.Value;
                }
                set
                {
                    // Labelled JM. The unit string is independent of Ilosc, so setting one neither
                    // requires nor fills the other.
                    _jm = new InputPropertyInfo { Name = "JM", Value = value };
                }
            }
            
            /// <summary>
            /// Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<decimal>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>> Ilosc
            {
                get
                {
                    // Reading Ilosc does not mark it as set; only the setter writes the Name that
                    // GetPropertyValues checks.
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>>)_ilosc.Value;
                }
                set
                {
                    // A nullable decimal, so a fractional quantity such as 2.5 is accepted, unlike
                    // the nullable int Ilosc of TTerminPlatnosciOpisV3Input. Both use the name
                    // Ilosc but belong to different input objects.
                    _ilosc = new InputPropertyInfo { Name = "Ilosc", Value = value };
                }
            }
            
            /// <summary>
            /// Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto).
            /// Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto).
Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<decimal>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>> CenaNetto
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>>)_cenaNetto.Value;
                }
                set
                {
                    // Not tied to Ilosc or WartoscNetto: with Ilosc 2.5 and CenaNetto 10.00,
                    // WartoscNetto stays unset until the caller assigns 25.00 or any other value
                    // itself.
                    _cenaNetto = new InputPropertyInfo { Name = "CenaNetto", Value = value };
                }
            }
            
            /// <summary>
            /// Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<decimal>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>> CenaBrutto
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>>)_cenaBrutto.Value;
                }
                set
                {
                    // Independent of CenaNetto and StawkaPodatku. Nothing here derives the gross
                    // price from the net price and rate, and both prices can be sent at once.
                    _cenaBrutto = new InputPropertyInfo { Name = "CenaBrutto", Value = value };
                }
            }
            
            /// <summary>
            /// Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto.
            /// Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto.
Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<decimal>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>> KwotaOpustu
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>>)_kwotaOpustu.Value;
                }
                set
                {
                    // The discount amount is stored without a sign check; a negative value is kept
                    // and sent as it is.
                    _kwotaOpustu = new InputPropertyInfo { Name = "KwotaOpustu", Value = value };
                }
            }
            
            /// <summary>
            /// Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez podatku (wartość sprzedaży netto).
            /// Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez podatku (wartość sprzedaży netto).
Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<decimal>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>> WartoscNetto
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>>)_wartoscNetto.Value;
                }
                set
                {
                    // No consistency check against CenaNetto, Ilosc or KwotaOpustu is made, so a
                    // WartoscNetto that does not match them is still accepted.
                    _wartoscNetto = new InputPropertyInfo { Name = "WartoscNetto", Value = value };
                }
            }
            
            /// <summary>
            /// Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<decimal>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>> WartoscBrutto
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>>)_wartoscBrutto.Value;
                }
                set
                {
                    // Held separately from WartoscNetto and WartoscVat; their sum is not compared
                    // with it.
                    _wartoscBrutto = new InputPropertyInfo { Name = "WartoscBrutto", Value = value };
                }
            }
            
            /// <summary>
            /// Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.StawkaPodatku>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.StawkaPodatku>> StawkaPodatku
            {
                get
                {
                    // Returns the nullable StawkaPodatku enum parameter; this enum-typed rate is
                    // distinct from the decimal StawkaOss.
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.StawkaPodatku>>)_stawkaPodatku.Value;
                }
                set
                {
                    // The chosen enum member is stored and passed on unchanged under the name
                    // StawkaPodatku.
                    _stawkaPodatku = new InputPropertyInfo { Name = "StawkaPodatku", Value = value };
                }
            }
            
            /// <summary>
            /// Wskazanie procedury dla wiersza faktury
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Wskazanie procedury dla wiersza faktury")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.ProceduraVat>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.ProceduraVat>> ProceduraVat
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.ProceduraVat>>)_proceduraVat.Value;
                }
                set
                {
                    // ProceduraVat holds a ProceduraVat enum and Procedura holds an
                    // OznaczenieProcedury enum. They are separate fields and may be set
                    // independently.
                    _proceduraVat = new InputPropertyInfo { Name = "ProceduraVat", Value = value };
                }
            }
            
            /// <summary>
            /// Kwota podatku akcyzowego zawarta w cenie towaru
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Kwota podatku akcyzowego zawarta w cenie towaru")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<decimal>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>> KwotaAkcyzy
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>>)_kwotaAkcyzy.Value;
                }
                set
                {
                    // The excise amount is stored as given; it is not subtracted from or added to
                    // any price in this class.
                    _kwotaAkcyzy = new InputPropertyInfo { Name = "KwotaAkcyzy", Value = value };
                }
            }
            
            /// <summary>
            /// Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w art. 31a ustawy
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w art. 31a ustawy")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<decimal>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>> KursWaluty
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>>)_kursWaluty.Value;
                }
                set
                {
                    // No check for zero or negative rates is made. A KursWaluty of 0 is stored and
                    // sent like any other value, and nothing here multiplies amounts by it.
                    _kursWaluty = new InputPropertyInfo { Name = "KursWaluty", Value = value };
                }
            }
            
            /// <summary>
            /// Oznaczenia dotyczące procedur dla faktur
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Oznaczenia dotyczące procedur dla faktur")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.OznaczenieProcedury>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.OznaczenieProcedury>> Procedura
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.OznaczenieProcedury>>)_procedura.Value;
                }
                set
                {
                    // Labelled Procedura; null is a set value here too, distinct from leaving the
                    // property unassigned.
                    _procedura = new InputPropertyInfo { Name = "Procedura", Value = value };
                }
            }
            
            /// <summary>
            /// Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<decimal>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>> StawkaOss
            {
                get
                {
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>>)_stawkaOss.Value;
                }
                set
                {
                    // Labelled StawkaOSS, with a capital OSS. Its description text matches
                    // StawkaPodatku's, but it holds a free decimal rather than the StawkaPodatku
                    // enum, and both fields can be set on the same line.
                    _stawkaOss = new InputPropertyInfo { Name = "StawkaOSS", Value = value };
                }
            }
            
            /// <summary>
            /// Kolejny numer wiersza faktury
            /// </summary>
            [System.ComponentModel.DescriptionAttribute(
            @"Kolejny numer wiersza faktury")]
            [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<long>>))]
            public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<long>> Lp
            {
                get
                {
                    // The parameter type is a nullable long, so a line number beyond int range,
                    // such as 3000000000, can be held.
                    return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<long>>)_lp.Value;
                }
                set
                {
                    // Labelled LP. The line number is whatever the caller assigns; nothing here
                    // numbers lines or checks that two lines differ.
                    _lp = new InputPropertyInfo { Name = "LP", Value = value };
                }
            }
            
            /// <summary>
            /// Explicit interface implementation, callable only through IGraphQlInputObject. As an
            /// iterator it runs lazily, reading fields as the sequence is enumerated. A setter
            /// called after this method returns but before enumeration is reflected, and
            /// enumerating twice reads the fields twice.
            /// </summary>
            System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
            {
                // Entries come out in field declaration order, from PodatekVatTaxFree to LP,
                // whatever order the setters were called in. For example, setting Lp and then
                // Nazwa yields Nazwa first, then LP.
                if (_podatekVatTaxFree.Name != null)
                {
                    yield return _podatekVatTaxFree;
                }
                
                // Each check stands alone, so any subset of the twenty-eight fields may be
                // yielded; an object with no property set yields an empty sequence.
                if (_znacznikZamowieniaTowaruLubUslugi.Name != null)
                {
                    yield return _znacznikZamowieniaTowaruLubUslugi;
                }
                
                if (_stanPrzed.Name != null)
                {
                    yield return _stanPrzed;
                }
                
                if (_wartoscVat.Name != null)
                {
                    yield return _wartoscVat;
                }
                
                if (_znacznikTowaruLubUslugi.Name != null)
                {
                    yield return _znacznikTowaruLubUslugi;
                }
                
                if (_unikalnyNumer.Name != null)
                {
                    yield return _unikalnyNumer;
                }
                
                if (_dataDostawy.Name != null)
                {
                    yield return _dataDostawy;
                }
                
                if (_nazwa.Name != null)
                {
                    yield return _nazwa;
                }
                
                if (_gtin.Name != null)
                {
                    yield return _gtin;
                }
                
                if (_pkwiu.Name != null)
                {
                    yield return _pkwiu;
                }
                
                if (_cn.Name != null)
                {
                    yield return _cn;
                }
                
                if (_pkob.Name != null)
                {
                    yield return _pkob;
                }
                
                if (_gtu.Name != null)
                {
                    yield return _gtu;
                }
                
                if (_dodatkoweInfo.Name != null)
                {
                    yield return _dodatkoweInfo;
                }
                
                if (_jm.Name != null)
                {
                    yield return _jm;
                }
                
                if (_ilosc.Name != null)
                {
                    yield return _ilosc;
                }
                
                if (_cenaNetto.Name != null)
                {
                    yield return _cenaNetto;
                }
                
                if (_cenaBrutto.Name != null)
                {
                    yield return _cenaBrutto;
                }
                
                if (_kwotaOpustu.Name != null)
                {
                    yield return _kwotaOpustu;
                }
                
                if (_wartoscNetto.Name != null)
                {
                    yield return _wartoscNetto;
                }
                
                if (_wartoscBrutto.Name != null)
                {
                    yield return _wartoscBrutto;
                }
                
                if (_stawkaPodatku.Name != null)
                {
                    yield return _stawkaPodatku;
                }
                
                if (_proceduraVat.Name != null)
                {
                    yield return _proceduraVat;
                }
                
                if (_kwotaAkcyzy.Name != null)
                {
                    yield return _kwotaAkcyzy;
                }
                
                if (_kursWaluty.Name != null)
                {
                    yield return _kursWaluty;
                }
                
                if (_procedura.Name != null)
                {
                    yield return _procedura;
                }
                
                if (_stawkaOss.Name != null)
                {
                    yield return _stawkaOss;
                }
                
                // LP is the last check. A new property's field needs its own check here, or its
                // value is never yielded even though the setter stores it.
                if (_lp.Name != null)
                {
                    yield return _lp;
                }
            }
        }
    }
