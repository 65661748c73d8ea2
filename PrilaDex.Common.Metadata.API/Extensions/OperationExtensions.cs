using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;

namespace PrilaDex.Common.Metadata.API.Extensions
{
    public static class OperationExtensions
    {
        /// <summary>
        /// True for the operations that save the data ("Update", "Create": those that validate it first), for
        /// which the view works out the changed values and takes the saved data back.
        /// </summary>
        public static bool IsUpdateOperation(this string operationName)
        {
            return operationName != null && CommonOperations.RequiredValidationOperations.Contains(operationName);
        }

        public static bool IsUpdateOperation(this DataOperation operation)
        {
            return operation != null && operation.OperationName.IsUpdateOperation();
        }

        /// <summary>
        /// True for the operations that read the record from the database (Read, Edit, Undo).
        /// </summary>
        public static bool IsOperationWithRead(this string operationName)
        {
            return operationName.NameEquals(OperationName.Read) || operationName.NameEquals(OperationName.Edit)
                || operationName.NameEquals(OperationName.Undo);
        }

        /// <summary>
        /// Whether two operation names are the same name (letter case aside).
        /// </summary>
        public static bool NameEquals(this string operationName, string other)
        {
            return string.Equals(operationName, other, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
