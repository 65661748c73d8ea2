namespace Lorvomex.Common.DAL {

    /// <summary>
    /// Określa w jaki sposób ma zostać skonfigurowany plugin.
    /// <remarks>
    /// automatically - modyfikuje VB settingsxml dodając jeden wpis dla danego pluginu.
    /// </remarks>
    /// </summary>
    public enum PluginConfigurationMode {
        /// <summary>
        /// Plugin ma się skonfigurować przez użytkownika.
        /// </summary>
        byUser = 0,
        /// <summary>
        /// Konfiguracja ma się wykonać automatycznie.
        /// </summary>
        byAutomat
    }
}
