using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace PrilaDex.Common.SQL.DAL.DynamicDataAccess
{
    /// <summary>
    /// <see cref="IValueConverter"/> Implementation.
    /// Optional converter inside binding for <see cref="IQueryable"/> <see cref="Binding"/> properties (adding ToList call to convention).
    /// </summary>
    public class QueryableToListConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns <see langword="null" />, the 
        /// valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // DoNothing leaves the target's current value in place instead of clearing it.
            if (value == null)
                return Binding.DoNothing;

            // Single() throws if the value implements IQueryable<T> for zero or for more than one
            // T, so the value must expose exactly one element type.
            var queryableType = value.GetType().GetInterfaces().Where(interface_ => interface_.IsGenericType).Where(interface_ => interface_.GetGenericTypeDefinition() == typeof (IQueryable<>)).Single();
            var itemType = queryableType.GetGenericArguments().Single();

            // ToList runs the query at binding time, so the database is hit on each conversion and
            // the UI gets a materialized list. The lookup by name assumes Enumerable has just one
            // ToList overload.
            return typeof (Enumerable).GetMethod("ToList").MakeGenericMethod(queryableType.GetGenericArguments()).Invoke(null, new object[] { value });
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns <see langword="null" />, the 
        /// valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding is one-way only; the list cannot be written back to a query.
            throw new NotSupportedException();
        }
    }
}
