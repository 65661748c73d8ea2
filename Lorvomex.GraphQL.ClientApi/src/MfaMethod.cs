/*
 * Names the two MFA methods a user can choose; EMAIL is first, so it is 0 and the default.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Wybór metody MFA")]

    public enum MfaMethod
    {
        EMAIL,
        SMS,
    }
}
