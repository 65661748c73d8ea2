namespace PrilaDex.Common.Metadata.API.DTO.Company
{
    public class Address
    {
    }
}
