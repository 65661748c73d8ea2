/*
 * Publishing modes numbered implicitly 0, 1 and 2, so Automatic is the default value.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum InventoryDocumentPublishMode : short
    {
        Automatic,

        Semiautomatic,

        Manual
    }
}
