using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// The metadata contract's own type, not 067's PrilaDex.Users.Interfaces one: 029's adapters (Users/Services, Users/Repositories, MetadataConvertExtensions) convert between the two.
    /// </summary>
    public interface IOperationIdFromStringDecoder
    {
        OperationId Decode(string codedOperation);
    }
}
