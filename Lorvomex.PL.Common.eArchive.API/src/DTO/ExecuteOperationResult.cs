/*
 * Pairs the arguments an operation ran with and its result as an untyped object, both set by the
 * constructor and writable later.
 */
namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class ExecuteOperationResult
    {

        public ExecuteOperationResult(ExecuteEArchiveOperationArgs operationArgs, object resultData)
        {
            OperationArgs = operationArgs;
            ResultData = resultData;
        }

        public ExecuteEArchiveOperationArgs OperationArgs { get; set; }

        public object ResultData { get; set; }
    }
}
