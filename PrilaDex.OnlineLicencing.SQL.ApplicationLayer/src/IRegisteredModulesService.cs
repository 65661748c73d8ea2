using Lorvomex.Common.Defs;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer
{
    /// <summary>
    /// Rejestracja modułów w czasie działania programu, obok modułów zapisanych w bazie.
    /// </summary>
    public interface IRegisteredModulesService
    {
        void RegisterModuleInfo(IRegisteredModule modInfo);
    }
}
