using System.Diagnostics;

namespace PrilaDex.Common.Styles.Generic.Commons
{
  /// <summary>
  /// Shorthands for writing to a TraceSource (the view models write their arguments as Verbose events; CommonLoger
  /// writes Prism's log through the others).
  /// </summary>
  public static class TraceSourceExtensions
  {
    public static void TraceVerbose(this TraceSource traceSource, string format, params object[] args)
    {
      traceSource.TraceEvent(TraceEventType.Verbose, 0, format, args);
    }

    public static void TraceWarning(this TraceSource traceSource, string message)
    {
      traceSource.TraceEvent(TraceEventType.Warning, 0, message);
    }

    public static void TraceError(this TraceSource traceSource, string message)
    {
      traceSource.TraceEvent(TraceEventType.Error, 0, message);
    }

    public static void TraceCritical(this TraceSource traceSource, string message)
    {
      traceSource.TraceEvent(TraceEventType.Critical, 0, message);
    }

    /// <summary>
    /// Writes the exception (its type, message and stack trace, inner exceptions included) as an Error event.
    /// </summary>
    public static void TraceException(this TraceSource traceSource, System.Exception exception)
    {
      traceSource.TraceEvent(TraceEventType.Error, 0, exception?.ToString());
    }
  }
}
