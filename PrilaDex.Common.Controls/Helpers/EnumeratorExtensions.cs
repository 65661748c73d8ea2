using System.Collections;
using System.Collections.Generic;

namespace PrilaDex.Common.Controls.Helpers
{
    public static class EnumeratorExtensions
    {
        /// <summary>
        /// Copies what is left of an enumerator (such as an element's LogicalChildren), so the source may change
        /// while the copy is walked.
        /// </summary>
        public static List<object> ToList(this IEnumerator enumerator)
        {
            List<object> items = new List<object>();
            while (enumerator != null && enumerator.MoveNext())
                items.Add(enumerator.Current);
            return items;
        }
    }
}
