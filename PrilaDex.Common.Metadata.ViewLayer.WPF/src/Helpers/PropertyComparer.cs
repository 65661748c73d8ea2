using System.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    /// <summary>
    /// Compares two objects by the values of their public properties (e.g. two UI metadata nodes:
    /// the same settings, though different objects).
    /// </summary>
    public static class PropertyComparer
    {
        public static bool ArePropertiesEqual<T>(T first, T second) where T : class
        {
            if (ReferenceEquals(first, second))
                return true;
            if (first == null || second == null || first.GetType() != second.GetType())
                return false;

            return first.GetType().GetProperties()
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .All(p => ValuesEqual(p.GetValue(first), p.GetValue(second)));
        }

        private static bool ValuesEqual(object a, object b)
        {
            if (a is System.Collections.IEnumerable ea && b is System.Collections.IEnumerable eb && !(a is string))
                return ea.Cast<object>().SequenceEqual(eb.Cast<object>());
            return Equals(a, b);
        }
    }
}
