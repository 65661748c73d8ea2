using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// The bank transfer module's rights, checked for the logged-on user through the operations permissions (Lorvomex.Common.Users).
    /// The two edit rights are operations of this module like the others in Operations.
    /// </summary>
    public static partial class FBankTransferPermissions
    {
        public static partial class Operations
        {
            public static readonly Guid EditBankSystemsRightGuid = new Guid(EditBankSystemsRightShortcut);
            public static readonly Guid EditBankAccountsRightGuid = new Guid("{3C5B8E21-9D47-4F0A-B6E2-71D4A8C9F053}");
        }

        public static IResult IsPermissionGranted(Guid operationId, out bool granted)
        {
            granted = false;
            CResult res = new CResult("IsPermissionGranted");
            IIdentifier userId;
            if (res.Check(FLoginService.GetCurrentUserId(out userId)))
            {
                res.Add(FOPermissions.VerifyAccess(userId, out granted, new CIdentifier(operationId)));
            }
            return res;
        }
    }
}
