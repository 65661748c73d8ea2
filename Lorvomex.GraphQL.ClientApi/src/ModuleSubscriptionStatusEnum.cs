/*
 * Tells whether a module is subscribed, with UNDEFINED at 0 as the unset state.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum ModuleSubscriptionStatusEnum
    {
        UNDEFINED,
        NOT_SUBSCRIBED,
        SUBSCRIBED,
    }
}
