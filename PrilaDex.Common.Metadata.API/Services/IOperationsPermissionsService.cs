/*
 * Maps a list of permission ids to their permission data records.
 */
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IOperationsPermissionsService
    {
        List<PermissionData> GetPermissionsData(IList<string> permissionsIds);
    }
}
