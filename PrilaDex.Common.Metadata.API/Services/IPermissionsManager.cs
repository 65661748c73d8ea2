using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// The metadata contract's own type, not the PrilaDex.Users.Interfaces one: PrilaDex.Common.Business.Infrastructure's adapters (Users/Services, Users/Repositories, MetadataConvertExtensions) convert between the two.
    /// </summary>
    public interface IPermissionsManager
    {
        event EventHandler PermissionsChangedEvent;

        bool VerifyAccess(params string[] codedOperationIds);
        IList<string> VerifyAccess2(params string[] codedOperationIds);
    }
}
