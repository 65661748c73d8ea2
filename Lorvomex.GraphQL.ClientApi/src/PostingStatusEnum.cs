/*
 * Posting states from POSTED through NO_ACTION, with UNDEFINED at 0 for the unset state.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum PostingStatusEnum
    {
        UNDEFINED,
        POSTED,
        DECREE_SENT,
        DECREE_DOWNLOADED,
        INCOMPLETE,
        FAILED,
        NO_ACTION,
    }
}
