/*
 * Related-document source for Ksef; 0 sends none, 1 related foreign orders, 2 document fields.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsRelatedDocumentsEnum : short
    {
        DontSend = 0,

        SendRelatedForeginOrders,//=1

        SendNumberAndDateFromDocumentFields//=2
    }
}
