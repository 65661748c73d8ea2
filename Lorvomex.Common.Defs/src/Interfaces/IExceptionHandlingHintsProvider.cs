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

    /// <summary>
    /// Provider of handling hints for exceptions of type T (resolved from the service locator by the
    /// exception's runtime type).
    /// </summary>
    public interface IExceptionHandlingHintsProvider<T> : IExceptionHandlingHintsProvider where T : Exception
    {
    }
}
