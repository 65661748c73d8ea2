/*
 * Carries the optional fields of the KorektaInput GraphQL input object, each exposed as a
 * QueryBuilderParameter and kept in its own InputPropertyInfo field together with a fixed Name.
 * The setters are the only writers. The explicit IGraphQlInputObject.GetPropertyValues then
 * yields, in declaration order, just the fields whose Name a setter has filled, so properties
 * never assigned are omitted rather than reported as null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The requirement stated in the Description is not checked anywhere in this class. Every
    /// property stays optional and may be left unassigned.
    /// </summary>
    [Description("Korekta do faktury, obowiązkowa dla typów faktury KOR, KOR_ZAL lub KOR_ROZ")]
    public class KorektaInput : IGraphQlInputObject
    {
        [Description("Przyczyna korekty dla faktur korygujących")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PrzyczynaKorekty
        {
            get { return (QueryBuilderParameter<string>)_przyczynaKorekty.Value; }
            // Assigning a new value replaces the stored InputPropertyInfo; an empty or null string
            // is kept as given and still counts as set.
            set { _przyczynaKorekty = new InputPropertyInfo { Name = "PrzyczynaKorekty", Value = value }; }
        }
        
        private InputPropertyInfo _przyczynaKorekty;

        [Description("Typ skutku korekty w ewidencji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TypKorekty?>))]
        public QueryBuilderParameter<TypKorekty?> TypKorekty
        {
            // In the type argument, TypKorekty names the type and not this property, because only
            // types are looked up there.
            get { return (QueryBuilderParameter<TypKorekty?>)_typKorekty.Value; }
            set { _typKorekty = new InputPropertyInfo { Name = "TypKorekty", Value = value }; }
        }
        
        private InputPropertyInfo _typKorekty;

        [Description("Lista faktur korygowanych")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<DaneFaKorygowanejInput>>))]
        public QueryBuilderParameter<ICollection<DaneFaKorygowanejInput>> FaKorygowana
        {
            // The whole collection travels as one parameter, and the class makes no copy of it. An
            // empty collection is still reported, because only Name is checked and not the
            // contents.
            get { return (QueryBuilderParameter<ICollection<DaneFaKorygowanejInput>>)_faKorygowana.Value; }
            set { _faKorygowana = new InputPropertyInfo { Name = "FaKorygowana", Value = value }; }
        }
        
        private InputPropertyInfo _faKorygowana;

        [Description("Dla faktury korygującej, o której mowa w art. 106j ust. 3 ustawy - okres, do którego odnosi się udzielany opust lub obniżka,\r\nw przypadku gdy podatnik udziela opustu lub obniżki ceny w odniesieniu do dostaw towarów lub usług dokonanych lub świadczonych na rzecz jednego odbiorcy w danym okresie")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> OkresFaKorygowanej
        {
            get { return (QueryBuilderParameter<string>)_okresFaKorygowanej.Value; }
            set { _okresFaKorygowanej = new InputPropertyInfo { Name = "OkresFaKorygowanej", Value = value }; }
        }
        
        private InputPropertyInfo _okresFaKorygowanej;

        [Description("Poprawny numer faktury korygowanej w przypadku, gdy przyczyną korekty jest błędny numer faktury korygowanej.\r\nW polu NrFaKorygowanej należy wówczas wskazać ten błędny numer")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NrFaKorygowany
        {
            get { return (QueryBuilderParameter<string>)_nrFaKorygowany.Value; }
            set { _nrFaKorygowany = new InputPropertyInfo { Name = "NrFaKorygowany", Value = value }; }
        }
        
        private InputPropertyInfo _nrFaKorygowany;

        [Description("Sprzedawca")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<PodmiotInput>))]
        public QueryBuilderParameter<PodmiotInput> Sprzedawca
        {
            // Sprzedawca and Nabywca both use PodmiotInput but keep separate fields and Names, so
            // each one is reported on its own.
            get { return (QueryBuilderParameter<PodmiotInput>)_sprzedawca.Value; }
            set { _sprzedawca = new InputPropertyInfo { Name = "Sprzedawca", Value = value }; }
        }
        
        private InputPropertyInfo _sprzedawca;

        [Description("Nabywca")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<PodmiotInput>))]
        public QueryBuilderParameter<PodmiotInput> Nabywca
        {
            get { return (QueryBuilderParameter<PodmiotInput>)_nabywca.Value; }
            set { _nabywca = new InputPropertyInfo { Name = "Nabywca", Value = value }; }
        }
        
        private InputPropertyInfo _nabywca;

        /// <summary>
        /// Yields at most seven entries, one per property, and builds them lazily. The result
        /// reflects the field state at the time of enumeration, not at the time of the call.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Example: if FaKorygowana was assigned before PrzyczynaKorekty, the result is still
            // PrzyczynaKorekty then FaKorygowana. Output order follows these checks, not the order
            // of assignment.
            if (_przyczynaKorekty.Name != null)
                yield return _przyczynaKorekty;

            if (_typKorekty.Name != null)
                yield return _typKorekty;

            if (_faKorygowana.Name != null)
                yield return _faKorygowana;

            if (_okresFaKorygowanej.Name != null)
                yield return _okresFaKorygowanej;

            if (_nrFaKorygowany.Name != null)
                yield return _nrFaKorygowany;

            if (_sprzedawca.Name != null)
                yield return _sprzedawca;

            // Nabywca is checked last, so it always comes at the end of the sequence when it is
            // set.
            if (_nabywca.Name != null)
                yield return _nabywca;
        }
    }
}
