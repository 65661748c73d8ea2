/*
 * Same bit layout as the own-invoicing footer: byte flags 1, 2, 4 and 8, with Empty at 0.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsSaleDocumentFooterEnum : byte
    {
        Empty = 0,

        DocumentNote = 1,//=1

        DocumentDescription = 2,//=2

        SelectedDocumentField = 4,//=4

        UserText = 8//=8
    }
}
