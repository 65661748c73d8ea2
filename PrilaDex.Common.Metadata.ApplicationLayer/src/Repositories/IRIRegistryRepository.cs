/*
 * Lists RIRegistry entries, with activeOnly false when callers omit it.
 */
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories
{
    public interface IRIRegistryRepository
    {
        IList<RIRegistry> ReadRIRegistry(bool activeOnly = false);
    }
}
