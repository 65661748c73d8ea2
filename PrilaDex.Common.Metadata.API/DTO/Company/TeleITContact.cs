namespace PrilaDex.Common.Metadata.API.DTO.Company
{
    /// <summary>
    /// A phone, e-mail or web contact of the company; converted property by property from the company module's TeleITContact (PrilaDex.Common.Business.Infrastructure's MetadataConvertExtensions), so it has the properties callers read (none yet).
    /// </summary>
    public class TeleITContact
    {
    }
}
