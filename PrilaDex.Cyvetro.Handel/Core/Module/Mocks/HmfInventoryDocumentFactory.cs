/*
 * Implements IHmfInventoryDocumentFactory with a class that declares no members of its own.
 */
using PrilaDex.Handel.Interfaces.HmfInterop;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Mocks
{
    public class HmfInventoryDocumentFactory : IHmfInventoryDocumentFactory
    {
    }
}
