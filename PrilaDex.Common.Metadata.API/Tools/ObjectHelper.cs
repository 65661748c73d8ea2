using System.Collections;
using System.Linq;
using System.Text;

namespace PrilaDex.Common.Metadata.API.Tools
{
    public static class ObjectHelper
    {
        /// <summary>
        /// A valid property name from a field name: characters that cannot stand in an identifier
        /// become '_', and a leading digit gets '_' before it.
        /// </summary>
        public static string MakePropertyName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;

            var result = new StringBuilder(name.Length + 1);
            if (!char.IsLetter(name[0]) && name[0] != '_')
                result.Append('_');
            foreach (var c in name)
                result.Append(char.IsLetterOrDigit(c) || c == '_' ? c : '_');
            return result.ToString();
        }

        /// <summary>
        /// Copies the values of the source's public properties to the target's writable properties
        /// of the same name and a compatible type.
        /// </summary>
        public static void CopyProperties(object target, object source)
        {
            if (target == null || source == null)
                return;

            foreach (var sourceProperty in source.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var targetProperty = target.GetType().GetProperty(sourceProperty.Name);
                if (targetProperty == null || !targetProperty.CanWrite
                    || !targetProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
                    continue;

                targetProperty.SetValue(target, sourceProperty.GetValue(source));
            }
        }

        /// <summary>
        /// True for null, an empty or white-space string and an empty collection.
        /// </summary>
        public static bool IsNullOrEmpty(object value)
        {
            switch (value)
            {
                case null:
                    return true;
                case string s:
                    return string.IsNullOrWhiteSpace(s);
                case ICollection c:
                    return c.Count == 0;
                default:
                    return false;
            }
        }
    }
}
