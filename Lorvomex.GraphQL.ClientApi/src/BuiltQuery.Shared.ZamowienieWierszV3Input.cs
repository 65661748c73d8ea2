using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi {
    /// <summary>
    /// Element Wiersz zamówienia
    /// </summary>
    [Description("Element Wiersz zamówienia")]
    public class ZamowienieWierszV3Input : IGraphQlInputObject
    {
        /// <summary>
        /// Each field stays at its default until its property setter runs, so a null Name means the
        /// property was never assigned. GetPropertyValues relies on this to leave unset fields out
        /// of the request.
        /// </summary>
        InputPropertyInfo _stawkaPodatku;
        InputPropertyInfo _podatekVatTaxFree;
        InputPropertyInfo _znacznikZamowieniaTowaruLubUslugi;
        InputPropertyInfo _stanPrzed;
        InputPropertyInfo _wartoscVat;
        InputPropertyInfo _znacznikTowaruLubUslugi;
        InputPropertyInfo _unikalnyNumer;
        InputPropertyInfo _dataDostawy;
        InputPropertyInfo _nazwa;
        InputPropertyInfo _gtin;
        InputPropertyInfo _pkwiu;
        InputPropertyInfo _cn;
        InputPropertyInfo _pkob;
        InputPropertyInfo _gtu;
        InputPropertyInfo _dodatkoweInfo;
        InputPropertyInfo _jm;
        InputPropertyInfo _ilosc;
        InputPropertyInfo _cenaNetto;
        InputPropertyInfo _cenaBrutto;
        InputPropertyInfo _kwotaOpustu;
        InputPropertyInfo _wartoscNetto;
        InputPropertyInfo _wartoscBrutto;
        InputPropertyInfo _proceduraVat;
        InputPropertyInfo _kwotaAkcyzy;
        InputPropertyInfo _kursWaluty;
        InputPropertyInfo _procedura;
        InputPropertyInfo _stawkaOss;
        InputPropertyInfo _lp;

        /// <summary>
        /// Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy
        /// </summary>
        [Description("Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StawkaPodatkuV3?>))]
        public QueryBuilderParameter<StawkaPodatkuV3?> StawkaPodatku {
            // Before the setter has run, Value holds its default, so the getter returns no
            // parameter rather than a stored one.
            get => (QueryBuilderParameter<StawkaPodatkuV3?>)_stawkaPodatku.Value;
            // Each assignment replaces the whole entry. Assigning null still sets Name, so an
            // explicit null is sent, unlike a property that was never touched.
            set => _stawkaPodatku = new InputPropertyInfo { Name = "StawkaPodatku", Value = value };
        }

        /// <summary>
        /// Stawka podatku od wartości dodanej w przypadku, o którym mowa w dziale XII w rozdziale 6a ustawy
        /// Wartość procentowa z dokładnością do 6 miejsc po przecinku
        /// Total number of digits: 9.
        /// Total number of digits in fraction: 6.
        /// Minimum inclusive value: 0.
        /// Maximum inclusive value: 100.
        /// </summary>
        [Description("Stawka podatku od wartości dodanej w przypadku, o którym mowa w dziale XII w rozdziale 6a ustawy\r\nWartość procentowa z dokładnością do 6 miejsc po przecinku\r\nTotal number of digits: 9.\r\nTotal number of digits in fraction: 6.\r\nMinimum inclusive value: 0.\r\nMaximum inclusive value: 100.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> PodatekVatTaxFree {
            // The value is a percentage from 0 to 100 with at most 6 fractional digits and 9
            // digits in total. For example, 23.5 or 8.123456 fit, while 100.0000001 does not.
            get => (QueryBuilderParameter<decimal?>)_podatekVatTaxFree.Value;
            // Nothing in the setter enforces the 0 to 100 range or the digit limits. The value is
            // passed on as given.
            set => _podatekVatTaxFree = new InputPropertyInfo { Name = "PodatekVatTaxFree", Value = value };
        }

        /// <summary>
        /// Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość "1"
        /// </summary>
        [Description("Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość \"1\"")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ZnacznikZamowieniaTowaruLubUslugi {
            get => (QueryBuilderParameter<bool?>)_znacznikZamowieniaTowaruLubUslugi.Value;
            // This property has the same description as ZnacznikTowaruLubUslugi but is sent under
            // its own name, so the two are separate fields in the request.
            set => _znacznikZamowieniaTowaruLubUslugi = new InputPropertyInfo { Name = "ZnacznikZamowieniaTowaruLubUslugi", Value = value };
        }

        /// <summary>
        /// Znacznik stanu przed korektą w przypadku faktury korygującej lub faktury korygującej fakturę wystawioną w związku z art. 106f ust. 3 ustawy, w przypadku gdy korekta dotyczy danych wykazanych w pozycjach faktury i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzania braku zmiany wartości danej pozycji
        /// </summary>
        [Description("Znacznik stanu przed korektą w przypadku faktury korygującej lub faktury korygującej fakturę wystawioną w związku z art. 106f ust. 3 ustawy, w przypadku gdy korekta dotyczy danych wykazanych w pozycjach faktury i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzania braku zmiany wartości danej pozycji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> StanPrzed {
            get => (QueryBuilderParameter<bool?>)_stanPrzed.Value;
            // This is a boolean flag. Marking a row as the state before correction is different
            // from leaving the field unset, which omits it entirely.
            set => _stanPrzed = new InputPropertyInfo { Name = "StanPrzed", Value = value };
        }

        /// <summary>
        /// Kwota podatku w przypadku, o którym mowa w art. 106e ust. 10 ustawy
        /// </summary>
        [Description("Kwota podatku w przypadku, o którym mowa w art. 106e ust. 10 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> WartoscVat {
            get => (QueryBuilderParameter<decimal?>)_wartoscVat.Value;
            set => _wartoscVat = new InputPropertyInfo { Name = "WartoscVat", Value = value };
        }

        /// <summary>
        /// Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość "1"
        /// </summary>
        [Description("Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość \"1\"")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ZnacznikTowaruLubUslugi {
            get => (QueryBuilderParameter<bool?>)_znacznikTowaruLubUslugi.Value;
            // This flag is separate from ZnacznikZamowieniaTowaruLubUslugi despite the shared
            // description. Setting one does not set the other.
            set => _znacznikTowaruLubUslugi = new InputPropertyInfo { Name = "ZnacznikTowaruLubUslugi", Value = value };
        }

        /// <summary>
        /// Uniwersalny unikalny numer wiersza faktury
        /// </summary>
        [Description("Uniwersalny unikalny numer wiersza faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> UnikalnyNumer {
            get => (QueryBuilderParameter<string>)_unikalnyNumer.Value;
            set => _unikalnyNumer = new InputPropertyInfo { Name = "UnikalnyNumer", Value = value };
        }

        /// <summary>
        /// Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.
        /// Pole wypełnia się dla przypadku, gdy dla poszczególnych pozycji faktury występują różne daty
        /// </summary>
        [Description("Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.\r\nPole wypełnia się dla przypadku, gdy dla poszczególnych pozycji faktury występują różne daty")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> DataDostawy {
            get => (QueryBuilderParameter<DateTime?>)_dataDostawy.Value;
            // The date is only meant to be filled when line items carry different dates, so
            // leaving it unset is the normal case.
            set => _dataDostawy = new InputPropertyInfo { Name = "DataDostawy", Value = value };
        }

        /// <summary>
        /// Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korekta)
        /// </summary>
        [Description("Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korekta)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Nazwa {
            get => (QueryBuilderParameter<string>)_nazwa.Value;
            set => _nazwa = new InputPropertyInfo { Name = "Nazwa", Value = value };
        }

        /// <summary>
        /// Globalny numer jednostki handlowej
        /// </summary>
        [Description("Globalny numer jednostki handlowej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Gtin {
            get => (QueryBuilderParameter<string>)_gtin.Value;
            // The wire name is "GTIN", not the C# property name. The request uses the Name string
            // set here.
            set => _gtin = new InputPropertyInfo { Name = "GTIN", Value = value };
        }

        /// <summary>
        /// Symbol Polskiej Klasyfikacji Wyrobów i Usług
        /// </summary>
        [Description("Symbol Polskiej Klasyfikacji Wyrobów i Usług")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Pkwiu {
            get => (QueryBuilderParameter<string>)_pkwiu.Value;
            // This is sent as "PKWIU". The upper-case names below likewise differ from their
            // property names.
            set => _pkwiu = new InputPropertyInfo { Name = "PKWIU", Value = value };
        }

        /// <summary>
        /// Symbol Nomenklatury Scalonej
        /// </summary>
        [Description("Symbol Nomenklatury Scalonej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Cn {
            get => (QueryBuilderParameter<string>)_cn.Value;
            set => _cn = new InputPropertyInfo { Name = "CN", Value = value };
        }

        /// <summary>
        /// Symbol Polskiej Klasyfikacji Obiektów Budowlanych
        /// </summary>
        [Description("Symbol Polskiej Klasyfikacji Obiektów Budowlanych")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Pkob {
            get => (QueryBuilderParameter<string>)_pkob.Value;
            // This is sent as "PKOB".
            set => _pkob = new InputPropertyInfo { Name = "PKOB", Value = value };
        }

        /// <summary>
        /// Oznaczenie dotyczące dostawy towarów i świadczenia usług
        /// </summary>
        [Description("Oznaczenie dotyczące dostawy towarów i świadczenia usług")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Gtu?>))]
        public QueryBuilderParameter<Gtu?> Gtu {
            get => (QueryBuilderParameter<Gtu?>)_gtu.Value;
            // This is sent as "GTU". The value is the nullable Gtu enum, not a string.
            set => _gtu = new InputPropertyInfo { Name = "GTU", Value = value };
        }

        /// <summary>
        /// Pole przeznaczone do wpisania przez sprzedawcę dodatkowych danych, które nie zostały uwzględnione w elementach struktury i nie są wymagane przepisami, a które mogą znaleźć się na fakturze
        /// </summary>
        [Description("Pole przeznaczone do wpisania przez sprzedawcę dodatkowych danych, które nie zostały uwzględnione w elementach struktury i nie są wymagane przepisami, a które mogą znaleźć się na fakturze")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> DodatkoweInfo {
            get => (QueryBuilderParameter<string>)_dodatkoweInfo.Value;
            set => _dodatkoweInfo = new InputPropertyInfo { Name = "DodatkoweInfo", Value = value };
        }

        /// <summary>
        /// Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy
        /// </summary>
        [Description("Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Jm {
            get => (QueryBuilderParameter<string>)_jm.Value;
            // This is sent as "JM".
            set => _jm = new InputPropertyInfo { Name = "JM", Value = value };
        }

        /// <summary>
        /// Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy
        /// </summary>
        [Description("Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Ilosc {
            get => (QueryBuilderParameter<decimal?>)_ilosc.Value;
            set => _ilosc = new InputPropertyInfo { Name = "Ilosc", Value = value };
        }

        /// <summary>
        /// Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto).
        /// Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy
        /// </summary>
        [Description("Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto).\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> CenaNetto {
            get => (QueryBuilderParameter<decimal?>)_cenaNetto.Value;
            // Net and gross prices are independent inputs. Setting one does not derive or clear
            // the other.
            set => _cenaNetto = new InputPropertyInfo { Name = "CenaNetto", Value = value };
        }

        /// <summary>
        /// Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy
        /// </summary>
        [Description("Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> CenaBrutto {
            get => (QueryBuilderParameter<decimal?>)_cenaBrutto.Value;
            set => _cenaBrutto = new InputPropertyInfo { Name = "CenaBrutto", Value = value };
        }

        /// <summary>
        /// Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto.
        /// Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy
        /// </summary>
        [Description("Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto.\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaOpustu {
            get => (QueryBuilderParameter<decimal?>)_kwotaOpustu.Value;
            set => _kwotaOpustu = new InputPropertyInfo { Name = "KwotaOpustu", Value = value };
        }

        /// <summary>
        /// Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez podatku (wartość sprzedaży netto).
        /// Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy
        /// </summary>
        [Description("Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez podatku (wartość sprzedaży netto).\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> WartoscNetto {
            get => (QueryBuilderParameter<decimal?>)_wartoscNetto.Value;
            // The net value is not computed from Ilosc, CenaNetto or KwotaOpustu here. Each amount
            // is sent exactly as assigned.
            set => _wartoscNetto = new InputPropertyInfo { Name = "WartoscNetto", Value = value };
        }

        /// <summary>
        /// Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy
        /// </summary>
        [Description("Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> WartoscBrutto {
            get => (QueryBuilderParameter<decimal?>)_wartoscBrutto.Value;
            set => _wartoscBrutto = new InputPropertyInfo { Name = "WartoscBrutto", Value = value };
        }

        /// <summary>
        /// Wskazanie procedury dla wiersza faktury
        /// </summary>
        [Description("Wskazanie procedury dla wiersza faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ProceduraVat?>))]
        public QueryBuilderParameter<ProceduraVat?> ProceduraVat {
            get => (QueryBuilderParameter<ProceduraVat?>)_proceduraVat.Value;
            set => _proceduraVat = new InputPropertyInfo { Name = "ProceduraVat", Value = value };
        }

        /// <summary>
        /// Kwota podatku akcyzowego zawarta w cenie towaru
        /// </summary>
        [Description("Kwota podatku akcyzowego zawarta w cenie towaru")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaAkcyzy {
            get => (QueryBuilderParameter<decimal?>)_kwotaAkcyzy.Value;
            set => _kwotaAkcyzy = new InputPropertyInfo { Name = "KwotaAkcyzy", Value = value };
        }

        /// <summary>
        /// Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w art. 31a ustawy
        /// </summary>
        [Description("Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w art. 31a ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KursWaluty {
            get => (QueryBuilderParameter<decimal?>)_kursWaluty.Value;
            set => _kursWaluty = new InputPropertyInfo { Name = "KursWaluty", Value = value };
        }

        /// <summary>
        /// Oznaczenia dotyczące procedur dla faktur
        /// </summary>
        [Description("Oznaczenia dotyczące procedur dla faktur")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<OznaczenieProcedury?>))]
        public QueryBuilderParameter<OznaczenieProcedury?> Procedura {
            get => (QueryBuilderParameter<OznaczenieProcedury?>)_procedura.Value;
            // Procedura and ProceduraVat use different enum types and names and are sent
            // independently.
            set => _procedura = new InputPropertyInfo { Name = "Procedura", Value = value };
        }

        /// <summary>
        /// Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy
        /// </summary>
        [Description("Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> StawkaOss {
            // Unlike StawkaPodatku, which takes the StawkaPodatkuV3 enum, this rate is a plain
            // decimal.
            get => (QueryBuilderParameter<decimal?>)_stawkaOss.Value;
            // The wire name is "StawkaOSS", with different casing from the property.
            set => _stawkaOss = new InputPropertyInfo { Name = "StawkaOSS", Value = value };
        }

        /// <summary>
        /// Kolejny numer wiersza faktury
        /// </summary>
        [Description("Kolejny numer wiersza faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<long?>))]
        public QueryBuilderParameter<long?> Lp {
            get => (QueryBuilderParameter<long?>)_lp.Value;
            // This is sent as "LP". Row numbering is not checked or assigned here.
            set => _lp = new InputPropertyInfo { Name = "LP", Value = value };
        }

        /// <summary>
        /// This yields only the properties that were assigned, in declaration order, so the request
        /// lists fields in that fixed order. A line with nothing set yields an empty sequence.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_stawkaPodatku.Name != null)
                yield return _stawkaPodatku;
            if (_podatekVatTaxFree.Name != null)
                yield return _podatekVatTaxFree;
            if (_znacznikZamowieniaTowaruLubUslugi.Name != null)
                yield return _znacznikZamowieniaTowaruLubUslugi;
            if (_stanPrzed.Name != null)
                yield return _stanPrzed;
            if (_wartoscVat.Name != null)
                yield return _wartoscVat;
            if (_znacznikTowaruLubUslugi.Name != null)
                yield return _znacznikTowaruLubUslugi;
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
