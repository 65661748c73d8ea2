namespace PrilaDex.Common.Metadata.API.DTO
{
    public interface IMetadataDTOWrapper
    {
    }
}
