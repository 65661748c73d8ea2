/*
 * Lists services. Unlike CloudModuleType it includes APIKSEF at 7, which moves EDK to 8.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum AvailableServiceType
    {
        ADMIN,
        KSEF,
        EBIURO,
        WINDYKACJA,
        N2P,
        APPSTREAM,
        EARCHIVE,
        APIKSEF,
        EDK,
        ESRODKI
    }
}
