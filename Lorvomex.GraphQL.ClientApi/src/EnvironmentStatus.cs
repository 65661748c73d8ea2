/*
 * Environment lifecycle states. The using brings in Obsolete, and TO_DELETE is still valid with
 * value 4.
 */
using System;

namespace Lorvomex.GraphQL.ClientApi
{
    public enum EnvironmentStatus
    {
        PENDING_APPROVAL,
        INACTIVE,
        ACTIVE,
        REMOVED,
        [Obsolete("Do usunięcia")]
        TO_DELETE
    }
}
