/*
 * Icon view-model whose string value picks an image. The image set and the field name both come
 * from the IconOptions in UIMetadata, and both are null when that metadata is missing.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class IconItem : UIItem<string>
    {
        public override string Value
        {
            get => base.Value;
            set
            {
                base.Value = value;

                //re-fire
                FirePropertyChanged(nameof(ImageFieldName));
                FirePropertyChanged(nameof(Tooltip));
            }
        }

        public string ImageSetName => UIMetadata?.IconOptions?.ImageSetName;
        public string ImageFieldName => UIMetadata?.IconOptions?.ImageFieldName;
        /// <summary>
        /// With Description "Status" and Value "Ok" the tooltip is "Status: Ok"; a null value gives
        /// "Status: ".
        /// </summary>
        public override string Tooltip => Description + ": " + Value;

        public IconItem(string value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(value, metadata, uiMetadata, parent)
        { }
    }        
}
