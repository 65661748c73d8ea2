/*
 * Footer sources as distinct bits in a byte, so DocumentNote|UserText gives 9; Empty is 0.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsDocumentOwnInvoicingFooterEnum : byte
    {
        Empty = 0,

        DocumentNote = 1,//=1

        DocumentDescription = 2,//=2

        SelectedDocumentField = 4,//=4

        UserText = 8//=8
    }
}
