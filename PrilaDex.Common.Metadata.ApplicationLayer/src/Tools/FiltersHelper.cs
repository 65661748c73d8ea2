/*
 * Resolves filter conditions that refer to a related object: a field written as related.Name reads
 * that property from the related object, while local. uses the object itself.
 * CombineFilterCriteriaValue builds a quoted comparison string from a parsed simple OData
 * expression. FindItem searches a collection by a member's value.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Common.Metadata.API.Metadata;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    public static class FiltersHelper
    {
        const string _related = @"related.";
        const string _local = @"local.";
        public static bool IsRelatedOrLocalProperty(string value)
        {
            return value.StartsWith(_related) || value.StartsWith(_local);
        }

        /// <summary>
        /// Field2 is tried first, and Field only when Field2 yields null; if neither resolves, the
        /// expression's own Value is returned.
        /// </summary>
        public static object GetConditionValue(ODataExpression expression, object relatedObject)
        {
            string temp = null;
            object value = expression.Value;
            string field2 = expression.Field2.Value;
            string field = expression.Field.Value;
            object conditionObjects = null;
            if (!string.IsNullOrEmpty(field2))
            {
                if (field2.StartsWith(_related))
                {
                    // Replace removes every occurrence, not just the prefix, so related.Customer
                    // gives Customer and related.related.Id gives Id.
                    temp = field2.Replace(_related, "");
                    if (!string.IsNullOrEmpty(temp))
                        conditionObjects = GetPropertyValue(relatedObject, temp);
                }
                else if (field2.StartsWith(_local))
                {
                    conditionObjects = relatedObject;
                }
            }

            if (!string.IsNullOrEmpty(field) && conditionObjects == null)
            {
                if (field.StartsWith(_related))
                {
                    temp = field.Replace(_related, "");
                    if (!string.IsNullOrEmpty(temp))
                        conditionObjects = GetPropertyValue(relatedObject, temp);
                }
                else if (field.StartsWith(_local))
                {
                    conditionObjects = relatedObject;
                }
            }
            return conditionObjects != null ? conditionObjects : value;
        }

        /// <summary>
        /// Reads one public property by exact name; a dotted path matches no property, and a
        /// missing property yields null.
        /// </summary>
        public static object GetPropertyValue(object obj, string propertyName)
        {
            object ret = null;
            if (obj == null) return ret;

            if (string.IsNullOrEmpty(propertyName))
                ret = obj;
            else
            {
                // Strings and value types are returned whole rather than probed, so asking an int
                // for Id returns the int itself.
                if (obj is string || obj.GetType().IsValueType)
                    return obj;

                PropertyInfo _property = obj.GetType().GetProperty(propertyName);
                if (_property != null)
                    ret = _property.GetValue(obj);
            }
            return ret;
        }

        public static string CombineFilterCriteriaValue(FilterByRelatedFieldOnServer filter, object relatedObject)
        {
            string value;
            if (ODataParseHelper.TryParseSimpleComparisonExpression(filter.ServerFilter, out ODataExpression result))
            {
                // Without a related object the condition value becomes -1, giving for example Id
                // eq '-1'; a value O'Brien is written as 'O''Brien'.
                string conditionVal = relatedObject == null ? "-1" : GetConditionValue(result, relatedObject).ToString();
                // Produces a string like "Id eq '5'": the value is always quoted, with
                // apostrophes doubled.
                value = result.Field.Value + " " + result.Oper + " '" + conditionVal.Replace("'", "''") + "'";
            }
            else
            {
                // When the server filter is not a simple comparison, the filter's Value is used
                // unchanged.
                value = filter.Value;
            }

            return value;
        }

        /// <summary>
        /// Returns the first item whose member equals value by object.Equals, so a boxed int 5 does
        /// not match a long 5; a non-enumerable source yields null.
        /// </summary>
        public static object FindItem(object value, string memberName, object itemsSource)
        {
            if (itemsSource is IEnumerable)
            {
                IEnumerable enumerable = itemsSource as IEnumerable;
                foreach (var item in enumerable)
                {
                    var itemValue = GetPropertyValue(item, memberName);
                    if (itemValue != null && itemValue.Equals(value))
                        return item;
                }
            }
            return null;
        }

    }
}
