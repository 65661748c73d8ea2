/*
 * Keeps a set of registered operation kinds and, once the first kind is registered, listens for
 * operations being added. When an addition arrives and the current user may redelegate
 * permissions, the added operations of a registered kind are granted to every other user. The
 * redelegation check looks up the "DOK_REL" operation and asks whether the user has access to it.
 * Registration must happen before any propagation, because the event subscription is made only on
 * the first RegisterType call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    /// <summary>Class responsible for Propagating user permissions.</summary>
    public static class FPermissionsPropagator
    {
        #region FIELDS

        /// <summary>
        /// Set once by Initialize so that the list is created and the handler subscribed only on
        /// the first registration.
        /// </summary>
        private static bool isInitialized;

        /// <summary>
        /// Kinds of operation, matched against each operation's ElementKindId.GuidId, whose
        /// additions are propagated.
        /// </summary>
        private static List<Guid> RegisteredTypes;
        #endregion

        #region METHODS

        /// <summary>Add guid type to registered list.</summary>
        /// <param name="type">Guid to register.</param>
        public static void RegisterType(Guid type)
        {
            Initialize();
            // The list does not reject duplicates, so registering a kind twice adds it twice.
            RegisteredTypes.Add(type);
        }

        /// <summary>Check if user can redelegate permissions for given operation type.</summary>
        /// <param name="userId">Id of user.</param>
        /// <param name="operationsType">Guid of operation type.</param>
        /// <returns>True if user can, otherwise false.</returns>
        public static bool CanRedelegatePermissions(IIdentifier userId, Guid operationsType)
        {
            bool result = false;

            // Only Initialize creates the list, so before any RegisterType call no type is
            // registered.
            if (RegisteredTypes != null && RegisteredTypes.Contains(operationsType))
            {
                result = CanRedelegatePermissions(userId);
            }

            return result;
        }

        /// <summary>Check if user can redelegate permissions.</summary>
        /// <param name="userId">Id of user.</param>
        /// <returns>True if user can, otherwise false.</returns>
        public static bool CanRedelegatePermissions(IIdentifier userId)
        {
            bool result = false;
            // If validation fails, the method answers false without looking up the operation.
            CResult sret = EVRIVIKParamsValidator.Validate("CanRedelegatePermissions");

            if (!sret.Success)
            {
                return false;
            }

            IOperation redelegateOperation;
            // When no operation is found, result keeps its initial false and access is not
            // checked.
            sret.Check(FEKOperations.GetOperation("DOK_REL", out redelegateOperation));

            if (redelegateOperation != null)
            {
                sret.Check(FOPermissions.VerifyAccess(userId, new List<IOperation> { redelegateOperation }, out result));
            }
            
            // A failure in either the lookup or the access check gives false, whatever result
            // holds.
            if (!sret.Success)
            {
                return false;
            }

            return result;
        }

        #endregion

        #region PRIVATE METHODS

        private static void Initialize()
        {
            if (isInitialized)
            {
                return;
            }
            RegisteredTypes = new List<Guid>();
            FEKOperations.OperationChanged += FEKOperations_OperationChanged;
            isInitialized = true;
        }

        private static IResult FEKOperations_OperationChanged(object sender, OperationChangedEventArgs args)
        {
            CResult sret = new CResult("FPermissionsPropagator.FEKOperations_OperationChanged");

            // Updates and removals are ignored; only added operations are propagated.
            if (args.ChangeType != DataChangeType.Add)
            {
                return sret;
            }

            // Detached while this runs and reattached before each return below.
            FEKOperations.OperationChanged -= FEKOperations_OperationChanged;
            IIdentifier currentUserId;

            // Without a current user nothing is propagated, and the handler is attached again
            // before returning.
            sret.Check(FLoginService.GetCurrentUserId(out currentUserId));

            if (!sret.Success)
            {
                FEKOperations.OperationChanged += FEKOperations_OperationChanged;
                return sret;
            }

            if (CanRedelegatePermissions(currentUserId))
            {
                // If kinds A and B are added and only A is registered, only the A operations are
                // kept and granted.
                List<IOperation> operations = args.Operations.Where(op => RegisteredTypes.Any(ek => op.ElementKindId.GuidId == ek)).ToList();
                if (operations.Count > 0)
                {
                    sret.Check(PropagatePermission(operations));
                }
            }

            FEKOperations.OperationChanged += FEKOperations_OperationChanged;

            return sret;
        }

        private static IResult PropagatePermission(IEnumerable<IOperation> operations)
        {
            CResult sret = new CResult("FPermissionsPropagator.PropagatePermission");
            IIdentifier currentUserId;

            if (sret.Check(FLoginService.GetCurrentUserId(out currentUserId)).Error)
            {
                return sret;
            }

            List<IIdentifier> userIds;
            if (sret.Check(FUsers._GetUsersIds(null, null, out userIds)).Error)
            {
                return sret;
            }

            // The current user is taken out so that access is granted only to the other users.
            userIds.Remove(currentUserId);
            if (userIds != null && userIds.Any())
            {
                foreach (IIdentifier userId in userIds)
                {
                    sret.Check(FOPermissions.GrantAccess(userId, operations, true));
                }
            }

            return sret;
        }
             
        #endregion
        
    }
}
