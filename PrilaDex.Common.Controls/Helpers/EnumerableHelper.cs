using System.Collections;
using System.Collections.Generic;

namespace PrilaDex.Common.Controls.Helpers
{
    public static class EnumerableHelper
    {
        /// <summary>
        /// The position of an item in a sequence (the first equal one), -1 when it is not there.
        /// </summary>
        public static int IndexOf<T>(IEnumerable source, T item)
        {
            if (source == null)
                return -1;

            int index = 0;
            foreach (var element in source)
            {
                if (element is T typed && EqualityComparer<T>.Default.Equals(typed, item))
                    return index;
                index++;
            }

            return -1;
        }
    }
}
