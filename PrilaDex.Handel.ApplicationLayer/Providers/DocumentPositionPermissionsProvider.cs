/*
 * The class implements the position permissions interface with no members of its own.
 */
using PrilaDex.Handel.Interfaces.Providers;

namespace PrilaDex.Handel.ApplicationLayer.Providers
{
    public class DocumentPositionPermissionsProvider : IDocumentPositionPermissionsProvider
    {
    }
}
