using System.Collections.Generic;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    ///  Obiekt Korekty
    /// </summary>
    [System.ComponentModel.Description("Obiekt Korekty")]
    public class KorektaV2Input : IGraphQlInputObject
    {
        /// <summary>
        ///  Sprzedawca
        /// </summary>
        [System.ComponentModel.Description("Sprzedawca")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.PodmiotV2Input>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotV2Input> Sprzedawca
        {
            get
            {
                 return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotV2Input>)_sprzedawca.Value;
            }
            set
            {
                 // Assigning null still marks the property as set, so the field is sent with a
                 // null value.
                 _sprzedawca = new InputPropertyInfo { Name = "Sprzedawca", Value = value };
            }
        }
        
        /// <summary>
        ///  Nabywca
        /// </summary>
        [System.ComponentModel.Description("Nabywca")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.PodmiotV2Input>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotV2Input> Nabywca
        {
            get
            {
                 return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotV2Input>)_nabywca.Value;
            }
            set
            {
                 _nabywca = new InputPropertyInfo { Name = "Nabywca", Value = value };
            }
        }
        
        /// <summary>
        /// "Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w Dziale VI ustawy przed korektą.
        ///Typ wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku.
        ///Total number of digits: 22.
        ///Total number of digits in fraction: 6.
        ///Pattern: -?([1-9]\d{0,15}|0)(\.\d{1,6})?."
        /// </summary>
        [System.ComponentModel.Description("Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w Dziale VI ustawy przed korektą.\r\nTyp wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku.\r\nTotal number of digits: 22.\r\nTotal number of digits in fraction: 6.\r\nPattern: -?([1-9]\\d{0,15}|0)(\\.\\d{1,6})?.")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KursWalutyKorektyFakturyZaliczkowej
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_kursWalutyKorektyFakturyZaliczkowej.Value;
            }
            set
            {
                 // The description allows up to 22 digits with 6 after the point, for example
                 // 4.123456. Nothing in this setter checks that limit, so an out-of-range value
                 // reaches the server as is.
                 _kursWalutyKorektyFakturyZaliczkowej = new InputPropertyInfo { Name = "KursWalutyKorektyFakturyZaliczkowej", Value = value };
            }
        }
        
        /// <summary>
        /// "W przypadku korekt faktur zaliczkowych, kwota zapłaty przed korektą. W przypadku korekt faktur, o których mowa w art. 106f ust. 3 ustawy, kwota pozostała do zapłaty przed korektą.
        ///Wartość numeryczna 18 znaków max, w tym 2 znaki po przecinku.
        ///Total number of digits: 18.
        ///Total number of digits in fraction: 2.
        ///Pattern: -?([1-9]\d{0,15}|0)(\.\d{1,2})?."
        /// </summary>
        [System.ComponentModel.Description("W przypadku korekt faktur zaliczkowych, kwota zapłaty przed korektą. W przypadku korekt faktur, o których mowa w art. 106f ust. 3 ustawy, kwota pozostała do zapłaty przed korektą.\r\nWartość numeryczna 18 znaków max, w tym 2 znaki po przecinku.\r\nTotal number of digits: 18.\r\nTotal number of digits in fraction: 2.\r\nPattern: -?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?.")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaPrzedKorektaFakturyZaliczkowej
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_kwotaPrzedKorektaFakturyZaliczkowej.Value;
            }
            set
            {
                 // The description allows up to 18 digits with 2 after the point, for example
                 // 1500.25. The setter does not round or validate, so a value like 1500.255 is
                 // sent unchanged.
                 _kwotaPrzedKorektaFakturyZaliczkowej = new InputPropertyInfo { Name = "KwotaPrzedKorektaFakturyZaliczkowej", Value = value };
            }
        }
        
        /// <summary>
        /// "Przyczyna korekty dla faktur korygujących"
        /// </summary>
        [System.ComponentModel.Description("Przyczyna korekty dla faktur korygujących")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PrzyczynaKorekty
        {
            get
            {
                 return (QueryBuilderParameter<string>)_przyczynaKorekty.Value;
            }
            set
            {
                 _przyczynaKorekty = new InputPropertyInfo { Name = "PrzyczynaKorekty", Value = value };
            }
        }
        
        /// <summary>
        /// "Typ skutku korekty w ewidencji"
        /// </summary>
        [System.ComponentModel.Description("Typ skutku korekty w ewidencji")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.TypKorekty?>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.TypKorekty?> TypKorekty
        {
            get
            {
                 return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.TypKorekty?>)_typKorekty.Value;
            }
            set
            {
                 _typKorekty = new InputPropertyInfo { Name = "TypKorekty", Value = value };
            }
        }
        
        /// <summary>
        ///  Lista faktur korygowanych
        /// </summary>
        [System.ComponentModel.Description("Lista faktur korygowanych")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.DaneFaKorygowanejInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.DaneFaKorygowanejInput>> FaKorygowana
        {
            get
            {
                 return (QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.DaneFaKorygowanejInput>>)_faKorygowana.Value;
            }
            set
            {
                 // The collection is stored as given, and an empty collection still counts as set.
                 // Only assigning nothing at all keeps the field out of the request.
                 _faKorygowana = new InputPropertyInfo { Name = "FaKorygowana", Value = value };
            }
        }
        
        /// <summary>
        /// "Dla faktury korygującej, o której mowa w art. 106j ust. 3 ustawy - okres, do którego odnosi się udzielany opust lub obniżka,
        ///w przypadku gdy podatnik udziela opustu lub obniżki ceny w odniesieniu do dostaw towarów lub usług dokonanych lub świadczonych na rzecz jednego odbiorcy w danym okresie"
        /// </summary>
        [System.ComponentModel.Description("Dla faktury korygującej, o której mowa w art. 106j ust. 3 ustawy - okres, do którego odnosi się udzielany opust lub obniżka,\r\nw przypadku gdy podatnik udziela opustu lub obniżki ceny w odniesieniu do dostaw towarów lub usług dokonanych lub świadczonych na rzecz jednego odbiorcy w danym okresie")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> OkresFaKorygowanej
        {
            get
            {
                 return (QueryBuilderParameter<string>)_okresFaKorygowanej.Value;
            }
            set
            {
                 _okresFaKorygowanej = new InputPropertyInfo { Name = "OkresFaKorygowanej", Value = value };
            }
        }
        
        /// <summary>
        /// "Poprawny numer faktury korygowanej w przypadku, gdy przyczyną korekty jest błędny numer faktury korygowanej.
        ///W polu NrFaKorygowanej należy wówczas wskazać ten błędny numer"
        /// </summary>
        [System.ComponentModel.Description("Poprawny numer faktury korygowanej w przypadku, gdy przyczyną korekty jest błędny numer faktury korygowanej.\r\nW polu NrFaKorygowanej należy wówczas wskazać ten błędny numer")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NrFaKorygowany
        {
            get
            {
                 return (QueryBuilderParameter<string>)_nrFaKorygowany.Value;
            }
            set
            {
                 // The sent name is "NrFaKorygowany", which is not the same as the NrFaKorygowanej
                 // field mentioned in the description. The two names must not be merged.
                 _nrFaKorygowany = new InputPropertyInfo { Name = "NrFaKorygowany", Value = value };
            }
        }
        /// <summary>
        /// Only assigned properties are yielded, in declaration order. Nested inputs such as
        /// Sprzedawca, Nabywca and the FaKorygowana collection are yielded as whole values, and
        /// each nested object decides separately which of its own fields are sent.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_sprzedawca.Name != null)
            {
                yield return _sprzedawca;
            }
            
            if (_nabywca.Name != null)
            {
                yield return _nabywca;
            }
            
            if (_kursWalutyKorektyFakturyZaliczkowej.Name != null)
            {
                yield return _kursWalutyKorektyFakturyZaliczkowej;
            }
            
            if (_kwotaPrzedKorektaFakturyZaliczkowej.Name != null)
            {
                yield return _kwotaPrzedKorektaFakturyZaliczkowej;
            }
            
            if (_przyczynaKorekty.Name != null)
            {
                yield return _przyczynaKorekty;
            }
            
            if (_typKorekty.Name != null)
            {
                yield return _typKorekty;
            }
            
            if (_faKorygowana.Name != null)
            {
                yield return _faKorygowana;
            }
            
            if (_okresFaKorygowanej.Name != null)
            {
                yield return _okresFaKorygowanej;
            }
            
            if (_nrFaKorygowany.Name != null)
            {
                yield return _nrFaKorygowany;
            }
            
        }
        
        /// <summary>
        /// A null Name marks a property that was never assigned, and GetPropertyValues depends on
        /// that.
        /// </summary>
        private InputPropertyInfo _sprzedawca;
        private InputPropertyInfo _nabywca;
        private InputPropertyInfo _kursWalutyKorektyFakturyZaliczkowej;
        private InputPropertyInfo _kwotaPrzedKorektaFakturyZaliczkowej;
        private InputPropertyInfo _przyczynaKorekty;
        private InputPropertyInfo _typKorekty;
        private InputPropertyInfo _faKorygowana;
        private InputPropertyInfo _okresFaKorygowanej;
        private InputPropertyInfo _nrFaKorygowany;
    }
}
#pragma warning restore 1591
