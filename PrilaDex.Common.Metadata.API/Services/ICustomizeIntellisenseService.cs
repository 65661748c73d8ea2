namespace PrilaDex.Common.Metadata.API.Services
{
    public interface ICustomizeIntellisenseService
    {
    }
}
