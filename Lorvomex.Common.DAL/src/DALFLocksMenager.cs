namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// 	Metody obsługujące blokady zasobów.
    /// </summary>
    public static class DALFLocksMenager
    {
        #region LockResource

        /// <summary>
        ///     Zakłada blokadę na zasób o podanym Id.
        /// </summary>
        /// <param name="resourceName">Nazwa zasobu, na którym ma zostać założona blokada.</param>
        /// <param name="lockType">Typ blokady.</param>
        /// <param name="owner">Właściciel blokady.</param>
        /// <param name="timeOut">Maksymalny czas blokowania żasobu, w sekundach. Czas rozumiany jest jako czas,
        /// którym odmierzany jest okres blokady. Po upływie czasu, na który została zakładana blokada, jest ona
        /// automatycznie usuwana. Czas blokowania liczony jest od odebrania komendy zakładającej blokadę, a nie od
        /// momentu faktycznego założenia blokady.</param>
        /// <returns>True jeżeli nie wystąpiły błędy, False jeżeli wystąpiły błędy.</returns>
        public static bool LockResource(string resourceName, DALFLockTypeEnum lockType, DALFLockOwnerEnum owner, int timeOut)
        {
            // Only the Success flag of the result survives here, so the error details collected by
            // FDALResourceLocks are lost to the caller; use FDALResourceLocks directly when the
            // reason for a failure matters.
            return FDALResourceLocks.LockResource(resourceName, lockType, owner, timeOut).Success;
        }

        /// <summary>
        ///     Zakłada blokadę na zasób o podanym Id.
        /// </summary>
        /// <param name="resourceName">Nazwa zasobu, na którym ma zostać założona blokada.</param>
        /// <param name="lockType">Typ blokady.</param>
        /// <returns>True jeżeli nie wystąpiły błędy, False jeżeli wystąpiły błędy.</returns>
        public static bool LockResource(string resourceName, DALFLockTypeEnum lockType)
        {
            // Delegates to the overload that uses the Session owner and a time-out of 0, so both
            // overloads go through the same stored command.
            return FDALResourceLocks.LockResource(resourceName, lockType).Success;
        }

        #endregion

        #region UnLockResource

        /// <summary>
        ///     Zdejmuje blokadę z zasobu o podanym Id.
        /// </summary>
        /// <param name="resourceName">Nazwa zasobu, z którego ma zostać zdjęta blokada.</param>
        /// <param name="lockType">Typ blokady.</param>
        /// <param name="owner">Właściciel blokady.</param>
        /// <returns>True jeżeli nie wystąpiły błędy, False jeżeli wystąpiły błędy.</returns>
        public static bool UnLockResource(string resourceName, DALFLockTypeEnum lockType, DALFLockOwnerEnum owner)
        {
            // Returns false both when the command itself fails and when the server reports a
            // non-positive unlock result.
            return FDALResourceLocks.UnLockResource(resourceName, lockType, owner).Success;
        }

        /// <summary>
        ///     Zdejmuje blokadę z zasobu o podanym Id.
        /// </summary>
        /// <param name="resourceName">Nazwa zasobu, z którego ma zostać zdjęta blokada.</param>
        /// <param name="lockType">Typ blokady.</param>
        /// <returns>True jeżeli nie wystąpiły błędy, False jeżeli wystąpiły błędy.</returns>
        public static bool UnLockResource(string resourceName, DALFLockTypeEnum lockType)
        {
            // Releases the lock as owner Session, which matches the owner used by the two-argument
            // LockResource; a lock taken with another owner needs the three-argument overload.
            return FDALResourceLocks.UnLockResource(resourceName, lockType).Success;
        }

        #endregion
    }
}
