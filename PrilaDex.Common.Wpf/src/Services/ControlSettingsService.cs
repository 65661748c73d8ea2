using System;
using System.IO;
using System.Windows.Controls;
using System.Xml.Serialization;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Enums;
using PrilaDex.Common.Wpf.Interfaces;

namespace PrilaDex.Common.Wpf.Services
{
    /// <summary>
    /// Usługa porządkowania i składowania ustawień powiązanych z uchwytem okna.
    /// </summary>
    public class ControlSettingsService : IControlSettingsService
    {
        private ISettingsService settingsService_;


        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="settingsService">Serwis ustawień aplikacji.</param>
        public ControlSettingsService(ISettingsService settingsService)
        {
            settingsService_ = settingsService;
        }

        /// <summary>
        /// Metoda odtwarza ustawienia z bazy danych.
        /// </summary>
        /// <param name="name">Nazwa ustawień.</param>
        /// <returns>Ustawienia jej uchwytu.</returns>
        public ControlSettings RestoreSettings(string name)
        {
            if (settingsService_ != null && !string.IsNullOrWhiteSpace(name))
            {
                ControlSettings settings = null;
                MemoryStream stream = null;
                settingsService_.ReadSettings(SettingsLevel.Configuration, name + ".Window", out stream);
                if (stream != null)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ControlSettings));
                    // A stored payload that is not a ControlSettings document makes Deserialize
                    // throw. The stream is then not disposed.
                    settings = serializer.Deserialize(stream) as ControlSettings;
                    stream.Dispose();
                }
                return settings;
            }
            return null;
        }

        /// <summary>
        /// Metoda odtwarza ustawienia dla elementu z bazy danych.
        /// </summary>
        /// <param name="control">Element kontrolki.</param>
        /// <returns>Ustawienia dla elementu.</returns>
        public ControlSettings RestoreSettings(Control control)
        {
            if (control != null)
            {
                string name = GetControlName(control);
                return RestoreSettings(name);
            }
            return null;
        }

        /// <summary>
        /// Metoda zachowuje ustawienia w bazie danych.
        /// </summary>
        /// <param name="name">Nazwa ustawienia.</param>
        /// <param name="settings">Ustawienia uchwytu.</param>
        public void SaveSettings(string name, ControlSettings settings)
        {
            if (settingsService_ != null && settings != null && !string.IsNullOrWhiteSpace(name))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ControlSettings));
                using (MemoryStream stream = new MemoryStream())
                {
                    serializer.Serialize(stream, settings);
                    settingsService_.SaveSettings(SettingsLevel.Configuration, name + ".Window", stream);
                }
            }
        }

        /// <summary>
        /// Metoda zachowuje ustawienia elementu kontrolki w bazie danych.
        /// </summary>
        /// <param name="control">Element kontrolki.</param>
        /// <param name="settings">Ustawienia uchwytu.</param>
        public void SaveSettings(Control control, ControlSettings settings)
        {
            if (control != null)
            {
                string name = GetControlName(control);
                SaveSettings(name, settings);
            }
        }

        /// <summary>
        /// Metoda zwraca nazwę kontrolki.
        /// </summary>
        /// <param name="control">Kontrolka.</param>
        /// <returns>Nazwa kontrolki.</returns>
        private string GetControlName(Control control)
        {
            IControlNameProvider controlNameProvider = control as IControlNameProvider;
            if (controlNameProvider != null)
            {
                string name = controlNameProvider.GetControlName();
                if (string.IsNullOrEmpty(name))
                {
                    throw new Exception("Brak nazwy kontrolki.");
                }
                return name;
            }
            return control.GetType().Name;
        }
    }
}
