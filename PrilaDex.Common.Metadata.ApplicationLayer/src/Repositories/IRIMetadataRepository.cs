/*
 * Create, read, update and delete contract for RIMetadata: reads look up by kind and name,
 * returning either a list or one full record, and deletion goes by numeric id.
 */
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories
{
    public interface IRIMetadataRepository
    {
        IList<RIMetadata> ReadRIMetadata(string kind, string name);

        RIMetadata ReadFullRIMetadata(string kind, string name);

        void CreateRIMetadata(RIMetadata riMetadata);

        void UpdateRIMetadata(RIMetadata riMetadata);

        void DeleteRIMetadata(int metadataId);
    }
}
