/*
 * Sorts in descending order by negating CompareTo; Compare(1, 2) returns 1, so 2 sorts first.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.Modules.DAL
{
    public class ReverseComparer<T> : System.Collections.Generic.IComparer<T> where T : System.IComparable<T>
    {
        #region IComparer<T> Members

        public int Compare(T x, T y)
        {
            return -x.CompareTo(y);
        }

        #endregion
    }
}
