using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Tools;

namespace PrilaDex.Common.Metadata.API.Extensions
{
    public static class DataExtensions
    {
        /// <summary>
        /// The first item whose property of the given name equals the value (compared as values,
        /// so an int and a boxed int or their texts match); null when none does.
        /// </summary>
        public static object FindElemByPropertyValue(this IEnumerable items, string propertyName, object value)
        {
            if (items == null || string.IsNullOrEmpty(propertyName))
                return null;

            foreach (var item in items)
            {
                var property = item?.GetType().GetProperty(propertyName);
                if (property == null)
                    continue;

                var itemValue = property.GetValue(item);
                if (Equals(itemValue, value)
                    || (itemValue != null && value != null && string.Equals(XmlConverter.ToString(itemValue, false), XmlConverter.ToString(value, false), StringComparison.Ordinal)))
                    return item;
            }
            return null;
        }

        public static DataOperation GetOperationByName(this IEnumerable<DataOperation> operations, string operationName)
        {
            return operations?.FirstOrDefault(o => string.Equals(o.OperationName, operationName, StringComparison.Ordinal));
        }

        public static IEnumerable<DataOperation> GetOperationsByName(this IEnumerable<DataOperation> operations, string operationName)
        {
            return (operations ?? Enumerable.Empty<DataOperation>()).Where(o => string.Equals(o.OperationName, operationName, StringComparison.Ordinal));
        }

        /// <summary>
        /// Copies the other dictionary's entries into this one; its values replace existing ones.
        /// </summary>
        public static void Merge(this IDictionary<string, object> target, IDictionary<string, object> source)
        {
            if (target == null || source == null)
                return;

            foreach (var entry in source)
                target[entry.Key] = entry.Value;
        }

        /// <summary>
        /// Adds the other dictionary's entries to this one; its values replace existing ones.
        /// </summary>
        public static void Append<TKey, TValue>(this IDictionary<TKey, TValue> target, IDictionary<TKey, TValue> source)
        {
            if (target == null || source == null)
                return;

            foreach (var entry in source)
                target[entry.Key] = entry.Value;
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }
    }
}
