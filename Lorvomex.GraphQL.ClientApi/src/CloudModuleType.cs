/*
 * Module kinds matching AvailableServiceType by name but without APIKSEF.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum CloudModuleType
    {
        ADMIN,
        KSEF,
        EBIURO,
        WINDYKACJA,
        N2P,
        APPSTREAM,
        EARCHIVE,
        EDK,
        ESRODKI
    }
}
