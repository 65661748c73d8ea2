namespace Lorvomex.Common.Defs
{
  public static class FPerfMon
  {
    private static readonly PerfMon perfMon = new PerfMon( "Lorvomex.Common" );

    public static void Log( string message, object data = null, bool autoflush = false )
    { 
      // The name is set again on every call, so the shared instance always logs under
      // "Lorvomex.Common".
      perfMon.SetName( "Lorvomex.Common" );
      perfMon.Log( message, data );
      // With autoflush the whole shared log is flushed, not only this message.
      if ( autoflush ) FPerfMon.Flush();
    }

    public static void Flush()
    {
      perfMon.Flush();
    }

    public static PerfMon GetPerfMon() => perfMon;
  }
}
