namespace Lorvomex.Common.DAL {
    using System;

    /// <summary>
    /// IParameters Provider z poziomu całej aplikacji.
    /// </summary>
    public interface IPluginParemetersProvider {
        /// <summary>
        /// Parameters shared across the application.
        /// </summary>
        DALPluginParameterHolderList PluginParameters { get; }
        /// <summary>
        /// Guid of the plugin these parameters belong to.
        /// </summary>
        Guid PluginGuid { get;}
    }
}
