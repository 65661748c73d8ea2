using System.Xml.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Metadata;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Lays a form's UI metadata over the data metadata it shows: the metadata of the form's
    /// items as the renderer builds them.
    /// </summary>
    public interface IMergeMetadataService
    {
        DataMetadataExt UpdateDataByUIMetadata(XDocument uiMetadata, DataMetadata dataMetadata);
    }
}
