/*
 * Declares how links from a cloud user's e-mail to a desktop user are stored and read. A link can
 * be looked up from either side. The single-item Add and Update return a CloudToDesktopUser, while
 * the range versions return nothing. Bulk update and delete are named by user id, while the single
 * Delete takes one id.
 */
using System.Collections.Generic;
using PrilaDex.Common.Business.Interfaces.CloudToDesktopUsers.DTO;

namespace PrilaDex.Common.Business.Interfaces.CloudToDesktopUsers
{
    /// <summary>
    /// The mappings of cloud users to desktop users.
    /// </summary>
    public interface ICloudToDesktopUsersRepository
    {
        CloudToDesktopUser GetByCloudEmail(string cloudEmail);

        CloudToDesktopUser GetByDesktopUserId(int desktopUserId);

        bool ExistsByCloudEmail(string cloudEmail);

        bool ExistsByDesktopUserId(int desktopUserId);

        CloudToDesktopUser Add(CloudToDesktopUser mapping);

        void AddRange(IEnumerable<CloudToDesktopUser> mappings);

        CloudToDesktopUser Update(CloudToDesktopUser mapping);

        void UpdateRangeByUserId(IEnumerable<CloudToDesktopUser> mappings);

        bool Delete(int id);

        void DeleteByUserIds(IEnumerable<int> ids);

        List<CloudToDesktopUser> GetAllMappings();
    }
}
