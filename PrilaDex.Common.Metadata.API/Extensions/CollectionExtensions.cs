using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PrilaDex.Common.Metadata.API.Extensions
{
    /// <summary>
    /// The lists of the drop-down items (their elements of any type, read by property name).
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// The type of a property of the list's elements (of the element type of a typed list, else
        /// of its first element); null when the list has no such property.
        /// </summary>
        public static Type GetElementPropertyType(this IEnumerable items, string propertyName)
        {
            var elementType = GetElementType(items);
            if (elementType == null || string.IsNullOrEmpty(propertyName))
                return elementType;

            return elementType.GetProperty(propertyName)?.PropertyType;
        }

        /// <summary>
        /// The values of a property of the list's elements, in order (the elements themselves when
        /// no property is named).
        /// </summary>
        public static IEnumerable<object> GetCollectionOfElementsProperty(this IEnumerable items, string propertyName)
        {
            if (items == null)
                return Enumerable.Empty<object>();

            return items.Cast<object>().Select(x => GetValue(x, propertyName)).ToList();
        }

        /// <summary>
        /// The list with the item first.
        /// </summary>
        public static IEnumerable Prepend(this IEnumerable items, object item)
        {
            return new[] { item }.Concat(items?.Cast<object>() ?? Enumerable.Empty<object>()).ToList();
        }

        /// <summary>
        /// The list with the item last.
        /// </summary>
        public static IEnumerable Append(this IEnumerable items, object item)
        {
            return (items?.Cast<object>() ?? Enumerable.Empty<object>()).Concat(new[] { item }).ToList();
        }

        /// <summary>
        /// The list sorted by properties of its elements: each (property name, descending) in turn.
        /// </summary>
        public static IEnumerable OrderBy(this IEnumerable items, IList<Tuple<string, bool>> sortParams)
        {
            var list = items?.Cast<object>() ?? Enumerable.Empty<object>();
            if (sortParams == null || sortParams.Count == 0)
                return list.ToList();

            IOrderedEnumerable<object> ordered = null;
            foreach (var sortParam in sortParams)
            {
                string name = sortParam.Item1;
                Func<object, object> key = x => GetValue(x, name);
                if (ordered == null)
                    ordered = sortParam.Item2 ? list.OrderByDescending(key, Comparer<object>.Default) : list.OrderBy(key, Comparer<object>.Default);
                else
                    ordered = sortParam.Item2 ? ordered.ThenByDescending(key, Comparer<object>.Default) : ordered.ThenBy(key, Comparer<object>.Default);
            }

            return ordered.ToList();
        }

        /// <summary>
        /// The elements in a list typed by their own type (a List of the common type of its
        /// elements), so bindings see the elements' properties; the list itself when it is empty or
        /// its elements are of different types.
        /// </summary>
        public static IEnumerable CastToRealElementType(this IEnumerable items)
        {
            if (items == null)
                return null;

            var elements = items.Cast<object>().ToList();
            var types = elements.Where(x => x != null).Select(x => x.GetType()).Distinct().ToList();
            if (types.Count != 1)
                return elements;

            var typedList = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(types[0]));
            foreach (var element in elements)
                typedList.Add(element);
            return typedList;
        }

        private static Type GetElementType(IEnumerable items)
        {
            if (items == null)
                return null;

            var enumerableType = items.GetType().GetInterfaces().Concat(new[] { items.GetType() })
                .FirstOrDefault(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            var elementType = enumerableType?.GetGenericArguments()[0];
            if (elementType != null && elementType != typeof(object))
                return elementType;

            return items.Cast<object>().FirstOrDefault(x => x != null)?.GetType();
        }

        private static object GetValue(object item, string propertyName)
        {
            if (item == null || string.IsNullOrEmpty(propertyName))
                return item;

            PropertyInfo property = item.GetType().GetProperty(propertyName);
            return property != null ? property.GetValue(item) : null;
        }
    }
}
