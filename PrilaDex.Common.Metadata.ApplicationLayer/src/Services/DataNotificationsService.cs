/*
 * Keeps a registry of notification plugin types per data name and lets callers attach a
 * DataChanged handler to the plugins for given names. Plugins must be registered with
 * RegisterDataNotificationsPlugin before handlers are registered, because a handler is attached
 * only to the plugins listed at that moment. Every handler registration also attaches to the
 * plugins registered under "Generic", which may decline a data name. Plugin objects are created
 * lazily through the service factory, once per type, and are shared by all names that list that
 * type.
 */
using PrilaDex.Common.Metadata.API.Services;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    public class DataNotificationsService : IDataNotificationsService
    {
        private readonly IServiceFactory _serviceFactory;
        /// <summary>
        /// Holds one instance per plugin type, shared by every data name and guarded by a lock on
        /// this dictionary.
        /// </summary>
        private readonly Dictionary<System.Type, object> _pluginsInstances = new Dictionary<System.Type, object>();
        /// <summary>
        /// Maps a data name to the plugin types registered for it; registering the same type twice
        /// lists it twice.
        /// </summary>
        private readonly Dictionary<string, List<System.Type>> _pluginsTypes = new Dictionary<string, List<System.Type>>();

        public DataNotificationsService(IServiceFactory serviceFactory)
        {
            _serviceFactory = serviceFactory;
        }

        public void RegisterDataNotificationsPlugin<T>(string dataName) where T : IDataNotificationsServicePlugin
        {
            this.RegisterDataNotificationsPlugin<T>(new List<string>() { dataName });
        }

        public void RegisterForDataNotifications(string dataName, DataNotificationHandler handler, IDictionary<string, object> additionalParams = null)
        {
            RegisterForDataNotifications(new List<string>() { dataName }, handler, additionalParams);
        }

        public void UnregisterFromDataNotifications(string dataName, DataNotificationHandler handler)
        {
            UnregisterFromDataNotifications(new List<string>() { dataName }, handler);
        }

        public void RegisterDataNotificationsPlugin<T>(IEnumerable<string> dataNames) where T : IDataNotificationsServicePlugin
        {
            foreach (var dataName in dataNames)
            {
                // A missing or null list is replaced by a new one stored under the name before the
                // type is added.
                if (!_pluginsTypes.TryGetValue(dataName, out var plugins) || plugins == null)
                    _pluginsTypes[dataName] = plugins = new List<System.Type>();
                plugins.Add(typeof(T));
            }
        }

        public void RegisterForDataNotifications(IEnumerable<string> dataNames, DataNotificationHandler handler, IDictionary<string, object> additionalParams = null)
        {
            foreach (var dataName in dataNames)
            {
                RegisterForDataNotificationsInt(dataName, dataName, handler, additionalParams);
                // Generic plugins receive the concrete data name so they can set themselves up for
                // it.
                RegisterForDataNotificationsInt(dataName, "Generic", handler, additionalParams);
            }
        }

        private void RegisterForDataNotificationsInt(
            string dataName,
            string dataNameToSelectService,
            DataNotificationHandler handler,
            IDictionary<string, object> additionalParams)
        {
            if (_pluginsTypes.TryGetValue(dataNameToSelectService, out var plugins) && plugins != null)
            {
                foreach (var plugin in plugins)
                {
                    var pluginInstance = (IDataNotificationsServicePlugin)GetPluginInstance(plugin);

                    var proceed = true;
                    if (pluginInstance is IDataNotificationsServiceGenericPlugin genericPlugin)
                    {
                        // A generic plugin returns false to refuse the data name, and then the
                        // handler is not attached to it.
                        proceed = genericPlugin.SetupForDataName(dataName, additionalParams);
                    }

                    if (proceed)
                    {
                        // Removing before adding keeps a handler attached once per plugin, even if
                        // registration repeats or the plugin type is listed more than once.
                        pluginInstance.DataChanged -= handler;
                        pluginInstance.DataChanged += handler;
                    }
                }
            }
        }

        public void UnregisterFromDataNotifications(IEnumerable<string> dataNames, DataNotificationHandler handler)
        {
            foreach (var dataName in dataNames)
            {
                UnregisterFromDataNotificationsInt(dataName, handler);
                // Generic plugins are detached by handler only; no counterpart of SetupForDataName
                // is called.
                UnregisterFromDataNotificationsInt("Generic", handler);
            }
        }

        private void UnregisterFromDataNotificationsInt(string dataName, DataNotificationHandler handler)
        {
            if (_pluginsTypes.TryGetValue(dataName, out var plugins) && plugins != null)
            {
                foreach (var plugin in plugins)
                {
                    ((IDataNotificationsServicePlugin)GetPluginInstance(plugin)).DataChanged -= handler;
                }
            }
        }

        private object GetPluginInstance(System.Type type)
        {
            lock (_pluginsInstances)
            {
                // A stored null counts as missing, so the instance is built again through the
                // factory.
                if (!_pluginsInstances.TryGetValue(type, out var instance) || instance == null)
                    _pluginsInstances[type] = instance = _serviceFactory.ConstructService(type);
                return instance;
            }
        }
    }
}
