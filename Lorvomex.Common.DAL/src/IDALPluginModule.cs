namespace Lorvomex.Common.DAL { 
    using System.Collections.Generic;

    using Lorvomex.Common.Defs;

    /// <summary>
    /// Interfejs zawierający definicje metod dla obiektu prowadzącego
    /// rejestr pluginów.
    /// </summary>
    public interface IDALPluginModule : IModule
    {
        /// <summary>
        /// Lista wszystkich zarejestrowanych w obiekcie pluginów
        /// </summary>
        System.Collections.Generic.IList<IDALPluginRegistrationInfo> DALPluginRegistrations { get; }

    }
}
