using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Nagłówek faktury
    /// </summary>
    [Description("Nagłówek faktury")]
    public class NaglowekV3Input : IGraphQlInputObject
    {
        /// <summary>
        /// Same scheme as the other inputs. A field carries a Name only after its setter has run,
        /// and only named fields are sent.
        /// </summary>
        private InputPropertyInfo _kodWaluty;
        private InputPropertyInfo _rodzajFaktury;
        private InputPropertyInfo _dataWystawienia;
        private InputPropertyInfo _dataDostawy;
        private InputPropertyInfo _miejsceWystaw;
        private InputPropertyInfo _numer;
        /// <summary>
        /// Wire names for Wz, Fp and Tp are upper-case ("WZ", "FP", "TP") and differ from the
        /// property names. Keep the setter strings as they are.
        /// </summary>
        private InputPropertyInfo _wz;
        private InputPropertyInfo _kwotaBrutto;
        private InputPropertyInfo _kwotaNetto;
        private InputPropertyInfo _kwotaVat;
        private InputPropertyInfo _fp;
        private InputPropertyInfo _tp;
        private InputPropertyInfo _dodatkowyOpis;
        private InputPropertyInfo _fakturaZaliczkowa;
        private InputPropertyInfo _kursWalutyZaliczka;
        private InputPropertyInfo _okresFaktury;
        private InputPropertyInfo _zwrotAkcyzy;
        private InputPropertyInfo _zaliczkaCzesciowa;

        /// <summary>
        /// Trzyliterowy kod waluty (ISO-4217) w przypadkach, o których mowa w art. 31a ustawy
        /// </summary>
        [Description("Trzyliterowy kod waluty (ISO-4217) w przypadkach, o których mowa w art. 31a ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<KodWalutyV3?>))]
        public QueryBuilderParameter<KodWalutyV3?> KodWaluty
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<KodWalutyV3?>)_kodWaluty.Value;
            // The currency code is a nullable enum, so assigning null sends an explicit null
            // rather than omitting the field.
            set => _kodWaluty = new InputPropertyInfo { Name = "KodWaluty", Value = value };
        }
    
        /// <summary>
        /// Rodzaj faktury
        /// </summary>
        [Description("Rodzaj faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<RodzajFaktury?>))]
        public QueryBuilderParameter<RodzajFaktury?> RodzajFaktury
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<RodzajFaktury?>)_rodzajFaktury.Value;
            // Assigning any value marks "RodzajFaktury" for sending.
            set => _rodzajFaktury = new InputPropertyInfo { Name = "RodzajFaktury", Value = value };
        }
    
        /// <summary>
        /// Data wystawienia, z zastrzeżeniem art. 106na ust. 1 ustawy
        /// </summary>
        [Description("Data wystawienia, z zastrzeżeniem art. 106na ust. 1 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> DataWystawienia
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<DateTime?>)_dataWystawienia.Value;
            // How the DateTime is formatted on the wire is decided by the converter, not here.
            set => _dataWystawienia = new InputPropertyInfo { Name = "DataWystawienia", Value = value };
        }
    
        /// <summary>
        /// Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.
        /// Pole wypełnia się w przypadku, gdy dla wszystkich pozycji faktury data jest wspólna
        /// </summary>
        [Description("Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.\r\nPole wypełnia się w przypadku, gdy dla wszystkich pozycji faktury data jest wspólna")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> DataDostawy
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<DateTime?>)_dataDostawy.Value;
            // Nothing here compares this date with DataWystawienia. The rule in the description,
            // that it is filled only when it differs and is common to all lines, is left to the
            // caller or the service.
            set => _dataDostawy = new InputPropertyInfo { Name = "DataDostawy", Value = value };
        }
    
        /// <summary>
        /// Miejsce wystawienia faktury
        /// </summary>
        [Description("Miejsce wystawienia faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> MiejsceWystaw
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<string>)_miejsceWystaw.Value;
            // Assigning any value marks "MiejsceWystaw" for sending.
            set => _miejsceWystaw = new InputPropertyInfo { Name = "MiejsceWystaw", Value = value };
        }
    
        /// <summary>
        /// Kolejny numer faktury, nadany w ramach jednej lub więcej serii, który w sposób jednoznaczny identyfikuje fakturę
        /// </summary>
        [Description("Kolejny numer faktury, nadany w ramach jednej lub więcej serii, który w sposób jednoznaczny identyfikuje fakturę")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Numer
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<string>)_numer.Value;
            // Uniqueness of the number is not checked on the client side.
            set => _numer = new InputPropertyInfo { Name = "Numer", Value = value };
        }
    
        /// <summary>
        /// Numery dokumentów magazynowych WZ (wydanie na zewnątrz) związane z fakturą
        /// </summary>
        [Description("Numery dokumentów magazynowych WZ (wydanie na zewnątrz) związane z fakturą")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<string>>))]
        public QueryBuilderParameter<ICollection<string>> Wz
        {
            // The getter returns the collection parameter as assigned. An empty collection is
            // still sent, because only the Name decides inclusion.
            get => (QueryBuilderParameter<ICollection<string>>)_wz.Value;
            // The wire name is "WZ", not "Wz".
            set => _wz = new InputPropertyInfo { Name = "WZ", Value = value };
        }
    
        /// <summary>
        /// Kwota należności ogółem. W przypadku faktur zaliczkowych kwota zapłaty dokumentowana fakturą.
        /// W przypadku faktur, o których mowa w art. 106f ust. 3 ustawy kwota pozostała do zapłaty.
        /// W przypadku faktur korygujących korekta kwoty wynikającej z faktury korygowanej.
        /// W przypadku, o którym mowa w art. 106j ust. 3 ustawy korekta kwot wynikających z faktur korygowanych.
        /// </summary>
        [Description("Kwota należności ogółem. W przypadku faktur zaliczkowych kwota zapłaty dokumentowana fakturą.\r\nW przypadku faktur, o których mowa w art. 106f ust. 3 ustawy kwota pozostała do zapłaty.\r\nW przypadku faktur korygujących korekta kwoty wynikającej z faktury korygowanej.\r\nW przypadku, o którym mowa w art. 106j ust. 3 ustawy korekta kwot wynikających z faktur korygowanych.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaBrutto
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<decimal?>)_kwotaBrutto.Value;
            // The three amounts are not cross-checked. For example, net 100.00 and VAT 23.00 need
            // not be paired with gross 123.00; each value is sent exactly as set.
            set => _kwotaBrutto = new InputPropertyInfo { Name = "KwotaBrutto", Value = value };
        }
    
        /// <summary>
        /// Suma wartości sprzedaży netto ze stawką podstawową - aktualnie 23% albo 22%. 
        /// W przypadku faktur zaliczkowych, kwota zaliczki netto. 
        /// W przypadku faktur korygujących, kwota różnicy, o której mowa w art. 106j ust. 2 pkt 5 ustawy
        /// </summary>
        [Description("Suma wartości sprzedaży netto ze stawką podstawową - aktualnie 23% albo 22%. \r\nW przypadku faktur zaliczkowych, kwota zaliczki netto. \r\nW przypadku faktur korygujących, kwota różnicy, o której mowa w art. 106j ust. 2 pkt 5 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaNetto
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<decimal?>)_kwotaNetto.Value;
            // Assigning any value marks "KwotaNetto" for sending.
            set => _kwotaNetto = new InputPropertyInfo { Name = "KwotaNetto", Value = value };
        }
    
        /// <summary>
        /// Kwota podatku od sumy wartości sprzedaży netto objętej stawką podstawową - aktualnie 23% albo 22%. 
        /// W przypadku faktur zaliczkowych, kwota podatku wyliczona według wzoru, o którym mowa w art. 106f ust. 1 pkt 3 ustawy. 
        /// W przypadku faktur korygujących, kwota różnicy, o której mowa w art. 106j ust. 2 pkt 5 ustawy
        /// </summary>
        [Description("Kwota podatku od sumy wartości sprzedaży netto objętej stawką podstawową - aktualnie 23% albo 22%. \r\nW przypadku faktur zaliczkowych, kwota podatku wyliczona według wzoru, o którym mowa w art. 106f ust. 1 pkt 3 ustawy. \r\nW przypadku faktur korygujących, kwota różnicy, o której mowa w art. 106j ust. 2 pkt 5 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaVat
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<decimal?>)_kwotaVat.Value;
            // Assigning any value marks "KwotaVat" for sending.
            set => _kwotaVat = new InputPropertyInfo { Name = "KwotaVat", Value = value };
        }
    
        /// <summary>
        /// Faktura do paragonu
        /// </summary>
        [Description("Faktura do paragonu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Fp
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<bool?>)_fp.Value;
            // The wire name is "FP", not "Fp".
            set => _fp = new InputPropertyInfo { Name = "FP", Value = value };
        }
    
        /// <summary>
        /// Istniejące powiązania między nabywcą a dokonującym dostawy towarów lub usługodawcą
        /// </summary>
        [Description("Istniejące powiązania między nabywcą a dokonującym dostawy towarów lub usługodawcą")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Tp
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<bool?>)_tp.Value;
            // The wire name is "TP", not "Tp".
            set => _tp = new InputPropertyInfo { Name = "TP", Value = value };
        }
    
        /// <summary>
        /// Pola rezerwowe przeznaczone dla wykazywania dodatkowych informacji na fakturze, w tym wymaganych przepisami prawa, dla których nie przewidziano innych pól/elementów
        /// </summary>
        [Description("Pola rezerwowe przeznaczone dla wykazywania dodatkowych informacji na fakturze, w tym wymaganych przepisami prawa, dla których nie przewidziano innych pól/elementów")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<DodatkowyOpisPolaV2Input>>))]
        public QueryBuilderParameter<ICollection<DodatkowyOpisPolaV2Input>> DodatkowyOpis
        {
            // The getter returns the collection parameter as assigned.
            get => (QueryBuilderParameter<ICollection<DodatkowyOpisPolaV2Input>>)_dodatkowyOpis.Value;
            // Assigning any value marks "DodatkowyOpis" for sending.
            set => _dodatkowyOpis = new InputPropertyInfo { Name = "DodatkowyOpis", Value = value };
        }
    
        /// <summary>
        /// Numery faktur zaliczkowych lub ich numery KSeF, jeśli zostały wystawione z użyciem KSeF
        /// </summary>
        [Description("Numery faktur zaliczkowych lub ich numery KSeF, jeśli zostały wystawione z użyciem KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<FakturaZaliczkowaV2Input>>))]
        public QueryBuilderParameter<ICollection<FakturaZaliczkowaV2Input>> FakturaZaliczkowa
        {
            // The getter returns the collection parameter as assigned.
            get => (QueryBuilderParameter<ICollection<FakturaZaliczkowaV2Input>>)_fakturaZaliczkowa.Value;
            // Assigning any value marks "FakturaZaliczkowa" for sending.
            set => _fakturaZaliczkowa = new InputPropertyInfo { Name = "FakturaZaliczkowa", Value = value };
        }
    
        /// <summary>
        /// Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w przepisach Działu VI ustawy na fakturach, o których mowa w art. 106b ust. 1 pkt 4 ustawy
        /// Typ wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku
        /// Total number of digits: 22.
        /// Total number of digits in fraction: 6.
        /// Pattern: -?([1-9]\d{0,15}|0)(\.\d{1,6})?.
        /// </summary>
        [Description("Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w przepisach Działu VI ustawy na fakturach, o których mowa w art. 106b ust. 1 pkt 4 ustawy\r\nTyp wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku\r\nTotal number of digits: 22.\r\nTotal number of digits in fraction: 6.\r\nPattern: -?([1-9]\\d{0,15}|0)(\\.\\d{1,6})?.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KursWalutyZaliczka
        {
            // The pattern in the description is not enforced here. Under it, 4.123456 is valid,
            // but 4.1234567 (seven fraction digits) and 01.5 (leading zero) are not; the value is
            // sent as set regardless.
            get => (QueryBuilderParameter<decimal?>)_kursWalutyZaliczka.Value;
            // A decimal allows more fraction digits than the six the pattern permits.
            set => _kursWalutyZaliczka = new InputPropertyInfo { Name = "KursWalutyZaliczka", Value = value };
        }
    
        /// <summary>
        /// Okres, którego dotyczy faktura w przypadkach, o których mowa w art. 19a ust. 3 zdanie pierwsze i ust. 4 oraz ust. 5 pkt 4 ustawy
        /// </summary>
        [Description("Okres, którego dotyczy faktura w przypadkach, o których mowa w art. 19a ust. 3 zdanie pierwsze i ust. 4 oraz ust. 5 pkt 4 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ZakresDatV2Input>))]
        public QueryBuilderParameter<ZakresDatV2Input> OkresFaktury
        {
            // The getter returns the nested date range as last assigned.
            get => (QueryBuilderParameter<ZakresDatV2Input>)_okresFaktury.Value;
            // Assigning any value marks "OkresFaktury" for sending.
            set => _okresFaktury = new InputPropertyInfo { Name = "OkresFaktury", Value = value };
        }
    
        /// <summary>
        /// Informacja dodatkowa niezbędna dla rolników ubiegających się o zwrot podatku akcyzowego zawartego w cenie oleju napędowego
        /// </summary>
        [Description("Informacja dodatkowa niezbędna dla rolników ubiegających się o zwrot podatku akcyzowego zawartego w cenie oleju napędowego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ZwrotAkcyzy
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<bool?>)_zwrotAkcyzy.Value;
            // Assigning any value marks "ZwrotAkcyzy" for sending.
            set => _zwrotAkcyzy = new InputPropertyInfo { Name = "ZwrotAkcyzy", Value = value };
        }
    
        /// <summary>
        /// Dane dla przypadków faktur dokumentujących otrzymanie więcej niż jednej płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy. W przypadku, gdy faktura, o której mowa w art. 106f ust. 3 ustawy dokumentuje jednocześnie otrzymanie części zapłaty przed dokonaniem czynności, różnica kwoty w polu P_15 i sumy poszczególnych pól P_15Z stanowi kwotę pozostałą ponad płatności otrzymane przed wykonaniem czynności udokumentowanej fakturą
        /// </summary>
        [Description("Dane dla przypadków faktur dokumentujących otrzymanie więcej niż jednej płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy. W przypadku, gdy faktura, o której mowa w art. 106f ust. 3 ustawy dokumentuje jednocześnie otrzymanie części zapłaty przed dokonaniem czynności, różnica kwoty w polu P_15 i sumy poszczególnych pól P_15Z stanowi kwotę pozostałą ponad płatności otrzymane przed wykonaniem czynności udokumentowanej fakturą")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<ZaliczkaCzesciowaV2Input>>))]
        public QueryBuilderParameter<ICollection<ZaliczkaCzesciowaV2Input>> ZaliczkaCzesciowa
        {
            // The getter returns the collection parameter as assigned.
            get => (QueryBuilderParameter<ICollection<ZaliczkaCzesciowaV2Input>>)_zaliczkaCzesciowa.Value;
            // Assigning any value marks "ZaliczkaCzesciowa" for sending.
            set => _zaliczkaCzesciowa = new InputPropertyInfo { Name = "ZaliczkaCzesciowa", Value = value };
        }

        /// <summary>
        /// Yields the set fields in declaration order and skips the unset ones. A field added to
        /// the class must also be added here, or it will never be sent.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_kodWaluty.Name != null)
                yield return _kodWaluty;

            if (_rodzajFaktury.Name != null)
                yield return _rodzajFaktury;

            if (_dataWystawienia.Name != null)
                yield return _dataWystawienia;

            if (_dataDostawy.Name != null)
                yield return _dataDostawy;

            if (_miejsceWystaw.Name != null)
                yield return _miejsceWystaw;

            if (_numer.Name != null)
                yield return _numer;

            if (_wz.Name != null)
                yield return _wz;

            if (_kwotaBrutto.Name != null)
                yield return _kwotaBrutto;

            if (_kwotaNetto.Name != null)
                yield return _kwotaNetto;

            if (_kwotaVat.Name != null)
                yield return _kwotaVat;

            if (_fp.Name != null)
                yield return _fp;

            if (_tp.Name != null)
                yield return _tp;

            if (_dodatkowyOpis.Name != null)
                yield return _dodatkowyOpis;

            if (_fakturaZaliczkowa.Name != null)
                yield return _fakturaZaliczkowa;

            if (_kursWalutyZaliczka.Name != null)
                yield return _kursWalutyZaliczka;

            if (_okresFaktury.Name != null)
                yield return _okresFaktury;

            if (_zwrotAkcyzy.Name != null)
                yield return _zwrotAkcyzy;

            if (_zaliczkaCzesciowa.Name != null)
                yield return _zaliczkaCzesciowa;

        }
    }
}
