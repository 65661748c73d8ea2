/*
 * Checkbox view-model holding a nullable bool. It counts as enabled when there is no UIMetadata,
 * and its tooltip shows validation text first when there is any.
 */
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class CheckBoxItem : UIItem<bool?>
    {
        public CheckBoxItem(bool? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(value, metadata, uiMetadata, parent)
        { }

        public bool IsEnabled => UIMetadata?.IsEnabled ?? true;

        public override string Tooltip
        {
            get
            {
                string validationTooltip = TooltipTextHelper.GetTooltipTextFromValidationResult(this);
                if (validationTooltip != null)
                {
                    return validationTooltip;
                }
                // A null value is described as false in the tooltip.
                return TooltipTextHelper.PrepareBooleanItemTooltipText(this, Value.GetValueOrDefault());
            }
        }
    }
}
