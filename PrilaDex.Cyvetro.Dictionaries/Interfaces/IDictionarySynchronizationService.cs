namespace PrilaDex.Cyvetro.Dictionaries.Interfaces.Services
{
    /// <summary>
    /// Synchronization of the payroll's dictionaries with the finance application (PrilaDex.Payroll.Application's
    /// DictionarySynchronizationService, registered by KDBootstrapper).
    /// </summary>
    public interface IDictionarySynchronizationService
    {
        /// <summary>
        /// Whether the dictionaries may be synchronized; outMsg always gets the explanation text.
        /// </summary>
        bool MaySynchronize(out string outMsg);

        void SetSynchronizationDirection(int elementKindId, int direction);

        int GetSynchronizationDirection(int elementKindId);

        int GetLastDictionaryId();
    }
}
