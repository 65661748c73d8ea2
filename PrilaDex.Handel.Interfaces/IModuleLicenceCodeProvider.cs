/*
 * Exposes a module licence code as a read-only string.
 */
namespace PrilaDex.Handel.Interfaces
{
    public interface IModuleLicenceCodeProvider
    {
        string ModuleLicenceCode { get; }
    }
}
