using System;
using System.Collections.Generic;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    ///  Wiersz pozycji na fakturze
    /// </summary>
    [System.ComponentModel.Description("Wiersz pozycji na fakturze")]
    public class WierszV3Input : IGraphQlInputObject
    {
        /// <summary>
        /// "Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, ust. 4 pkt 3 i ust. 5 pkt 3 ustawy"
        /// </summary>
        [System.ComponentModel.Description("Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, ust. 4 pkt 3 i ust. 5 pkt 3 ustawy")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StawkaPodatkuV3?>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StawkaPodatkuV3?> StawkaPodatku
        {
            get
            {
                 // The cast needs Value to hold a QueryBuilderParameter of this exact type
                 // argument. The setter only accepts that type, so this holds for any value stored
                 // through the property.
                 return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StawkaPodatkuV3?>)_stawkaPodatku.Value;
            }
            set
            {
                 // Every assignment replaces the stored entry, including an assignment of null.
                 // Once a property is set, nothing in this class can return it to the unset state.
                 _stawkaPodatku = new InputPropertyInfo { Name = "StawkaPodatku", Value = value };
            }
        }
        
        /// <summary>
        /// Znacznik stanu przed korektą w przypadku faktury korygującej lub faktury korygującej fakturę wystawioną w związku z art. 106f ust. 3 ustawy, w przypadku gdy korekta dotyczy danych wykazanych w pozycjach faktury i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzania braku zmiany wartości danej pozycji
        /// </summary>
        [System.ComponentModel.Description("Znacznik stanu przed korektą w przypadku faktury korygującej lub faktury korygującej fakturę wystawioną w związku z art. 106f ust. 3 ustawy, w przypadku gdy korekta dotyczy danych wykazanych w pozycjach faktury i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzania braku zmiany wartości danej pozycji")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> StanPrzed
        {
            get
            {
                 return (QueryBuilderParameter<bool?>)_stanPrzed.Value;
            }
            set
            {
                 // Assigning null here is different from never assigning. The field is then sent
                 // with a null value instead of being left out.
                 _stanPrzed = new InputPropertyInfo { Name = "StanPrzed", Value = value };
            }
        }
        
        /// <summary>
        /// "Kwota podatku w przypadku, o którym mowa w art. 106e ust. 10 ustawy"
        /// </summary>
        [System.ComponentModel.Description("Kwota podatku w przypadku, o którym mowa w art. 106e ust. 10 ustawy")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> WartoscVat
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_wartoscVat.Value;
            }
            set
            {
                 _wartoscVat = new InputPropertyInfo { Name = "WartoscVat", Value = value };
            }
        }
        
        /// <summary>
        /// "Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość ""1"""
        /// </summary>
        [System.ComponentModel.Description("Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość \"1\"")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ZnacznikTowaruLubUslugi
        {
            get
            {
                 return (QueryBuilderParameter<bool?>)_znacznikTowaruLubUslugi.Value;
            }
            set
            {
                 _znacznikTowaruLubUslugi = new InputPropertyInfo { Name = "ZnacznikTowaruLubUslugi", Value = value };
            }
        }
        
        /// <summary>
        /// Uniwersalny unikalny numer wiersza faktury
        /// </summary>
        [System.ComponentModel.Description("Uniwersalny unikalny numer wiersza faktury")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> UnikalnyNumer
        {
            get
            {
                 return (QueryBuilderParameter<string>)_unikalnyNumer.Value;
            }
            set
            {
                 _unikalnyNumer = new InputPropertyInfo { Name = "UnikalnyNumer", Value = value };
            }
        }
        
        /// <summary>
        /// "Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.
        ///Pole wypełnia się dla przypadku, gdy dla poszczególnych pozycji faktury występują różne daty"
        /// </summary>
        [System.ComponentModel.Description("Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.\r\nPole wypełnia się dla przypadku, gdy dla poszczególnych pozycji faktury występują różne daty")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.DateTime?>))]
        public QueryBuilderParameter<System.DateTime?> DataDostawy
        {
            get
            {
                 return (QueryBuilderParameter<System.DateTime?>)_dataDostawy.Value;
            }
            set
            {
                 _dataDostawy = new InputPropertyInfo { Name = "DataDostawy", Value = value };
            }
        }
        
        /// <summary>
        /// "Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korekta)"
        /// </summary>
        [System.ComponentModel.Description("Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korekta)")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Nazwa
        {
            get
            {
                 return (QueryBuilderParameter<string>)_nazwa.Value;
            }
            set
            {
                 _nazwa = new InputPropertyInfo { Name = "Nazwa", Value = value };
            }
        }
        
        /// <summary>
        ///  Globalny numer jednostki handlowej
        /// </summary>
        [System.ComponentModel.Description("Globalny numer jednostki handlowej")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Gtin
        {
            get
            {
                 return (QueryBuilderParameter<string>)_gtin.Value;
            }
            set
            {
                 // The Name string is the field name sent to the server, and it is upper-case,
                 // unlike the property name. Renaming the property must not change this literal,
                 // or the server would receive a field it does not know.
                 _gtin = new InputPropertyInfo { Name = "GTIN", Value = value };
            }
        }
        
        /// <summary>
        ///  Symbol Polskiej Klasyfikacji Wyrobów i Usług
        /// </summary>
        [System.ComponentModel.Description("Symbol Polskiej Klasyfikacji Wyrobów i Usług")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Pkwiu
        {
            get
            {
                 return (QueryBuilderParameter<string>)_pkwiu.Value;
            }
            set
            {
                 // As with GTIN, the sent name "PKWIU" is spelled differently from the C# property
                 // Pkwiu. Keep the literal in step with the server schema, not with the property.
                 _pkwiu = new InputPropertyInfo { Name = "PKWIU", Value = value };
            }
        }
        
        /// <summary>
        ///  Symbol Nomenklatury Scalonej
        /// </summary>
        [System.ComponentModel.Description("Symbol Nomenklatury Scalonej")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Cn
        {
            get
            {
                 return (QueryBuilderParameter<string>)_cn.Value;
            }
            set
            {
                 // The sent name is "CN" even though the property is Cn.
                 _cn = new InputPropertyInfo { Name = "CN", Value = value };
            }
        }
        
        /// <summary>
        ///  Symbol Polskiej Klasyfikacji Obiektów Budowlanych
        /// </summary>
        [System.ComponentModel.Description("Symbol Polskiej Klasyfikacji Obiektów Budowlanych")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Pkob
        {
            get
            {
                 return (QueryBuilderParameter<string>)_pkob.Value;
            }
            set
            {
                 // The sent name is "PKOB" even though the property is Pkob.
                 _pkob = new InputPropertyInfo { Name = "PKOB", Value = value };
            }
        }
        
        /// <summary>
        ///  Oznaczenie dotyczące dostawy towarów i świadczenia usług
        /// </summary>
        [System.ComponentModel.Description("Oznaczenie dotyczące dostawy towarów i świadczenia usług")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.Gtu?>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.Gtu?> Gtu
        {
            get
            {
                 return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.Gtu?>)_gtu.Value;
            }
            set
            {
                 // The sent name is "GTU". The property shares its name with the enum type Gtu,
                 // which is why that type is written with its full namespace.
                 _gtu = new InputPropertyInfo { Name = "GTU", Value = value };
            }
        }
        
        /// <summary>
        /// "Pole przeznaczone do wpisania przez sprzedawcę dodatkowych danych, które nie zostały uwzględnione w elementach struktury i nie są wymagane przepisami, a które mogą znaleźć się na fakturze"
        /// </summary>
        [System.ComponentModel.Description("Pole przeznaczone do wpisania przez sprzedawcę dodatkowych danych, które nie zostały uwzględnione w elementach struktury i nie są wymagane przepisami, a które mogą znaleźć się na fakturze")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> DodatkoweInfo
        {
            get
            {
                 return (QueryBuilderParameter<string>)_dodatkoweInfo.Value;
            }
            set
            {
                 _dodatkoweInfo = new InputPropertyInfo { Name = "DodatkoweInfo", Value = value };
            }
        }
        
        /// <summary>
        /// "Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy"
        /// </summary>
        [System.ComponentModel.Description("Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Jm
        {
            get
            {
                 return (QueryBuilderParameter<string>)_jm.Value;
            }
            set
            {
                 // The sent name is "JM" even though the property is Jm.
                 _jm = new InputPropertyInfo { Name = "JM", Value = value };
            }
        }
        
        /// <summary>
        /// "Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy"
        /// </summary>
        [System.ComponentModel.Description("Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Ilosc
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_ilosc.Value;
            }
            set
            {
                 _ilosc = new InputPropertyInfo { Name = "Ilosc", Value = value };
            }
        }
        
        /// <summary>
        /// "Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto).
        /// Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy"
        /// </summary>
        [System.ComponentModel.Description("Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto).\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> CenaNetto
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_cenaNetto.Value;
            }
            set
            {
                 _cenaNetto = new InputPropertyInfo { Name = "CenaNetto", Value = value };
            }
        }
        
        /// <summary>
        /// "Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy"
        /// </summary>
        [System.ComponentModel.Description("Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> CenaBrutto
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_cenaBrutto.Value;
            }
            set
            {
                 _cenaBrutto = new InputPropertyInfo { Name = "CenaBrutto", Value = value };
            }
        }
        
        /// <summary>
        /// "Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto.
        /// Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy"
        /// </summary>
        [System.ComponentModel.Description("Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto.\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaOpustu
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_kwotaOpustu.Value;
            }
            set
            {
                 _kwotaOpustu = new InputPropertyInfo { Name = "KwotaOpustu", Value = value };
            }
        }
        
        /// <summary>
        /// "Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez podatku (wartość sprzedaży netto).
        /// Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy"
        /// </summary>
        [System.ComponentModel.Description("Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez podatku (wartość sprzedaży netto).\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> WartoscNetto
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_wartoscNetto.Value;
            }
            set
            {
                 _wartoscNetto = new InputPropertyInfo { Name = "WartoscNetto", Value = value };
            }
        }
        
        /// <summary>
        /// "Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy"
        /// </summary>
        [System.ComponentModel.Description("Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> WartoscBrutto
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_wartoscBrutto.Value;
            }
            set
            {
                 _wartoscBrutto = new InputPropertyInfo { Name = "WartoscBrutto", Value = value };
            }
        }
        
        /// <summary>
        ///  Wskazanie procedury dla wiersza faktury
        /// </summary>
        [System.ComponentModel.Description("Wskazanie procedury dla wiersza faktury")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.ProceduraVat?>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ProceduraVat?> ProceduraVat
        {
            get
            {
                 return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ProceduraVat?>)_proceduraVat.Value;
            }
            set
            {
                 // The property has the same name as its enum type ProceduraVat, so the type must
                 // be fully qualified in this file.
                 _proceduraVat = new InputPropertyInfo { Name = "ProceduraVat", Value = value };
            }
        }
        
        /// <summary>
        /// "Kwota podatku akcyzowego zawarta w cenie towaru"
        /// </summary>
        [System.ComponentModel.Description("Kwota podatku akcyzowego zawarta w cenie towaru")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaAkcyzy
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_kwotaAkcyzy.Value;
            }
            set
            {
                 _kwotaAkcyzy = new InputPropertyInfo { Name = "KwotaAkcyzy", Value = value };
            }
        }
        
        /// <summary>
        /// "Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w art. 31a ustawy"
        /// </summary>
        [System.ComponentModel.Description("Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w art. 31a ustawy")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KursWaluty
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_kursWaluty.Value;
            }
            set
            {
                 _kursWaluty = new InputPropertyInfo { Name = "KursWaluty", Value = value };
            }
        }
        
        /// <summary>
        /// "Oznaczenia dotyczące procedur dla faktur"
        /// </summary>
        [System.ComponentModel.Description("Oznaczenia dotyczące procedur dla faktur")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.OznaczenieProcedury?>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.OznaczenieProcedury?> Procedura
        {
            get
            {
                 return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.OznaczenieProcedury?>)_procedura.Value;
            }
            set
            {
                 _procedura = new InputPropertyInfo { Name = "Procedura", Value = value };
            }
        }
        
        /// <summary>
        /// "Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy"
        /// </summary>
        [System.ComponentModel.Description("Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> StawkaOss
        {
            get
            {
                 return (QueryBuilderParameter<decimal?>)_stawkaOss.Value;
            }
            set
            {
                 // The sent name "StawkaOSS" differs in case from the property StawkaOss. This
                 // field carries a decimal rate, while StawkaPodatku carries an enum value, so the
                 // two are separate fields on the server.
                 _stawkaOss = new InputPropertyInfo { Name = "StawkaOSS", Value = value };
            }
        }
        
        /// <summary>
        /// "Kolejny numer wiersza faktury"
        /// </summary>
        [System.ComponentModel.Description("Kolejny numer wiersza faktury")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<long?>))]
        public QueryBuilderParameter<long?> Lp
        {
            get
            {
                 return (QueryBuilderParameter<long?>)_lp.Value;
            }
            set
            {
                 // The sent name is "LP" even though the property is Lp. The value is a long, so a
                 // line number sent here is not limited to int range.
                 _lp = new InputPropertyInfo { Name = "LP", Value = value };
            }
        }
        /// <summary>
        /// Yields only the properties whose setter has run, because each setter is the only place a
        /// non-null Name is stored. A property assigned null is still yielded, so it is sent with a
        /// null value rather than left out. Fields come out in this fixed order, which matches the
        /// order of the property declarations above.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_stawkaPodatku.Name != null)
            {
                yield return _stawkaPodatku;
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
            
            if (_lp.Name != null)
            {
                yield return _lp;
            }
            
        }
        
        /// <summary>
        /// These hold both the outgoing field name and the assigned value. A Name that is still
        /// null means the property was never assigned, and GetPropertyValues relies on that to skip
        /// it.
        /// </summary>
        private InputPropertyInfo _stawkaPodatku;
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
        private InputPropertyInfo _proceduraVat;
        private InputPropertyInfo _kwotaAkcyzy;
        private InputPropertyInfo _kursWaluty;
        private InputPropertyInfo _procedura;
        private InputPropertyInfo _stawkaOss;
        private InputPropertyInfo _lp;
    }
}
#pragma warning restore 1591
