/*
 * IModuleRightToCheck whose operation Guid is fixed at construction; with no setter, changing it
 * needs a new instance.
 */
using System;

namespace PrilaDex.Database.Interfaces
{
    public class ModuleRightToCheck : IModuleRightToCheck
    {
        private Guid operationGuid;

        public Guid OperationGuid
        {
            get { return this.operationGuid; }
        }

        public ModuleRightToCheck(Guid operationGuid)
        {
            this.operationGuid = operationGuid;
        }
    }
}
