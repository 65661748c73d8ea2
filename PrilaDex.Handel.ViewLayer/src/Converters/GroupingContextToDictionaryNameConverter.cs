/*
 * Turns a grid group value, a dictionary element id held as text, into that element's name. It
 * queries the server-mode data source passed as the second binding value. Null is returned when
 * there are not exactly two values, the id is not an integer, the source has another type, its
 * queryable is not of CmnDictionaryElement, or no element matches.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using PrilaDex.Cyvetro.Dictionaries.Interfaces.Dto;

namespace PrilaDex.Handel.ViewLayer.Converters
{
    public class GroupingContextToDictionaryNameConverter: IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Count() != 2)
            {
                return null;
            }

            // For example "15" gives 15, while null or "abc" makes TryParse fail and the converter
            // return null.
            if (!int.TryParse((string)values[0], out int valueId))
            {
                return null;
            }

            var dataSource = values[1] as DevExpress.Xpf.Core.ServerMode.EntityServerModeDataSource;

            if (dataSource == null)
            {
                return null;
            }

            // Each call runs a query against the source's queryable for the first element with
            // that id.
            return (dataSource.QueryableSource as IQueryable<CmnDictionaryElement>)?.FirstOrDefault(x => x.Id == valueId)
                ?.Name;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only: converting back throws.
            throw new NotImplementedException();
        }
    }
}
