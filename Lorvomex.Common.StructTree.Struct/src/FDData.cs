using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// The operations of the dictionaries' data that the payroll application checks (PrilaDex.Payroll.Application's
    /// DictionarySynchronizationService asks DecDictPermissionRequest before it lets the dictionaries be
    /// synchronized).
    /// </summary>
    public static class FDData
    {
        /// <summary>
        /// The GUID of the operation on the dictionaries (DecDict).
        /// </summary>
        public static readonly Guid DecDictOperationGuid = new Guid("{4A5B069B-9408-4CE0-AF33-CE3B23945E3F}");

        /// <summary>
        /// Each access builds a new request for the operation as the firm's database defines it; when the
        /// operation cannot be found the request is the all-empty one.
        /// </summary>
        public static PermissionRequest DecDictPermissionRequest
        {
            get
            {
                IOperation operation;
                if (FEKOperations.GetOperation(new CIdentifier(DecDictOperationGuid), out operation).Success && operation != null)
                    return new PermissionRequest(operation.Id);
                return new PermissionRequest(CIdentifier.Empty);
            }
        }
    }
}
