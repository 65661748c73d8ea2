/*
 * Filter.ByDescriptionLike wraps its mask in one LIKE condition on the description column and
 * forwards it through the ByCustom overloads, which end in a single read request into a new users
 * table. The read runs inside the scope returned by FApplication.AcquireStateLockIf for the
 * firm-logged-on state. Errors are collected into the returned result rather than thrown.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Handles Users services
    /// </summary>
    public static partial class FUsers
    {
        #region Filter class

        /// <summary>
        /// Holds filtering related methods
        /// </summary>
        public static partial class Filter
        {
            /// <summary>
            /// Filters by description matching a LIKE mask
            /// </summary>
            public static IResult ByDescriptionLike(String likeMask, out DSUsers.UsersDataTable users)
            {
                return ByCustom(new ICondition[]
            {
                new CCondition(FUsers.Columns.Description, SSOperationType.Like, likeMask)
            }, out users);
            }

            internal static IResult ByCustom(IEnumerable<ICondition> conditions, out DSUsers.UsersDataTable users)
            {
                // Forwards an empty aggregate array, so the read carries the conditions only.
                return ByCustom(conditions, new IAggregate[] { }, out users);
            }

            internal static IResult ByCustom(IEnumerable<ICondition> conditions, IEnumerable<IAggregate> aggregates, out DSUsers.UsersDataTable users)
            {
                var result = new CResult("ByCustom");

                // Set before the try because an out parameter must be assigned on every path; it
                // stays null unless the read succeeds.
                users = null;
                try
                {
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                    {
                        DSUsers.UsersDataTable usersInternal = new DSUsers.UsersDataTable();

                        // The sequences are copied into arrays for the request; the ordering array
                        // is always empty.
                        IDALResult readResult = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(usersInternal,
                            new List<ICondition>(conditions).ToArray(),
                            new IOrderedCol[] { },
                            new List<IAggregate>(aggregates).ToArray()
                            ));

                        result.Add(readResult);
                        // Only a successful read hands out the table; on failure the caller gets
                        // null plus the errors in the result.
                        if (readResult.Success)
                        {
                            users = usersInternal;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Reset here so that any exception, including one thrown while the using scope
                    // is disposed, leaves users null.
                    users = null;
                    result.Add(e);
                }

                return result;
            }
        }
        #endregion

        private class UserTokenData
        {
            public IUser User;
            public string Token;

            public string UserName
            {
                // Returns null when User is null instead of throwing.
                get { return User?.LoginName; }
            }
        }

        private delegate void NotifyRemoteServiceOnChangedUserDelegate(UserChangedEventArgs args);
    }
}
