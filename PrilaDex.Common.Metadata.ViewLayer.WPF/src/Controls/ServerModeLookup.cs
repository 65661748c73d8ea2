using System.Collections.Generic;
using DevExpress.Xpf.Grid.LookUp;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls
{
    /// <summary>
    /// The look-up of a server-mode list (read page by page from the server). Its settings (of the
    /// lists that share a cache id) are kept for the session, so the user settings of the form item
    /// carry them; the view pool clears them with its cache.
    /// </summary>
    public class ServerModeLookup : LookUpEdit
    {
        private static readonly Dictionary<string, Dictionary<string, object>> settingsCache = new Dictionary<string, Dictionary<string, object>>();

        /// <summary>
        /// Adds the kept settings of the lists with this cache id to the settings (overwriting those
        /// of the same name).
        /// </summary>
        public static void GetUserSettings(string cacheId, Dictionary<string, object> settings)
        {
            if (cacheId == null || settings == null)
                return;

            lock (settingsCache)
            {
                if (settingsCache.TryGetValue(cacheId, out var kept))
                {
                    foreach (var setting in kept)
                        settings[setting.Key] = setting.Value;
                }
            }
        }

        /// <summary>
        /// Keeps the settings for the lists with this cache id.
        /// </summary>
        public static void SetUserSettings(string cacheId, Dictionary<string, object> settings)
        {
            if (cacheId == null || settings == null)
                return;

            lock (settingsCache)
            {
                settingsCache[cacheId] = new Dictionary<string, object>(settings);
            }
        }

        public static void ClearCache()
        {
            lock (settingsCache)
            {
                settingsCache.Clear();
            }
        }
    }
}
