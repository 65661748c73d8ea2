/*
 * Adapts the users module's permissions manager to the metadata API's IPermissionsManager. Both
 * VerifyAccess methods pass the coded operation ids straight through, while permission-change
 * notifications come from a separately injected permissions repository.
 */
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Users.Interfaces.Repositories;
using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Business.Infrastructure.Users.Services
{
    public class PermissionsManagerAdapter : IPermissionsManager
    {
        private readonly PrilaDex.Users.Interfaces.Services.IPermissionsManager permissionsManager;

        public PermissionsManagerAdapter(PrilaDex.Users.Interfaces.Services.IPermissionsManager permissionsManager, IPermissionsRepository permissionsRepository)
        {
            this.permissionsManager = permissionsManager;
            // The repository serves only to hook its PermissionsChanged event here and is not
            // stored. The event is re-raised as PermissionsChangedEvent with the original sender
            // and arguments.
            permissionsRepository.PermissionsChanged += (sender, args) => PermissionsChangedEvent?.Invoke(sender, args);
        }

        public event EventHandler PermissionsChangedEvent;

        public bool VerifyAccess(params string[] codedOperationIds)
        {
            return this.permissionsManager.VerifyAccess(codedOperationIds);
        }

        public IList<string> VerifyAccess2(params string[] codedOperationIds)
        {
            return this.permissionsManager.VerifyAccess2(codedOperationIds);
        }
    }
}
