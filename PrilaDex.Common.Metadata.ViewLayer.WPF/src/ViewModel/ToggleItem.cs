/*
 * Two-state toggle view-model holding a non-nullable bool. Its on and off captions are copied from
 * UI metadata when it is built, and its tooltip shows validation text first and otherwise the
 * boolean tooltip text.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class ToggleItem : UIItem<bool>
    {
        public override string Tooltip
        {
            get
            {
                string validationTooltip = TooltipTextHelper.GetTooltipTextFromValidationResult(this);
                if (validationTooltip != null)
                {
                    return validationTooltip;
                }
                return TooltipTextHelper.PrepareBooleanItemTooltipText(this, Value);
            }
        }

        public string OffLabel { get; set; }
        public string OnLabel{ get; set; }

        public ToggleItem(bool value, DataMetadataExt metadata, UIMetadata uIMetadata, UIItem parent)
            : base(value, metadata, uIMetadata, parent)
        {
            // uIMetadata must not be null; the captions are copied once, and after that only these
            // setters change them.
            this.OffLabel = uIMetadata.OffLabel;
            this.OnLabel = uIMetadata.OnLabel;
        }
    }
}
