using System;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer
{
    /// <summary>
    /// Obiekt synchronizujący bieżący element między modelami widoków korzystającymi z tej samej instancji.
    /// </summary>
    public interface ISynchroObject
    {
        /// <summary>
        /// Zgłaszane po wywołaniu <see cref="SetCurrent"/>.
        /// </summary>
        event EventHandler<CurrentChangeEventArgs> CurrentChange;

        /// <summary>
        /// Ustawia obiekt traktowany jako bieżący.
        /// </summary>
        void SetCurrent(object obj);
    }
}
