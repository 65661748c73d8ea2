using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IOperationIdFromStringDecoder
    {
        OperationId Decode(string codedOperation);
    }
}
