using System;
using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Dostawca informacji o urządzeniu (TargetId), dla którego rejestrowana jest licencja.
    /// </summary>
    public interface ITargetInfoProvider
    {
        /// <summary>
        /// Zgłaszane po zmianie TargetId.
        /// </summary>
        event EventHandler<TargetIdChangedEventArgs> TargetIdChanged;

        /// <summary>
        /// Zwraca informacje o urządzeniu albo null, jeśli nie zostały zapisane.
        /// </summary>
        TargetInfo GetTargetInfo();

        /// <summary>
        /// Zapisuje informacje o urządzeniu.
        /// </summary>
        void SetTargetInfo(TargetInfo targetInfo);

        /// <summary>
        /// Sam dostawca (nie obiekt pośredniczący, przez który może być wywoływany).
        /// </summary>
        ITargetInfoProvider Self { get; }
    }
}
