using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Extensions
{
    public static class UIMetadataNodesExtensions
    {
        /// <summary>
        /// True for the nodes that stand for one command (an operation the user runs), as opposed
        /// to containers and data items.
        /// </summary>
        public static bool IsCommandItem(this UIMetadataNodes node)
        {
            switch (node)
            {
                case UIMetadataNodes.CommandButton:
                case UIMetadataNodes.ContextButtonItem:
                case UIMetadataNodes.DropDownMenuItem:
                case UIMetadataNodes.MenuItem:
                case UIMetadataNodes.UIButton:
                case UIMetadataNodes.UICommand:
                case UIMetadataNodes.UIContextMenuOperation:
                case UIMetadataNodes.UIDataOperation:
                case UIMetadataNodes.UIKeyBinding:
                case UIMetadataNodes.UIMultiButton:
                    return true;
                default:
                    return false;
            }
        }
    }
}
