/*
 * Builds a PermissionData list for a set of permission id strings, pairing each id with the name
 * of a matching operation and an access flag. Each id is decoded to an operation id, and the
 * repository's operations are scanned once to attach matches. The permissions manager is asked
 * separately which of the original ids are granted. Results keep the input order.
 */
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;

namespace
    PrilaDex.Common.Metadata.ApplicationLayer.Server.Services;

public class
    OperationsPermissionsService : IOperationsPermissionsService
{
    private readonly IPermissionsManager permissionsManager;
    private readonly IOperationsRepository operationsRepository;
    private readonly IOperationIdFromStringDecoder operationIdFromStringDecoder;

    public
        OperationsPermissionsService(IPermissionsManager permissionsManager,
            IOperationsRepository operationsRepository, IOperationIdFromStringDecoder operationIdFromStringDecoder)
    {
        this.permissionsManager = permissionsManager;
        this.operationsRepository = operationsRepository;
        this.operationIdFromStringDecoder = operationIdFromStringDecoder;
    }

    public List<PermissionData> GetPermissionsData(IList<string> permissionsIds)
    {
        // Oper is typed as a null Operation so the entry can later be rebuilt with a real
        // operation, because anonymous-type instances cannot be changed.
        var decodedPermissionsIds =
            permissionsIds.Select(permId => new
                { PermId = permId, OperId = operationIdFromStringDecoder.Decode(permId), Oper = (Operation)null })
                .ToList();
        var operations = operationsRepository.GetAllOperations();

        var operationsCopiesCount = 0;

        foreach (var oper in operations)
        {
            // Ends the scan early once every entry has an operation.
            if (operationsCopiesCount == decodedPermissionsIds.Count) break;
            for (var i = 0; i < decodedPermissionsIds.Count; ++i)
            {
                var perm = decodedPermissionsIds[i];
                // An operation fills only the first still-unmatched entry it matches, so with two
                // equal ids and one matching operation, the second entry keeps a null Name.
                if (perm.Oper == null && oper.Matches(perm.OperId))
                {
                    decodedPermissionsIds[i] = new { perm.PermId, perm.OperId, Oper = oper };
                    ++operationsCopiesCount;
                    break;
                }
            }
        }

        var grantedPermissions =
            this.permissionsManager.VerifyAccess2(permissionsIds.ToArray());

        // Access tests the original id string against the granted set.
        return decodedPermissionsIds.Select(perm => new PermissionData
                { Id = perm.PermId, Access = grantedPermissions.Contains(perm.PermId), Name = perm.Oper?.Name }
        ).ToList();
    }
}
