/*
 * Holds one nullable Result flag, left null until a value is assigned.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class CancelBackupResponse
    {
        public bool? Result { get; set; }
    }
}
