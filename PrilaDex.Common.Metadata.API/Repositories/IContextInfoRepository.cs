namespace PrilaDex.Common.Metadata.API.Repositories
{
    public interface IContextInfoRepository
    {
    }
}
