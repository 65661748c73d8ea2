namespace PrilaDex.Handel.Interfaces
{
    public interface IModuleLicenceCodeProvider
    {
    }
}
