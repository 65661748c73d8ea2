using System.Diagnostics;

namespace PrilaDex.Common.Styles.Generic.Commons
{
  /// <summary>
  /// Shorthands for writing to a TraceSource (the view models write their arguments as Verbose events).
  /// </summary>
  public static class TraceSourceExtensions
  {
    public static void TraceVerbose(this TraceSource traceSource, string format, params object[] args)
    {
      traceSource.TraceEvent(TraceEventType.Verbose, 0, format, args);
    }
  }
}
