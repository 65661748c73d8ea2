namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A UI operation built in code by a service (as opposed to one read from metadata).
    /// </summary>
    public class UIDataOperationExt : UIDataOperation
    {
        public UIDataOperationExt()
        {
        }

        public UIDataOperationExt(string dataXPath, string operationName, string displayName, string iconName,
            string operationPath = null, string[] tags = null)
            : base(dataXPath, operationName, tags)
        {
            DisplayName = displayName;
            IconName = iconName;
            OperationPath = operationPath;
        }
    }
}
