/*
 * Shared enumerations for the KSeF e-invoice and e-archive model: invoice direction, KSeF send and
 * invoice states, subscription states, schema versions, sending-history records, source systems,
 * and the FA codes for VAT procedures, third-party roles, invoice kinds, transport and
 * corrections. EnumMember values are the strings that a serializer honouring them writes, and
 * Description attributes hold Polish display text. Several enums declare aliases, members that
 * reuse an earlier number, so two naming sets share one value. A switch can list only one name per
 * value, and Enum.ToString for such a value may return either name.
 */
using Newtonsoft.Json;
using PrilaDex.Common.Metadata.API.DTO;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Lorvomex.PL.Common.eArchive.DTO
{
  /// <summary>
  /// The wire strings match the names; PESEL is 0 and so the default.
  /// </summary>
  public enum IdentifierTypeEnum
  {
    [EnumMember(Value = "PESEL")]
    PESEL,
    [EnumMember(Value = "NIP")]
    NIP,
    [EnumMember(Value = "ID_WEW")]
    ID_WEW,
  }
  public enum InvoiceBoundEnumType
  {
    //Sprzedaż
    [EnumMember(Value = "Sprzedaż")]
    INTERNAL,
    //Zakup
    [EnumMember(Value = "Zakup")]
    EXTERNAL,
    // Names the DrasaBex pieces (Lorvomex.PL.Common.eArchive.DrasaBex) use: FZ (purchase invoice) is the purchase side; advance
    // invoices and combined sends (MO+FZ) are other kinds of send
    FZ = EXTERNAL,
    /// <summary>
    /// Advance is 2 and Combined 3. FZ shares 1 with EXTERNAL, so a value read back as 1 cannot
    /// show which name was used.
    /// </summary>
    Advance = EXTERNAL + 1,
    Combined,
  }
  /// <summary>
  /// Implicit numbering: NotSent is 0 and the default, INTERRUPTED_SENDING is 7, ImportedFromFile
  /// 8, then InvalidData 9 through Duplicate 13. Inserting a member earlier would shift every later
  /// stored number.
  /// </summary>
  public enum KSeFStatusEnumType
  {
    //Do wysłania
    [EnumMember(Value = "NOT_SENT")]
    [Description("Do wysłania")]
    NotSent,
    [EnumMember(Value = "SENDING")]
    [Description("W trakcie wysyłki")]
    Sending,
    [EnumMember(Value = "PENDING")]
    [Description("Oczekuje")]
    Pending,
    [EnumMember(Value = "APPROVED")]
    [Description("Zatwierdzone")]
    Approved,
    [EnumMember(Value = "REJECTED")]
    [Description("Odrzucone")]
    Rejected,
    [EnumMember(Value = "ERROR")]
    [Description("Błąd wysyłania")]
    Error,
    [EnumMember(Value = "INTERRUPTED_PENDING")]
    [Description("Przerwana weryfikacja")]
    INTERRUPTED_PENDING,
    [EnumMember(Value = "INTERRUPTED_SENDING")]
    [Description("Przerwana wysyłka")]
    INTERRUPTED_SENDING,
    [EnumMember(Value = "IMPORTEDFROMFILE")]
    ImportedFromFile,
    // Members EnumMapperHelper/ModelMapper (Lorvomex.PL.Common.eArchive.DrasaBex) map to, which this enum did not list
    InvalidData,
    Timeout,
    InProgress,
    // States the KSeF state mapping (KSeFModuleProfile of Lorvomex.PL.Common.eArchive.Infrastructure) maps, which this enum did not list
    [EnumMember(Value = "APPROVED_OFFLINE")]
    ApprovedOffline,
    [EnumMember(Value = "DUPLICATE")]
    Duplicate
  }
  /// <summary>
  /// Codes are explicit and spaced, and the declaration order is not numeric: Deleted = 32 falls
  /// between 31 and 40, OfflineAccepted = 65 between 60 and 70, and Duplicate = 75 between 70 and
  /// 80. NOT_KSEF_FORMAT = 0 is the default and has an empty description.
  /// </summary>
  public enum KSeFInvoiceState
  {
    [Description("")]
    NOT_KSEF_FORMAT = 0,
    [Description("Oczekuje na wysyłkę do Lorvomex KSeF")]
    WAITING_TO_BE_SENT_TO_KSEF_MODULE = 10,
    [Description("Błąd wysyłki do Lorvomex KSeF")]
    ERROR_SENDING_TO_KSEF_MODULE = 20,
    [Description("W trakcie wysyłania do Lorvomex KSeF, oczekuje odpowiedzi")]
    SENDING = 25,
    [Description("Przesłano do Lorvomex KSeF")]
    NOT_SENT_TO_KSEF = 30,
    [Description("Usuwanie z Lorvomex KSeF")]
    DELETING_INVOICE_FROM_LORVOMEX = 31,
    [Description("Błąd wysyłki z Lorvomex KSeF do Krajowego systemu e-Faktur")]
    ERROR = 40,
    [Description("Wysłano do Krajowego systemu e-Faktur - trwa walidacja")]
    PENDING_FOR_VALIDATION_BY_KSEF = 50,
    [Description("Krajowy system e-Faktur - faktura przyjęta")]
    APPROVED_BY_KSEF = 60,
    [Description("Krajowy system e-Faktur - faktura odrzucona")]
    REJECTED_BY_KSEF = 70,
    [Description("Wyeksportowano do pliku KSeF")]
    EXPORTED_TO_FILE = 80,
    [Description("Zaimportowano z pliku KSeF")]
    IMPORTED_FROM_FILE = 90,
    // States Lorvomex.PL.Common.eArchive.Infrastructure (KSeFModuleProfile, DeleteInvoicesOperation) sets, which this enum did not list
    [Description("Usunięto z Lorvomex KSeF")]
    Deleted = 32,
    [Description("Krajowy system e-Faktur - faktura przyjęta w trybie offline")]
    OfflineAccepted = 65,
    [Description("Krajowy system e-Faktur - duplikat faktury")]
    Duplicate = 75
  }
  /// <summary>
  /// Implicit numbers: CANCELLED is 6, and the later members run from Activated = 7 to Takendown =
  /// 14.
  /// </summary>
  public enum KSeFSubscriptionStateEnumType
  {
    NONE,
    ENQUEUED,
    PROCESSING,
    FINISHED,
    BLOCKED,
    CANCELLATION_IN_PROGRESS,
    CANCELLED,
    // Members EnumMapperHelper/ModelMapper (Lorvomex.PL.Common.eArchive.DrasaBex) map to, which this enum did not list
    Activated,
    Activating,
    DeactivationPending,
    Deactivated,
    ActivationPending,
    Error,
    SubscriptionPending,
    // The notification state DeleteInvoicesOperation (Lorvomex.PL.Common.eArchive.Infrastructure) waits for, which this enum did not list
    Takendown
  }
  /// <summary>
  /// UNDEFINED = 0 has no EnumMember and is the default; V1 to V3 carry the schema codes written on
  /// the wire. GetInvoiceDTOAsync takes this value to choose the schema.
  /// </summary>
  public enum KSeFInvoiceSchemaVersion
  {
    UNDEFINED,
    [EnumMember(Value = "V11089")]
    V1,
    [EnumMember(Value = "V12648")]
    V2,
    [EnumMember(Value = "V13775")]
    V3,
  }

  /// <summary>
  /// Backed by a byte, so values must stay within 0 to 255. The aliases reuse the first four
  /// numbers; FileHub is 4, FileHubSendingForInvoice 5, FileHubSendingForInvoiceEmailError 6 and
  /// EXTERNAL 7.
  /// </summary>
  public enum KSeFSendingHistoryType : byte
  {
    KsefDocument,
    FileAtachment,
    EmailNotification,
    FileSettings,
    // The names the DrasaBex pieces (Lorvomex.PL.Common.eArchive.DrasaBex) write history under. Other names of the kinds above:
    Ksef = KsefDocument,
    File = FileAtachment,
    SendingAttachment = FileAtachment,
    Notification = EmailNotification,
    SendNotification = EmailNotification,
    GettingAttachmentFileHubSettings = FileSettings,
    // and other kinds:
    FileHub = FileSettings + 1,
    FileHubSendingForInvoice,
    FileHubSendingForInvoiceEmailError,
    EXTERNAL
  }
  /// <summary>
  /// Byte-backed like KSeFSendingHistoryType. Sent (0) and UpdateAttachment (3) each have an alias,
  /// ShareAttachmentsLink is 4, and the rest run on to Unknown = 11.
  /// </summary>
  public enum KSeFSendingHistoryKind : byte
  {
    Sent,
    Exported,
    GetSettings,
    UpdateAttachment,
    // The names the DrasaBex pieces (Lorvomex.PL.Common.eArchive.DrasaBex) write history under. Other names of the kinds above:
    SendingInvoices = Sent,
    UpdateAttachmentsLink = UpdateAttachment,
    // and other kinds:
    ShareAttachmentsLink = UpdateAttachment + 1,
    EmailNotification,
    Overall,
    INV,
    Info,
    Warning,
    Error,
    Unknown
  }
  /// <summary>
  /// Each member is a single bit, so one value can name several systems, e.g. Trade |
  /// DocumentsTransfer = 5. Undefined = 0 means none, and HasFlag(Undefined) is true for every
  /// value. Only the first four bits have EnumMember strings.
  /// </summary>
  [Flags]
  public enum LorvomexSystemEnumType
  {
    Undefined = 0,
    [EnumMember(Value = "HAN")]
    Trade = 1,
    [EnumMember(Value = "FK")]
    Accounting = 2,
    [EnumMember(Value = "SOD")]
    DocumentsTransfer = 4,
    [EnumMember(Value = "eBiuro")]
    EOffice = 8,
    // Members EnumMapperHelper/ModelMapper (Lorvomex.PL.Common.eArchive.DrasaBex) map to, which this enum did not list
    BOS = 16,
    KH = 32,
    KADRY_I_PLACE = 64,
    eArchiveCX = 128,
    YMD = 256,
    Common = 512
  }
  /// <summary>
  /// Lower-case names; SodEdokumenty takes 2.
  /// </summary>
  public enum TargetVisibilityValue
  {
    visible,
    hidden,
    // The e-documents target LorvomexSodInvoiceImportService (Lorvomex.PL.Common.eArchive.ApplicationLayer) sets documents back to
    SodEdokumenty
  }

  /// <summary>
  /// Zero-based: Procedura1 is 0 and Procedura7 is 6, so each number is one below the digit in its
  /// name.
  /// </summary>
  public enum ProceduraVat
  {
    [Description("Stawka 0% stosowana w ramach sprzedaży krajowej")]
    Procedura1,
    [Description("Stawka 0% - wewnątrzwspólnotowa dostawa towarów")]
    Procedura2,
    [Description("Stawka 0% - eksport towarów")]
    Procedura3,
    [Description("Dostawa towarów oraz świadczenie usług opodatkowane poza terytorium kraju")]
    Procedura4,
    [Description("Świadczenie usług z art. 100 ust. 1 pkt 4 ustawy")]
    Procedura5,
    [Description("Towar/usługa wymienione w załączniku 15")]
    Procedura6,
    [Description("Pozostała sprzedaż krajowa")]
    Procedura7
  }

  /// <summary>
  /// Zero-based, from FAKTOR = 0 to CZLONEK_GRUPY_VAT_ODBIORCA = 9.
  /// </summary>
  public enum RolaPodmiotu3
  {
    [Description("Faktor - w przypadku, gdy w fakturze występują dane faktora")]
    FAKTOR,
    [Description("Odbiorca - w przypadku, gdy w fakturze występują dane jednostek wewnętrznych, oddziałów, jednostek budżetowych wyodrębnionych w ramach nabywcy, które same nie stanowią nabywcy w rozumieniu ustawy")]
    ODBIORCA,
    [Description("Podmiot pierwotny - w przypadku, gdy w fakturze występują dane podmiotu będącego w stosunku do podatnika podmiotem przejętym lub przekształconym, który świadczył usługę lub dokonywał dostawy. Z wyłączeniem przypadków, o których mowa w art. 106j ust.2 pkt 3 ustawy, gdy dane te prezentowane są w sekcji Podmiot1K")]
    PODMIOT_PIERWOTNY,
    [Description("Dodatkowy nabywca - w przypadku, gdy w fakturze występują dane kolejnych (innych niż wymieniony w sekcji Podmiot2) nabywców")]
    DODATKOWY_NABYWCA,
    [Description("Wystawca faktury - w przypadku, gdy w fakturze występują dane podmiotu wystawiającego fakturę w imieniu podatnika. Nie dotyczy przypadku, gdy wystawcą faktury jest nabywca")]
    WYSTAWCA_FAKTURY,
    [Description("Dokonujący płatności - w przypadku, gdy w fakturze występują dane podmiotu regulującego zobowiązanie w miejsce nabywcy")]
    PLATNIK,
    [Description("Jednostka samorządu terytorialnego - wystawca")]
    JEDNOSTKA_SAMORZADU_WYSTAWCA,
    [Description("Jednostka samorządu terytorialnego - odbiorca")]
    JEDNOSTKA_SAMORZADU_ODBIORCA,
    [Description("Członek grupy VAT - wystawca")]
    CZLONEK_GRUPY_VAT_WYSTAWCA,
    [Description("Członek grupy VAT - odbiorca")]
    CZLONEK_GRUPY_VAT_ODBIORCA
  }

  /// <summary>
  /// Lower-case names, with error = 0, so an unassigned status reads as error.
  /// </summary>
  public enum LorvomexEDokumentyDocumentStatus
  {
    error,
    not_exported,
    visible,
    hidden,
    awaiting,
    imported,
    exported,
  }

  /// <summary>
  /// VAT = 0 is the default; KOR_ROZ is 6, VatFree 7 and ReverseCorrection 8.
  /// </summary>
  public enum RodzajFaktury
  {

    [Description("Faktura podstawowa")]
    VAT,
    [Description("Faktura korygująca")]
    KOR,
    [Description("Faktura dokumentująca otrzymanie zapłaty lub jej części przed dokonaniem czynności oraz faktura wystawiona w związku z art. 106f ust. 4 ustawy")]
    ZAL,
    [Description("Faktura wystawiona w związku z art. 106f ust. 3 ustawy")]
    ROZ,
    [Description("Faktura, o której mowa w art. 106e ust. 5 pkt 3 ustawy")]
    UPR,
    [Description("Faktura korygująca fakturę dokumentującą otrzymanie zapłaty lub jej części przed dokonaniem czynności oraz fakturę wystawioną w związku z art. 106f ust. 4 ustawy")]
    KOR_ZAL,
    [Description("Faktura korygująca fakturę wystawioną w związku z art. 106f ust. 3 ustawy")]
    KOR_ROZ,
    // Members EnumMapperHelper/ModelMapper (Lorvomex.PL.Common.eArchive.DrasaBex) map to, which this enum did not list
    VatFree,
    ReverseCorrection
  }

  /// <summary>
  /// Starts at 1, so the default value 0 matches no member.
  /// </summary>
  public enum ZnacznikZaplatyCzesciowej
  {
    [Description("Zapłata częściowa")]
    ZaplataCzesciowa = 1,
    [Description("Zapłacono całość w ratach")]
    ZaplaconoCaloscWRatach = 2
  }

  /// <summary>
  /// Zero-based and without a TRANSPORT_INNY member, unlike KsefTransportV2RodzajTransportu.
  /// DROGOWY is 2 here and 3 there, so a cast between the two lands on a different mode, and
  /// matching has to go by name or description.
  /// </summary>
  public enum RodzajTransportu
  {
    [Description("Transport morski")]
    MORSKI,
    [Description("Transport kolejowy")]
    KOLEJOWY,
    [Description("Transport drogowy")]
    DROGOWY,
    [Description("Transport lotniczy")]
    LOTNICZY,
    [Description("Przesyłka pocztowa")]
    PRZESYLKA_POCZTOWA,
    [Description("Stałe instalacje przesyłowe")]
    INSTALACJE_PRZESYLOWE,
    [Description("Żegluga śródlądowa")]
    ZEGLUGA_SRODLADOWA
  }

  /// <summary>
  /// Zero-based from BANKA = 0 to WOREK = 19, while KsefTransportV2Ladunek runs 1 to 21; a value
  /// copied across by number points one member off.
  /// </summary>
  public enum Ladunek
  {
    [Description("Bańka")]
    BANKA,
    [Description("Beczka")]
    BECZKA,
    [Description("Butla")]
    BUTLA,
    [Description("Karton")]
    KARTON,
    [Description("Kanister")]
    KANISTER,
    [Description("Klatka")]
    KLATKA,
    [Description("Kontener")]
    KONTENER,
    [Description("Kosz/koszyk")]
    KOSZ,
    [Description("Łubianka")]
    LUBIANKA,
    [Description("Opakowanie zbiorcze")]
    OPAKOWANIE_ZBIORCZE,
    [Description("Paczka")]
    PACZKA,
    [Description("Pakiet")]
    PAKIET,
    [Description("Paleta")]
    PALETA,
    [Description("Pojemnik")]
    POJEMNIK,
    [Description("Pojemnik do ładunków masowych stałych")]
    POJEMNIK_DO_LADUNKOW_STALYCH,
    [Description("Pojemnik do ładunków masowych w postaci płynnej")]
    POJEMNIK_DO_LADUNKOW_PLYNNYCH,
    [Description("Pudełko")]
    PUDELKO,
    [Description("Puszka")]
    PUSZKA,
    [Description("Skrzynia")]
    SKRZYNIA,
    [Description("Worek")]
    WOREK
  }

  /// <summary>
  /// Explicit values 0 to 7, in declaration order.
  /// </summary>
  public enum OznaczenieProcedury
  {
    [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 2a rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
    WSTO_EE = 0,
    [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 2b rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
    IED = 1,
    [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 5 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
    TT_D = 2,
    [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 8 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
    I_42 = 3,
    [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 9 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
    I_63 = 4,
    [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 10 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
    B_SPV = 5,
    [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 11 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
    B_SPV_DOSTAWA = 6,
    [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 12 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
    B_MPV_PROWIZJA = 7
  }

  /// <summary>
  /// TYP_1 is 0, so the digit in each name is one above its value.
  /// </summary>
  public enum TypKorekty
  {
    [Description("Korekta skutkująca w dacie ujęcia faktury pierwotnej")] 
    TYP_1 = 0,
    [Description("Korekta skutkująca w dacie wystawienia faktury korygującej")] 
    TYP_2 = 1,
    [Description("Korekta skutkująca w dacie innej, w tym gdy dla różnych pozycji faktury korygującej daty te są różne")] 
    TYP_3 = 2
  }

  /// <summary>
  /// The type itself carries a Description, and NotExist = 7 follows TO_DELETE = 6.
  /// </summary>
  [Description("Status organizacji")]
  public enum TenantStatus
  {
    [Description("Oczekuje na akceptację")]
    PENDING_APPROVAL = 0,   //oczekuje na akceptację
    [Description("Odrzucona")]  // odrzucona
    REJECTED = 1,
    [Description("Aktywna")]  //aktywna
    ACTIVE = 2,
    [Description("Nieaktywna")]  //nieaktywna
    DEACTIVATED = 3,
    [Description("Nieaktywny")]  //nieaktywny
    INACTIVE = 4,
    [Description("Usunięty")]  //usunięty
    REMOVED = 5,
    [Description("Do usunięcia")]  // do usunięcia
    TO_DELETE = 6,
    // Members EnumMapperHelper/ModelMapper (Lorvomex.PL.Common.eArchive.DrasaBex) map to, which this enum did not list
    NotExist = 7
  }
}
