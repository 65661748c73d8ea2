/*
 * Converts between an enum property and a bool so that several bool controls can each stand for
 * one enum member. The ConverterParameter names that member. Convert reports whether the bound
 * value equals it, and ConvertBack returns the member when the control becomes true.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PrilaDex.Handel.KSeFSettings.Converters
{
    public class EnumToBoolConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var parameterString = parameter as string;
            // For a value of Red with the parameter "Red", Parse gives Red and the result is true.
            // A parameter that names no member makes Enum.Parse throw.
            if (parameterString == null || !Enum.IsDefined(value.GetType(), value))
            {
                return DependencyProperty.UnsetValue;
            }

            return Enum.Parse(value.GetType(), parameterString).Equals(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var parameterString = parameter as string;
            var newValue = value is bool && (bool)value;

            // Returning UnsetValue for false leaves the source unchanged, so clearing one control
            // does not overwrite the member that another control set.
            if (parameterString == null || !newValue)
            {
                return DependencyProperty.UnsetValue;
            }

            return Enum.Parse(targetType, parameterString);
        }

        #endregion
    }
}
