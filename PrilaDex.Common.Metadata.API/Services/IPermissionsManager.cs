using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IPermissionsManager
    {
        event EventHandler PermissionsChangedEvent;

        bool VerifyAccess(params string[] codedOperationIds);
        IList<string> VerifyAccess2(params string[] codedOperationIds);
    }
}
