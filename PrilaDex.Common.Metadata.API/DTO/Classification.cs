namespace PrilaDex.Common.Metadata.API.DTO
{
    public class Classification
    {
    }
}
