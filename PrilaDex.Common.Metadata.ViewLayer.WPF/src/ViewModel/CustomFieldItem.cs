/*
 * View-model for a custom field that adds nothing to UIItem and only passes its metadata, UI
 * metadata and parent to the base constructor.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class CustomFieldItem : UIItem
    {
        public CustomFieldItem(DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(metadata, uiMetadata, parent)
        {
        }

    }

}
