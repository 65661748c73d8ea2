/*
 * Answers permission questions through the permissions repository, using the login service's
 * current user when no user is given. Overloads that take coded strings first turn each one into
 * an OperationId with the decoder. VerifyAccess2 maps the ids the repository grants back to the
 * caller's strings. VerifyAccessEx checks one id at a time so it can throw for the first denied
 * one.
 */
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Users.ApplicationLayer.Exceptions;
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Repositories;
using PrilaDex.Users.Interfaces.Services;

namespace PrilaDex.Users.ApplicationLayer.Services
{
    /// <summary>
    /// The permission checks of the application: the answers come from the permissions repository,
    /// for the given user or, where none is given, for the user now logged on. Coded operation ids
    /// are read with the operation id decoder.
    /// </summary>
    public class PermissionsManager : IPermissionsManager
    {
        private readonly IPermissionsRepository permissionsRepository;
        /// <summary>
        /// Used only to fetch the operation that goes into the exception VerifyAccessEx throws.
        /// </summary>
        private readonly IOperationsRepository operationsRepository;
        private readonly ILoginService loginService;
        private readonly IOperationIdFromStringDecoder operationIdDecoder;

        public PermissionsManager(IPermissionsRepository permissionsRepository, IOperationsRepository operationsRepository,
            ILoginService loginService, IOperationIdFromStringDecoder operationIdDecoder)
        {
            this.permissionsRepository = permissionsRepository;
            this.operationsRepository = operationsRepository;
            this.loginService = loginService;
            this.operationIdDecoder = operationIdDecoder;
        }

        public bool VerifyAccess(User user, OperationId Id)
        {
            return permissionsRepository.VerifyAccess(user, Id);
        }

        public bool VerifyAccess(User user, IEnumerable<OperationId> operationIds)
        {
            return permissionsRepository.VerifyAccess(user, operationIds);
        }

        /// <summary>
        /// The user-less overloads read CurrentUser on every call, so the answer follows whoever is
        /// logged on at that moment.
        /// </summary>
        public bool VerifyAccess(OperationId Id)
        {
            return VerifyAccess(loginService.CurrentUser, Id);
        }

        public bool VerifyAccess(IEnumerable<OperationId> operationIds)
        {
            return VerifyAccess(loginService.CurrentUser, operationIds);
        }

        public bool VerifyAccess(params string[] codedOperationIds)
        {
            return VerifyAccess(loginService.CurrentUser, codedOperationIds);
        }

        public bool VerifyAccess(User user, params string[] codedOperationIds)
        {
            // All codes are decoded before the repository is asked, and the decoded ids are
            // checked as one batch; an empty params array reaches the repository as an empty list.
            return VerifyAccess(user, Decode(codedOperationIds));
        }

        /// <summary>
        /// The coded ids the user has access to, each as the caller gave it.
        /// </summary>
        public IList<string> VerifyAccess2(User user, params string[] codedOperationIds)
        {
            // Each code is kept beside its decoded id, and ToList makes the decoder run once per
            // code. For example, codes "A", "B" and "C" decode to ids 1, 2 and 3; if the
            // repository grants 1 and 3, the result is "A" and "C", in the caller's order. A code
            // given twice appears twice if its id is granted.
            var decoded = codedOperationIds.Select(code => new { Code = code, Id = operationIdDecoder.Decode(code) }).ToList();
            var granted = permissionsRepository.VerifyAccess2(user, decoded.Select(d => d.Id).ToList());
            return decoded.Where(d => granted.Contains(d.Id)).Select(d => d.Code).ToList();
        }

        public IList<string> VerifyAccess2(params string[] codedOperationIds)
        {
            return VerifyAccess2(loginService.CurrentUser, codedOperationIds);
        }

        public void VerifyAccessEx(params string[] codedOperationIds)
        {
            VerifyAccessEx(loginService.CurrentUser, codedOperationIds);
        }

        /// <summary>
        /// Throws NoPermissionToOperationException for the first operation the user has no access to.
        /// </summary>
        public void VerifyAccessEx(User user, params string[] codedOperationIds)
        {
            // Every code is decoded before the first repository check; with no codes nothing is
            // checked and nothing is thrown.
            foreach (var id in Decode(codedOperationIds))
            {
                if (!permissionsRepository.VerifyAccess(user, id))
                {
                    // Checking stops at the first denied id, so the ids after it are never
                    // queried.
                    throw new NoPermissionToOperationException(id, operationsRepository.GetOperation(id));
                }
            }
        }

        public bool VerifyAccessSkipLicencing(User user, OperationId Id)
        {
            return permissionsRepository.VerifyAccessSkipLicencing(user, Id);
        }

        public bool VerifyAccessSkipLicencing(User user, IEnumerable<OperationId> operationIds)
        {
            return permissionsRepository.VerifyAccessSkipLicencing(user, operationIds);
        }

        public void GrantAccess(User user, OperationId Id)
        {
            permissionsRepository.GrantAccess(user, Id);
        }

        public void GrantAccess(User user, IEnumerable<OperationId> operationIds)
        {
            permissionsRepository.GrantAccess(user, operationIds);
        }

        public void DenyAccess(User user, OperationId Id)
        {
            permissionsRepository.DenyAccess(user, Id);
        }

        public void DenyAccess(User user, IEnumerable<OperationId> operationIds)
        {
            permissionsRepository.DenyAccess(user, operationIds);
        }

        public bool IsAdmin
        {
            get { return permissionsRepository.IsAdmin; }
        }

        public bool IsAdminUser(User user)
        {
            return permissionsRepository.IsAdminUser(user);
        }

        /// <summary>
        /// ToList fixes the decoded ids at once, so each code is decoded exactly once however often
        /// the list is enumerated afterwards.
        /// </summary>
        private List<OperationId> Decode(IEnumerable<string> codedOperationIds)
        {
            return codedOperationIds.Select(code => operationIdDecoder.Decode(code)).ToList();
        }
    }
}
