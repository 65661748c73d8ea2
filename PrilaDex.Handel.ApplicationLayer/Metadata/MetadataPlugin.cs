/*
 * The class implements the metadata plugin interface with an empty body and no state.
 */
using PrilaDex.Handel.ApplicationLayer.Metadata.Interfaces;

namespace PrilaDex.Handel.ApplicationLayer.Metadata
{
    public class MetadataPlugin : IMetadataPlugin
    {
    }
}
