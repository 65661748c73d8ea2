/*
 * Declares a generic class over T with no members, base type or constraints.
 */
namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class RegisterDataOperationsService<T>
    {
    }
}
