/*
 * Internal handler type taking a plugin registration, visible only inside this assembly.
 */
namespace Lorvomex.Common.DAL { 
    internal delegate void PluginInitializedEventHandler(IDALPluginRegistration plugReg);
}
