/*
 * Declares an interface with no members; any class can implement it.
 */
namespace PrilaDex.Handel.Interfaces.Repositories.Departments
{
    public interface IKSefDepartmentsPartyRepository
    {
    }
}
