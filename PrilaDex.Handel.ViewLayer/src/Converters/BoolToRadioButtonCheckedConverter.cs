/*
 * Binds a pair of radio buttons to one bool: each button passes "True" or "False" as its parameter
 * and is checked when the value equals it.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PrilaDex.Handel.ViewLayer.Converters
{
    public class BoolToRadioButtonCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A missing parameter counts as false. Text that is not a bool makes bool.Parse throw.
            var checkParam = parameter != null ? bool.Parse(parameter.ToString()) : false;
            return value.Equals(checkParam);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var checkParam = parameter != null ? bool.Parse(parameter.ToString()) : false;
            // Unchecking returns Binding.DoNothing, so only the button being checked writes back.
            // For example, checking the button with parameter "False" stores false.
            return value.Equals(true) ? checkParam : Binding.DoNothing;
        }
    }
}
