using System.Diagnostics.CodeAnalysis;

namespace Lorvomex.Common.Defs.Tracing
{
    /// <summary>
    /// Lets an outside party supply a listener when one is asked for.
    /// </summary>
    public delegate EVRIVIKTraceListener ExternalTraceListenerSupplier();

    #region Delegaty
    /// <summary>
    /// Delegat dla zdarzenia wywoływanego po tym jak komunikaty 
    /// </summary>
    /// <param name="tic">Cache zawierający zestawzrebu komunikatów</param>
    internal delegate void MessageProcessedEventHandler(EVRIVIKTraceInfoCache tic);

    #endregion //Delegaty
}
