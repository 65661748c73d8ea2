/*
 * Declares the KSeF-side enums for identifier kinds, the stages and error outcomes of a
 * credentials request, the request kind, the result of a credentials change, token permissions and
 * service availability. Each member's integer value is its position from 0 and the Description
 * attribute only adds labels, so reordering members changes their numbers while renaming them
 * changes any name-based serialization.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Typ identyfikatora podmiotu w KSeF Ministerstwa Finansów")]
    public enum KSeFIdentifierType
    {
        [Description("Identyfikator instytucjonalny NIP (onip)")]
        INSTITUTIONAL_NIP,

        [Description("Identyfikator indywidualny NIP (nip)")]
        INDIVIDUAL_NIP,

        [Description("Identyfikator indywidualny PESEL (pesel)")]
        PESEL,

        [Description("Odcisk palca certyfikatu (fingerprint)")]
        CERTIFICATE_FINGERPRINT,

        [Description("Identyfikator instytucjonalny wewnętrzny (int)")]
        SYSTEM,

        [Description("Token autoryzacyjny")]
        AUTHORIZATION_TOKEN,
    }

    [Description("Etapy procesu przetwarzania poświadczeń")]
    public enum KSeFRequestForCredentialsProcessingStatus
    {
        /// <summary>
        /// ACCEPTED is 0, so an unset status reads as accepted rather than as an error; the failure
        /// outcomes start at FAILED (2).
        /// </summary>
        [Description("Operacja przyjęta do realizacji")]
        ACCEPTED,

        [Description("Operacja zakończona sukcesem")]
        FINISHED,

        [Description("Operacja zakończona niepowodzeniem")]
        FAILED,

        [Description("Podane identyfikatory są niezgodne lub pozostają w niewłaściwej relacji")]
        INVALID_IDENTIFIERS,

        [Description("Użyte poświadczenia nie mają uprawnień do wykonania tej operacji")]
        INSUFFICIENT_PERMISSIONS,

        [Description("Kontekst identyfikatora nie odpowiada wymaganej roli lub uprawnieniom")]
        INVALID_CONTEXT_ROLE,

        [Description("Operacja niedozwolona dla wskazanych powiązań identyfikatorów")]
        OPERATION_NOT_ALLOWED_FOR_IDENTIFIERS,

        [Description("Operacja niedozwolona dla wskazanego identyfikatora lub jego typu")]
        OPERATION_NOT_ALLOWED_FOR_IDENTIFIER_TYPE,

        [Description("Nieznany błąd")]
        UNKNOWN_ERROR,
    }

    [Description("Typ żądania dotyczącego uprawnień")]
    public enum KSeFRequestForCredentialType
    {
        [Description("Wartość serwisowa")]
        UNDEFINED,

        [Description("Odwołanie uprawnienia")]
        REVOKE,

        [Description("Nadanie uprawnienia")]
        GRANT,
    }

    [Description("Wynik operacji modyfikacji uprawnień")]
    public enum KSeFRequestForCredentialResultType
    {
        /// <summary>
        /// Shares integers with KSeFRequestForCredentialType for REVOKE (1) and GRANT (2), while 0
        /// is NONE here and UNDEFINED there; EDIT (3) has no counterpart in the request type.
        /// </summary>
        [Description("Nie wykonano żadnej operacji")]
        NONE,

        [Description("Odebranie uprawnień")]
        REVOKE,

        [Description("Nadanir uprawnień")]
        GRANT,

        [Description("Edycja uprawnień")]
        EDIT
    }

    [Description("Uprawnienia KSeF")]
    public enum KSeFTokenCredential
    {
        [Description("Odczyt faktur")]
        INVOICE_READ,

        [Description("Zapis/wysyłanie faktur")]
        INVOICE_WRITE,

        /// <summary>
        /// Carries no Description, unlike its neighbours; its value is 2, which places
        /// CREDENTIALS_READ at 3.
        /// </summary>
        PAYMENT_CONFIRMATION_WRITE,
        
        [Description("Odczyt uprawnień")]
        CREDENTIALS_READ,

        [Description("Nadawanie uprawnień")]
        CREDENTIALS_MANAGE,
    }

    public enum KSeFOperatingStatus
    {
        /// <summary>
        /// DOWN is 0, so an unset KSeFOperatingStatus reads as unavailable; the type itself has no
        /// Description attribute.
        /// </summary>
        [Description("KSeF niedostępny")]
        DOWN,

        [Description("Zbyt wiele czasu upłynęło od ostatniej odpowiedzi z KSeF")]
        UNKNOWN,

        [Description("KSeF dostępny")]
        OPERATIONAL,
    }
}
