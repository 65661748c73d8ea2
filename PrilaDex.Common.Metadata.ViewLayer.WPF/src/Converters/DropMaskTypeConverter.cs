/*
 * One-way multi-value converter that picks a mask type per item from the item's mask text and the
 * runtime type of its value.
 */
using System;
using System.Windows.Data;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
	// Used for calculating the MaskType per item
	public class DropMaskTypeConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// values[0] supplies the type (null when the value is null) and values[1] the mask
			// text, with null becoming an empty string. At least two values must be bound.
			return MaskHelper.GetDefaultOrSetMaskType(values[1]?.ToString() ?? string.Empty, values[0]?.GetType());
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
