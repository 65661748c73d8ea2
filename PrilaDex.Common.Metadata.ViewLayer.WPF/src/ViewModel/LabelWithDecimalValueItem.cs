/*
 * Label view-model for a nullable decimal value; all of its behaviour comes from
 * LabelWithNumberValueItem, which receives the arguments unchanged.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class LabelWithDecimalValueItem : LabelWithNumberValueItem<decimal?>
    {
        public LabelWithDecimalValueItem(decimal? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(value, metadata, uiMetadata, parent)
        {          
        }        
    }
}
