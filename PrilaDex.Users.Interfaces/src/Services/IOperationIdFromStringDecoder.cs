/*
 * Turns one coded operation string into an OperationId for the permission checks.
 */
using PrilaDex.Users.Interfaces.DTO;
using Unity;


namespace PrilaDex.Users.Interfaces.Services
{
    public interface IOperationIdFromStringDecoder
    {
        OperationId Decode(string codedOperation);
    }
}
