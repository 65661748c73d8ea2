using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Operacja na danych kontrolki przerwana przez użytkownika (błąd).
    /// </summary>
    [Serializable]
    public class DaltedorCanceledException : EVRIVIKException
    {
        internal const string Message_Canceled = "Operacja została przerwana przez użytkownika.";

        public DaltedorCanceledException() : base(Message_Canceled)
        {
        }

        protected DaltedorCanceledException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Operacja na danych kontrolki przerwana przez użytkownika (ostrzeżenie).
    /// </summary>
    [Serializable]
    public class DaltedorCanceledWarning : EVRIVIKWarning
    {
        public DaltedorCanceledWarning() : base(DaltedorCanceledException.Message_Canceled)
        {
        }

        protected DaltedorCanceledWarning(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
