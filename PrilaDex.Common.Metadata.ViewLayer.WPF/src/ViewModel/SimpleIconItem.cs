/*
 * Icon view-model whose image is an application resource looked up by the key in
 * UIMetadata.ImageSource. The constructor rejects a null or empty key, the tooltip is the
 * Description, and the stretch mode defaults to "Uniform".
 */
using System;
using System.Windows;
using System.Windows.Media;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class SimpleIconItem : UIItem
    {
        /// <summary>
        /// The lookup runs on every get, and WPF's FindResource throws when no resource has this
        /// key.
        /// </summary>
        public object ImageSource { get => System.Windows.Application.Current.FindResource(UIMetadata.ImageSource); }
        public SimpleIconItem(DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(uiMetadata.VisibleName, metadata, uiMetadata, parent)
        {
            // The base constructor has already run when this check throws an ArgumentException
            // naming the SimpleIcon node.
            if (string.IsNullOrEmpty(uiMetadata.ImageSource)) throw new ArgumentException("Dla elementu "+nameof(API.Enums.UIMetadataNodes.SimpleIcon)+"należy ustawić atrybut ImageSource");
        }

        public override string Tooltip => Description;

        /// <summary>
        /// Used when there is no UIMetadata or no Stretch value.
        /// </summary>
        public string Stretch => UIMetadata?.Stretch ?? "Uniform";
    }
}
