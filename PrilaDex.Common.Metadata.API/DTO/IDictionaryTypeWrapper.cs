namespace PrilaDex.Common.Metadata.API.DTO
{
    public interface IDictionaryTypeWrapper<T>
    {
    }
}
