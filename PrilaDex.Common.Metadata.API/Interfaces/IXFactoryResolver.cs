namespace PrilaDex.Common.Metadata.API.Interfaces
{
    /// <summary>
    /// Gives the factory object that metadata DTO wrappers expose to customization code (XFactory).
    /// </summary>
    public interface IXFactoryResolver
    {
        object GetXFactory();
    }
}
