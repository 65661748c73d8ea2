/*
 * Maps a DateEditStyleSettings enum value to a new DevExpress style-settings object of the
 * matching class, for one-way bindings. Each call creates a fresh instance. Anything that is not a
 * DateEditStyleSettings value, including null, yields navigator style settings, and converting
 * back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class DateTimeStyleSettingsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var option = value as DateEditStyleSettings?;

            if (option != null)
            {
                switch (option.Value)
                {
                    case DateEditStyleSettings.DateEditPickerStyleSettings:
                        return new DateEditPickerStyleSettings();

                    case DateEditStyleSettings.DateEditCalendarStyleSettings:
                        return new DateEditCalendarStyleSettings();

                    case DateEditStyleSettings.DateEditTimePickerStyleSettings:
                        return new DateEditTimePickerStyleSettings();

                    case DateEditStyleSettings.DateEditNavigatorWithTimePickerStyleSettings:
                        return new DateEditNavigatorWithTimePickerStyleSettings();                    

                    // Any other enum value, such as an undefined integer cast to the enum, falls
                    // back to the navigator style, the same as the non-enum path below, so the
                    // result is never null.
                    default:
                        return new DateEditNavigatorStyleSettings();
                }    
            }

            return new DateEditNavigatorStyleSettings();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
