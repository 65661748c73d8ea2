using PrilaDex.Handel.Interfaces.Repositories.Departments;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class DepartmentRepository : IDepartmentRepository
    {
    }
}
