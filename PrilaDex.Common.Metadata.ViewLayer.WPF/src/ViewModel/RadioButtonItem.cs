/*
 * Radio button view-model holding a nullable int. It exposes CheckedValue from UIMetadata, which
 * is null without that metadata, and it reports ManagePersistentState as true. Its tooltip shows
 * validation text first and otherwise the Description.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class RadioButtonItem : UIItem<int?>
    {
        public int? CheckedValue => UIMetadata?.CheckedValue;

        public override bool ManagePersistentState { get { return true; } }

        public RadioButtonItem(int? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(value, metadata, uiMetadata, parent)
        { }

        public override string Tooltip
        {
            get
            {
                string validationTooltip = TooltipTextHelper.GetTooltipTextFromValidationResult(this);
                if (validationTooltip != null)
                {
                    return validationTooltip;
                }
                return Description;
            }
        }
    }
}
