namespace PrilaDex.Common.Metadata.ApplicationLayer.Services
{
    /// <summary>
    /// The application's settings (appSettings of its configuration file) that the metadata layer
    /// and the modules read: the switches of the XML preview operations and of the form cache, and
    /// any other setting by its key.
    /// </summary>
    public interface IAppSettingsProvider
    {
        bool UseDataMetadataXMLPreview { get; }

        bool UseMetadataFormCache { get; }

        /// <summary>The setting of the given key as T; default(T) when it is not set.</summary>
        T Get<T>(string key);
    }
}
