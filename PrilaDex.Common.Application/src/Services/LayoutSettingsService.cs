/*
 * Persists layout and other settings through the layout settings repository. It converts between
 * MemoryStreams and stored strings with helpers inherited from SettingsService. Generic overloads
 * XML-serialize an object into a stream before saving and deserialize a read stream back into T.
 * The stream save and read catch every exception and log it at low priority, so a failed save is
 * silent and a failed or empty read gives a null stream. Remove, list, exists and the key/value
 * methods forward straight to the repository without catching.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Practices.Prism.Logging;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Tools;

namespace PrilaDex.Common.Application.Services
{
    public class LayoutSettingsService : SettingsService, ILayoutSettingsService
    {
        private readonly ILayoutSettingsRepository layoutSettingsRepository;

        #region Constructor

        public LayoutSettingsService(ILayoutSettingsRepository layoutSettingsRepository)
        {
            this.layoutSettingsRepository = layoutSettingsRepository;
        }

        #endregion

        #region Public methods

        public void SaveLayoutSettings(string settingKey, string layoutName, MemoryStream stream)
        {
            try
            {
                layoutSettingsRepository.SaveLayoutSettings(settingKey, layoutName, ConvertStreamToString(stream));
            }
            catch(Exception ex)
            {
                // The whole exception is logged, including its stack trace, whereas the read path
                // logs only the message.
                Logger.Log($"Nieudana próba zapisu ustawień: {ex}", Category.Exception, Priority.Low);
            }
        }

        public void ReadLayoutSettings(string settingKey, string layoutName, out MemoryStream stream)
        {
            var value = string.Empty;
            MemoryStream ms = null;
            try
            {
                layoutSettingsRepository.ReadLayoutSettings(settingKey, layoutName, out value);
                // An empty stored value is treated like a missing one and leaves the stream null.
                if(!string.IsNullOrEmpty(value))
                {
                    ms = ConvertStringToStream(value);
                }
            }
            catch(Exception ex)
            {
                Logger.Log($"Nieudana próba odczytu ustawień: {ex.Message}", Category.Exception, Priority.Low);
            }
            finally
            {
                // Assigning in the finally block sets the out parameter on every path: null when
                // nothing is stored or the read failed, otherwise a new stream.
                stream = ms;
            }
        }

        public void RemoveLayoutSettings(string settingKey, string layoutName)
        {
            layoutSettingsRepository.RemoveLayoutSettings(settingKey, layoutName);
        }

        public IEnumerable<string> GetLayoutSettings(string settingKey)
        {
            return layoutSettingsRepository.GetLayoutSettings(settingKey);
        }

        public bool IsExist(string settingKey, string layoutName)
        {
            return layoutSettingsRepository.IsExist(settingKey, layoutName);
        }

        public void SaveLayoutSettings<T>(string settingKey, string layoutName, T settings) where T : class
        {
            var serializer = new XmlSerializer(typeof(T));
            // The repository receives a string, so disposing the stream when the using block ends
            // doesn't affect what was saved.
            using (var ms = new MemoryStream())
            {
                serializer.Serialize(ms, settings);
                SaveLayoutSettings(settingKey, layoutName, ms);
            }
        }

        public T GetLayoutSettings<T>(string settingKey, string layoutName) where T : class
        {
            MemoryStream stream = null;
            ReadLayoutSettings(settingKey, layoutName, out stream);

            T autoPassSettings = null;
            // A null stream covers both a missing layout and a swallowed read error, and both
            // return null. Deserialization errors, by contrast, are not caught here, and as T
            // yields null if the object is not a T.
            if (stream != null)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));

                autoPassSettings = serializer.Deserialize(stream) as T;
                stream.Dispose();
            }
            return autoPassSettings;
        }

        public void SaveSettings(string key, string value)
        {
            layoutSettingsRepository.SaveSettings(key, value);
        }

        public void ReadSettings(string key, out string value)
        {
            layoutSettingsRepository.ReadSettings(key, out value);
        }

        #endregion

    }
}
