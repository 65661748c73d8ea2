/*
 * A grid item for tree display that adds read-only key, parent and tree-column field names from
 * its UI metadata, each null when there is no metadata. All construction arguments pass unchanged
 * to GridUIItem.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class TreeGridUIItem : GridUIItem
    {
        public string KeyFieldName
        {
            get
            {
                return UIMetadata?.KeyFieldName;
            }
        }

        public string ParentFieldName
        {
            get
            {
                return UIMetadata?.ParentFieldName;
            }
        }

        public string TreeColumnFieldName
        {
            get
            {
                return UIMetadata?.TreeColumnFieldName;
            }
        }

        public TreeGridUIItem(string name, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, string itemName, IMetadataViewModel viewModel, string selectedValue = null) : base(name, metadata, uiMetadata, parent, itemName, viewModel, selectedValue)
        {
        }
    }
}
