/*
 * Decodes an operation id from its string form by delegating to the users module's decoder. The
 * result is converted to the metadata API's OperationId with MetadataConvert.
 */
using PrilaDex.Common.Business.Infrastructure.Extensions;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Business.Infrastructure.Users.Services
{
    public class OperationIdFromStringDecoderAdapter : IOperationIdFromStringDecoder
    {
        private readonly PrilaDex.Users.Interfaces.Services.IOperationIdFromStringDecoder operationIdFromStringDecoder;

        public OperationIdFromStringDecoderAdapter(PrilaDex.Users.Interfaces.Services.IOperationIdFromStringDecoder operationIdFromStringDecoder)
        {
            this.operationIdFromStringDecoder = operationIdFromStringDecoder;
        }

        public OperationId Decode(string codedOperation) => operationIdFromStringDecoder.Decode(codedOperation).MetadataConvert();
    }
}
