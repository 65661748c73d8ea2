using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Source of the ApplicationInfo that describes the running application.
    /// </summary>
    public interface IApplicationInfoProvider
    {
        #region Public Methods

        /// <summary>
        /// Metoda zwraca informacje o aplikacji
        /// </summary>
        /// <returns></returns>
        ApplicationInfo GetApplicationInfo();

        #endregion
    }
}
