/*
 * Label view-model for a nullable DateTime that copies its date display settings from UIMetadata
 * once, when it is created.
 */
using System;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class LabelWithDateTimeValueItem : UIItem<DateTime?>
    {
        public DateEditStyleSettings DateEditStyleSettings { get; set; }

        public LabelWithDateTimeValueItem(DateTime? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(value, metadata, uiMetadata, parent)
        {
            // uiMetadata must not be null here; a later replacement of
            // uiMetadata.DateEditStyleSettings is not picked up.
            DateEditStyleSettings = uiMetadata.DateEditStyleSettings;
        }
    }
}
