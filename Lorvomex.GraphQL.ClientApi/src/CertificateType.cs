/*
 * Two certificate kinds: AUTHENTICATION (0) and OFFLINE (1).
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum CertificateType
    {
        AUTHENTICATION,
        OFFLINE
    }
}
