/*
 * Contract for updating the plugin to a given database version.
 */
using Lorvomex.PodatekCukrowy.Helpers;

namespace Lorvomex.PodatekCukrowy.Interfaces.Services
{
    public interface IPluginUpdater
    {
        void UpdatePlugin(enumDBVersion pluginVersion);
    }
}
