using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// A user setting saved on the server (e.g. a grid layout the user saved under a name): the
    /// module (App), the settings key of the form item, the setting's name and value, and the form
    /// parameters saved with it (XML).
    /// </summary>
    public class UserSettingsElement
    {
        public string App { get; set; }

        public string SettingKey { get; set; }

        public string SettingName { get; set; }

        public string Value { get; set; }

        public string CustomParameters { get; set; }

        /// <summary>
        /// Whether it is the setting the user chose last (the form starts with it).
        /// </summary>
        public bool LastUsed { get; set; }
    }

    /// <summary>
    /// A saved grid layout with the values of the parameters panel (the template's fields) saved with
    /// it; made from the saved setting it stands for (a new one when there is none).
    /// </summary>
    public class UserGridSettingsElement : UserSettingsElement
    {
        public UserGridSettingsElement(string parametersPanelTemplate, UserSettingsElement setting)
        {
            ParametersPanelTemplate = parametersPanelTemplate;
            if (setting != null)
            {
                App = setting.App;
                SettingKey = setting.SettingKey;
                SettingName = setting.SettingName;
                Value = setting.Value;
                CustomParameters = setting.CustomParameters;
            }
        }

        public string ParametersPanelTemplate { get; }

        /// <summary>
        /// The saved parameter values (one element per parameter under the root); null when none
        /// are saved.
        /// </summary>
        public XDocument GetCustomParameters()
        {
            return string.IsNullOrEmpty(CustomParameters) ? null : XDocument.Parse(CustomParameters);
        }

        public void SetCustomParameters(XDocument parameters)
        {
            CustomParameters = parameters?.ToString(SaveOptions.DisableFormatting);
        }
    }
}
