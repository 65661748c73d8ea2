/*
 * Names the standard create, read, update and delete operations, plus New, as string constants for
 * matching operation names.
 */
namespace PrilaDex.Common.Metadata.API.DTO
{
    public static class CrudOperationName
    {
        public const string New = "New";
        public const string Create = "Create";
        public const string Read = "Read";
        public const string Update = "Update";
        public const string Delete = "Delete";
    }
}
