/*
 * Supplies the current local time for the dispatch code's hijack timing.
 */
using System;

namespace Lorvomex.Common.Defs
{
    class CtxTimeProvider
    {
        public static DateTime GetDate()
        {
            return DateTime.Now;
        }
    }
}
