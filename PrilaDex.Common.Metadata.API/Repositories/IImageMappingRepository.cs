namespace PrilaDex.Common.Metadata.API.Repositories
{
    public interface IImageMappingRepository
    {
        /// <summary>
        /// The XML mapping of an image set (names to images).
        /// </summary>
        string GetImageMapping(string imageSetName);
    }
}
