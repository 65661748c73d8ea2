using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Net.Http;
using System.Net.Http.Headers;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Each flag is a nullable bool, so null (flag absent) stays distinct from an explicit false.
    /// Nothing here stops more than one flag from being true at once.
    /// </summary>
    [Description("Procedura marży")]
    public class TMarzaV2
    {
        /**
     * <summary>
     * W przypadku świadczenia usług turystyki, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 119 ust. 1 ustawy,
a faktura dokumentująca świadczenie zawiera wyrazy procedura marży dla biur podróży
     * </summary>
     */
        [Description(@"W przypadku świadczenia usług turystyki, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 119 ust. 1 ustawy,
a faktura dokumentująca świadczenie zawiera wyrazy procedura marży dla biur podróży")]
        public bool? BiuroPodrozy { get; set; }

        /**
     * <summary>
     * W przypadku dostawy towarów używanych dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,
a faktura dokumentująca dostawę zawiera wyrazy procedura marży - towary używane
     * </summary>
     */
        [Description(@"W przypadku dostawy towarów używanych dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,
a faktura dokumentująca dostawę zawiera wyrazy procedura marży - towary używane")]
        public bool? TowarUzywany { get; set; }

        /**
     * <summary>
     * W przypadku dostawy dzieł sztuki dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,
a faktura dokumentująca dostawę zawiera wyrazy procedura marży - dzieła sztuki
     * </summary>
     */
        [Description(@"W przypadku dostawy dzieł sztuki dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,
a faktura dokumentująca dostawę zawiera wyrazy procedura marży - dzieła sztuki")]
        public bool? DzieloSztuki { get; set; }

        /**
     * <summary>
     * W przypadku dostawy przedmiotów kolekcjonerskich i antyków, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,
a faktura dokumentująca dostawę zawiera wyrazy procedura marży - przedmioty kolekcjonerskie i antyki
     * </summary>
     */
        [Description(@"W przypadku dostawy przedmiotów kolekcjonerskich i antyków, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,
a faktura dokumentująca dostawę zawiera wyrazy procedura marży - przedmioty kolekcjonerskie i antyki")]
        public bool? Antyki { get; set; }
    }
    /// <summary>
    /// Party contact and identification data. Every member is nullable or a reference type, so a
    /// missing field deserializes to null rather than a default value.
    /// </summary>
    [Description("Dane teleadresowe podatnika")]
    public class PodmiotV3
    {
        /**
     * <summary>
     * Znacznik jednostki podrzędnej JST.
            
            Wartość "true" oznacza, że faktura dotyczy jednostki podrzędnej JST. W takim przypadku, aby udostępnić fakturę jednostce podrzędnej JST, należy wypełnić sekcję Podmiot3, w szczególności podać NIP lub ID-Wew i określić rolę jako 8.                  
            Wartość "false" oznacza, że faktura nie dotyczy jednostki podrzędnej JST
     * </summary>
     */
        [Description(@"Znacznik jednostki podrzędnej JST.
            
            Wartość ""true"" oznacza, że faktura dotyczy jednostki podrzędnej JST. W takim przypadku, aby udostępnić fakturę jednostce podrzędnej JST, należy wypełnić sekcję Podmiot3, w szczególności podać NIP lub ID-Wew i określić rolę jako 8.                  
            Wartość ""false"" oznacza, że faktura nie dotyczy jednostki podrzędnej JST")]
        public bool? Jst { get; set; }

        /**
     * <summary>
     * Znacznik członka grupy VAT.
Wartość "true" oznacza, że faktura dotyczy członka grupy VAT. W takim przypadku, aby udostępnić fakturę członkowi grupy VAT, należy wypełnić sekcję Podmiot3, w szczególności podać NIP lub ID-Wew i określić rolę jako 10.
Wartość "false" oznacza, że faktura nie dotyczy członka grupy VAT
     * </summary>
     */
        [Description(@"Znacznik członka grupy VAT.
Wartość ""true"" oznacza, że faktura dotyczy członka grupy VAT. W takim przypadku, aby udostępnić fakturę członkowi grupy VAT, należy wypełnić sekcję Podmiot3, w szczególności podać NIP lub ID-Wew i określić rolę jako 10.
Wartość ""false"" oznacza, że faktura nie dotyczy członka grupy VAT")]
        public bool? Gv { get; set; }

        /**
     * <summary>
     * Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy
     * </summary>
     */
        [Description(@"Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
        public PrefixPodatnika? PrefixPodatnika { get; set; }

        /**
     * <summary>
     * Numer EORI podatnika towarów
     * </summary>
     */
        [Description(@"Numer EORI podatnika towarów")]
        public string NrEori { get; set; }

        /**
     * <summary>
     * Dane identyfikacyjne
     * </summary>
     */
        [Description(@"Dane identyfikacyjne")]
        public TDaneIdentyfikacyjneV2 DaneIdentyfikacyjne { get; set; }

        /**
     * <summary>
     * Adres
     * </summary>
     */
        [Description(@"Adres")]
        public AdresV2 Adres { get; set; }

        /**
     * <summary>
     * Adres korespondencyjny
     * </summary>
     */
        [Description(@"Adres korespondencyjny")]
        public AdresV2 AdresKoresp { get; set; }

        /**
     * <summary>
     * Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot trzeci posługuje się nim w umowie lub zamówieniu
     * </summary>
     */
        [Description(@"Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot trzeci posługuje się nim w umowie lub zamówieniu")]
        public string NrKlienta { get; set; }

        /**
     * <summary>
     * Status podatnika
     * </summary>
     */
        [Description(@"Status podatnika")]
        public TStatusPodatnikaV2 StatusPodatnika { get; set; }

        /**
     * <summary>
     * Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na fakturze korygowanej
     * </summary>
     */
        [Description(@"Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na fakturze korygowanej")]
        public string IdNabywcy { get; set; }

        /**
     * <summary>
     * Dane kontaktowe
     * </summary>
     */
        [Description(@"Dane kontaktowe")]
        public System.Collections.Generic.ICollection<TDaneKontaktoweV2> DaneKontaktowe { get; set; }
    }
    /// <summary>
    /// Intra-community supply of new means of transport. NoweSrodkiTransportu may be null or empty,
    /// and nothing in this class ties the list to the DostawaNowegoSrodkaTransportu flag.
    /// </summary>
    [Description("Środki trwałe - transport")]
    public class DostawaNowychSrodkowTransportuV2
    {
        /**
     * <summary>
     * Znacznik wewnątrzwspólnotowej dostawy nowych środków transportu
     * </summary>
     */
        [Description(@"Znacznik wewnątrzwspólnotowej dostawy nowych środków transportu")]
        public bool? DostawaNowegoSrodkaTransportu { get; set; }

        /**
     * <summary>
     * Dotyczy dokumentu wywozu Nowego Środka Transportu z terytorium kraju.
Jeśli występuje obowiązek, o którym mowa w art. 42 ust. 5 ustawy, należy podać wartość "1", w przeciwnym przypadku - wartość "2"
     * </summary>
     */
        [Description(@"Dotyczy dokumentu wywozu Nowego Środka Transportu z terytorium kraju.
Jeśli występuje obowiązek, o którym mowa w art. 42 ust. 5 ustawy, należy podać wartość ""1"", w przeciwnym przypadku - wartość ""2""")]
        public bool? WywozNowegSrodkaTransportu { get; set; }

        /**
     * <summary>
     * Lista Nowych środków transportu
     * </summary>
     */
        [Description(@"Lista Nowych środków transportu")]
        public System.Collections.Generic.ICollection<TNowySrodekTransportuV2> NoweSrodkiTransportu { get; set; }
    }
    /// <summary>
    /// Three alternative legal bases for a tax exemption, all optional strings. Nothing in this
    /// class requires any of them, or only one of them, to be set.
    /// </summary>
    [Description("Zwolnienie z podatku")]
    public class TPowodZwolnieniaV2
    {
        /**
     * <summary>
     * Należy wskazać przepis ustawy albo aktu wydanego na podstawie ustawy, na podstawie którego podatnik stosuje zwolnienie od podatku
     * </summary>
     */
        [Description(@"Należy wskazać przepis ustawy albo aktu wydanego na podstawie ustawy, na podstawie którego podatnik stosuje zwolnienie od podatku")]
        public string PodstawaZwolnienia { get; set; }

        /**
     * <summary>
     * Należy wskazać przepis dyrektywy 2006/112/WE, który zwalnia od podatku taką dostawę towarów lub takie świadczenie usług
     * </summary>
     */
        [Description(@"Należy wskazać przepis dyrektywy 2006/112/WE, który zwalnia od podatku taką dostawę towarów lub takie świadczenie usług")]
        public string Dyrektywa { get; set; }

        /**
     * <summary>
     * Należy wskazać inną podstawę prawną wskazującą na to, że dostawa towarów lub świadczenie usług korzysta ze zwolnienia
     * </summary>
     */
        [Description(@"Należy wskazać inną podstawę prawną wskazującą na to, że dostawa towarów lub świadczenie usług korzysta ze zwolnienia")]
        public string PodstawaPrawna { get; set; }
    }
    /// <summary>
    /// The charge amount is a decimal, so values such as 0.10 + 0.20 add up to exactly 0.30 with no
    /// binary rounding. Null means no amount was given, which is not the same as a zero charge.
    /// </summary>
    [Description("Obciążenie na fakturze")]
    public class Obciazenie
    {
        /**
     * <summary>
     * Kwota doliczona do kwoty wykazanej w polu KwotaBrutto
     * </summary>
     */
        [Description(@"Kwota doliczona do kwoty wykazanej w polu KwotaBrutto")]
        public decimal? KwotaObciazenia { get; set; }

        /**
     * <summary>
     * Powód obciążenia
     * </summary>
     */
        [Description(@"Powód obciążenia")]
        public string PowodObciazenia { get; set; }
    }
    /// <summary>
    /// The deduction mirrors the charge class and uses decimal for the same reason. A null amount
    /// is distinct from a zero deduction.
    /// </summary>
    [Description("Odliczenie na fakturze")]
    public class Odliczenie
    {
        /**
     * <summary>
     * Kwota odliczona od kwoty wykazanej w polu KwotaBrutto
     * </summary>
     */
        [Description(@"Kwota odliczona od kwoty wykazanej w polu KwotaBrutto")]
        public decimal? KwotaOdliczenia { get; set; }

        /**
     * <summary>
     * Powód odliczenia
     * </summary>
     */
        [Description(@"Powód odliczenia")]
        public string PowodOdliczenia { get; set; }
    }
    /// <summary>
    /// A due date and a textual description can both be set. Neither is required by this class, so
    /// callers must handle the case where both are null.
    /// </summary>
    [Description("Termin płatności")]
    public class TTerminPlatnosciV3
    {
        /**
     * <summary>
     * Termin płatności
     * </summary>
     */
        [Description(@"Termin płatności")]
        public DateTime? TerminPlatnosci { get; set; }

        /**
     * <summary>
     * Opis terminu płatności
     * </summary>
     */
        [Description(@"Opis terminu płatności")]
        public TTerminPlatnosciOpisV3 TerminPlatnosciOpis { get; set; }
    }
    /// <summary>
    /// Database backup record for a licence, shared by the base fields Id, CreatedAt, CreatedBy,
    /// ModifiedAt and ModifiedBy. AppStreamDbRestore points back here, so if both sides of the
    /// relation are filled, Newtonsoft.Json's default settings throw a self-referencing loop error
    /// on serialization.
    /// </summary>
    public class AppStreamDbBackup
    {
        /**
     * <summary>
     * Id licencji
     * </summary>
     */
        public AppStream AppStream { get; set; }

        /**
     * <summary>
     * Id licencji
     * </summary>
     */
        public System.Guid? AppStreamId { get; set; }

        /**
     * <summary>
     * Nazwa pliku
     * </summary>
     */
        public string FileName { get; set; }

        /**
     * <summary>
     * Id zadania
     * </summary>
     */
        public System.Guid? TaskId { get; set; }

        /**
     * <summary>
     * Status żądania backup bazy licencji
     * </summary>
     */
        public AppStreamBackupStatus? Status { get; set; }

        /// <summary>
        /// Restores made from this backup. Each restore holds this object again through
        /// AppStreamDbBackup, which forms the reference cycle noted above.
        /// </summary>
        public System.Collections.Generic.ICollection<AppStreamDbRestore> AppStreamDbRestores { get; set; }

        /**
     * <summary>
     * Unikalny Id rekordu
     * </summary>
     */
[Description(@"Unikalny Id rekordu")]
        public Guid? Id { get; set; }

        /**
     * <summary>
     * Data utworzenia rekordu
     * </summary>
     */
[Description(@"Data utworzenia rekordu")]
        public DateTime? CreatedAt { get; set; }

        /**
     * <summary>
     * E-mail użytkownika, który utworzył rekord
     * </summary>
     */
[Description(@"E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }

        /**
     * <summary>
     * Data modyfikacji rekordu
     * </summary>
     */
[Description(@"Data modyfikacji rekordu")]
        public DateTime? ModifiedAt { get; set; }

        /**
     * <summary>
     * E-mail użytkownika, który zmodyfikował rekord
     * </summary>
     */
[Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }
    /// <summary>
    /// Licence subscription. It links to AppStreamSubscriptionApplication in both directions, so
    /// with both navigation sides set the same serialization loop applies.
    /// </summary>
    public class AppStreamSubscription
    {
        /**
     * <summary>
     * Informacja, czy klient zrobił update systemu
     * </summary>
     */
        public bool? IsApplicationGranted { get; set; }

        /**
     * <summary>
     * Id Licencji
     * </summary>
     */
        public int? CustomerNumber { get; set; }

        /**
     * <summary>
     * Email klienta
     * </summary>
     */
        public string CustomerEmail { get; set; }

        /**
     * <summary>
     * Nip klienta
     * </summary>
     */
        public string CustomerNip { get; set; }

        /**
     * <summary>
     * Numer licencji
     * </summary>
     */
        public string SubscriptionNumber { get; set; }

        /// <summary>
        /// Nullable so that a missing status is distinguishable from the enum's zero member.
        /// </summary>
        public AppStreamLicenseStatus? LicenseStatus { get; set; }

        /// <summary>
        /// Nullable for the same reason: an absent type must not read as the enum's first value.
        /// </summary>
        public AppStreamLicenseType? LicenseType { get; set; }

        /**
     * <summary>
     * Data od
     * </summary>
     */
        public DateTime? StartDate { get; set; }

        /**
     * <summary>
     * Data do
     * </summary>
     */
        public DateTime? ExpiredDate { get; set; }

        /**
     * <summary>
     * Pakiet użytkowników
     * </summary>
     */
        public byte? PackageUserLimit { get; set; }

        /// <summary>
        /// Navigation counterpart of AppStreamId. The two are separate properties, and nothing here
        /// keeps them in sync.
        /// </summary>
        public AppStream AppStream { get; set; }

        /**
     * <summary>
     * Id licencji AppStream
     * </summary>
     */
        public System.Guid? AppStreamId { get; set; }

        /**
     * <summary>
     * Lista utworzonych rekordów zawierająca informację o chmurze danego abonamentu
     * </summary>
     */
        public System.Collections.Generic.ICollection<AppStreamSubscriptionApplication> AppStreamSubscriptionApplications { get; set; }

        /**
     * <summary>
     * Unikalny Id rekordu
     * </summary>
     */
[Description(@"Unikalny Id rekordu")]
        public Guid? Id { get; set; }

        /**
     * <summary>
     * Data utworzenia rekordu
     * </summary>
     */
[Description(@"Data utworzenia rekordu")]
        public DateTime? CreatedAt { get; set; }

        /**
     * <summary>
     * E-mail użytkownika, który utworzył rekord
     * </summary>
     */
[Description(@"E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }

        /**
     * <summary>
     * Data modyfikacji rekordu
     * </summary>
     */
[Description(@"Data modyfikacji rekordu")]
        public DateTime? ModifiedAt { get; set; }

        /**
     * <summary>
     * E-mail użytkownika, który zmodyfikował rekord
     * </summary>
     */
[Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }
    /// <summary>
    /// Values taken from the URL query. All three are plain strings with no format check in this
    /// class.
    /// </summary>
    public class UrlParams
    {
        /**
     * <summary>
     * IdPartnera ktory zostal przekazany w url 
     * </summary>
     */
        public string PartnerId { get; set; }

        /**
     * <summary>
     * idObslugiKlienta ktory zostal przekazany w url 
     * </summary>
     */
        public string AccountExecutiveId { get; set; }

        /**
     * <summary>
     * identyfikator aplikacji komunikującej się z usługą Azure Relay
     * </summary>
     */
        public string AppInstanceId { get; set; }
    }
    /// <summary>
    /// Address as shown to the user. It has the same shape as AddressViewModel and
    /// AddressReadEntity, but there is no shared base type, so a change to one does not carry over
    /// to the others.
    /// </summary>
    public class UserAddressViewModel
    {
        /**
     * <summary>
     * Ulica z numerem
     * </summary>
     */
        public string AddressLine { get; set; }

        /**
     * <summary>
     * Kod pocztowy
     * </summary>
     */
        public string ZipCode { get; set; }

        /**
     * <summary>
     * Miasto
     * </summary>
     */
        public string City { get; set; }

        /**
     * <summary>
     * Województwo
     * </summary>
     */
        public string State { get; set; }

        /**
     * <summary>
     * Kraj
     * </summary>
     */
        public string Country { get; set; }
    }
    /// <summary>
    /// One whitelist check for a single account and NIP pair. IsWhiteListed may be null when the
    /// check failed, in which case ErrorMessage carries the reason.
    /// </summary>
    [Description("Model walidacji konta na białej liście")]
    public class WhiteListServiceResult
    {
        /**
     * <summary>
     * Numer konta
     * </summary>
     */
        [Description(@"Numer konta")]
        public string Account { get; set; }

        /**
     * <summary>
     * Numer NIP
     * </summary>
     */
        [Description(@"Numer NIP")]
        public string Nip { get; set; }

        /**
     * <summary>
     * Czy numer konta jest na białej liście
     * </summary>
     */
        [Description(@"Czy numer konta jest na białej liście")]
        public bool? IsWhiteListed { get; set; }

        /**
     * <summary>
     * Data sprawdzenia
     * </summary>
     */
        [Description(@"Data sprawdzenia")]
        public DateTime? Date { get; set; }

        /**
     * <summary>
     * Opis błędu
     * </summary>
     */
        [Description(@"Opis błędu")]
        public string ErrorMessage { get; set; }
    }
    /// <summary>
    /// Permission flags for KSeF. Each is nullable, so null means unknown, which callers should not
    /// treat as denied or granted.
    /// </summary>
    [Description("Model uprawnień w KSeF MF")]
    public class KSeFCredentialState
    {
        /**
     * <summary>
     * Posiada wpis uprawnień
     * </summary>
     */
        [Description(@"Posiada wpis uprawnień")]
        public bool? HasAny { get; set; }

        /**
     * <summary>
     * Może odczytywać faktury
     * </summary>
     */
        [Description(@"Może odczytywać faktury")]
        public bool? HasInvoiceRead { get; set; }

        /**
     * <summary>
     * Może dodawać i wysyłać faktury
     * </summary>
     */
        [Description(@"Może dodawać i wysyłać faktury")]
        public bool? HasInvoiceWrite { get; set; }

        /**
     * <summary>
     * Może odczytywać uprawienia
     * </summary>
     */
        [Description(@"Może odczytywać uprawienia")]
        public bool? HasCredentialsRead { get; set; }

        /**
     * <summary>
     * Może modyfikować uprawnienia
     * </summary>
     */
        [Description(@"Może modyfikować uprawnienia")]
        public bool? HasCredentialsManage { get; set; }
    }
    /// <summary>
    /// Result of downloading one invoice. On failure KSeFNumber and KSeFDate may be null while
    /// ErrorMessage is set.
    /// </summary>
    [Description("Informacja o fakturze")]
    public class DownloadInvoiceItemMessage
    {
        /**
     * <summary>
     * Numer faktury w KSeF
     * </summary>
     */
        [Description(@"Numer faktury w KSeF")]
        public string KSeFNumber { get; set; }

        /**
     * <summary>
     * Data nadania numeru KSeF
     * </summary>
     */
        [Description(@"Data nadania numeru KSeF")]
        public DateTime? KSeFDate { get; set; }

        /**
     * <summary>
     * Opis błędu
     * </summary>
     */
        [Description(@"Opis błędu")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Nullable so that an unknown invoice direction is not read as the enum's default member.
        /// </summary>
        [Description(@"Typ faktury")]
        public InvoiceBound? InvoiceBound { get; set; }
    }
    /// <summary>
    /// Record of an invoice missing from an UPO, together with the reason it is missing.
    /// </summary>
    [Description("Rekord brakującej faktury")]
    public class MissedInvoices
    {
        /**
     * <summary>
     * Id faktury
     * </summary>
     */
        [Description(@"Id faktury")]
        public System.Guid? InvoiceId { get; set; }

        /**
     * <summary>
     * Numer faktury
     * </summary>
     */
        [Description(@"Numer faktury")]
        public string InvoiceNumber { get; set; }

        /**
     * <summary>
     * Powód braku
     * </summary>
     */
        [Description(@"Powód braku")]
        public UpoMissingInvoiceReason? Reason { get; set; }
    }
    /// <summary>
    /// Result of a single grant or revoke operation. Success and Status are separate fields, and
    /// nothing in this class forces them to agree.
    /// </summary>
    [Description("Operacja nadania/usunięcia uprawnienia")]
    public class OnCredentialOperationResultUserMessage
    {
        /**
     * <summary>
     * Numer referencyjny nadany przez KSeF
     * </summary>
     */
        [Description(@"Numer referencyjny nadany przez KSeF")]
        public string ReferenceNumber { get; set; }

        /**
     * <summary>
     * Typ pojedynczej operacji
     * </summary>
     */
        [Description(@"Typ pojedynczej operacji")]
        public KSeFRequestForCredentialType? RequestType { get; set; }

        /**
     * <summary>
     * Wynik wykonania operacji nadania uprawnień w KSeF
     * </summary>
     */
        [Description(@"Wynik wykonania operacji nadania uprawnień w KSeF")]
        public bool? Success { get; set; }

        /// <summary>
        /// Nullable, so a missing processing status stays distinct from the enum's zero member.
        /// </summary>
        [Description(@"Status operacji w KSeF")]
        public KSeFRequestForCredentialsProcessingStatus? Status { get; set; }

        /**
     * <summary>
     * Opis wyniku operacji
     * </summary>
     */
        [Description(@"Opis wyniku operacji")]
        public string Description { get; set; }
    }
    /// <summary>
    /// Send result for one invoice. KSeF errors go in KSeFStatusErrorDescription, while errors from
    /// outside KSeF go in ErrorDescription.
    /// </summary>
    [Description("Informacja o fakturze")]
    public class SendingInvoiceItemMessage
    {
        /**
     * <summary>
     * Id faktury
     * </summary>
     */
        [Description(@"Id faktury")]
        public System.Guid? InvoiceId { get; set; }

        /**
     * <summary>
     * Numer faktury
     * </summary>
     */
        [Description(@"Numer faktury")]
        public string Number { get; set; }

        /// <summary>
        /// Nullable so that a send not yet reflected by KSeF does not show the enum's zero value.
        /// </summary>
        [Description(@"Status w KSeF")]
        public KSeFStatus? KSeFStatus { get; set; }

        /**
     * <summary>
     * Data faktury w KSeF
     * </summary>
     */
        [Description(@"Data faktury w KSeF")]
        public DateTime? KSeFDate { get; set; }

        /**
     * <summary>
     * Numer faktury w KSeF
     * </summary>
     */
        [Description(@"Numer faktury w KSeF")]
        public string KSeFNumber { get; set; }

        /**
     * <summary>
     * Opis błędu nadany przez system KSeF, o ile wystąpił
     * </summary>
     */
        [Description(@"Opis błędu nadany przez system KSeF, o ile wystąpił")]
        public string KSeFStatusErrorDescription { get; set; }

        /**
     * <summary>
     * Numer referencyjny elementu w KSeF
     * </summary>
     */
        [Description(@"Numer referencyjny elementu w KSeF")]
        public string KSefElementReferenceNumber { get; set; }

        /**
     * <summary>
     * Inny błąd który wystąpił podczas wysyłania
     * </summary>
     */
        [Description(@"Inny błąd który wystąpił podczas wysyłania")]
        public string ErrorDescription { get; set; }
    }
    /// <summary>
    /// Import result for one XML file. It is keyed by FileName, so two files with the same name
    /// cannot be told apart.
    /// </summary>
    [Description("Obiekt opisujący status importu XML")]
    public class UploadInvoicesResultItem
    {
        /**
     * <summary>
     * Nazwa importowanego pliku
     * </summary>
     */
        [Description(@"Nazwa importowanego pliku")]
        public string FileName { get; set; }

        /**
     * <summary>
     * Treść komunikatu błędu
     * </summary>
     */
        [Description(@"Treść komunikatu błędu")]
        public string ErrorMessage { get; set; }
    }
    /// <summary>
    /// An invoice that cannot be deleted, together with the reason.
    /// </summary>
    [Description("Opis faktury niepodlegającej usunięciu")]
    public class NotEligibleDeleteInvoices
    {
        /**
     * <summary>
     * Id faktury w Lorvomex KSeF
     * </summary>
     */
        [Description(@"Id faktury w Lorvomex KSeF")]
        public System.Guid? InvoiceId { get; set; }

        /**
     * <summary>
     * Numer faktury w Lorvomex KSeF
     * </summary>
     */
        [Description(@"Numer faktury w Lorvomex KSeF")]
        public string InvoiceNumber { get; set; }

        /**
     * <summary>
     * Data wystawienia faktury
     * </summary>
     */
        [Description(@"Data wystawienia faktury")]
        public DateTime? InvoiceDate { get; set; }

        /**
     * <summary>
     * Przyczyna blokady usunięcia
     * </summary>
     */
        [Description(@"Przyczyna blokady usunięcia")]
        public InvoiceNonRemovableReason? Reason { get; set; }
    }
    /// <summary>
    /// Whitelist checks grouped per invoice. WhiteListResult may be null or hold several results,
    /// one per checked account.
    /// </summary>
    [Description("Wynik sprawdzania danych faktury względem białej listy kontrahentów")]
    public class WhiteListItem
    {
        /**
     * <summary>
     * Id faktury w Lorvomex KSeF
     * </summary>
     */
        [Description(@"Id faktury w Lorvomex KSeF")]
        public System.Guid? InvoiceId { get; set; }

        /**
     * <summary>
     * Numer NIP kontrahenta
     * </summary>
     */
        [Description(@"Numer NIP kontrahenta")]
        public string Identifier { get; set; }

        /**
     * <summary>
     * Nazwa wystawcy faktury
     * </summary>
     */
        [Description(@"Nazwa wystawcy faktury")]
        public string IssuerName { get; set; }

        /**
     * <summary>
     * Lista sprawdzeń
     * </summary>
     */
        [Description(@"Lista sprawdzeń")]
        public System.Collections.Generic.ICollection<WhiteListServiceResult> WhiteListResult { get; set; }
    }
    /// <summary>
    /// Both bounds are optional and nothing here checks that DateFrom &lt;= DateTo. Under
    /// Newtonsoft.Json defaults, the DateTime Kind follows the offset in the incoming string.
    /// </summary>
    [Description("Zakres dat")]
    public class DateTimeRange
    {
        /**
     * <summary>
     * Data od
     * </summary>
     */
        [Description(@"Data od")]
        public DateTime? DateFrom { get; set; }

        /**
     * <summary>
     * Data do
     * </summary>
     */
        [Description(@"Data do")]
        public DateTime? DateTo { get; set; }
    }
    /// <summary>
    /// Parameter wrapper with a single optional scope.
    /// </summary>
    public class AcceptBeforeSendToFkParams
    {
        /// <summary>
        /// Null means no scope was given, which is distinct from the enum's zero member.
        /// </summary>
        public AcceptBeforeSendToFkScopeEnum? Scope { get; set; }
    }
    /// <summary>
    /// Position split configuration. Value is documented as a percentage from 0.00 to 100.00, for
    /// example 23.50, but nothing in this class enforces that range.
    /// </summary>
    public class PositionDetailsResponse
    {
        /**
     * <summary>
     * ID konfiguracji
     * </summary>
     */
        public Guid? Id { get; set; }

        /**
     * <summary>
     * ID pozycji faktury
     * </summary>
     */
        public string InvoicePositionId { get; set; }

        /**
     * <summary>
     * Nazwa kwoty
     * </summary>
     */
        public string Name { get; set; }

        /**
     * <summary>
     * Wartość procentowa z 0.00  - 100.00
     * </summary>
     */
        public decimal? Value { get; set; }

        /**
     * <summary>
     * Flaga do edycji pojazdu
     * </summary>
     */
        public bool? CanEditVehicles { get; set; }

        /**
     * <summary>
     * Czy obiekt jest kategorią
     * </summary>
     */
        public bool? IsRuleCategory { get; set; }

        /**
     * <summary>
     * ID pojazdu
     * </summary>
     */
        public Guid? VehicleId { get; set; }

        /**
     * <summary>
     * Flaga odpowiadająca za koszty wewnętrzne i zewnętrzne
     * </summary>
     */
        public bool? IsRound { get; set; }
    }
    /// <summary>
    /// User record. It refers to RoleAssignmentReadEntity, which refers back to the user, so
    /// filling both sides produces a loop under Newtonsoft.Json's default serialization.
    /// </summary>
    public class UserReadEntity
    {
        /**
     * <summary>
     * Adres Email ­- atrybut zawierający adres poczty elektronicznej podmiotu.
     * </summary>
     */
        public string Email { get; set; }

        /**
     * <summary>
     * Imię  --- atrybut zawierający imię osoby odpowiedzialnej za podmiot.
     * </summary>
     */
        public string FirstName { get; set; }

        /**
     * <summary>
     * Nazwisko - atrybut zawierający nazwisko osoby odpowiedzialnej za podmiot.
     * </summary>
     */
        public string LastName { get; set; }

        /**
     * <summary>
     * Numer telefonu - atrybut zawierający numer telefonu podmiotu.
     * </summary>
     */
        public string PhoneNumber { get; set; }

        /**
     * <summary>
     * Data ostatniej walidacji danych podatnika
     * </summary>
     */
        public DateTime? CheckedUserDataDate { get; set; }

        /**
     * <summary>
     * Lista powiązanych najemców --- atrybut zawierający listę najemców powiązanych z danym podmiotem.
     * </summary>
     */
        public System.Collections.Generic.ICollection<TenantReadEntity> Tenants { get; set; }

        /**
     * <summary>
     * Powiązania ról - atrybut zawierający listę powiązań ról (np. uprawnień) przypisanych do danego podmiotu.
     * </summary>
     */
        public System.Collections.Generic.ICollection<RoleAssignmentReadEntity> RoleAssignments { get; set; }

        /**
     * <summary>
     * Unikalny Id rekordu
     * </summary>
     */
        public Guid? Id { get; set; }

        /**
     * <summary>
     * Data utworzenia rekordu
     * </summary>
     */
        public DateTime? CreatedAt { get; set; }

        /**
     * <summary>
     * E-mail użytkownika, który utworzył rekord
     * </summary>
     */
        public string CreatedBy { get; set; }

        /**
     * <summary>
     * Data modyfikacji rekordu
     * </summary>
     */
        public DateTime? ModifiedAt { get; set; }

        /**
     * <summary>
     * E-mail użytkownika, który zmodyfikował rekord
     * </summary>
     */
        public string ModifiedBy { get; set; }
    }
    /// <summary>
    /// Address with the Country field documented as an ISO 3166 code. No format check is made here.
    /// </summary>
    public class AddressReadEntity
    {
        /**
     * <summary>
     * Linia adresu - atrybut zawierający informacje o ulicy i numerze budynku.
     * </summary>
     */
        public string AddressLine { get; set; }

        /**
     * <summary>
     * Kod pocztowy - atrybut zawierający kod pocztowy adresu.
     * </summary>
     */
        public string ZipCode { get; set; }

        /**
     * <summary>
     * Miasto i region - atrybut zawierający informacje o mieście i regionie, w którym znajduje się adres.
     * </summary>
     */
        public string City { get; set; }

        /**
     * <summary>
     * Stan/Województwo/Prowincja - atrybut zawierający informacje o stanie/województwie/prowincji, w której znajduje się adres.
     * </summary>
     */
        public string State { get; set; }

        /**
     * <summary>
     * Kod kraju - atrybut zawierający kod kraju adresu zdefiniowany przez normę ISO 3166.
     * </summary>
     */
        public string Country { get; set; }
    }
    /// <summary>
    /// Links a user, a tenant, a role and a company. Each link appears both as a navigation object
    /// and as a Guid id, and nothing keeps the pairs in sync.
    /// </summary>
    public class RoleAssignmentReadEntity
    {
        /// <summary>
        /// Back-reference to the user, which forms the cycle with UserReadEntity.RoleAssignments.
        /// </summary>
        public UserReadEntity User { get; set; }

        /**
     * <summary>
     * Identyfikator Użytkownika, który odpowiada encji przypisanej do niego.
     * </summary>
     */
        public System.Guid? UserId { get; set; }

        /// <summary>
        /// Navigation counterpart of TenantId.
        /// </summary>
        public TenantReadEntity Tenant { get; set; }

        /**
     * <summary>
     * Identyfikator najemcy, który odpowiada encji przypisanej do niego.
     * </summary>
     */
        public System.Guid? TenantId { get; set; }

        /**
     * <summary>
     * Identyfikator roli, która odpowiada encji przypisanej do niej.
     * </summary>
     */
        public System.Guid? RoleId { get; set; }

        /// <summary>
        /// Navigation counterpart of RoleId.
        /// </summary>
        public RoleReadEntity Role { get; set; }

        /// <summary>
        /// Navigation counterpart of CompanyId.
        /// </summary>
        public CompanyReadEntity Company { get; set; }

        /**
     * <summary>
     * Identyfikator firmy, która odpowiada encji przypisanej do niej.
     * </summary>
     */
        public System.Guid? CompanyId { get; set; }

        /**
     * <summary>
     * Unikalny Id rekordu
     * </summary>
     */
        public Guid? Id { get; set; }

        /**
     * <summary>
     * Data utworzenia rekordu
     * </summary>
     */
        public DateTime? CreatedAt { get; set; }

        /**
     * <summary>
     * E-mail użytkownika, który utworzył rekord
     * </summary>
     */
        public string CreatedBy { get; set; }

        /**
     * <summary>
     * Data modyfikacji rekordu
     * </summary>
     */
        public DateTime? ModifiedAt { get; set; }

        /**
     * <summary>
     * E-mail użytkownika, który zmodyfikował rekord
     * </summary>
     */
        public string ModifiedBy { get; set; }
    }
    /// <summary>
    /// Same fields as UserAddressViewModel, kept as a separate type.
    /// </summary>
    public class AddressViewModel
    {
        /**
     * <summary>
     * Ulica z numerem
     * </summary>
     */
        public string AddressLine { get; set; }

        /**
     * <summary>
     * Kod pocztowy
     * </summary>
     */
        public string ZipCode { get; set; }

        /**
     * <summary>
     * Miasto
     * </summary>
     */
        public string City { get; set; }

        /**
     * <summary>
     * Województwo
     * </summary>
     */
        public string State { get; set; }

        /**
     * <summary>
     * Kraj
     * </summary>
     */
        public string Country { get; set; }
    }
    /// <summary>
    /// Settlement definition with its accounts. Accounts may be null or empty, and IsRequired is
    /// nullable, so null is not the same as false.
    /// </summary>
    public class SettlementsViewModel
    {
        /**
     * <summary>
     * Identyfikator
     * </summary>
     */
        public System.Guid? Id { get; set; }

        /**
     * <summary>
     * Nazwa
     * </summary>
     */
        public string Name { get; set; }

        /**
     * <summary>
     * Określa czy jest wymagany
     * </summary>
     */
        public bool? IsRequired { get; set; }

        /**
     * <summary>
     * Identyfikator grupy typu faktury
     * </summary>
     */
        public InvoiceTypeGroupEnum? InvoiceTypeGroup { get; set; }

        /**
     * <summary>
     * Typ rozrachunku
     * </summary>
     */
        public SettlementTypeEnum? SettlementType { get; set; }

        /**
     * <summary>
     * Lista kont rozrachunkowych
     * </summary>
     */
        public System.Collections.Generic.ICollection<AccountViewModel> Accounts { get; set; }
    }
}
