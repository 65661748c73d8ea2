using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;

namespace PrilaDex.Common.Metadata.Infrastructure.Repositories
{
    /// <summary>
    /// The UI metadata (the form layout) of a data, read from its file in the resources directory (see MetadataFilesReader).
    /// </summary>
    public class UIMetadataRepository : IUIMetadataRepository
    {
        public string GetUIMetadata(string dataName)
        {
            return MetadataFilesReader.Read(nameof(DataMetadataDefinitionRep.UIMetadata), dataName);
        }
    }
}
