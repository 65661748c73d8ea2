/*
 * Declares IHmfInventoryDocumentFactory as an interface with no members.
 */
namespace PrilaDex.Handel.Interfaces.HmfInterop
{
    public interface IHmfInventoryDocumentFactory
    {
    }
}
