namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Tells for which data (root XPaths) customizations may be compiled and run.
    /// </summary>
    public interface ICustomizationTypesProvider
    {
        bool IsDataXPathSupported(string rootXPath);
    }
}
