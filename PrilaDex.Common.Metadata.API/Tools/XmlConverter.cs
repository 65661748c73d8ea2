using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.API.Tools
{
    /// <summary>
    /// Converts values to and from the text of data XML (XML formats: invariant numbers, ISO dates,
    /// lower-case booleans).
    /// </summary>
    public static class XmlConverter
    {
        /// <summary>
        /// The value of the type written in the text; an empty text gives null for reference and
        /// nullable types and the default value otherwise.
        /// </summary>
        public static object ToType(this string value, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            var target = underlying ?? type;

            if (string.IsNullOrEmpty(value))
            {
                if (target == typeof(string))
                    return value;
                return underlying != null || !type.IsValueType ? null : Activator.CreateInstance(type);
            }

            if (target == typeof(string))
                return value;
            if (target == typeof(bool))
                return XmlConvert.ToBoolean(value.ToLowerInvariant());
            if (target == typeof(DateTime))
                return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.RoundtripKind);
            if (target == typeof(TimeSpan))
                return XmlConvert.ToTimeSpan(value);
            if (target == typeof(Guid))
                return Guid.Parse(value);
            if (target.IsEnum)
                return Enum.Parse(target, value);
            if (target == typeof(double))
                return XmlConvert.ToDouble(value);
            if (target == typeof(float))
                return XmlConvert.ToSingle(value);
            if (target == typeof(decimal))
                return XmlConvert.ToDecimal(value);

            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The XML text of the value; null for null (or an empty text when nullAsEmpty is set).
        /// </summary>
        public static string ToString(object value, bool nullAsEmpty)
        {
            switch (value)
            {
                case null:
                    return nullAsEmpty ? string.Empty : null;
                case string s:
                    return s;
                case bool b:
                    return XmlConvert.ToString(b);
                case DateTime d:
                    return XmlConvert.ToString(d, XmlDateTimeSerializationMode.RoundtripKind);
                case TimeSpan t:
                    return XmlConvert.ToString(t);
                case IFormattable f:
                    return f.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }

        /// <summary>
        /// True for an element without children whose text is empty, "0", "false" or a zero date.
        /// </summary>
        public static bool IsNullOrDefault(XElement element)
        {
            if (element == null)
                return true;
            if (element.HasElements)
                return false;

            var value = element.Value;
            return string.IsNullOrEmpty(value)
                || value == "0"
                || string.Equals(value, "false", StringComparison.OrdinalIgnoreCase)
                || value == XmlConvert.ToString(DateTime.MinValue, XmlDateTimeSerializationMode.RoundtripKind);
        }

        /// <summary>
        /// Compares the texts of two leaf elements, an empty text equal to a missing one.
        /// </summary>
        public static bool ValueEquals(XElement first, XElement second)
        {
            return string.Equals(first?.Value ?? string.Empty, second?.Value ?? string.Empty, StringComparison.Ordinal);
        }
    }
}
