using System.IO;

namespace PrilaDex.Common.Business.Interfaces.Tags.Repositories
{
    /// <summary>
    /// The user's own marker images of the classic program.
    /// </summary>
    public interface ICustomMarkersRepository
    {
        Stream GetClassicCustomMarkers();
    }
}
