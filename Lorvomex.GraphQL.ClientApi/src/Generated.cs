#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    using System = global::System;
    
    /// <summary>
    /// Twelve optional fields. Nine of them share their names and wire names with PodmiotV3Input
    /// below; this class adds Rola, ProcentowyUdzial and OpisRoliInnej and has no Jst or Gv. Its
    /// DaneIdentyfikacyjne takes TDaneIdentyfikacyjneTrzeciPodmiotV2Input, not the
    /// TDaneIdentyfikacyjneV2Input that PodmiotV3Input uses, so values of that property cannot be
    /// moved between the two classes.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute(@"Element Podmiot trzeci")]
    public class TrzeciPodmiotV3Input : IGraphQlInputObject
    {
        /// <summary>
        /// Each field pairs a wire name with the stored parameter. Every setter writes a non-null
        /// Name, so GetPropertyValues treats a null Name as a field that was never assigned.
        /// </summary>
        private InputPropertyInfo _rola;
        private InputPropertyInfo _procentowyUdzial;
        private InputPropertyInfo _daneIdentyfikacyjne;
        private InputPropertyInfo _opisRoliInnej;
        private InputPropertyInfo _prefixPodatnika;
        private InputPropertyInfo _nrEori;
        private InputPropertyInfo _adres;
        private InputPropertyInfo _adresKoresp;
        private InputPropertyInfo _nrKlienta;
        private InputPropertyInfo _statusPodatnika;
        private InputPropertyInfo _idNabywcy;
        private InputPropertyInfo _daneKontaktowe;
        
        /// <summary>
        /// The DescriptionAttribute text is metadata readable through reflection and changes no
        /// behavior here. Newtonsoft.Json uses the converter named in JsonConverterAttribute for
        /// this property, and that converter's type argument mirrors the property type, so change
        /// the two together.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute(@"Rola podmiotu trzeciego")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<RolaPodmiotu3V3>>))]
        public QueryBuilderParameter<System.Nullable<RolaPodmiotu3V3>> Rola
        {
            // Casts the stored object back to this property's own parameter type. Only this
            // property's setter writes _rola, so the stored value already has that type.
            get
            {
                return (QueryBuilderParameter<System.Nullable<RolaPodmiotu3V3>>)this._rola.Value;
            }
            set
            {
                // Replaces the whole entry instead of updating it, so assigning twice keeps only
                // the last value and still yields a single Rola entry. Assigning null also sets
                // Name, which sends Rola as an explicit null instead of leaving it out.
                this._rola = new InputPropertyInfo { Name = "Rola", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Procentowy udział dodatkowego nabywcy. Udziałem nabywcy wymienionego w sekcji Podmiot2 jest wówczas dopełnienie do 100% sumy udziałów dodatkowych nabywców.
W przypadku niewypełnienia pola przyjmuje się, że udziały występujących w fakturze nabywców są równe")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<decimal>>))]
        public QueryBuilderParameter<System.Nullable<decimal>> ProcentowyUdzial
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<decimal>>)this._procentowyUdzial.Value;
            }
            set
            {
                // The description's rule that the main buyer takes the complement to 100% is not
                // computed or checked here. Setting 30, for example, sends 30 exactly as given,
                // and no 70 for the main buyer is derived anywhere in this class.
                this._procentowyUdzial = new InputPropertyInfo { Name = "ProcentowyUdzial", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Dane identyfikacyjne podmiotu trzeciego")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<TDaneIdentyfikacyjneTrzeciPodmiotV2Input>))]
        public QueryBuilderParameter<TDaneIdentyfikacyjneTrzeciPodmiotV2Input> DaneIdentyfikacyjne
        {
            get
            {
                return (QueryBuilderParameter<TDaneIdentyfikacyjneTrzeciPodmiotV2Input>)this._daneIdentyfikacyjne.Value;
            }
            set
            {
                this._daneIdentyfikacyjne = new InputPropertyInfo { Name = "DaneIdentyfikacyjne", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Opis roli podmiotu - w przypadku wyboru roli jako Inny podmiot
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> OpisRoliInnej
        {
            get
            {
                return (QueryBuilderParameter<string>)this._opisRoliInnej.Value;
            }
            set
            {
                // The 1 to 256 character limit in the description is not enforced by this setter.
                // Any string, whether empty or longer than 256 characters, is stored and sent
                // unchanged.
                this._opisRoliInnej = new InputPropertyInfo { Name = "OpisRoliInnej", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<PrefixPodatnika>>))]
        public QueryBuilderParameter<System.Nullable<PrefixPodatnika>> PrefixPodatnika
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<PrefixPodatnika>>)this._prefixPodatnika.Value;
            }
            set
            {
                // Same wire name and parameter type as PodmiotV3Input.PrefixPodatnika, so code
                // that fills both can assign the same value to each.
                this._prefixPodatnika = new InputPropertyInfo { Name = "PrefixPodatnika", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Numer EORI podatnika towarów")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NrEori
        {
            get
            {
                return (QueryBuilderParameter<string>)this._nrEori.Value;
            }
            set
            {
                // The wire name is NrEORI, which differs in case from the C# property name.
                // Renaming the property leaves the sent field unchanged; editing this literal
                // changes what the server receives.
                this._nrEori = new InputPropertyInfo { Name = "NrEORI", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Adres")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<AdresV2Input>))]
        public QueryBuilderParameter<AdresV2Input> Adres
        {
            get
            {
                return (QueryBuilderParameter<AdresV2Input>)this._adres.Value;
            }
            set
            {
                // Adres and AdresKoresp share the AdresV2Input type but are stored in separate
                // fields, so setting one never sets the other.
                this._adres = new InputPropertyInfo { Name = "Adres", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Adres korespondencyjny")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<AdresV2Input>))]
        public QueryBuilderParameter<AdresV2Input> AdresKoresp
        {
            get
            {
                return (QueryBuilderParameter<AdresV2Input>)this._adresKoresp.Value;
            }
            set
            {
                this._adresKoresp = new InputPropertyInfo { Name = "AdresKoresp", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot trzeci posługuje się nim w umowie lub zamówieniu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NrKlienta
        {
            get
            {
                return (QueryBuilderParameter<string>)this._nrKlienta.Value;
            }
            set
            {
                // The value is sent as a plain string. No format or length check happens on the
                // way in.
                this._nrKlienta = new InputPropertyInfo { Name = "NrKlienta", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Status podatnika")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<TStatusPodatnikaV2Input>))]
        public QueryBuilderParameter<TStatusPodatnikaV2Input> StatusPodatnika
        {
            get
            {
                return (QueryBuilderParameter<TStatusPodatnikaV2Input>)this._statusPodatnika.Value;
            }
            set
            {
                // The same pattern holds for every setter in this file: a new InputPropertyInfo
                // built with a literal name, so the field counts as set from this point onward.
                this._statusPodatnika = new InputPropertyInfo { Name = "StatusPodatnika", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na fakturze korygowanej")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> IdNabywcy
        {
            get
            {
                return (QueryBuilderParameter<string>)this._idNabywcy.Value;
            }
            set
            {
                // The wire name is IDNabywcy, spelled differently from the property IdNabywcy. The
                // literal is what reaches the request.
                this._idNabywcy = new InputPropertyInfo { Name = "IDNabywcy", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Dane kontaktowe")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TDaneKontaktoweV2Input>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<TDaneKontaktoweV2Input>> DaneKontaktowe
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<TDaneKontaktoweV2Input>>)this._daneKontaktowe.Value;
            }
            set
            {
                // The whole contact collection travels as one entry, and assigning again replaces
                // the previous collection instead of adding to it.
                this._daneKontaktowe = new InputPropertyInfo { Name = "DaneKontaktowe", Value = value };
            }
        }

        /// <summary>
        /// Iterator method, so no field is read until the caller enumerates. The result reflects
        /// the properties at enumeration time, and each new enumeration reads them again. Entries
        /// come out in this fixed order, not in the order they were assigned: setting Adres and
        /// then Rola yields Rola first, then Adres. A freshly constructed instance yields an empty
        /// sequence.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._rola.Name != null) 
            {
                yield return this._rola;
            }
            if (this._procentowyUdzial.Name != null) 
            {
                yield return this._procentowyUdzial;
            }
            if (this._daneIdentyfikacyjne.Name != null) 
            {
                yield return this._daneIdentyfikacyjne;
            }
            if (this._opisRoliInnej.Name != null) 
            {
                yield return this._opisRoliInnej;
            }
            if (this._prefixPodatnika.Name != null) 
            {
                yield return this._prefixPodatnika;
            }
            if (this._nrEori.Name != null) 
            {
                yield return this._nrEori;
            }
            if (this._adres.Name != null) 
            {
                yield return this._adres;
            }
            if (this._adresKoresp.Name != null) 
            {
                yield return this._adresKoresp;
            }
            if (this._nrKlienta.Name != null) 
            {
                yield return this._nrKlienta;
            }
            if (this._statusPodatnika.Name != null) 
            {
                yield return this._statusPodatnika;
            }
            if (this._idNabywcy.Name != null) 
            {
                yield return this._idNabywcy;
            }
            // The checks are independent, so any subset of the twelve fields can be yielded. With
            // only IdNabywcy set, the sequence holds that single entry.
            if (this._daneKontaktowe.Name != null) 
            {
                yield return this._daneKontaktowe;
            }
        }

        /// <summary>
        /// Leaves every field at its default, so nothing is sent until a property is assigned.
        /// </summary>
        public TrzeciPodmiotV3Input()
        {
        }
    }

    /// <summary>
    /// Eleven optional fields. Compared with TrzeciPodmiotV3Input it adds the Jst and Gv flags and
    /// has no role, share or role description.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute(@"Dane teleadresowe podatnika")]
    public class PodmiotV3Input : IGraphQlInputObject
    {
        private InputPropertyInfo _jst;
        private InputPropertyInfo _gv;
        private InputPropertyInfo _prefixPodatnika;
        private InputPropertyInfo _nrEori;
        private InputPropertyInfo _daneIdentyfikacyjne;
        private InputPropertyInfo _adres;
        private InputPropertyInfo _adresKoresp;
        private InputPropertyInfo _nrKlienta;
        private InputPropertyInfo _statusPodatnika;
        private InputPropertyInfo _idNabywcy;
        private InputPropertyInfo _daneKontaktowe;
        
        /// <summary>
        /// The description says that a true value calls for a third-party entry with role 8.
        /// Nothing in this class links Jst to any TrzeciPodmiotV3Input or checks that such an entry
        /// exists.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute(@"Znacznik jednostki podrzędnej JST.
            
            Wartość ""true"" oznacza, że faktura dotyczy jednostki podrzędnej JST. W takim przypadku, aby udostępnić fakturę jednostce podrzędnej JST, należy wypełnić sekcję Podmiot3, w szczególności podać NIP lub ID-Wew i określić rolę jako 8.                  
            Wartość ""false"" oznacza, że faktura nie dotyczy jednostki podrzędnej JST")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public QueryBuilderParameter<System.Nullable<bool>> Jst
        {
            // Unset is different from false here: only assigning the property puts JST into
            // GetPropertyValues, so a flag that is never set is omitted rather than sent as false.
            get
            {
                return (QueryBuilderParameter<System.Nullable<bool>>)this._jst.Value;
            }
            set
            {
                // The wire name is upper-case JST, unlike the property name Jst.
                this._jst = new InputPropertyInfo { Name = "JST", Value = value };
            }
        }
        
        /// <summary>
        /// The description ties a true value to a third-party entry with role 10. As with Jst, that
        /// pairing is not checked here.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute(@"Znacznik członka grupy VAT.
Wartość ""true"" oznacza, że faktura dotyczy członka grupy VAT. W takim przypadku, aby udostępnić fakturę członkowi grupy VAT, należy wypełnić sekcję Podmiot3, w szczególności podać NIP lub ID-Wew i określić rolę jako 10.
Wartość ""false"" oznacza, że faktura nie dotyczy członka grupy VAT")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public QueryBuilderParameter<System.Nullable<bool>> Gv
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<bool>>)this._gv.Value;
            }
            set
            {
                // The wire name is GV; assigning null still sends the field as an explicit null.
                this._gv = new InputPropertyInfo { Name = "GV", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<PrefixPodatnika>>))]
        public QueryBuilderParameter<System.Nullable<PrefixPodatnika>> PrefixPodatnika
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<PrefixPodatnika>>)this._prefixPodatnika.Value;
            }
            set
            {
                this._prefixPodatnika = new InputPropertyInfo { Name = "PrefixPodatnika", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Numer EORI podatnika towarów")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NrEori
        {
            get
            {
                return (QueryBuilderParameter<string>)this._nrEori.Value;
            }
            set
            {
                this._nrEori = new InputPropertyInfo { Name = "NrEORI", Value = value };
            }
        }
        
        /// <summary>
        /// Takes TDaneIdentyfikacyjneV2Input, unlike the same-named property on
        /// TrzeciPodmiotV3Input.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute(@"Dane identyfikacyjne")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<TDaneIdentyfikacyjneV2Input>))]
        public QueryBuilderParameter<TDaneIdentyfikacyjneV2Input> DaneIdentyfikacyjne
        {
            get
            {
                return (QueryBuilderParameter<TDaneIdentyfikacyjneV2Input>)this._daneIdentyfikacyjne.Value;
            }
            set
            {
                this._daneIdentyfikacyjne = new InputPropertyInfo { Name = "DaneIdentyfikacyjne", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Adres")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<AdresV2Input>))]
        public QueryBuilderParameter<AdresV2Input> Adres
        {
            get
            {
                return (QueryBuilderParameter<AdresV2Input>)this._adres.Value;
            }
            set
            {
                this._adres = new InputPropertyInfo { Name = "Adres", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Adres korespondencyjny")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<AdresV2Input>))]
        public QueryBuilderParameter<AdresV2Input> AdresKoresp
        {
            get
            {
                return (QueryBuilderParameter<AdresV2Input>)this._adresKoresp.Value;
            }
            set
            {
                this._adresKoresp = new InputPropertyInfo { Name = "AdresKoresp", Value = value };
            }
        }
        
        /// <summary>
        /// The wording and wire name match TrzeciPodmiotV3Input.NrKlienta, but the value is stored
        /// in this instance's own field.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute(@"Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot trzeci posługuje się nim w umowie lub zamówieniu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NrKlienta
        {
            get
            {
                return (QueryBuilderParameter<string>)this._nrKlienta.Value;
            }
            set
            {
                this._nrKlienta = new InputPropertyInfo { Name = "NrKlienta", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Status podatnika")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<TStatusPodatnikaV2Input>))]
        public QueryBuilderParameter<TStatusPodatnikaV2Input> StatusPodatnika
        {
            get
            {
                return (QueryBuilderParameter<TStatusPodatnikaV2Input>)this._statusPodatnika.Value;
            }
            set
            {
                this._statusPodatnika = new InputPropertyInfo { Name = "StatusPodatnika", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na fakturze korygowanej")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> IdNabywcy
        {
            get
            {
                return (QueryBuilderParameter<string>)this._idNabywcy.Value;
            }
            set
            {
                // Same IDNabywcy wire spelling as in TrzeciPodmiotV3Input.
                this._idNabywcy = new InputPropertyInfo { Name = "IDNabywcy", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Dane kontaktowe")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TDaneKontaktoweV2Input>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<TDaneKontaktoweV2Input>> DaneKontaktowe
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<TDaneKontaktoweV2Input>>)this._daneKontaktowe.Value;
            }
            set
            {
                this._daneKontaktowe = new InputPropertyInfo { Name = "DaneKontaktowe", Value = value };
            }
        }

        /// <summary>
        /// Yields JST and GV first, then the shared fields in this class's own order. That order
        /// differs from TrzeciPodmiotV3Input, where DaneIdentyfikacyjne comes before
        /// PrefixPodatnika and NrEORI; here it comes after them.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._jst.Name != null) 
            {
                yield return this._jst;
            }
            if (this._gv.Name != null) 
            {
                yield return this._gv;
            }
            if (this._prefixPodatnika.Name != null) 
            {
                yield return this._prefixPodatnika;
            }
            if (this._nrEori.Name != null) 
            {
                yield return this._nrEori;
            }
            if (this._daneIdentyfikacyjne.Name != null) 
            {
                yield return this._daneIdentyfikacyjne;
            }
            if (this._adres.Name != null) 
            {
                yield return this._adres;
            }
            if (this._adresKoresp.Name != null) 
            {
                yield return this._adresKoresp;
            }
            if (this._nrKlienta.Name != null) 
            {
                yield return this._nrKlienta;
            }
            if (this._statusPodatnika.Name != null) 
            {
                yield return this._statusPodatnika;
            }
            if (this._idNabywcy.Name != null) 
            {
                yield return this._idNabywcy;
            }
            if (this._daneKontaktowe.Name != null) 
            {
                yield return this._daneKontaktowe;
            }
        }

        /// <summary>
        /// A new instance sends no fields, not even the two flags, until they are assigned.
        /// </summary>
        public PodmiotV3Input()
        {
        }
    }

    /// <summary>
    /// Five optional fields: one collection of strings and four single strings, three of which use
    /// the upper-case wire names KRS, REGON and BDO.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute(@"Numery podmiotu lub grupy podmiotów w innych rejestrach i bazach danych")]
    public class StopkaInput : IGraphQlInputObject
    {
        private InputPropertyInfo _informacje;
        private InputPropertyInfo _pelnaNazwa;
        private InputPropertyInfo _krs;
        private InputPropertyInfo _regon;
        private InputPropertyInfo _bdo;
        
        [System.ComponentModel.DescriptionAttribute(@"Informacje")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> Informacje
        {
            // Casts the stored object back to a string-collection parameter. Only this property's
            // setter writes _informacje, so the types match.
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)this._informacje.Value;
            }
            set
            {
                // The whole collection is one entry; a second assignment replaces it rather than
                // appending to it.
                this._informacje = new InputPropertyInfo { Name = "Informacje", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Pełna nazwa")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PelnaNazwa
        {
            get
            {
                return (QueryBuilderParameter<string>)this._pelnaNazwa.Value;
            }
            set
            {
                this._pelnaNazwa = new InputPropertyInfo { Name = "PelnaNazwa", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Numer Krajowego Rejestru Sądowego")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Krs
        {
            get
            {
                return (QueryBuilderParameter<string>)this._krs.Value;
            }
            set
            {
                // The wire name is KRS. The number is a plain string, so its format or length is
                // not checked here.
                this._krs = new InputPropertyInfo { Name = "KRS", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"REGON")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Regon
        {
            get
            {
                return (QueryBuilderParameter<string>)this._regon.Value;
            }
            set
            {
                // The wire name is REGON, upper-case like KRS and BDO.
                this._regon = new InputPropertyInfo { Name = "REGON", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Numer w Bazie Danych o Odpadach")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Bdo
        {
            get
            {
                return (QueryBuilderParameter<string>)this._bdo.Value;
            }
            set
            {
                // The wire name is BDO; as with the other numbers, any string passes through
                // unchanged.
                this._bdo = new InputPropertyInfo { Name = "BDO", Value = value };
            }
        }

        /// <summary>
        /// Yields up to five entries in the order Informacje, PelnaNazwa, KRS, REGON, BDO. For
        /// example, with only Regon and PelnaNazwa set it yields PelnaNazwa and then REGON.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._informacje.Name != null) 
            {
                yield return this._informacje;
            }
            if (this._pelnaNazwa.Name != null) 
            {
                yield return this._pelnaNazwa;
            }
            if (this._krs.Name != null) 
            {
                yield return this._krs;
            }
            if (this._regon.Name != null) 
            {
                yield return this._regon;
            }
            if (this._bdo.Name != null) 
            {
                yield return this._bdo;
            }
        }

        /// <summary>
        /// Starts empty, so an unfilled footer contributes no fields.
        /// </summary>
        public StopkaInput()
        {
        }
    }

    /// <summary>
    /// Two optional fields: a nullable decimal total and a list of WierszInput rows. Nothing here
    /// sums the rows or compares them with Wartosc; both pass through as they were set.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute(@"Zamówienie do faktury")]
    public class ZamowienieInput : IGraphQlInputObject
    {
        private InputPropertyInfo _wartosc;
        private InputPropertyInfo _wiersze;
        
        [System.ComponentModel.DescriptionAttribute(@"Wartość zamówienia")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<decimal>>))]
        public QueryBuilderParameter<System.Nullable<decimal>> Wartosc
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<decimal>>)this._wartosc.Value;
            }
            set
            {
                // Setting the total to null sends an explicit null, while never setting it omits
                // Wartosc entirely.
                this._wartosc = new InputPropertyInfo { Name = "Wartosc", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Lista wierszy zamówienia")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<WierszInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<WierszInput>> Wiersze
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<WierszInput>>)this._wiersze.Value;
            }
            set
            {
                // The row list is stored as a single entry, and reassigning replaces the whole
                // list.
                this._wiersze = new InputPropertyInfo { Name = "Wiersze", Value = value };
            }
        }

        /// <summary>
        /// Yields Wartosc before Wiersze when both are set. With neither set, the sequence is
        /// empty.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._wartosc.Name != null) 
            {
                yield return this._wartosc;
            }
            if (this._wiersze.Name != null) 
            {
                yield return this._wiersze;
            }
        }

        public ZamowienieInput()
        {
        }
    }

    /// <summary>
    /// Five optional fields, four of them collections and WarunkiDostawy a single string.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute(@"Parametry warunki transakcji")]
    public class WarunkiTransakcjiInput : IGraphQlInputObject
    {
        private InputPropertyInfo _umowy;
        private InputPropertyInfo _zamowienia;
        private InputPropertyInfo _nrPartiiTowaru;
        private InputPropertyInfo _warunkiDostawy;
        private InputPropertyInfo _transport;
        
        /// <summary>
        /// Each collection property here follows the same replace-on-assign rule: the latest
        /// collection assigned is the one sent.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute(@"Lista umów")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TUmowaInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<TUmowaInput>> Umowy
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<TUmowaInput>>)this._umowy.Value;
            }
            set
            {
                this._umowy = new InputPropertyInfo { Name = "Umowy", Value = value };
            }
        }
        
        /// <summary>
        /// The element type is TZamowienieInput, a different type from the ZamowienieInput class
        /// declared above.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute(@"Lista zamówień")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TZamowienieInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<TZamowienieInput>> Zamowienia
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<TZamowienieInput>>)this._zamowienia.Value;
            }
            set
            {
                this._zamowienia = new InputPropertyInfo { Name = "Zamowienia", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Numery partii towaru")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> NrPartiiTowaru
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)this._nrPartiiTowaru.Value;
            }
            set
            {
                this._nrPartiiTowaru = new InputPropertyInfo { Name = "NrPartiiTowaru", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Warunki dostawy towaru lub usługi")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> WarunkiDostawy
        {
            get
            {
                return (QueryBuilderParameter<string>)this._warunkiDostawy.Value;
            }
            set
            {
                // WarunkiDostawy is the only single-value field in this class, and any string is
                // sent as given.
                this._warunkiDostawy = new InputPropertyInfo { Name = "WarunkiDostawy", Value = value };
            }
        }
        
        [System.ComponentModel.DescriptionAttribute(@"Lista zdarzeń transportowych")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TTransportInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<TTransportInput>> Transport
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<TTransportInput>>)this._transport.Value;
            }
            set
            {
                this._transport = new InputPropertyInfo { Name = "Transport", Value = value };
            }
        }

        /// <summary>
        /// Yields entries in the order Umowy, Zamowienia, NrPartiiTowaru, WarunkiDostawy,
        /// Transport. For example, with only Transport and Umowy set it yields Umowy first, then
        /// Transport.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._umowy.Name != null) 
            {
                yield return this._umowy;
            }
            if (this._zamowienia.Name != null) 
            {
                yield return this._zamowienia;
            }
            if (this._nrPartiiTowaru.Name != null) 
            {
                yield return this._nrPartiiTowaru;
            }
            if (this._warunkiDostawy.Name != null) 
            {
                yield return this._warunkiDostawy;
            }
            if (this._transport.Name != null) 
            {
                yield return this._transport;
            }
        }

        /// <summary>
        /// All five fields start unset, so a new instance contributes nothing until properties are
        /// assigned.
        /// </summary>
        public WarunkiTransakcjiInput()
        {
        }
    }
}

#pragma warning restore 1591
