using System;
using System.Diagnostics.CodeAnalysis;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer
{
    /// <summary>
    /// Dzięki temu obiektowi można zsynchroznizować obiekty korzystające z tej samej instancji, za pomocą zdarzenia z <see cref="CurrentChangeEventArgs"/>.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SynchroObject : ISynchroObject
    {
        /// <summary>
        /// Wystawia zdarzenie wywoływane gdy nastąpi wywołanie <see cref="SetCurrent"/>.
        /// </summary>
        public event EventHandler<CurrentChangeEventArgs> CurrentChange;

        /// <summary>
        /// Wywoływane z VM po Current, a przechwycone przez event z innych VM z którymi ten obiekt jest sparowany.
        /// </summary>
        /// <param name="obj">Obiekt traktowany jako current.</param>
        public void SetCurrent(object obj)
        {
            // With no subscribers nothing is raised; handlers run synchronously on the caller's
            // thread, in subscription order, and the sender is this shared instance.
            this.CurrentChange?.Invoke(this, new CurrentChangeEventArgs(obj));
        }
    }
}
