/*
 * Label view-model holding an untyped object value whose reported type comes from the data
 * metadata.
 */
using System;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;


namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class LabelWithObject : UIItem<object>
    {
        public override Type ValueType => Metadata.Type;
        /// <summary>
        /// False when there is no UI metadata or it leaves the option unset.
        /// </summary>
        public bool ShouldMatchAvailableWidth => UIMetadata?.ShouldMatchAvailableWidth ?? false;


        public LabelWithObject(object value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(value, metadata, uiMetadata, parent)
        {

        }
    }
}
