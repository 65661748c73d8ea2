/*
 * Checks a radio button when the bound enum equals the member named in its string parameter.
 * Checking the button writes that member back to the source.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace PrilaDex.Handel.ViewLayer.Converters
{
    public class EnumToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            #region Enum -> Bool

            var enumValue = parameter as string;

            //Accept only defined values no converting
            if (enumValue == null || !Enum.IsDefined(value.GetType(), value))
                return DependencyProperty.UnsetValue;

            // Enum.Parse throws if the parameter names no member of the value's enum.
            object valueToBool = Enum.Parse(value.GetType(), enumValue);

            return valueToBool.Equals(value);

            #endregion Enum -> Bool
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string parameterString = parameter as string;
            // Only a checked button (true) converts back. Unchecking produces no value, so the
            // source keeps the member set by the other button.
            if (parameterString == null || !(value is bool isChecked && isChecked))
                return DependencyProperty.UnsetValue;

            // targetType is the source property's type, so the parameter is parsed as that enum.
            return Enum.Parse(targetType, parameterString);
        }


    }
}
