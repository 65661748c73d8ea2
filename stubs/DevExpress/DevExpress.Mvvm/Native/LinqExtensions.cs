// Stand-in for DevExpress MVVM (DevExpress.Mvvm.v22.2): DevExpress.Mvvm.Native.LinqExtensions, of which the project
// calls MinBy (the element with the smallest key).
using System;
using System.Collections.Generic;

namespace DevExpress.Mvvm.Native
{
    public static class LinqExtensions
    {
        /// <summary>The first element with the smallest key; default for an empty sequence.</summary>
        public static T MinBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            var comparer = Comparer<TKey>.Default;
            bool any = false;
            T result = default(T);
            TKey min = default(TKey);
            foreach (var item in source)
            {
                var key = keySelector(item);
                if (!any || comparer.Compare(key, min) < 0)
                {
                    result = item;
                    min = key;
                    any = true;
                }
            }
            return result;
        }
    }
}
