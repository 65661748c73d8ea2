/*
 * Exception carrying a FilteringError code, whose description becomes the message, and an optional
 * character index.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    public sealed class FilteringException : Exception
    {
        public FilteringError Error { get; }

        public int? CharacterIndex { get; }

        [DebuggerStepThrough]
        internal FilteringException(FilteringError error)
            : base(LocalHelper.GetDescription(error))
        {
            // Only defined FilteringError values match, so an undefined code leaves Error at
            // default(FilteringError).
            var error2 = Enum.GetValues(typeof(FilteringError)).OfType<FilteringError>().FirstOrDefault(e => e == error);
            Error = error2;
        }
        [DebuggerStepThrough]
        internal FilteringException(FilteringError error, int characterIndex)
            : this(error)
        {
            // A negative index is clamped, so -3 becomes 0.
            CharacterIndex = characterIndex < 0 ? 0 : characterIndex;
        }
    }
}
