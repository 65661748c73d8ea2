/*
 * Wraps a single AppStreamBackupResponse as Result, left null until it is assigned.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class TriggerBackupResponse
    {
        public AppStreamBackupResponse Result { get; set; }
    }
}
