/*
 * Presents the users module's permissions repository as the metadata API's IPermissionsRepository.
 * IsAdmin is forwarded unchanged and read afresh on each access.
 */
using PrilaDex.Common.Business.Infrastructure.Extensions;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Repositories;

namespace PrilaDex.Common.Business.Infrastructure.Users.Repositories
{
    public class PermissionsRepositoryAdapter : IPermissionsRepository
    {
        private readonly PrilaDex.Users.Interfaces.Repositories.IPermissionsRepository permissionsRepository;

        public PermissionsRepositoryAdapter(PrilaDex.Users.Interfaces.Repositories.IPermissionsRepository permissionsRepository)
        {
            this.permissionsRepository = permissionsRepository;
        }

        public bool IsAdmin => permissionsRepository.IsAdmin;

        /// <summary>
        /// The metadata User is converted to the users module's type with MetadataConvert before
        /// the check is delegated.
        /// </summary>
        public bool IsAdminUser(User user)
        {
            return permissionsRepository.IsAdminUser(user.MetadataConvert());
        }
    }
}
