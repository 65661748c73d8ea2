namespace PrilaDex.Common.Metadata.API.DTO.Company
{
    /// <summary>
    /// An address of the company; converted property by property from the company module's Address (PrilaDex.Common.Business.Infrastructure's MetadataConvertExtensions), so it has the properties callers read (none yet).
    /// </summary>
    public class Address
    {
    }
}
