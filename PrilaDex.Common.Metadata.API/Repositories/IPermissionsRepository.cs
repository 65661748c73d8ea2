using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Repositories
{
    public interface IPermissionsRepository
    {
        bool IsAdmin { get; }
        bool IsAdminUser(User user);
    }
}
