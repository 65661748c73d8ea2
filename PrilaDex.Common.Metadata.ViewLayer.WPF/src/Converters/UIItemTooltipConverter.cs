/*
 * Chooses a UIItem's tooltip. A validation message from TooltipTextHelper wins when there is one;
 * otherwise values[1], as text, is passed with the item to TooltipTextHelper.PrepareTooltipText.
 * Anything but a UIItem in values[0] yields an empty string.
 */
using System;
using System.Text;
using System.Windows.Data;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class UIItemTooltipConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] is UIItem uiItem)
            {
                var validationMessageIfAny = TooltipTextHelper.GetTooltipTextFromValidationResult(uiItem);

                // A non-null validation result is returned as is, even when empty, so the bound
                // tooltip text is then not used.
                if (validationMessageIfAny != null)
                {
                    return validationMessageIfAny;
                }

                // A null values[1] yields an empty tooltip text.
                var tooltipText = new StringBuilder(values[1]?.ToString());
                return TooltipTextHelper.PrepareTooltipText(uiItem, tooltipText, false);
            }

            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
