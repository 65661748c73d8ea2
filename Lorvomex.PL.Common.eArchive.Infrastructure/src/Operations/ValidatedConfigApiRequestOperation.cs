/*
 * Serves as the base class for operations that must confirm eArchive settings are present before
 * making their request. ExecuteOperation runs that check and returns true, and subclasses call it
 * only for the check. Subclasses also override GetOperationName, whose base value is an empty
 * string.
 */
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    public class ValidatedConfigApiRequestOperation : IeArchiveOperation
    {
        protected readonly IeArchiveSettingsValidator settingsValidator;

        public ValidatedConfigApiRequestOperation(IeArchiveSettingsValidator settingsValidator)
        {
            this.settingsValidator = settingsValidator;
        }

        private void PreRequest()
        {
            // Any exception from the validator is not caught here, so it stops the derived
            // operation before that operation's request is made.
            settingsValidator.ValidateSettingsPresent();
        }

        public virtual ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            PreRequest();

            return new ExecuteOperationResult(operationArgs, true);
        }

        public virtual string GetOperationName()
        {
            return "";
        }
    }
}
