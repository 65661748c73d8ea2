namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Nazwane blokady z limitem jednoczesnych posiadaczy.
    /// </summary>
    public interface ILockService
    {
        /// <summary>
        /// Zajmuje jedno miejsce blokady o podanej nazwie; false, gdy limit jest wyczerpany.
        /// </summary>
        bool LockResource(string resourceName, int limit);

        /// <summary>
        /// Zwalnia miejsce blokady o podanej nazwie.
        /// </summary>
        void UnlockResource(string resourceName, int limit);
    }
}
