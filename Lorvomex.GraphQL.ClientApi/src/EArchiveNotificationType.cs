/*
 * Selects which e-mail notification applies. NONE (0) means notifications are off, and each of the
 * other eight members names one KSeF event: authorization success or failure, UPO or invoice
 * download, permission edits, sending invoices, a failed automatic fetch, and automatic
 * disconnection of the user.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Typ notyfikacji e-mail")]
    public enum EArchiveNotificationType
    {

		        [Description("Wyłączone")]
        NONE,

        [Description("Autoryzacja użytkownika w KSeF zakończone sukcesem")]
        AUTHORIZATION_OF_COMPANY_SUCCEEDED,

        [Description("Autoryzacja użytkownika w KSeF zakończone błędem")]
        AUTHORIZATION_OF_COMPANY_FAILED,

        [Description("Pomyślne pobranie UPO")]
        DOWNLOAD_UPO_SUCCEEDED,

        [Description("Pomyślne pobranie faktury z KSeF")]
        DOWNLOAD_INVOICES_FROM_K_SE_F,

        [Description("Edytowano uprawnienia w KSeF")]
        PERMISSIONS_EDITED,

        [Description("Wysłano faktury do KSeF")]
        SEND_INVOICES_TO_K_SE_F,

        [Description("Nieudane automatyczne pobranie faktur z KSeF")]
        INVOICES_NOT_FETCHED,

        [Description("Automatyczne rozłączenie Użytkownika z KSeF")]
        AUTO_UNAUTHORIZATION_USER_IN_K_SE_F
    }
}
