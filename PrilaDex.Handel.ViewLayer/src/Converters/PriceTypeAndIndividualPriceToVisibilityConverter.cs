/*
 * Decides whether a price element is shown from two bound values: an individual-price flag and a
 * SellingPriceType.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using PrilaDex.Handel.BusinessLayer.Entities.Pricing;
using PrilaDex.HandelBusinessLayer.Entities.Prices;

namespace PrilaDex.Handel.ViewLayer.Converters
{
    public class PriceTypeAndIndividualPriceToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A first value that is not a bool, including null, counts as false.
            var isIndividualPrice = values[0] is bool param ? param : false;
            var priceType = values[1] as SellingPriceType;

            // Without a price type the element is always hidden.
            if (priceType == null)
            {
                return Visibility.Collapsed;
            }

            var result = Visibility.Collapsed;

            // Symbol "5" is shown only when the individual-price flag is true, and symbol "0" is
            // always hidden. Any other symbol is shown exactly when the type is active. For
            // example, symbol "3" with IsActive false gives Collapsed.
            switch (priceType.Symbol)
            {
                case "5":
                    result = isIndividualPrice ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case "0":
                    result = Visibility.Collapsed;
                    break;
                default:
                    result = priceType.IsActive ? Visibility.Visible : Visibility.Collapsed;
                    break;
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only: converting back throws.
            throw new NotImplementedException();
        }
    }
}
