/*
 * Kinds of platform notification about tenants, companies, users and organizations. NONE is 0 and
 * the unset value, and the rest take 1 to 11 in order.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum PlatformNotificationType
    {
        NONE,
        COMPANY_CREATED_IN_TENANT,
        TENANT_DEACTIVATED,
        TENANT_INFO_EDITED,
        USER_ASSIGNED_TO_COMPANY,
        COMPANY_DELETED,
        COMPANY_INFO_EDITED,
        ORGANIZATION_CREATED,
        TENANT_REJECTED,
        TENANT_ACTIVATED,
        TENANT_DELETED,
        TENANT_RESTORED,
    }
}
