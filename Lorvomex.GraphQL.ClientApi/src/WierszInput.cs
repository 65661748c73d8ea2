using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wiersz pozycji na fakturze
    /// </summary>
    [Description(@"Wiersz pozycji na fakturze")]
    public class WierszInput : IGraphQlInputObject
    {
        /// <summary>
        /// Uniwersalny unikalny numer wiersza faktury
        /// </summary>
        [Description(@"Uniwersalny unikalny numer wiersza faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> UnikalnyNumer
        {
            // An unset property reads back as null. Assigning null sets Name, so the field is then
            // sent with a null value.
            get { return (QueryBuilderParameter<string>)_unikalnyNumer.Value; }
            // Assigning any value, null included, marks UnikalnyNumer as present for
            // GetPropertyValues.
            set { _unikalnyNumer = new InputPropertyInfo { Name = "UnikalnyNumer", Value = value }; }
        }
    
        /// <summary>
        /// Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.
        ///             Pole wypełnia się dla przypadku, gdy dla poszczególnych pozycji faktury występują różne daty
        /// </summary>
        [Description("Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.\r\nPole wypełnia się dla przypadku, gdy dla poszczególnych pozycji faktury występują różne daty")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> DataDostawy
        {
            get { return (QueryBuilderParameter<DateTime?>)_dataDostawy.Value; }
            // DataDostawy is sent only when assigned. Nothing here compares it with any other
            // date.
            set { _dataDostawy = new InputPropertyInfo { Name = "DataDostawy", Value = value }; }
        }
    
        /// <summary>
        /// Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korekta)
        /// </summary>
        [Description(@"Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korekta)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Nazwa
        {
            get { return (QueryBuilderParameter<string>)_nazwa.Value; }
            set { _nazwa = new InputPropertyInfo { Name = "Nazwa", Value = value }; }
        }
    
        /// <summary>
        /// Globalny numer jednostki handlowej
        /// </summary>
        [Description(@"Globalny numer jednostki handlowej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Gtin
        {
            get { return (QueryBuilderParameter<string>)_gtin.Value; }
            // The sent field name is "GTIN" in capitals, not the property's spelling Gtin. Keep
            // this string as it is if the property is renamed.
            set { _gtin = new InputPropertyInfo { Name = "GTIN", Value = value }; }
        }
    
        /// <summary>
        /// Symbol Polskiej Klasyfikacji Wyrobów i Usług
        /// </summary>
        [Description(@"Symbol Polskiej Klasyfikacji Wyrobów i Usług")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Pkwiu
        {
            get { return (QueryBuilderParameter<string>)_pkwiu.Value; }
            // The sent field name is "PKWIU", which differs in case from the property name Pkwiu.
            set { _pkwiu = new InputPropertyInfo { Name = "PKWIU", Value = value }; }
        }
    
        /// <summary>
        /// Symbol Nomenklatury Scalonej
        /// </summary>
        [Description(@"Symbol Nomenklatury Scalonej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Cn
        {
            get { return (QueryBuilderParameter<string>)_cn.Value; }
            // The sent field name is "CN", while the property is Cn.
            set { _cn = new InputPropertyInfo { Name = "CN", Value = value }; }
        }
    
        /// <summary>
        /// Symbol Polskiej Klasyfikacji Obiektów Budowlanych
        /// </summary>
        [Description(@"Symbol Polskiej Klasyfikacji Obiektów Budowlanych")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Pkob
        {
            get { return (QueryBuilderParameter<string>)_pkob.Value; }
            // The sent field name is "PKOB", while the property is Pkob.
            set { _pkob = new InputPropertyInfo { Name = "PKOB", Value = value }; }
        }
    
        /// <summary>
        /// Oznaczenie dotyczące dostawy towarów i świadczenia usług
        /// </summary>
        [Description(@"Oznaczenie dotyczące dostawy towarów i świadczenia usług")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Gtu?>))]
        public QueryBuilderParameter<Gtu?> Gtu
        {
            get { return (QueryBuilderParameter<Gtu?>)_gtu.Value; }
            // The sent field name is "GTU". It matches the enum type's name Gtu, not the
            // property's casing.
            set { _gtu = new InputPropertyInfo { Name = "GTU", Value = value }; }
        }
    
        /// <summary>
        /// Pole przeznaczone do wpisania przez sprzedawcę dodatkowych danych, które nie zostały uwzględnione w elementach struktury i nie są wymagane przepisami, a które mogą znaleźć się na fakturze
        /// </summary>
        [Description(@"Pole przeznaczone do wpisania przez sprzedawcę dodatkowych danych, które nie zostały uwzględnione w elementach struktury i nie są wymagane przepisami, a które mogą znaleźć się na fakturze")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> DodatkoweInfo
        {
            get { return (QueryBuilderParameter<string>)_dodatkoweInfo.Value; }
            set { _dodatkoweInfo = new InputPropertyInfo { Name = "DodatkoweInfo", Value = value }; }
        }
    
        /// <summary>
        /// Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy
        /// </summary>
        [Description(@"Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Jm
        {
            get { return (QueryBuilderParameter<string>)_jm.Value; }
            // The sent field name is "JM", while the property is Jm.
            set { _jm = new InputPropertyInfo { Name = "JM", Value = value }; }
        }
    
        /// <summary>
        /// Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy
        /// </summary>
        [Description(@"Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Ilosc
        {
            get { return (QueryBuilderParameter<decimal?>)_ilosc.Value; }
            // Ilosc, CenaNetto and WartoscNetto are stored on their own. No value is computed from
            // the others here; for example, 2 × 10.00 is not turned into 20.00.
            set { _ilosc = new InputPropertyInfo { Name = "Ilosc", Value = value }; }
        }
    
        /// <summary>
        /// Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto).
        ///             Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy
        /// </summary>
        [Description("Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto).\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> CenaNetto
        {
            get { return (QueryBuilderParameter<decimal?>)_cenaNetto.Value; }
            set { _cenaNetto = new InputPropertyInfo { Name = "CenaNetto", Value = value }; }
        }
    
        /// <summary>
        /// Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy
        /// </summary>
        [Description(@"Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> CenaBrutto
        {
            get { return (QueryBuilderParameter<decimal?>)_cenaBrutto.Value; }
            set { _cenaBrutto = new InputPropertyInfo { Name = "CenaBrutto", Value = value }; }
        }
    
        /// <summary>
        /// Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto.
        ///             Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy
        /// </summary>
        [Description("Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto.\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaOpustu
        {
            get { return (QueryBuilderParameter<decimal?>)_kwotaOpustu.Value; }
            set { _kwotaOpustu = new InputPropertyInfo { Name = "KwotaOpustu", Value = value }; }
        }
    
        /// <summary>
        /// Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez podatku (wartość sprzedaży netto).
        ///             Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy
        /// </summary>
        [Description("Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez podatku (wartość sprzedaży netto).\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> WartoscNetto
        {
            get { return (QueryBuilderParameter<decimal?>)_wartoscNetto.Value; }
            set { _wartoscNetto = new InputPropertyInfo { Name = "WartoscNetto", Value = value }; }
        }
    
        /// <summary>
        /// Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy
        /// </summary>
        [Description(@"Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> WartoscBrutto
        {
            get { return (QueryBuilderParameter<decimal?>)_wartoscBrutto.Value; }
            set { _wartoscBrutto = new InputPropertyInfo { Name = "WartoscBrutto", Value = value }; }
        }
    
        /// <summary>
        /// Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy
        /// </summary>
        [Description(@"Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StawkaPodatku?>))]
        public QueryBuilderParameter<StawkaPodatku?> StawkaPodatku
        {
            get { return (QueryBuilderParameter<StawkaPodatku?>)_stawkaPodatku.Value; }
            // StawkaPodatku and StawkaOss are independent fields, and both are sent if both are
            // assigned.
            set { _stawkaPodatku = new InputPropertyInfo { Name = "StawkaPodatku", Value = value }; }
        }
    
        /// <summary>
        /// Wskazanie procedury dla wiersza faktury
        /// </summary>
        [Description(@"Wskazanie procedury dla wiersza faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ProceduraVat?>))]
        public QueryBuilderParameter<ProceduraVat?> ProceduraVat
        {
            get { return (QueryBuilderParameter<ProceduraVat?>)_proceduraVat.Value; }
            // ProceduraVat and Procedura are separate fields with different enum types, and each
            // is sent on its own.
            set { _proceduraVat = new InputPropertyInfo { Name = "ProceduraVat", Value = value }; }
        }
    
        /// <summary>
        /// Kwota podatku akcyzowego zawarta w cenie towaru
        /// </summary>
        [Description(@"Kwota podatku akcyzowego zawarta w cenie towaru")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaAkcyzy
        {
            get { return (QueryBuilderParameter<decimal?>)_kwotaAkcyzy.Value; }
            set { _kwotaAkcyzy = new InputPropertyInfo { Name = "KwotaAkcyzy", Value = value }; }
        }
    
        /// <summary>
        /// Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w art. 31a ustawy
        /// </summary>
        [Description(@"Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w art. 31a ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KursWaluty
        {
            get { return (QueryBuilderParameter<decimal?>)_kursWaluty.Value; }
            set { _kursWaluty = new InputPropertyInfo { Name = "KursWaluty", Value = value }; }
        }
    
        /// <summary>
        /// Oznaczenia dotyczące procedur dla faktur
        /// </summary>
        [Description(@"Oznaczenia dotyczące procedur dla faktur")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<OznaczenieProcedury?>))]
        public QueryBuilderParameter<OznaczenieProcedury?> Procedura
        {
            get { return (QueryBuilderParameter<OznaczenieProcedury?>)_procedura.Value; }
            set { _procedura = new InputPropertyInfo { Name = "Procedura", Value = value }; }
        }
    
        /// <summary>
        /// Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy
        /// </summary>
        [Description(@"Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> StawkaOss
        {
            get { return (QueryBuilderParameter<decimal?>)_stawkaOss.Value; }
            // The sent field name is "StawkaOSS", with OSS in capitals, while the property is
            // StawkaOss. This property is a plain decimal, unlike StawkaPodatku, which uses the
            // StawkaPodatku enum.
            set { _stawkaOss = new InputPropertyInfo { Name = "StawkaOSS", Value = value }; }
        }
    
        /// <summary>
        /// Kolejny numer wiersza faktury
        /// </summary>
        [Description(@"Kolejny numer wiersza faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<long?>))]
        public QueryBuilderParameter<long?> Lp
        {
            get { return (QueryBuilderParameter<long?>)_lp.Value; }
            // The sent field name is "LP", while the property is Lp. The value is a nullable long.
            set { _lp = new InputPropertyInfo { Name = "LP", Value = value }; }
        }
    
        /// <summary>
        /// Each backing field starts with a null Name. That null is how an untouched property is
        /// left out of the query.
        /// </summary>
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
        /// Yields assigned properties in this fixed order, from UnikalnyNumer to LP, whatever order
        /// the setters ran in. With nothing assigned, the sequence is empty.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The field is read without a null check. An unassigned field must give a null Name
            // here rather than throw.
            if (_unikalnyNumer.Name != null)
                yield return _unikalnyNumer;
            if (_dataDostawy.Name != null)
                yield return _dataDostawy;
            if (_nazwa.Name != null)
                yield return _nazwa;
            if (_gtin.Name != null)
                yield return _gtin;
            if (_pkwiu.Name != null)
                yield return _pkwiu;
            if (_cn.Name != null)
                yield return _cn;
            if (_pkob.Name != null)
                yield return _pkob;
            if (_gtu.Name != null)
                yield return _gtu;
            if (_dodatkoweInfo.Name != null)
                yield return _dodatkoweInfo;
            if (_jm.Name != null)
                yield return _jm;
            if (_ilosc.Name != null)
                yield return _ilosc;
            if (_cenaNetto.Name != null)
                yield return _cenaNetto;
            if (_cenaBrutto.Name != null)
                yield return _cenaBrutto;
            if (_kwotaOpustu.Name != null)
                yield return _kwotaOpustu;
            if (_wartoscNetto.Name != null)
                yield return _wartoscNetto;
            if (_wartoscBrutto.Name != null)
                yield return _wartoscBrutto;
            if (_stawkaPodatku.Name != null)
                yield return _stawkaPodatku;
            if (_proceduraVat.Name != null)
                yield return _proceduraVat;
            if (_kwotaAkcyzy.Name != null)
                yield return _kwotaAkcyzy;
            if (_kursWaluty.Name != null)
                yield return _kursWaluty;
            if (_procedura.Name != null)
                yield return _procedura;
            if (_stawkaOss.Name != null)
                yield return _stawkaOss;
            if (_lp.Name != null)
                yield return _lp;
        }
    }
}
