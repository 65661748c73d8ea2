namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Generuje nowy identyfikator urządzenia (TargetId), dla którego rejestrowana jest licencja.
    /// </summary>
    public interface ITargetIdGenerator
    {
        /// <summary>
        /// Zwraca nowy, niepowtarzalny TargetId.
        /// </summary>
        string GetNewTargetId();
    }
}
