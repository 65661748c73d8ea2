using PrilaDex.Common.Metadata.API.Repositories;

namespace PrilaDex.Common.Metadata.Infrastructure.Repositories
{
    /// <summary>
    /// The image mappings (names to images) of an image set, read from its file in the resources
    /// directory (see MetadataFilesReader).
    /// </summary>
    public class ImageMappingRepository : IImageMappingRepository
    {
        public const string Kind = "ImageMappings";

        public string GetImageMapping(string imageSetName)
        {
            return MetadataFilesReader.Read(Kind, imageSetName);
        }
    }
}
