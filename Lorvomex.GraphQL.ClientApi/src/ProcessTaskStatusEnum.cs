/*
 * Task progress states; UNDEFINED is 0, then NOT_STARTED to ERROR take 1 to 4.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum ProcessTaskStatusEnum
    {
        UNDEFINED,
        NOT_STARTED,
        PENDING,
        COMPLETED,
        ERROR,
    }
}
