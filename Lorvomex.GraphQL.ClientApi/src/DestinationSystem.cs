/*
 * Target systems for a banner. PORTAL takes the 0 slot that ADMIN holds in CloudModuleType.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("System docelowy dla baneru")]
    public enum DestinationSystem
    {
        PORTAL,
        KSEF,
        N2P,
        EBIURO,
        WINDYKACJA,
        APPSTREAM,
        EDK,
        ESRODKI
    }
}
