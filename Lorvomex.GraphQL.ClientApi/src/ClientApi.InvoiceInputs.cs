/*
 * Builds typed input objects for a GraphQL client's query builder, with one class per group of
 * optional fields. Each public property stores its value, together with a fixed field name, in a
 * private InputPropertyInfo field, and its getter casts that stored value back to the property's
 * type. GetPropertyValues is implemented explicitly for IGraphQlInputObject and reports only the
 * properties whose setter has run, in declaration order. A property that was never set is left
 * out, while one set to any value, even an empty one, is reported. No state is shared between
 * classes or instances, and properties may be set in any order before the sequence is enumerated.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Status prawny podatnika
    /// </summary>
    [System.ComponentModel.Description(@"Status prawny podatnika")]
    public class TStatusPodatnikaInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// The converter's type argument is the same bool? as the property's parameter type, so
        /// Newtonsoft.Json routes this property through QueryBuilderParameterConverter. Keep the
        /// two identical whenever the property type changes. This class has four independent flags,
        /// and nothing here stops several of them being set together; each one that is set becomes
        /// its own entry.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description(@"Faktura dokumentująca sprzedaż dokonywaną przez podatnika znajdującego się w stanie likwidacji")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>> WLikwidcji
        {
            // The getter has no fallback or default parameter. It only returns what the last set
            // stored, by casting the untyped Value of the backing field back to
            // QueryBuilderParameter of bool?.
            get
            {
                // The cast matches the type the setter received. Value is only ever assigned
                // through this property's setter, so the stored object and the cast type always
                // agree.
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>>)_wLikwidcji.Value;
            }
            // Setting is the only way a property becomes part of GetPropertyValues' output.
            // Reading the property never marks it as supplied.
            set
            {
                // Each set replaces the whole entry instead of updating Value in place. Setting
                // twice therefore keeps only the latest value, and the property is still reported
                // once. Name is assigned a literal even when the incoming value is null, which is
                // what marks the property as supplied rather than untouched.
                _wLikwidcji = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "WLikwidcji", Value = value };
            }
        }

        /// <summary>
        /// Holds the wire name and the value together. Only the setter above assigns this field, so
        /// a non-null Name means the property was set at least once on this instance.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _wLikwidcji;

        /// <summary>
        /// Same pattern as WLikwidcji, with its own backing field. Flags are not linked, so setting
        /// this one neither clears nor implies any of the other three.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description(@"Faktura dokumentująca sprzedaż dokonywaną przez podatnika, który jest w trakcie postępowania restrukturyzacyjnego")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>> WPostepowaniuRestr
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>>)_wPostepowaniuRestr.Value;
            }
            set
            {
                // The wire name literal matches the property name here. The literal, not the C#
                // identifier, is what callers of GetPropertyValues see, so renaming the property
                // alone changes nothing on the wire.
                _wPostepowaniuRestr = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "WPostepowaniuRestr", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _wPostepowaniuRestr;

        /// <summary>
        /// A third independent flag. Its converter and parameter type must stay the same bool? as
        /// its siblings' for the shared converter pattern to apply.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description(@"Faktura dokumentująca sprzedaż dokonywaną przez podatnika znajdującego się w stanie upadłości")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>> WUpdalosci
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>>)_wUpdalosci.Value;
            }
            set
            {
                // The literal must be spelled exactly as the property's wire field, because
                // GraphQL field names are case-sensitive. It is copied here rather than derived
                // from the property name.
                _wUpdalosci = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "WUpdalosci", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _wUpdalosci;

        /// <summary>
        /// The last flag in declaration order, so it is also reported last when set.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description(@"Faktura dokumentująca sprzedaż dokonywaną przez przedsiębiorstwo w spadku")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>> WSpadku
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>>)_wSpadku.Value;
            }
            set
            {
                _wSpadku = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "WSpadku", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _wSpadku;

        /// <summary>
        /// Because the method is an explicit interface implementation, it can only be called
        /// through an IGraphQlInputObject reference. As an iterator it runs lazily: the fields are
        /// read during enumeration, not at the call, so a property set after the call but before
        /// enumeration is still included. For example, setting WUpdalosci and then WLikwidcji
        /// yields WLikwidcji first and WUpdalosci second, because order follows these checks, not
        /// the order of assignment.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // The check looks at Name, not Value, so a flag set to a null or false parameter is
            // still yielded, while a flag never set is skipped. An instance with no properties set
            // yields an empty sequence.
            if (_wLikwidcji.Name != null)
            {
                // The backing field is yielded as it stands, name and value together, so consumers
                // get the wire name without consulting the property.
                yield return _wLikwidcji;
            }

            if (_wPostepowaniuRestr.Name != null)
            {
                yield return _wPostepowaniuRestr;
            }

            if (_wUpdalosci.Name != null)
            {
                yield return _wUpdalosci;
            }

            // Each check is independent of the others. With only WSpadku set, the sequence has
            // exactly one entry.
            if (_wSpadku.Name != null)
            {
                yield return _wSpadku;
            }
        }
    }

    /// <summary>
    /// Dane adresowe podmiotów wyszczególnionych na fakturze
    /// </summary>
    [System.ComponentModel.Description(@"Dane adresowe podmiotów wyszczególnionych na fakturze")]
    public class AdresInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// KodKraju in the type argument names the type, not this property, because C# type-name
        /// lookup ignores non-type members. Nullable&lt;&gt; requires that type to be a value type.
        /// The nullable argument lets the parameter carry no country code while the property itself
        /// still counts as set.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<KodKraju>>))]
        [System.ComponentModel.Description(@"Kod kraju")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<KodKraju>> KodKraju
        {
            get
            {
                // The getter returns exactly what was last set, with no lookup by country or
                // conversion of the stored value.
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<KodKraju>>)_kodKraju.Value;
            }
            set
            {
                // The wire name equals the property name here. The literal and the identifier are
                // independent, so editing one does not update the other.
                _kodKraju = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "KodKraju", Value = value };
            }
        }

        /// <summary>
        /// Only the KodKraju setter assigns this field, so its Name is non-null exactly when the
        /// country code was supplied.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _kodKraju;

        /// <summary>
        /// The remaining address parts are plain strings. This class makes no format or length
        /// checks on any of them, postal code and house number included, so whatever text is set
        /// reaches GetPropertyValues unchanged.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Województwo")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Wojewodztwo
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_wojewodztwo.Value;
            }
            set
            {
                // All string setters follow the same rule: assignment replaces the entry, and a
                // null value still marks the part as supplied.
                _wojewodztwo = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Wojewodztwo", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _wojewodztwo;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Powiat")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Powiat
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_powiat.Value;
            }
            set
            {
                _powiat = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Powiat", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _powiat;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Gmina")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Gmina
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_gmina.Value;
            }
            set
            {
                _gmina = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Gmina", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _gmina;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Ulica")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Ulica
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_ulica.Value;
            }
            set
            {
                _ulica = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Ulica", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _ulica;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Numer domu")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> NrDomu
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_nrDomu.Value;
            }
            set
            {
                _nrDomu = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "NrDomu", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _nrDomu;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Numer lokalu")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> NrLokalu
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_nrLokalu.Value;
            }
            set
            {
                _nrLokalu = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "NrLokalu", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _nrLokalu;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Miejscowość")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Miejscowosc
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_miejscowosc.Value;
            }
            set
            {
                _miejscowosc = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Miejscowosc", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _miejscowosc;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Kod pocztowy")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> KodPocztowy
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_kodPocztowy.Value;
            }
            set
            {
                _kodPocztowy = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "KodPocztowy", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _kodPocztowy;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Poczta")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Poczta
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_poczta.Value;
            }
            set
            {
                _poczta = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Poczta", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _poczta;

        /// <summary>
        /// Like the other address parts, GLN is optional and unchecked; the class does not validate
        /// its length or check digit.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Globalny numer lokalizacyjny")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Gln
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_gln.Value;
            }
            set
            {
                // The wire name GLN is upper case while the property is Gln. GetPropertyValues
                // reports the literal, so the C# casing must not be copied into it.
                _gln = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "GLN", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _gln;

        /// <summary>
        /// Yields at most eleven entries, from KodKraju through GLN, in declaration order. For
        /// example, with only Miejscowosc, KodPocztowy and Gln set, the sequence is Miejscowosc,
        /// KodPocztowy, GLN. An AdresInput with nothing set yields nothing.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // Each part is checked on its own, so any subset of address fields can be sent; this
            // code requires none of them.
            if (_kodKraju.Name != null)
            {
                yield return _kodKraju;
            }

            if (_wojewodztwo.Name != null)
            {
                yield return _wojewodztwo;
            }

            if (_powiat.Name != null)
            {
                yield return _powiat;
            }

            if (_gmina.Name != null)
            {
                yield return _gmina;
            }

            if (_ulica.Name != null)
            {
                yield return _ulica;
            }

            if (_nrDomu.Name != null)
            {
                yield return _nrDomu;
            }

            if (_nrLokalu.Name != null)
            {
                yield return _nrLokalu;
            }

            if (_miejscowosc.Name != null)
            {
                yield return _miejscowosc;
            }

            if (_kodPocztowy.Name != null)
            {
                yield return _kodPocztowy;
            }

            if (_poczta.Name != null)
            {
                yield return _poczta;
            }

            // GLN is checked last, so it is reported after Poczta even when it was the first
            // property set.
            if (_gln.Name != null)
            {
                yield return _gln;
            }
        }
    }

    /// <summary>
    /// Dane identyfikacyjne podatnika
    /// </summary>
    [System.ComponentModel.Description(@"Dane identyfikacyjne podatnika")]
    public class TDaneIdentyfikacyjneInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// The identification fields are independent strings. The class neither requires NIP or
        /// Pesel nor forbids setting both; it sends any combination that was set, unchecked.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Numer NIP")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Nip
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_nip.Value;
            }
            set
            {
                // The wire name NIP is upper case while the property is Nip. Pesel below keeps its
                // mixed-case name, so the casing of each literal has to be taken as written rather
                // than derived from the property names.
                _nip = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "NIP", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _nip;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Numer PESEL")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Pesel
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_pesel.Value;
            }
            set
            {
                // Mixed-case literal. Changing it to match NIP's style would change the field name
                // sent.
                _pesel = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Pesel", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _pesel;

        /// <summary>
        /// Personal name parts and PelnaNazwa are stored side by side. Nothing here chooses between
        /// them; the caller decides which to set.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Pierwsze imię")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> ImiePierwsze
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_imiePierwsze.Value;
            }
            set
            {
                _imiePierwsze = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ImiePierwsze", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _imiePierwsze;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Nazwisko")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Nazwisko
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_nazwisko.Value;
            }
            set
            {
                _nazwisko = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Nazwisko", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _nazwisko;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Pełna nazwa")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> PelnaNazwa
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_pelnaNazwa.Value;
            }
            set
            {
                _pelnaNazwa = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "PelnaNazwa", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _pelnaNazwa;

        /// <summary>
        /// Yields at most five entries, in the order NIP, Pesel, ImiePierwsze, Nazwisko,
        /// PelnaNazwa. For example, with ImiePierwsze and Nazwisko set, two entries come out.
        /// Enumerating the same object again gives the same two, because the iterator re-reads the
        /// fields and consumes nothing.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // NIP comes first whenever set, even if PelnaNazwa was assigned earlier.
            if (_nip.Name != null)
            {
                yield return _nip;
            }

            if (_pesel.Name != null)
            {
                yield return _pesel;
            }

            if (_imiePierwsze.Name != null)
            {
                yield return _imiePierwsze;
            }

            if (_nazwisko.Name != null)
            {
                yield return _nazwisko;
            }

            if (_pelnaNazwa.Name != null)
            {
                yield return _pelnaNazwa;
            }
        }
    }

    /// <summary>
    /// Procedura marży
    /// </summary>
    [System.ComponentModel.Description(@"Procedura marży")]
    public class TMarzaInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// These descriptions are not verbatim strings, unlike the others, so the \r\n escapes
        /// become a real carriage return and line feed inside the Description text. That text is
        /// readable through System.ComponentModel reflection. The four margin flags are independent
        /// bool? parameters, and the class does not enforce that only one applies.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("W przypadku świadczenia usług turystyki, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 119 ust. 1 ustawy,\r\na faktura dokumentująca świadczenie zawiera wyrazy procedura marży dla biur podróży")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>> BiuroPodrozy
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>>)_biuroPodrozy.Value;
            }
            set
            {
                _biuroPodrozy = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "BiuroPodrozy", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _biuroPodrozy;

        /// <summary>
        /// Same shape as BiuroPodrozy. Setting this flag does not clear the others, so a caller who
        /// wants a single flag must leave the rest unset.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("W przypadku dostawy towarów używanych dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,\r\na faktura dokumentująca dostawę zawiera wyrazy procedura marży - towary używane")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>> TowarUzywany
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>>)_towarUzywany.Value;
            }
            set
            {
                _towarUzywany = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "TowarUzywany", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _towarUzywany;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("W przypadku dostawy dzieł sztuki dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,\r\na faktura dokumentująca dostawę zawiera wyrazy procedura marży - dzieła sztuki")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>> DzieloSztuki
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>>)_dzieloSztuki.Value;
            }
            set
            {
                // As elsewhere, the literal is fixed per property, and setting the property again
                // only replaces its value.
                _dzieloSztuki = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "DzieloSztuki", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _dzieloSztuki;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("W przypadku dostawy przedmiotów kolekcjonerskich i antyków, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,\r\na faktura dokumentująca dostawę zawiera wyrazy procedura marży - przedmioty kolekcjonerskie i antyki")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>> Antyki
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>>)_antyki.Value;
            }
            set
            {
                _antyki = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Antyki", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _antyki;

        /// <summary>
        /// Reports BiuroPodrozy, TowarUzywany, DzieloSztuki and Antyki in that order, each only if
        /// its setter ran. For example, setting Antyki and then BiuroPodrozy yields BiuroPodrozy,
        /// then Antyki.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            if (_biuroPodrozy.Name != null)
            {
                yield return _biuroPodrozy;
            }

            if (_towarUzywany.Name != null)
            {
                yield return _towarUzywany;
            }

            if (_dzieloSztuki.Name != null)
            {
                yield return _dzieloSztuki;
            }

            if (_antyki.Name != null)
            {
                yield return _antyki;
            }
        }
    }

    /// <summary>
    /// Środek trwały
    /// </summary>
    [System.ComponentModel.Description(@"Środek trwały")]
    public class TSrodekTrwalyInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// A single nullable date. DateTime? lets the parameter hold no date while the property
        /// still counts as set. The value is stored as given, with no range check or time-zone
        /// handling in this class.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
        [System.ComponentModel.Description(@"Należy podać datę dopuszczenia nowego środka do użytku")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.DateTime>> DataDopuszczenia
        {
            get
            {
                // The cast restores the DateTime? parameter type that the setter received.
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.DateTime>>)_dataDopuszczenia.Value;
            }
            set
            {
                // Replacing the entry on each set means only the most recent date is kept.
                _dataDopuszczenia = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "DataDopuszczenia", Value = value };
            }
        }

        /// <summary>
        /// Its Name is non-null only after DataDopuszczenia has been assigned.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _dataDopuszczenia;

        /// <summary>
        /// With one field, the sequence is either empty or holds just DataDopuszczenia.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            if (_dataDopuszczenia.Name != null)
            {
                yield return _dataDopuszczenia;
            }
        }
    }

    /// <summary>
    /// Zwolnienie z podatku
    /// </summary>
    [System.ComponentModel.Description(@"Zwolnienie z podatku")]
    public class TPowodZwolnieniaInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// Three alternative references are stored independently. The class does not make them
        /// mutually exclusive, so setting two of them yields both.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Należy wskazać przepis ustawy albo aktu wydanego na podstawie ustawy, na podstawie którego podatnik stosuje zwolnienie od podatku")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> PodstawaZwolnienia
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_podstawaZwolnienia.Value;
            }
            set
            {
                _podstawaZwolnienia = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "PodstawaZwolnienia", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _podstawaZwolnienia;

        /// <summary>
        /// Plain text, unvalidated. Its content is not matched against any list of provisions here.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Należy wskazać przepis dyrektywy 2006/112/WE, który zwalnia od podatku taką dostawę towarów lub takie świadczenie usług")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Dyrektywa
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_dyrektywa.Value;
            }
            set
            {
                _dyrektywa = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Dyrektywa", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _dyrektywa;

        /// <summary>
        /// The third alternative, handled the same way as the other two.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Należy wskazać inną podstawę prawną wskazującą na to, że dostawa towarów lub świadczenie usług korzysta ze zwolnienia")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> PodstawaPrawna
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_podstawaPrawna.Value;
            }
            set
            {
                _podstawaPrawna = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "PodstawaPrawna", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _podstawaPrawna;

        /// <summary>
        /// Order is PodstawaZwolnienia, Dyrektywa, PodstawaPrawna, regardless of which was set
        /// first. For example, setting PodstawaPrawna and then Dyrektywa yields Dyrektywa, then
        /// PodstawaPrawna.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            if (_podstawaZwolnienia.Name != null)
            {
                yield return _podstawaZwolnienia;
            }

            if (_dyrektywa.Name != null)
            {
                yield return _dyrektywa;
            }

            if (_podstawaPrawna.Name != null)
            {
                yield return _podstawaPrawna;
            }
        }
    }

    /// <summary>
    /// Obciążenie na fakturze
    /// </summary>
    [System.ComponentModel.Description(@"Obciążenie na fakturze")]
    public class ObciazenieInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// The amount uses decimal?, so a value such as 12.35 keeps its exact decimal digits when
        /// stored. No sign or range check is made, so zero or negative amounts are kept as given.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<decimal>>))]
        [System.ComponentModel.Description(@"Kwota doliczona do kwoty wykazanej w polu KwotaBrutto")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>> KwotaObciazenia
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>>)_kwotaObciazenia.Value;
            }
            set
            {
                // The amount and its reason are separate entries, so either can be sent without
                // the other.
                _kwotaObciazenia = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "KwotaObciazenia", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _kwotaObciazenia;

        /// <summary>
        /// Free text. Nothing ties it to KwotaObciazenia being set.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Powód obciążenia")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> PowodObciazenia
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_powodObciazenia.Value;
            }
            set
            {
                _powodObciazenia = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "PowodObciazenia", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _powodObciazenia;

        /// <summary>
        /// Yields at most two entries, KwotaObciazenia first, then PowodObciazenia.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            if (_kwotaObciazenia.Name != null)
            {
                yield return _kwotaObciazenia;
            }

            if (_powodObciazenia.Name != null)
            {
                yield return _powodObciazenia;
            }
        }
    }

    /// <summary>
    /// Odliczenie na fakturze
    /// </summary>
    [System.ComponentModel.Description(@"Odliczenie na fakturze")]
    public class OdliczenieInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// Same shape as ObciazenieInput: a decimal? amount and a string reason. The two classes
        /// share no code, so a change to one is not reflected in the other.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<decimal>>))]
        [System.ComponentModel.Description(@"Kwota odliczona od kwoty wykazanej w polu KwotaBrutto")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>> KwotaOdliczenia
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>>)_kwotaOdliczenia.Value;
            }
            set
            {
                _kwotaOdliczenia = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "KwotaOdliczenia", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _kwotaOdliczenia;

        /// <summary>
        /// Set independently of the amount; no pairing rule is enforced.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Powód odliczenia")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> PowodOdliczenia
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_powodOdliczenia.Value;
            }
            set
            {
                _powodOdliczenia = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "PowodOdliczenia", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _powodOdliczenia;

        /// <summary>
        /// Yields at most two entries, KwotaOdliczenia first, then PowodOdliczenia; when neither is
        /// set, the sequence is empty.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            if (_kwotaOdliczenia.Name != null)
            {
                yield return _kwotaOdliczenia;
            }

            if (_powodOdliczenia.Name != null)
            {
                yield return _powodOdliczenia;
            }
        }
    }

    /// <summary>
    /// Dane dotyczące rachunku bankowego
    /// </summary>
    [System.ComponentModel.Description(@"Dane dotyczące rachunku bankowego")]
    public class TRachunekBankowyInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// Domestic and foreign account numbers, SWIFT and bank name are independent strings. No
        /// check ties an account format to the other fields, and any subset may be set, including
        /// both account numbers together.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Pełny numer rachunku w standardzie NRB")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> NrRbpl
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_nrRbpl.Value;
            }
            set
            {
                // The wire name NrRBPL differs in case from NrRbpl, as do NrRBZagr and SWIFT
                // below. These three literals cannot be rebuilt from the property names and must
                // be kept as written.
                _nrRbpl = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "NrRBPL", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _nrRbpl;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Pełny numer rachunku zagranicznego")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> NrRbZagr
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_nrRbZagr.Value;
            }
            set
            {
                // Upper-case RB in the literal, unlike the property's Rb.
                _nrRbZagr = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "NrRBZagr", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _nrRbZagr;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Kod SWIFT banku")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Swift
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_swift.Value;
            }
            set
            {
                // The wire name is fully upper case, while the property is Swift.
                _swift = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "SWIFT", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _swift;

        [Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description(@"Nazwa banku")]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> NazwaBanku
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_nazwaBanku.Value;
            }
            set
            {
                _nazwaBanku = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "NazwaBanku", Value = value };
            }
        }

        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _nazwaBanku;

        /// <summary>
        /// Yields in the order NrRBPL, NrRBZagr, SWIFT, NazwaBanku. For example, setting only Swift
        /// and NrRbZagr yields NrRBZagr, then SWIFT: two entries.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // A null Name means the property was never assigned on this instance, so it is left
            // out of the output.
            if (_nrRbpl.Name != null)
            {
                yield return _nrRbpl;
            }

            if (_nrRbZagr.Name != null)
            {
                yield return _nrRbZagr;
            }

            if (_swift.Name != null)
            {
                yield return _swift;
            }

            // NazwaBanku is last, so it is reported after SWIFT whenever both are set.
            if (_nazwaBanku.Name != null)
            {
                yield return _nazwaBanku;
            }
        }
    }
}
