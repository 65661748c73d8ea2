namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// A form item whose user settings are about to be applied, as the form tells the operation
    /// "BeforeUserSettingsApplication": its name, the key of its settings and its XPath.
    /// </summary>
    public class SettingDescriptor
    {
        public string Name { get; set; }

        public string Key { get; set; }

        public string XPath { get; set; }
    }
}
