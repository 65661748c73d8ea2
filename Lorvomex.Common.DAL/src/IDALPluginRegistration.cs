namespace Lorvomex.Common.DAL { 
    /// <summary>
    /// Standardowa sygnatura opisująca wpis do rejestru pluginów.
    /// </summary>
    public interface IDALPluginRegistration: IDALPluginRegistrationInfo {
        
        /// <summary>
        /// Instancja referencji do pluginu.
        /// </summary>
        IDALPlugin Instance {get; }
    }

}
