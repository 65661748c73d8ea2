using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.Enums
{
    public static class CommonOperations
    {
        /// <summary>
        /// The operations that run the "Validation" operation on their data first; the second is
        /// the insert, before which "OnBeforeInsert" runs.
        /// </summary>
        public static readonly IReadOnlyList<string> RequiredValidationOperations = new[] { "Update", "Create" };
    }

    public static class CRUDOperations
    {
        private static readonly HashSet<string> names = new HashSet<string> { "New", "Create", "Read", "Update", "Delete" };

        /// <summary>
        /// True for the operations that create, read, change or delete a record (and "New", which
        /// makes a record to be created); those may run without data.
        /// </summary>
        public static bool IsCRUD(string operationName)
        {
            return operationName != null && names.Contains(operationName);
        }
    }
}
