/*
 * An empty marker interface: it declares no members to implement.
 */
namespace PrilaDex.Common.Business.Interfaces.ContactPersons
{
    public interface IContactPersonsOptions
    {
    }
}
