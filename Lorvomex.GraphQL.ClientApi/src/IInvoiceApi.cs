/*
 * Declares the invoice-side enums: issuing mode, reasons a deletion is refused, KSeF authorization
 * state and method, automatic sending schedule, KSeF and posting statuses, linked-invoice kind,
 * shared document type and UPO file format. System.ComponentModel supplies the Description
 * attribute that labels every type and most members; it is metadata read through reflection and
 * leaves each member's integer value, its position counted from 0, unchanged.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Tryb wystawienia faktury.")]
    public enum InvoiceMode
    {
        /// <summary>
        /// NONE is value 0, the default of an unset InvoiceMode field.
        /// </summary>
        NONE,
        ONLINE,
        OFFLINE,
    }

    [Description("Powód, dla którego faktura nie może zostać usunięta.")]
    public enum InvoiceNonRemovableReason
    {
        [Description("Wartość domyślna.")]
        NONE,
        [Description("Dokument nie jest dodany przez aktualnego użytkownika.")]
        NOT_OWNER,
        [Description("Dokument nie jest plikiem typu: OCR.")]
        WRONG_TYPE,
        [Description("Dokument posiada status w KSeF wykluczający usunięcie.")]
        WRONG_STATUS,
        [Description("Dokument został przesłany do systemów zewnętrznych.")]
        ALREADY_EXPORTED,
        [Description("Błąd podczas usuwania dokumentu.")]
        SERVER_ERROR,
        [Description("Dokument o podanym GUID nie został odnaleziony.")]
        NOT_FOUND,
    }

    [Description("Status autoryzacji użytkownika w KSeF")]
    public enum KSeFAuthResult
    {
        /// <summary>
        /// Being value 0, NOT_AUTHORIZED is what an unset KSeFAuthResult holds.
        /// </summary>
        [Description("Brak autoryzacji")]
        NOT_AUTHORIZED,
        [Description("Użytkownik zautoryzowany (Szafir)")]
        AUTHORIZED,
        [Description("Użytkownik zautoryzowany zewnętrznym tokenem")]
        AUTHORIZED_WITH_EXTERNAL_TOKEN,
        [Description("Rozpoczęty proces autoryzacji")]
        IN_PROGRESS,
        [Description("Użytkownik zautoryzowany certyfikatem")]
        AUTHORIZED_WITH_CERTIFICATE
    }

    [Description("Typ automatycznego wysyłania faktur")]
    public enum KSeFAutomaticOperationType
    {
        [Description("Określona godzina")]
        TIME,
        [Description("Interwał czasowy")]
        INTERVAL,
        [Description("Interwał tygodniowy")]
        WEEKLY_INTERVAL,
        [Description("Interwał miesięczny")]
        MONTHLY_INTERVAL,
    }

    /// <summary>
    /// Numbering differs from KSeFAuthResult: CERTIFICATE is 2 here while
    /// AUTHORIZED_WITH_CERTIFICATE is 4 there, and 2 there is AUTHORIZED_WITH_EXTERNAL_TOKEN, so
    /// converting between the two needs a name-based mapping rather than an integer cast.
    /// </summary>
    [Description("Sposób autoryzacji w KSeF MF")]
    public enum KSeFSignedType
    {
        [Description("Autoryzacja podpisem")]
        SESSION_SIGNED,
        [Description("Autoryzacja tokenem")]
        EXTERNAL_TOKEN,
        [Description("Certyfikat")]
        CERTIFICATE,
    }

    [Description("Status faktur w KSeF")]
    public enum KSeFStatus
    {
        [Description("Nie wysłana")]
        NOT_SENT,
        [Description("W trakcie wysyłki")]
        SENDING,
        [Description("Przetwarzana")]
        PENDING,
        [Description("Zaakceptowana")]
        APPROVED,
        [Description("Odrzucona")]
        REJECTED,
        [Description("Błąd")]
        ERROR,
        [Description("Faktura OCR, nie podlega wysyłce do KSeF")]
        OCR,
        [Description("Przerwane sprawdzanie statusu faktur (brak autoryzacji)")]
        INTERRUPTED_PENDING,
        [Description("Przerwane wysyłanie faktur (brak autoryzacji)")]
        INTERRUPTED_SENDING,
        // Members EnumMapperHelper/ModelMapper (Lorvomex.PL.Common.eArchive.DrasaBex) map, which the schema does not list
        BUSINESS_ERROR,
        /// <summary>
        /// Values continue from INTERRUPTED_SENDING at 8: BUSINESS_ERROR is 9 and TIMEOUT 10, up to
        /// COMMUNICATION_ERROR at 13; these members carry no Description, and IN_PROGRESS (11) is a
        /// separate value from PENDING (2).
        /// </summary>
        TIMEOUT,
        IN_PROGRESS,
        RETRIEVING,
        COMMUNICATION_ERROR
    }

    [Description("Status zadekretowania faktury")]
    public enum InvoicePostingStatus
    {
        [Description("Wartość techniczna, nieprzeznaczona do użytku")]
        UNDEFINED,
        [Description("Do dekretacji")]
        READY_FOR_POSTING,
        [Description("W trakcie")]
        POSTING,
        [Description("Zadekretowano")]
        POSTED,
        [Description("Wysyłanie do FK")]
        DECREE_SENT,
        [Description("Pobrano do FK")]
        DECREE_DOWNLOADED,
        [Description("Częściowa dekretacja")]
        POSTING_INCOMPLETE,
        [Description("Do ponownej dekretacji")]
        POSTING_FAILED,
        [Description("Brak")]
        NOT_ALLOWED,
        // Members EnumMapperHelper/ModelMapper (Lorvomex.PL.Common.eArchive.DrasaBex) map, which the schema does not list
        UNPOSTED,
        /// <summary>
        /// UNPOSTED is 9, after NOT_ALLOWED at 8, so these members add values 9 to 12 without
        /// renumbering the earlier ones; members appended here likewise leave existing integer
        /// values unchanged.
        /// </summary>
        NONE_IN_ENVIROMENT,
        EDITABLE,
        CHANGED_IN_SYSTEM
    }

    [Description("Rodzaj faktury powiązanej")]
    public enum InvoiceBound
    {
        [Description("Faktura sprzedażowa")]
        INTERNAL,
        [Description("Faktura zakupowa")]
        EXTERNAL,
        [Description("Faktura podmiotu trzeciego")]
        THIRD_SUBJECT,
    }

    [Description("Typ dokumentu faktury w udostępnieniu")]
    public enum InvoiceDocumentType
    {
        /// <summary>
        /// NONE is 0, the default for an unset field; none of these members carries a Description.
        /// </summary>
        NONE,
        PDF,
        XML,
        OFFLINE,
        SKETCH,
        CERTIFICATE,
        TRANSACTION_CONFIRMATION
    }

    [Description("Format pliku UPO")]
    public enum InvoiceFileType
    {
        [Description("format PDF")]
        PDF,
        [Description("format XML")]
        XML,
        /// <summary>
        /// Not a flags enum: PDF is 0 and XML is 1, so PDF | XML yields 1, which is XML, and the
        /// combined choice has to be given as PDFXML (2).
        /// </summary>
        [Description("format PDF i XML")]
        PDFXML
    }
}
