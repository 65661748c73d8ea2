/*
 * Implements IPositionDetailsViewerService with a class body that declares no members.
 */
using PrilaDex.Handel.Interfaces.Metadata.Services;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class PositionDetailsViewerService : IPositionDetailsViewerService
    {
    }
}
