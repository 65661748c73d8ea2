namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Dostawca informacji o zarejestrowanych modułach.
    /// </summary>
    public interface IRegisteredModulesProvider
    {
        /// <summary>
        /// Zwraca informacje o module o podanym kodzie albo null.
        /// </summary>
        RegisteredModuleInfo GetRegisteredModuleInfo(string moduleCode);
    }
}
