using PrilaDex.App.Interfaces.BasUpdate;

namespace PrilaDex.Common.Metadata.API.Tools
{
    public static class BasUpdateConverter
    {
        /// <summary>
        /// The database change notification type of a data operation: "Create" is an insert,
        /// "Delete" a delete, anything else an update.
        /// </summary>
        public static OperationType Convert(string operationName)
        {
            switch (operationName)
            {
                case "Create":
                    return OperationType.Insert;
                case "Delete":
                    return OperationType.Delete;
                default:
                    return OperationType.Update;
            }
        }
    }
}
