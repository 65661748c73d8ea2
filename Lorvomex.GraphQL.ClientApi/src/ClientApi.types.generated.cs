/*
 * Defines the data shapes for a GraphQL client. The core is two parallel invoice models, FakturaV2
 * and Faktura, each built from nested header, party, line, payment, correction and annotation
 * types. Alongside them sit standalone response and view models for service status, websocket
 * notifications, user profiles, tenants, companies and registry lookups. The classes hold data
 * only and have no methods, validation or shared state, so every consistency rule between fields
 * rests with the code that fills or reads them. Every number, date, flag and GUID field is
 * nullable, and collections have no initializer, so an unset member reads as null rather than a
 * default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>Obiekt faktury w wersji domenowej Pridavan dla schematu V12648</summary>
	[Description(@"Obiekt faktury w wersji domenowej Pridavan dla schematu V12648")]
	public class FakturaV2
	{
		/// <summary>
		/// Invoice shape for schema V12648. Its nested members use the V2 types, but
		/// PodsumowanieVat and Rozliczenie are the same classes Faktura uses, so changing either
		/// one alters both invoice shapes. WersjaDto is a plain string, so the V1, V2 naming in its
		/// description is not checked.
		/// </summary>
		[Description(@"Wykorzystana wersja DTO
Nazewnictwo zgodnie ze standardem : V1, V2, V3, itd.")]
		public string WersjaDto { get; set; }
		[Description(@"Sprzedawca")]
		public PodmiotV2 Sprzedawca { get; set; }
		[Description(@"Nabywca")]
		public PodmiotV2 Nabywca { get; set; }
		[Description(@"Lista podmiotów trzecich (nieobowiązkowe)")]
		public ICollection<TrzeciPodmiotV2> TrzeciPodmiot { get; set; }
		[Description(@"Podmiot upoważniony (nieobowiązkowe)")]
		public PodmiotUpowaznionyV2 PodmiotUpowazniony { get; set; }
		[Description(@"Nagłówek")]
		public NaglowekV2 Naglowek { get; set; }
		[Description(@"Inne adnotacje na fakturze")]
		public AdnotacjeV2 Adnotacje { get; set; }
		[Description(@"Korekta, obowiązkowa gdy typ faktury to: KOR, KOR_ZAL lub KOR_ROZ")]
		public KorektaV2 Korekta { get; set; }
		[Description(@"Podsumowanie VAT")]
		public ICollection<PodsumowanieVat> PodsumowanieVat { get; set; }
		[Description(@"Lista wierszy faktury")]
		public ICollection<WierszV2> Wiersze { get; set; }
		[Description(@"Dodatkowe rozliczenia na fakturze (nieobowiązkowe)")]
		public Rozliczenie Rozliczenie { get; set; }
		[Description(@"Płatność (nieobowiązkowe)")]
		public PlatnoscV2 Platnosc { get; set; }
		[Description(@"Warunki transakcji (nieobowiązkowe)")]
		public WarunkiTransakcjiV2 WarunkiTransakcji { get; set; }
		[Description(@"Zamówienie lub umowa, o których mowa w art. 106f ust. 1 pkt 4 ustawy (dla faktur zaliczkowych) w walucie, w której wystawiono fakturę zaliczkową.
W przypadku faktury korygującej fakturę zaliczkową należy prezentować różnice wynikające z korekty poszczególnych pozycji zamówienia lub umowy lub storna poszczególnych korygowanych pozycji zamówienia lub umowy i prawidłowe wartości korygowanych pozycji jako osobne wiersze jeśli korekta dotyczy wartości zamówienia.
W przypadku faktur korygujących faktury zaliczkowe, jeśli korekta nie dotyczy wartości zamówienia i jednocześnie zmienia wysokość podstawy opodatkowania lub podatku, należy wprowadzić zapis stornujący dany wiersz wg stanu przed korektą i zapis przywracający wartość zamówienia w celu potwierdzenia braku zmiany jego wartości")]
		public ZamowienieV2 Zamowienie { get; set; }
		[Description(@"Numery podmiotu lub grupy podmiotów w innych rejestrach i bazach danych (nieobowiązkowe)")]
		public StopkaV2 Stopka { get; set; }
	}
	
	/// <summary>Obiekt faktury w wersji domenowej Pridavan dla schematu V11089</summary>
	[Description(@"Obiekt faktury w wersji domenowej Pridavan dla schematu V11089")]
	public class Faktura
	{
		/// <summary>
		/// Invoice shape for schema V11089. It has the same member names as FakturaV2 but uses the
		/// nested types without the V2 suffix; only PodsumowanieVat and Rozliczenie are shared
		/// between the two shapes.
		/// </summary>
		[Description(@"Wykorzystana wersja DTO
Nazewnictwo zgodnie ze standardem : V1, V2, V3, itd.")]
		public string WersjaDto { get; set; }
		[Description(@"Sprzedawca")]
		public Podmiot Sprzedawca { get; set; }
		[Description(@"Nabywca")]
		public Podmiot Nabywca { get; set; }
		[Description(@"Lista podmiotów trzecich (nieobowiązkowe)")]
		public ICollection<TrzeciPodmiot> TrzeciPodmiot { get; set; }
		[Description(@"Podmiot upoważniony (nieobowiązkowe)")]
		public PodmiotUpowazniony PodmiotUpowazniony { get; set; }
		[Description(@"Nagłówek")]
		public Naglowek Naglowek { get; set; }
		[Description(@"Inne adnotacje na fakturze")]
		public Adnotacje Adnotacje { get; set; }
		[Description(@"Korekta, obowiązkowa, gdy typ faktury to: KOR, KOR_ZAL lub KOR_ROZ")]
		public Korekta Korekta { get; set; }
		[Description(@"Podsumowanie VAT")]
		public ICollection<PodsumowanieVat> PodsumowanieVat { get; set; }
		[Description(@"Lista wierszy faktury")]
		public ICollection<Wiersz> Wiersze { get; set; }
		[Description(@"Dodatkowe rozliczenia na fakturze (nieobowiązkowe)")]
		public Rozliczenie Rozliczenie { get; set; }
		[Description(@"Płatność (nieobowiązkowe)")]
		public Platnosc Platnosc { get; set; }
		[Description(@"Warunki transakcji (nieobowiązkowe)")]
		public WarunkiTransakcji WarunkiTransakcji { get; set; }
		[Description(@"Zamówienie lub umowa, o których mowa w art. 106f ust. 1 pkt 4 ustawy (dla faktur zaliczkowych) w walucie, w której wystawiono fakturę zaliczkową.
W przypadku faktury korygującej fakturę zaliczkową należy prezentować różnice wynikające z korekty poszczególnych pozycji zamówienia lub umowy lub storna poszczególnych korygowanych pozycji zamówienia lub umowy i prawidłowe wartości korygowanych pozycji jako osobne wiersze, jeśli korekta dotyczy wartości zamówienia.
W przypadku faktur korygujących faktury zaliczkowe, jeśli korekta nie dotyczy wartości zamówienia i jednocześnie zmienia wysokość podstawy opodatkowania lub podatku, należy wprowadzić zapis stornujący dany wiersz wg stanu przed korektą i zapis przywracający wartość zamówienia w celu potwierdzenia braku zmiany jego wartości")]
		public Zamowienie Zamowienie { get; set; }
		[Description(@"Numery podmiotu lub grupy podmiotów w innych rejestrach i bazach danych (nieobowiązkowe)")]
		public Stopka Stopka { get; set; }
	}
	
	/// <summary>Informacja dotycząca stanu pracy KSeF</summary>
	[Description(@"Informacja dotycząca stanu pracy KSeF")]
	public class KSeFOperatingStatusMessage
	{
		/// <summary>
		/// Both members are nullable, so a message can arrive without a status or without a date.
		/// Readers test HasValue before using either.
		/// </summary>
		[Description(@"Status serwisu KSeF")]
		public KSeFOperatingStatus? Status { get; set; }
		[Description(@"Data ustawienia statusu")]
		public DateTime? StatusDate { get; set; }
	}
	
	
	/// <summary>
	/// One shape serves every websocket push: error fields, the message and its type, an id and
	/// timestamp, and subscription state with retry data. It has no Description attributes, and all
	/// members are nullable, so a consumer checks which ones were sent.
	/// </summary>
	public class StandardWebsocketNotification
	{
		public WebsocketErrorType? ErrorType { get; set; }
		/// <summary>
		/// Stored as a collection of pairs rather than a dictionary, so finding a value by key
		/// means scanning the collection.
		/// </summary>
		public ICollection<KeyValuePairOfStringAndString> ErrorContent { get; set; }
		public string Message { get; set; }
		public WebsocketNotificationType? Type { get; set; }
		public Guid? NotificationId { get; set; }
		public DateTime? Timestamp { get; set; }
		public bool? Visited { get; set; }
		public SubscriptionStateEnum? State { get; set; }
		/// <summary>
		/// OperationInterrupted and RetryDate are independent nullable members. The type does not
		/// require a RetryDate when an operation is interrupted.
		/// </summary>
		public bool? OperationInterrupted { get; set; }
		public DateTime? RetryDate { get; set; }
	}
	
	/// <summary>Response dla mutacji SetUserTenantProfiles</summary>
	[Description(@"Response dla mutacji SetUserTenantProfiles")]
	public class SetUserTenantProfilesResponse
	{
		/// <summary>
		/// Wraps the created or updated profiles. A null list and an empty list are distinct states
		/// that the reader must handle.
		/// </summary>
		[Description(@"Lista utworzonych/zaktualizowanych profili użytkownika")]
		public ICollection<UserTenantProfileItem> UserTenantProfiles { get; set; }
	}
	
	/// <summary>
	/// Id is a nullable Guid, so the model can carry user details without an identifier. The
	/// contact strings are not format-checked here.
	/// </summary>
	public class CreateMyUserViewModel
	{
		public Guid? Id { get; set; }
		public string Email { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string PhoneNumber { get; set; }
	}
	
	/// <summary>
	/// Holds both the Company object and its CompanyId, and nothing keeps them in step, so one can
	/// be set while the other is null. CloudModuleType is a plain string, so any value is accepted.
	/// </summary>
	public class CloudServiceAvailabilityCompany
	{
		public Company Company { get; set; }
		public Guid? CompanyId { get; set; }
		public string CloudModuleType { get; set; }
		[Description(@"Unikalny Id rekordu")]
		public Guid? Id { get; set; }
		[Description(@"Data utworzenia rekordu")]
		public DateTime? CreatedAt { get; set; }
		/// <summary>
		/// CreatedBy and ModifiedBy hold e-mail addresses as strings, per their descriptions, not
		/// user IDs.
		/// </summary>
		[Description(@"E-mail użytkownika, który utworzył rekord")]
		public string CreatedBy { get; set; }
		[Description(@"Data modyfikacji rekordu")]
		public DateTime? ModifiedAt { get; set; }
		[Description(@"E-mail użytkownika, który zmodyfikował rekord")]
		public string ModifiedBy { get; set; }
	}
	
	/// <summary>
	/// Two independent string lists. The type sets no index pairing between Access and Permission.
	/// </summary>
	public class UserTenantPdpPermissionAndAccessResult
	{
		public ICollection<string> Access { get; set; }
		public ICollection<string> Permission { get; set; }
	}
	
	/// <summary>
	/// TotalCompanies and TotalUsers are nullable counts, so a missing figure reads as null rather
	/// than zero.
	/// </summary>
	public class TenantDetailsViewModel
	{
		public Guid? Id { get; set; }
		public string Name { get; set; }
		public string Identifier { get; set; }
		public bool? AccountOffice { get; set; }
		public AddressViewModel Address { get; set; }
		public int? TotalCompanies { get; set; }
		public int? TotalUsers { get; set; }
	}
	
	/// <summary>
	/// Address data is stored as flat strings. Keeping ZipCode as a string preserves any hyphen or
	/// leading zero.
	/// </summary>
	public class GusResponseData
	{
		public string Name { get; set; }
		public string AddressLine { get; set; }
		public string City { get; set; }
		public string ZipCode { get; set; }
		public string State { get; set; }
	}
	
	/// <summary>Element profilu użytkownika w response</summary>
	[Description(@"Element profilu użytkownika w response")]
	public class UserTenantProfileItem
	{
		/// <summary>
		/// Each profile carries its IDs together with the matching display names,
		/// AvailableProfileName and ApplicationName.
		/// </summary>
		[Description(@"ID profilu użytkownika")]
		public Guid? Id { get; set; }
		[Description(@"ID użytkownika")]
		public Guid? UserId { get; set; }
		[Description(@"ID konta")]
		public Guid? TenantId { get; set; }
		[Description(@"ID aplikacji")]
		public Guid? ApplicationId { get; set; }
		[Description(@"ID profilu")]
		public Guid? AvailableProfileId { get; set; }
		[Description(@"Nazwa profilu")]
		public string AvailableProfileName { get; set; }
		[Description(@"Nazwa aplikacji")]
		public string ApplicationName { get; set; }
	}
	
	/// <summary>Numery podmiotu lub grupy podmiotów w innych rejestrach i bazach danych</summary>
	[Description(@"Numery podmiotu lub grupy podmiotów w innych rejestrach i bazach danych")]
	public class Stopka
	{
		/// <summary>
		/// Krs, Regon and Bdo are strings, so leading zeros survive. No format or checksum check is
		/// made here.
		/// </summary>
		[Description(@"Informacje")]
		public ICollection<string> Informacje { get; set; }
		[Description(@"Pełna nazwa")]
		public string PelnaNazwa { get; set; }
		[Description(@"Numer Krajowego Rejestru Sądowego")]
		public string Krs { get; set; }
		[Description(@"REGON")]
		public string Regon { get; set; }
		[Description(@"Numer w Bazie Danych o Odpadach")]
		public string Bdo { get; set; }
	}
	
	/// <summary>Zamówienie do faktury</summary>
	[Description(@"Zamówienie do faktury")]
	public class Zamowienie
	{
		/// <summary>
		/// Wartosc is stored beside the lines, not computed from them. Keeping it equal to the line
		/// values is up to whoever fills the object.
		/// </summary>
		[Description(@"Wartość zamówienia")]
		public decimal? Wartosc { get; set; }
		[Description(@"Lista wierszy zamówienia")]
		public ICollection<Wiersz> Wiersze { get; set; }
	}
	
	/// <summary>Parametry warunki transakcji</summary>
	[Description(@"Parametry warunki transakcji")]
	public class WarunkiTransakcji
	{
		/// <summary>
		/// Every member is optional by type, and each list defaults to null.
		/// </summary>
		[Description(@"Lista umów")]
		public ICollection<TUmowa> Umowy { get; set; }
		[Description(@"Lista zamówień")]
		public ICollection<TZamowienie> Zamowienia { get; set; }
		[Description(@"Numery partii towaru")]
		public ICollection<string> NrPartiiTowaru { get; set; }
		[Description(@"Warunki dostawy towaru lub usługi")]
		public string WarunkiDostawy { get; set; }
		[Description(@"Lista zdarzeń transportowych")]
		public ICollection<TTransport> Transport { get; set; }
	}
	
	/// <summary>Dane płatności na fakturze</summary>
	[Description(@"Dane płatności na fakturze")]
	public class Platnosc
	{
		/// <summary>
		/// Zaplacono and DataZaplaty are separate nullable members. Setting the flag to true does
		/// not require a payment date here.
		/// </summary>
		[Description(@"Znacznik informujący, że kwota należności wynikająca z faktury została zapłacona")]
		public bool? Zaplacono { get; set; }
		[Description(@"Data zapłaty, jeśli do wystawienia faktury płatność została dokonana")]
		public DateTime? DataZaplaty { get; set; }
		/// <summary>
		/// FormaPlatnosci is an enum, while PlatnoscInna together with OpisPlatnosci describes a
		/// form outside it. The class does not stop both being set.
		/// </summary>
		[Description(@"Forma płatności")]
		public FormaPlatnosci? FormaPlatnosci { get; set; }
		[Description(@"Znacznik innej formy płatności: inna forma płatności")]
		public bool? PlatnoscInna { get; set; }
		[Description(@"Doprecyzowanie innej formy płatności")]
		public string OpisPlatnosci { get; set; }
		[Description(@"Lista zapłat częściowych")]
		public ICollection<TZaplataCzesciowa> ZaplataCzesciowa { get; set; }
		/// <summary>
		/// Own accounts and factor accounts share the TRachunekBankowy type, so the list an account
		/// sits in is what gives it its role.
		/// </summary>
		[Description(@"Lista numerów rachunków bankowych")]
		public ICollection<TRachunekBankowy> RachunekBankowy { get; set; }
		[Description(@"Lista numerów rachunków bankowych faktora")]
		public ICollection<TRachunekBankowy> RachunekBankowyFaktora { get; set; }
		[Description(@"Lista terminów płatności")]
		public ICollection<TTerminPlatnosci> TerminPlatnosci { get; set; }
	}
	
	/// <summary>Wiersz pozycji na fakturze</summary>
	[Description(@"Wiersz pozycji na fakturze")]
	public class Wiersz
	{
		/// <summary>
		/// UnikalnyNumer is a string identifier, separate from the numeric Lp sequence below. The
		/// two are not tied to each other.
		/// </summary>
		[Description(@"Uniwersalny unikalny numer wiersza faktury")]
		public string UnikalnyNumer { get; set; }
		/// <summary>
		/// Per-line date, filled only when lines have different dates. A date common to all lines
		/// goes in Naglowek.DataDostawy instead.
		/// </summary>
		[Description(@"Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.
Pole wypełnia się dla przypadku, gdy dla poszczególnych pozycji faktury występują różne daty")]
		public DateTime? DataDostawy { get; set; }
		[Description(@"Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korekta)")]
		public string Nazwa { get; set; }
		[Description(@"Globalny numer jednostki handlowej")]
		public string Gtin { get; set; }
		[Description(@"Symbol Polskiej Klasyfikacji Wyrobów i Usług")]
		public string Pkwiu { get; set; }
		[Description(@"Symbol Nomenklatury Scalonej")]
		public string Cn { get; set; }
		[Description(@"Symbol Polskiej Klasyfikacji Obiektów Budowlanych")]
		public string Pkob { get; set; }
		[Description(@"Oznaczenie dotyczące dostawy towarów i świadczenia usług")]
		public Gtu? Gtu { get; set; }
		[Description(@"Pole przeznaczone do wpisania przez sprzedawcę dodatkowych danych, które nie zostały uwzględnione w elementach struktury i nie są wymagane przepisami, a które mogą znaleźć się na fakturze")]
		public string DodatkoweInfo { get; set; }
		[Description(@"Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
		public string Jm { get; set; }
		[Description(@"Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
		public decimal? Ilosc { get; set; }
		/// <summary>
		/// Price, quantity, discount and value are stored separately, and none is derived from the
		/// others. For example, Ilosc 3 with CenaNetto 10.00 leaves WartoscNetto null until it is
		/// set to 30.00 explicitly.
		/// </summary>
		[Description(@"Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto).
Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
		public decimal? CenaNetto { get; set; }
		/// <summary>
		/// CenaBrutto and WartoscBrutto are independent of the net fields. Filling the gross pair
		/// does not clear or compute the net pair.
		/// </summary>
		[Description(@"Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
		public decimal? CenaBrutto { get; set; }
		[Description(@"Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto.
Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy")]
		public decimal? KwotaOpustu { get; set; }
		[Description(@"Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez podatku (wartość sprzedaży netto).
Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
		public decimal? WartoscNetto { get; set; }
		[Description(@"Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
		public decimal? WartoscBrutto { get; set; }
		[Description(@"Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
		public StawkaPodatku? StawkaPodatku { get; set; }
		[Description(@"Wskazanie procedury dla wiersza faktury")]
		public ProceduraVat? ProceduraVat { get; set; }
		[Description(@"Kwota podatku akcyzowego zawarta w cenie towaru")]
		public decimal? KwotaAkcyzy { get; set; }
		[Description(@"Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w art. 31a ustawy")]
		public decimal? KursWaluty { get; set; }
		[Description(@"Oznaczenia dotyczące procedur dla faktur")]
		public OznaczenieProcedury? Procedura { get; set; }
		/// <summary>
		/// Holds the rate as a decimal rather than the StawkaPodatku enum, so any numeric rate can
		/// be stored. It shares the description of StawkaPodatku.
		/// </summary>
		[Description(@"Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
		public decimal? StawkaOss { get; set; }
		/// <summary>
		/// Sequence number of the line. Its uniqueness and order across Wiersze are not enforced
		/// here.
		/// </summary>
		[Description(@"Kolejny numer wiersza faktury")]
		public long? Lp { get; set; }
	}
	
	/// <summary>Korekta do faktury, obowiązkowa dla typów faktury KOR, KOR_ZAL lub KOR_ROZ</summary>
	[Description(@"Korekta do faktury, obowiązkowa dla typów faktury KOR, KOR_ZAL lub KOR_ROZ")]
	public class Korekta
	{
		/// <summary>
		/// PrzyczynaKorekty is free text. TypKorekty is the nullable enum for the correction's
		/// effect on the records.
		/// </summary>
		[Description(@"Przyczyna korekty dla faktur korygujących")]
		public string PrzyczynaKorekty { get; set; }
		[Description(@"Typ skutku korekty w ewidencji")]
		public TypKorekty? TypKorekty { get; set; }
		/// <summary>
		/// A correction can refer to several corrected invoices, one entry each.
		/// </summary>
		[Description(@"Lista faktur korygowanych")]
		public ICollection<DaneFaKorygowanej> FaKorygowana { get; set; }
		[Description(@"Dla faktury korygującej, o której mowa w art. 106j ust. 3 ustawy - okres, do którego odnosi się udzielany opust lub obniżka,
w przypadku gdy podatnik udziela opustu lub obniżki ceny w odniesieniu do dostaw towarów lub usług dokonanych lub świadczonych na rzecz jednego odbiorcy w danym okresie")]
		public string OkresFaKorygowanej { get; set; }
		/// <summary>
		/// Set only when the reason for the correction is a wrong corrected-invoice number. The
		/// wrong number stays in the corrected-invoice data, and this field holds the right one.
		/// </summary>
		[Description(@"Poprawny numer faktury korygowanej w przypadku, gdy przyczyną korekty jest błędny numer faktury korygowanej.
W polu NrFaKorygowanej należy wówczas wskazać ten błędny numer")]
		public string NrFaKorygowany { get; set; }
		/// <summary>
		/// The correction's Sprzedawca and Nabywca use Podmiot, the same type as the invoice's own
		/// parties.
		/// </summary>
		[Description(@"Sprzedawca")]
		public Podmiot Sprzedawca { get; set; }
		[Description(@"Nabywca")]
		public Podmiot Nabywca { get; set; }
	}
	
	/// <summary>Adnotacje do faktury</summary>
	[Description(@"Adnotacje do faktury")]
	public class Adnotacje
	{
		/// <summary>
		/// Each annotation is a nullable flag, so null (not stated) is distinct from false.
		/// </summary>
		[Description(@"W przypadku dostawy towarów lub świadczenia usług, w odniesieniu do których obowiązek podatkowy powstaje zgodnie z art. 19a ust. 5 pkt 1 lub art. 21 ust. 1 ustawy")]
		public bool? MetodaKasowa { get; set; }
		[Description(@"W przypadku faktur, o których mowa w art. 106d ust. 1 ustawy")]
		public bool? Samofakturowanie { get; set; }
		[Description(@"Odwrotne obciążenie polega na przerzuceniu obowiązku rozliczania podatku VAT ze sprzedawcy na nabywcę.
Listę towarów dla transakcji krajowych, co do których ma zastosowanie procedura odwrotnego obciążenia, zawiera załącznik nr 11 do ustawy o VAT.
Natomiast lista usług objętych procedurą odwrotnego obciążenia została umieszczona w załączniku nr 14 do ustawy.")]
		public bool? OdwrotneObciazenie { get; set; }
		/// <summary>
		/// The 15 000 zł threshold exists only in the description. The flag is not computed from
		/// KwotaBrutto here.
		/// </summary>
		[Description(@"W przypadku faktur, w których kwota należności ogółem przekracza kwotę 15 000 zł lub jej równowartość wyrażoną w walucie obcej,
obejmujących dokonaną na rzecz podatnika dostawę towarów lub świadczenie usług,
o których mowa w załączniku nr 15 do ustawy - wyrazy ""mechanizm podzielonej płatności"",
przy czym do przeliczania na PLN kwot wyrażonych w walucie obcej stosuje się zasady przeliczania kwot, stosowane w celu określenia podstawy opodatkowania")]
		public bool? PodzielonaPlatnosc { get; set; }
		/// <summary>
		/// Three flags pair with detail objects: ZwolnieniaPodmiotowe with PowodZwolnienia,
		/// SrodekTrwaly with SrodekTrwalyInfo, and ProceduraMarzy with Marza. The class does not
		/// tie a flag to its detail, so the caller sets both together.
		/// </summary>
		[Description(@"W przypadku dostawy towarów lub świadczenia usług zwolnionych od podatku na podstawie art. 43 ust. 1, art. 113 ust. 1 i 9 albo przepisów wydanych na podstawie art. 82 ust. 3 ustawy lub na podstawie innych przepisów")]
		public bool? ZwolnieniaPodmiotowe { get; set; }
		[Description(@"Powód zwolnienia z podatku")]
		public TPowodZwolnienia PowodZwolnienia { get; set; }
		[Description(@"Czy jest to środek trwały")]
		public bool? SrodekTrwaly { get; set; }
		[Description(@"Informacja o środku trwałym")]
		public TSrodekTrwaly SrodekTrwalyInfo { get; set; }
		[Description(@"W przypadku faktur wystawianych w procedurze uproszczonej przez drugiego w kolejności podatnika, o którym mowa w art. 135 ust. 1 pkt 4 lit. b i c oraz ust. 2, zawierającej adnotację, o której mowa w art. 136 ust. 1 pkt 1 i stwierdzenie, o którym mowa w art. 136 ust. 1 pkt 2 ustawy")]
		public bool? ProceduraUproszczona { get; set; }
		[Description(@"W przypadku wystąpienia procedur marży, o których mowa w art. 119 lub 120 ustawy")]
		public bool? ProceduraMarzy { get; set; }
		[Description(@"Procedura marży")]
		public TMarza Marza { get; set; }
	}
	
	/// <summary>Nagłówek faktury</summary>
	[Description(@"Nagłówek faktury")]
	public class Naglowek
	{
		/// <summary>
		/// The Korekta and NrFaZaliczkowej requirements in the descriptions depend on this value,
		/// yet no check ties them to it.
		/// </summary>
		[Description(@"Rodzaj faktury")]
		public RodzajFaktury? RodzajFaktury { get; set; }
		[Description(@"Data wystawienia, z zastrzeżeniem art. 106na ust. 1 ustawy")]
		public DateTime? DataWystawienia { get; set; }
		[Description(@"Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.
Pole wypełnia się w przypadku, gdy dla wszystkich pozycji faktury data jest wspólna")]
		public DateTime? DataDostawy { get; set; }
		/// <summary>
		/// Nullable currency enum. Null leaves the currency unstated.
		/// </summary>
		[Description(@"Trzyliterowy kod waluty (ISO-4217) w przypadkach, o których mowa w art. 31a ustawy")]
		public KodWaluty? KodWaluty { get; set; }
		[Description(@"Miejsce wystawienia faktury")]
		public string MiejsceWystaw { get; set; }
		/// <summary>
		/// Invoice number kept as a string, so series prefixes and separators are preserved.
		/// Uniqueness is not checked here.
		/// </summary>
		[Description(@"Kolejny numer faktury, nadany w ramach jednej lub więcej serii, który w sposób jednoznaczny identyfikuje fakturę")]
		public string Numer { get; set; }
		[Description(@"Numery dokumentów magazynowych WZ (wydanie na zewnątrz) związane z fakturą")]
		public ICollection<string> Wz { get; set; }
		/// <summary>
		/// Its meaning depends on the invoice kind: the amount due, an advance paid, the amount
		/// remaining, or a correction difference. It is stored as given, not summed from the lines.
		/// </summary>
		[Description(@"Kwota należności ogółem. W przypadku faktur zaliczkowych kwota zapłaty dokumentowana fakturą.
W przypadku faktur, o których mowa w art. 106f ust. 3 ustawy kwota pozostała do zapłaty.
W przypadku faktur korygujących korekta kwoty wynikającej z faktury korygowanej.
W przypadku, o którym mowa w art. 106j ust. 3 ustawy korekta kwot wynikających z faktur korygowanych.")]
		public decimal? KwotaBrutto { get; set; }
		/// <summary>
		/// Fp and Tp are nullable flags, so leaving them unset differs from false.
		/// </summary>
		[Description(@"Faktura do paragonu")]
		public bool? Fp { get; set; }
		[Description(@"Istniejące powiązania między nabywcą a dokonującym dostawy towarów lub usługodawcą")]
		public bool? Tp { get; set; }
		/// <summary>
		/// Reserve fields kept as string pairs rather than a dictionary, so a lookup by key scans
		/// the collection.
		/// </summary>
		[Description(@"Pola rezerwowe przeznaczone dla wykazywania dodatkowych informacji na fakturze, w tym wymaganych przepisami prawa, dla których nie przewidziano innych pól/elementów")]
		public ICollection<KeyValuePairOfStringAndString> DodatkowyOpis { get; set; }
		/// <summary>
		/// Advance-invoice numbers are held as strings. The description requires them on the final
		/// invoice, but nothing here checks for them.
		/// </summary>
		[Description(@"Pole obowiązkowe dla faktury wystawianej po wydaniu towaru lub wykonaniu usługi, o której mowa w art. 106f ust. 3 i ostatniej z faktur, o której mowa w art. 106f ust. 4 ustawy")]
		public ICollection<string> NrFaZaliczkowej { get; set; }
	}
}
