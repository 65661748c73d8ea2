/*
 * Formatting helpers for the filter code: rendering a value as text, doubling apostrophes, and
 * reading an error's Description attribute.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    internal static class LocalHelper
    {
        public static string AsString(this object o)
        {
            if (o is null)
                return "null";
            if (o is string text)
                return $"\"{text}\"";
            if (o is bool flag)
                return flag.ToString();
            var type = o.GetType();
            // Class instances render only as their type name, so a List<int> prints as "List`1",
            // while value types such as 5 print through ToString as "5".
            return type.IsClass ? type.Name : o.ToString();
        }

        public static string DuplicateApostrophes(this string text)
        {
            if (text is null)
                throw new ArgumentNullException(nameof(text));
            // Each single quote becomes two, so it's becomes it''s.
            return text.Replace("'", "''");
        }

        public static string GetDescription(this FilteringError error)
        {
            // An undefined value such as (FilteringError)99 matches nothing, and FirstOrDefault
            // falls back to Default, value 0.
            error = Enum.GetValues(typeof(FilteringError)).OfType<FilteringError>().FirstOrDefault(e => e == error);
            var attribute =
                error.GetType().GetField(error.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)
                    .SingleOrDefault() as DescriptionAttribute;
            // Falls back to the enum type's name when a member has no Description attribute.
            return attribute is not null ? attribute.Description : nameof(FilteringError);
        }
    }
}
