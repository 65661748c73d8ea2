using System;

namespace Lorvomex.Common.Defs.Interfaces
{
    public interface IExceptionHandlingHintsProvider
    {
        /// <summary>
        /// Maps an exception to handling hints; any exception type may be passed in.
        /// </summary>
        ExceptionHandlingHints GetHints(Exception ex);
    }
}
