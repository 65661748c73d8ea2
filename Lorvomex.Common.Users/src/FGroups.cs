/*
 * Manages user groups, their members and their operation permissions through the DAL command
 * layer. Membership and permissions share one effective-permission (EffPerm) table. A row with a
 * group but no user is a group-level entry, and each member gets a per-user copy of it, so adding
 * a user or a permission fans rows out, and removing one deletes the matching copies. Each method
 * that reaches the data layer first takes the logon lock and the firm-logged-on state lock, and
 * records DAL outcomes and caught exceptions in the returned IResult instead of throwing.
 * Multi-step writes run inside a TransScope that is completed only on success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// API for managing groups
    /// </summary>
    public static class FGroups
    {
        /// <summary>
        /// Static constructor
        /// </summary>
        static FGroups()
        {
            // The subscription is made the first time any member of the class is touched, which is
            // what calling StaticConstruct guarantees.
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }

        /// <summary>
        /// Runs for each session opened through FCommonServer: it attaches the entity registration
        /// handler and then runs Init.
        /// </summary>
        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            DALFRegistration.RegisterEntitiesEvent += DALFRegistration_RegisterEntitiesEvent;
            // Init's result goes through EVRIVIKUtility.Verify.
            Lorvomex.Common.Defs.EVRIVIKUtility.Verify( Init());
        }

        /// <summary>
        /// Register entity provider
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
        {
            // Registers the DSEffPermissions dataset through the default registration routine so
            // its tables are available to the DAL, and returns that routine's result to the event.
            return DALFRegistration.RegisterEntitiesDefault(new DSEffPermissions());
        }

        /// <summary>
        /// Explicit perform class contructor
        /// </summary>
        public static void StaticConstruct()
        {
        }

        /// <summary>
        /// Init groups managements facility
        /// </summary>
        public static IResult Init()
        {
            // Does no work beyond creating a result labelled with INIT_GROUPS, so the verification
            // in the session handler checks this fresh result.
            return new CResult(Resource.INIT_GROUPS);
        }

        /// <summary>
        /// Get all data associated with groups
        /// </summary>
        /// <param name="tblGroup"></param>
        /// <returns></returns>
        public static IResult GetGroups(out DSEffPermissions.GroupsDataTable tblGroup)
        {
            var result = new CResult(Resource.Op_FetchDataFromService);
            // The out table is created before the try, so callers always get a table back, left
            // empty when the read fails or throws.
            tblGroup = new DSEffPermissions.GroupsDataTable();

            try
            {
                // Both locks are released by the using blocks even when the read throws; the catch
                // below then records the exception.
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Reads the group rows with the reserved read command; no condition is given,
                    // so the request is not narrowed to any group.
                    result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandRead", tblGroup)));
                }
                
            }
            catch (Exception e)
            {
                // Exceptions are recorded in the result rather than rethrown, so callers must
                // inspect the returned IResult instead of relying on try/catch.
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Add new user group and its permission set
        /// </summary>
        /// <param name="Nazwa"></param>
        /// <returns></returns>
        public static IResult AddGroup(string Nazwa)
        {
            var result = new CResult(Resource.ADD_GROUP);
            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Required lets the scope take part in a surrounding transaction when there is
                    // one; the group insert and its permission insert are committed only when
                    // Complete is reached.
                    using (TransScope scope = new TransScope(TransactionScopeOption.Required))
                    {
                        //create new gorup and save it
                        DSEffPermissions.GroupsDataTable tbGroups = new DSEffPermissions.GroupsDataTable();
                        DSEffPermissions.EffPermDataTable tbPermissions = new DSEffPermissions.EffPermDataTable();
                        // The permission row is created but not yet attached to its table; this
                        // method sets only its GroupId, leaving user and operation unset.
                        DSEffPermissions.EffPermRow rowPermDef = tbPermissions.NewEffPermRow();

                        // Nazwa is passed in two positions together with a fresh GUID; the Id read
                        // here is the row's local value before saving and is overwritten after the
                        // save.
                        rowPermDef.GroupId = tbGroups.AddGroupsRow(Nazwa, Guid.NewGuid(), Nazwa).Id;

                        //save new group with defined guid - to obtain group id in table row
                        result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", tbGroups));

                        //if save is succeded - set new group id
                        if (result.Success)
                        {
                            // After the save the group row carries the id assigned by the store,
                            // so it is read back from the first and only row and copied into the
                            // permission row.
                            rowPermDef.GroupId = ((DSEffPermissions.GroupsRow) tbGroups.Rows[0]).Id;
                            // This group-level entry has no user or operation set, which is the
                            // kind of row AddUserToGroup later copies for each new member.
                            tbPermissions.AddEffPermRow(rowPermDef);
                            //save rows with permissions associated with new group
                            result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", tbPermissions));
                        }

                        // Success covers both saves; if either failed, the scope is disposed
                        // without Complete.
                        if (result.Success)
                        {
                            scope.Complete();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }
        #region Common functionality
        /// <summary>
        /// Get group data based on idGroup
        /// </summary>
        /// <param name="idGroup"></param>
        /// <param name="rowGroup"></param>
        /// <returns></returns>
        public static IResult GetGroupData(IIdentifier idGroup, out DSEffPermissions.GroupsRow rowGroup)
        {
            var result = new CResult(Resource.GetGroupData);
            rowGroup = null;

            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DSEffPermissions.GroupsDataTable tblGroups = new DSEffPermissions.GroupsDataTable();
                    // The lookup condition is built from the identifier against both the Id and
                    // GUID columns of the groups table.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tblGroups,
                                                                            DALMaker.MakeIdentifierCondition(
                                                                                idGroup, tblGroups.IdColumn,
                                                                                tblGroups.GUIDColumn))));

                    // A missing group is not an error: the result stays successful and rowGroup
                    // stays null, so callers must test the row as well as the result; with several
                    // matches only the first row is returned.
                    if (result.Success && tblGroups.Rows.Count > 0)
                    {//set the return parameters
                        rowGroup = (DSEffPermissions.GroupsRow)tblGroups.Rows[0];
                    }
                }
            }
            catch(Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Get group data based on group name
        /// </summary>
        /// <param name="nazwa"></param>
        /// <param name="rowGroup"></param>
        /// <returns></returns>
        public static IResult GetGroupData(string nazwa, out DSEffPermissions.GroupsRow rowGroup)
        {
            var result = new CResult(Resource.GetGroupData);
            rowGroup = null;

            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DSEffPermissions.GroupsDataTable tblGroups = new DSEffPermissions.GroupsDataTable();
                    // Matches on the name column; nothing here forces names to be unique, so when
                    // several groups share a name the first row read is returned.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tblGroups,
                                                                            new CCondition(tblGroups.NameColumn, nazwa))));

                    if (result.Success && tblGroups.Rows.Count > 0)
                    {//set the return parameters
                        rowGroup = (DSEffPermissions.GroupsRow)tblGroups.Rows[0];
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Update SCTGRUPY table
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IResult SaveGroup(DSEffPermissions.GroupsDataTable dt)
        {
            // Validation runs before any lock is taken; a null table returns the validator's
            // failed result without touching the store.
            var result = EVRIVIKParamsValidator.Validate(Resource.SAVE_GROUP_DATA,
                                                     new CParamValidator("dt", dt, dt != null && dt != null));
            if (!result.Success)
            {
                return result;
            }

            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {

                    // The reserved save command writes the table's pending changes, so what is
                    // stored depends on the row states the caller left in dt: added, modified or
                    // deleted.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dt)));
                }
            }
            catch(Exception e)
            {
                result.Add(e);
            }

            return result;
        }
        #endregion
        #region PERMISSION MANAGEMENT
        /// <summary>
        /// Method update group permissions
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IResult SetGroupPermissions(DSPermissions.TableGroupsPermDataTable dt)
        {
            var result = new CResult(Resource.SAVE_GROUP_DATA);
            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The scope wraps every per-row add or remove below, so all permission changes
                    // for the table are committed only when this scope completes.
                    using (var scope = new TransScope())
                    {
                        // Each row's Granted flag decides the direction: true grants the operation
                        // to the group and its members, false deletes the matching rows; rows are
                        // handled in table order.
                        foreach (DSPermissions.TableGroupsPermRow rowPerm in dt)
                        {
                            if (rowPerm.Granted)
                            {
                                result.Accept(AddPermToGroup(rowPerm));
                            }
                            else
                            {
                                result.Accept(RemovePermFromGroup(rowPerm));
                            }
                            // The loop stops at the first failing row, so later rows are not
                            // attempted and the scope is left uncompleted.
                            if(result.Error) break;
                        }

                        if (result.Success)
                        {
                            scope.Complete();
                        }
                    }
                }
            }
            catch(Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Builds a grid of group, element kind, set and operation combinations and marks whether
        /// the group holds each operation in each set. A null or empty id list means no filter on
        /// that dimension; non-empty lists are ANDed together as IN conditions.
        /// </summary>
        public static IResult GetGroupDefinedPermissions(IEnumerable<IIdentifier> GroupsId, IEnumerable<IIdentifier> ElKindsId,
                                                         IEnumerable<IIdentifier> OpersId, IEnumerable<IIdentifier> setsId,
                                                         out DSPermissions.TableGroupsPermDataTable tbPermissions)
        {
            var result = new CResult(Resource.Op_FetchDataFromService);
            // This empty table is the target handed to the join read; on success it is replaced by
            // a freshly built table below.
            tbPermissions = new DSPermissions.TableGroupsPermDataTable();
            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DSPermissions.EffPermDataTable tbEffPermissions = new DSPermissions.EffPermDataTable();
                    DSPermissions.EKOperationsDataTable tbEKOperations = new DSPermissions.EKOperationsDataTable();
                    DSPermissions.ElementKindsDataTable tbElementKinds = new DSPermissions.ElementKindsDataTable();
                    DSEffPermissions.SetsDataTable tbSets = new DSEffPermissions.SetsDataTable();
                    DSEffPermissions.GroupsDataTable tbGroups = new DSEffPermissions.GroupsDataTable();
                    

                    DataSet ds = new DataSet();
                    ds.Tables.Add(tbEffPermissions);
                    ds.Tables.Add(tbEKOperations);
                    ds.Tables.Add(tbElementKinds);
                    ds.Tables.Add(tbGroups);
                    ds.Tables.Add(tbSets);

                    // The aliases given here are the names read back from each result row further
                    // down, so renaming one requires changing the matching lookup; the two EffPerm
                    // columns keep their own column names.
                    CResultColumn[] columns = new[]
                                                  {
                                                      new CResultColumn(tbGroups.IdColumn, "GroupId"),
                                                      new CResultColumn(tbGroups.NameColumn, "GroupName"),
                                                      new CResultColumn(tbElementKinds.ElementKindIdColumn, "EKId"),
                                                      new CResultColumn(tbElementKinds.NameColumn, "EKName"),
                                                      new CResultColumn(tbEKOperations.OperationIdColumn, "OperId"),
                                                      new CResultColumn(tbEKOperations.NameColumn, "OperName"),
                                                      new CResultColumn(tbSets.IdColumn, "SetId"),
                                                      new CResultColumn(tbSets.NameColumn, "SetName"),
                                                      new CResultColumn(tbEffPermissions.AUIdColumn,
                                                                        tbEffPermissions.AUIdColumn.ColumnName),
                                                      new CResultColumn(tbEffPermissions.GroupIdColumn,
                                                                        tbEffPermissions.GroupIdColumn.ColumnName)
                                                  };

                    // AUId is the aggregated column; its value is only tested for null below,
                    // which is what a sum gives when the left outer join found no permission row.
                    CAggregate[] aggregates = new[]
                                                  {
                                                      new CAggregate(tbEffPermissions.AUIdColumn, AggregateType.sum)
                                                  };

                    // Groups are joined to element kinds with no column pairs given, element kinds
                    // to sets through SetDefId = DefId, and element kinds to operations through
                    // ElementKindId. The last join is left outer on group, set and operation, so
                    // combinations without a permission row still come back, with null EffPerm
                    // columns.
                    CJoinCriteria[] joins = new[]
                                                {
                                                    new CJoinCriteria(tbGroups, tbElementKinds),
                                                    new CJoinCriteria(new[] {tbElementKinds.SetDefIdColumn},
                                                                      new[] {tbSets.DefIdColumn}),
                                                    new CJoinCriteria(new[] {tbElementKinds.ElementKindIdColumn},
                                                                      new[] {tbEKOperations.ElementKindIdColumn}),
                                                    new CJoinCriteria(tbGroups, tbEffPermissions,
                                                                      new[]
                                                                          {
                                                                              tbGroups.IdColumn, tbSets.IdColumn,
                                                                              tbEKOperations.OperationIdColumn
                                                                          },
                                                                      new[]
                                                                          {
                                                                              tbEffPermissions.GroupIdColumn,
                                                                              tbEffPermissions.SetIdColumn,
                                                                              tbEffPermissions.OperIdColumn
                                                                          },
                                                                      SSJoinType.LeftOuter)
                                                };
                    var crit = new List<ICondition>();
                    // Each filter block collects IntId values, and an empty enumeration adds no
                    // condition, the same as null; for example, GroupsId holding ids 3 and 7 adds
                    // Groups.Id IN (3, 7).
                    if(GroupsId != null)
                    {
                        var idx = new List<int>();
                        foreach (var i in GroupsId )
                        {
                            idx.Add(i.IntId);
                        }
                        if(idx.Count > 0)
                        {
                            crit.Add(new CCondition(SSLogic.And, tbGroups.IdColumn, SSOperationType.In, idx));
                        }
                    }
                    if (setsId != null)
                    {
                        var idx = new List<int>();
                        foreach (var i in setsId)
                        {
                            idx.Add(i.IntId);
                        }
                        if (idx.Count > 0)
                        {
                            crit.Add(new CCondition(SSLogic.And, tbSets.IdColumn, SSOperationType.In, idx));
                        }
                    }
                    if (ElKindsId != null)
                    {
                        var idx = new List<int>();
                        foreach (var i in ElKindsId)
                        {
                            idx.Add(i.IntId);
                        }
                        if (idx.Count > 0)
                        {
                            crit.Add(new CCondition(SSLogic.And, tbElementKinds.ElementKindIdColumn, SSOperationType.In,
                                                    idx));
                        }
                    }
                    if (OpersId != null)
                    {
                        var idx = new List<int>();
                        foreach (var i in OpersId)
                        {
                            idx.Add(i.IntId);
                        }
                        if (idx.Count > 0)
                        {
                            crit.Add(new CCondition(SSLogic.And, tbEKOperations.OperationIdColumn, SSOperationType.In,
                                                    idx));
                        }

                    }
                    var tbResult = tbPermissions;
                    var idr = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(tbResult, columns, joins, crit.ToArray(), null, aggregates));
                    result.Check(idr);
                    // On failure the method returns early, with tbPermissions still being the
                    // table given to the read request.
                    if (!(bool)result)
                    {
                        return result;
                    }
                    // The out table is rebuilt from the LastJoinRead table of the returned
                    // dataset, so it holds only the rows created in this loop.
                    tbPermissions = new DSPermissions.TableGroupsPermDataTable();
                    foreach (DataRow resRow in idr.ResultDataSet.Tables["LastJoinRead"].Rows)
                    {
                        DSPermissions.TableGroupsPermRow newRow = tbPermissions.NewTableGroupsPermRow();
                        newRow.OperationId = (int) resRow["OperId"];
                        newRow.OperationName = (string)resRow["OperName"];
                        newRow.ElementKindId = (int) resRow["EKId"];
                        newRow.ElementKindName = (string) resRow["EKName"];
                        newRow.SetId = (int) resRow["SetId"];
                        newRow.SetName = (string) resRow["SetName"];
                        // Group columns can come back null, so null-aware setters are used instead
                        // of casts, which would fail on DBNull.
                        if(!resRow.IsNull("GroupId"))
                        {
                            newRow.GroupId = (int) resRow["GroupId"];
                        } else
                        {
                            newRow.SetGroupIdNull();
                        }
                        if (resRow.IsNull("GroupName"))
                        {
                            newRow.SetGroupNameNull();
                        } else
                        {
                            newRow.GroupName = (string) resRow["GroupName"];
                        }
                        // No description is read from the store; it is always set to an empty
                        // string.
                        newRow.OperationDescription = string.Empty;
                        // Granted is true when the aggregated AUId is not null, meaning at least
                        // one permission row matched the group, set and operation; a combination
                        // with no matching EffPerm entry becomes Granted false.
                        newRow.Granted = !resRow.IsNull(tbEffPermissions.AUIdColumn.ColumnName);
                        tbPermissions.AddTableGroupsPermRow(newRow);
                    }
                    // Marks every built row Unchanged, so the returned table carries no pending
                    // inserts.
                    tbPermissions.AcceptChanges();
                }
            }
            catch(Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        #endregion
        #region OPERATIONS MANAGEMENT
        /// <summary>
        /// Remove user group
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        public static IResult RemoveGroup(IIdentifier groupID)
        {
            var result = new CResult(Resource.DELETE_GROUP);
            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DSEffPermissions.GroupsDataTable tbGroups = new DSEffPermissions.GroupsDataTable();
                    // The group is looked up by identifier against both the Id and GUID columns,
                    // the same way GetGroupData does.
                    var requestSelect = DALMaker.MakeReadRequest(tbGroups,
                                                                 DALMaker.MakeIdentifierCondition(groupID,
                                                                                                  tbGroups.IdColumn,
                                                                                                  tbGroups.GUIDColumn));

                    result.Add(DALFExec.ExecuteCmd(requestSelect));
                    if (result.Success)
                    {
                        // Every matching group row is deleted and saved in one command; when
                        // nothing matches, a GroupNotFoundException is recorded in the result.
                        if(tbGroups.Count > 0)
                        {
                            foreach (DataRow row in tbGroups.Rows)
                            {
                                row.Delete();
                            }
                            result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", tbGroups));
                        } else
                        {
                            result.Add(new GroupNotFoundException());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }
        #endregion
        #region USERS MANAGEMENT
        /// <summary>
        /// Lists the members of a group, where membership is an EffPerm row that has the group and
        /// a user but no operation.
        /// </summary>
        public static IResult GetUsersByGroup(IIdentifier idGroup, out DSEffPermissions.UsersDataTable dtUsers)
        {
            var result = new CResult(Resource.GetUsers4Grup);
            dtUsers = new DSEffPermissions.UsersDataTable();
            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The typed dataset supplies the Users and EffPerm tables and the
                    // FK_Users_EffPerm relation used for the join; a null idGroup throws at IntId
                    // and is recorded by the catch.
                    var dsEffPerm = new DSEffPermissions();

                    //prepare criteria for user group
                    var criteria = new ICondition[]
                                       {
                                           new CCondition(dsEffPerm.EffPerm.GroupIdColumn, idGroup.IntId),
                                           new CCondition(dsEffPerm.EffPerm.OperIdColumn, SSOperationType.IsNull, "NULL"),
                                           new CCondition(dsEffPerm.EffPerm.UserIdColumn, SSOperationType.IsNotNull, "NULL")
                                       };

                    var selectItems = DALMaker.MakeSelectItems(new[] { dsEffPerm.Users }, new[] { dsEffPerm.EffPerm });
                    var joinCriteria =
                        new IJoinCriteria[] { new CJoinCriteria(dsEffPerm.Relations["FK_Users_EffPerm"], SSJoinType.LeftOuter) };
                    var res = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(dsEffPerm.Users, selectItems, joinCriteria,
                                                                               criteria, new IOrderedCol[0],
                                                                               new IAggregate[0]));
                    result.Add(res);
                    if (res.Success)
                    {
                        // The joined rows are merged into the out table; when the read fails,
                        // dtUsers stays empty.
                        dtUsers.Merge(res.ResultDataSet.Tables["LastJoinRead"]);
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Grants one operation to a group by adding the group-level row and a row for each member,
        /// skipping any entry that already holds the operation; new rows are stamped with the
        /// current user's id.
        /// </summary>
        public static IResult AddPermToGroup(DSPermissions.TableGroupsPermRow rowPerm)
        {
            var result = new CResult(Resource.ADD_OPER_GRUP);
            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IIdentifier auId;

                    // The caller's id and admin role are both checked through EVRIVIKUtility.Verify
                    // before anything is read.
                    EVRIVIKUtility.Verify(FLoginService.GetCurrentUserId(out auId));
                    EVRIVIKUtility.Verify(FRoles.HasAdminRole());

                    // First read: the distinct group, user and operation triples already stored
                    // for this group and operation.
                    var tbContext = new DSEffPermissions.EffPermDataTable();
                    var criteria = new ICondition[]
                                       {
                                           new CCondition(tbContext.GroupIdColumn, rowPerm.GroupId),
                                           new CCondition(tbContext.OperIdColumn, rowPerm.OperationId)
                                       };
                    IResultColumn[] selectItems = new[]
                                                      {
                                                          new CResultColumn(tbContext.GroupIdColumn),
                                                          new CResultColumn(tbContext.UserIdColumn),
                                                          new CResultColumn(tbContext.OperIdColumn)
                                                      };
                    var joinCriteria = new IJoinCriteria[0];

                    IDALResult res;
                    result.Add(res = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(tbContext, ResultSetModifiers.Distinct,
                                                                               selectItems, joinCriteria,
                                                                               criteria, new IOrderedCol[0],
                                                                               new IAggregate[0])));
                    // addUser records that the group-level entry (null UserId) already has the
                    // operation; users lists the members who already have it.
                    var addUser = false;
                    var users = new List<int>();
                    foreach(DataRow row in res.ResultDataSet.Tables["LastJoinRead"].Rows)
                    {
                        if(row.IsNull(tbContext.UserIdColumn.ColumnName))
                        {
                            addUser = true;
                        } else
                        {
                            users.Add((int) row[tbContext.UserIdColumn.ColumnName]);
                        }
                    }
                    // Second read: every distinct user entry of the group, including its null-user
                    // group-level entry; these are the entries that must end up holding the
                    // operation.
                    tbContext = new DSEffPermissions.EffPermDataTable();
                    criteria = new ICondition[]
                                   {
                                       new CCondition(tbContext.GroupIdColumn, rowPerm.GroupId)
                                   };
                    selectItems = new[]
                                      {
                                          new CResultColumn(tbContext.GroupIdColumn),
                                          new CResultColumn(tbContext.UserIdColumn)
                                      };
                    joinCriteria = new IJoinCriteria[0];
                    result.Add(res = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(tbContext, ResultSetModifiers.Distinct,
                                                                               selectItems, joinCriteria,
                                                                               criteria, new IOrderedCol[0],
                                                                               new IAggregate[0])));
                    // Example: group 5 and operation 12, with existing rows (5, null, 12) and (5,
                    // 8, 12), and group entries for null, 8 and 9. addUser is true and users holds
                    // 8, so only a row for user 9 with operation 12 is inserted.
                    if (result.Success)
                    {
                        foreach(DataRow row in res.ResultDataSet.Tables["LastJoinRead"].Rows)
                        {
                            DSEffPermissions.EffPermRow newRow = tbContext.NewEffPermRow();
                            newRow.GroupId = (int) row[tbContext.GroupIdColumn.ColumnName];
                            // A null user id is the group-level entry: it is skipped when the
                            // first read already found it, otherwise a null-user row is added.
                            if(row.IsNull(tbContext.UserIdColumn.ColumnName))
                            {
                                if(addUser)
                                {
                                    continue;
                                } else
                                {
                                    newRow.SetUserIdNull();
                                }
                            } else
                            {
                                var idUser = (int) row[tbContext.UserIdColumn.ColumnName];
                                // Members who already hold the operation are skipped, so repeating
                                // the same grant inserts no duplicates.
                                if(users.Contains(idUser))
                                {
                                    continue;
                                } else
                                {
                                    newRow.UserId = idUser;
                                }
                            }
                            newRow.OperId = rowPerm.OperationId;
                            // ElementId and SetId are copied together with their nullness, so a
                            // null value in the request row stays null in every new row.
                            if(rowPerm.IsElementIdNull())
                            {
                                newRow.SetElementIdNull();
                            } else
                            {
                                newRow.ElementId = rowPerm.ElementId;
                            }
                            if(rowPerm.IsSetIdNull())
                            {
                                newRow.SetSetIdNull();
                            } else
                            {
                                newRow.SetId = rowPerm.SetId;
                            }
                            // RoleId is cleared, and AUId records the current user id obtained at
                            // the start of the method.
                            newRow.SetRoleIdNull();
                            newRow.AUId = auId.IntId;
                            tbContext.AddEffPermRow(newRow);
                        }
                        // All new rows are inserted with one save; when every entry was skipped,
                        // the saved table is empty.
                        result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", tbContext));
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        public static IResult RemovePermFromGroup(DSPermissions.TableGroupsPermRow perm)
        {
            var result = new CResult(Resource.DEL_OPER_GROUP);
            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DSEffPermissions.EffPermDataTable tbContext = new DSEffPermissions.EffPermDataTable();
                    // Matches on group, operation and set with no user condition, so the
                    // group-level row and every member's copy are deleted together.
                    var criteria = new ICondition[]
                                       {
                                           new CCondition(tbContext.GroupIdColumn, perm.GroupId),
                                           new CCondition(tbContext.OperIdColumn, perm.OperationId),
                                           new CCondition(tbContext.SetIdColumn, perm.SetId)
                                       };
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tbContext, criteria)));
                    // Finding no matching rows is not an error: nothing is saved and the result
                    // stays successful.
                    if (result.Success && tbContext.Rows.Count > 0)
                    {
                        foreach(DataRow row in tbContext.Rows)
                        {
                            row.Delete();
                        }
                        result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", tbContext));
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Check wheter user belong to group
        /// </summary>
        /// <param name="idGroup"></param>
        /// <param name="idUser"></param>
        /// <param name="bInGroup"></param>
        /// <returns></returns>
        public static IResult UserInGroup(IIdentifier idGroup, IIdentifier idUser, out bool bInGroup)
        {
            var result = new CResult(Resource.USER_IN_GROUP);
            // bInGroup stays false when the read fails or throws, so check the result before
            // trusting it.
            bInGroup = false;
            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DSEffPermissions.EffPermDataTable tbContext = new DSEffPermissions.EffPermDataTable();
                    // Any EffPerm row with this group and user counts, whether it is the
                    // membership row or one of the user's permission copies.
                    var criteria = new ICondition[]
                                       {
                                           new CCondition(tbContext.GroupIdColumn, idGroup.IntId),
                                           new CCondition(tbContext.UserIdColumn, idUser.IntId)
                                       };
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tbContext, criteria)));
                    if (result.Success && tbContext.Rows.Count > 0)
                    {
                        bInGroup = true;
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Makes a user a member by copying each group-level entry (null UserId) of the group into
        /// a new row for that user, stamped with the current user's id.
        /// </summary>
        public static IResult AddUserToGroup(IIdentifier idGroup, IIdentifier idUser)
        {
            var result = new CResult(Resource.ADD_USER_GROUP);
            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IIdentifier auId;

                    EVRIVIKUtility.Verify(FLoginService.GetCurrentUserId(out auId));
                    EVRIVIKUtility.Verify(FRoles.HasAdminRole());
                    using(var scope = new TransScope())
                    {
                        DSEffPermissions.EffPermDataTable tbEffPermissions= new DSEffPermissions.EffPermDataTable();
                        // Reads the group's group-level entries, which include the entry AddGroup
                        // creates and any operations granted to the group.
                        result.Add( DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tbEffPermissions, 
                                                                        new CCondition( tbEffPermissions.GroupIdColumn, idGroup.IntId ),
                                                                        new CCondition( tbEffPermissions.UserIdColumn, SSOperationType.IsNull, "NULL"))));
                        if(result.Success)
                        {
                            foreach (DSEffPermissions.EffPermRow rowEffPerm in tbEffPermissions.Rows)
                            {
                                // SetAdded must run while the loaded row is still Unchanged; it
                                // turns the row into an insert, so after UserId is filled in the
                                // save adds a new row for the user and leaves the group-level row
                                // in place. For example, a group with three group-level rows gives
                                // the user three new rows.
                                rowEffPerm.SetAdded();
                                rowEffPerm.UserId = idUser.IntId;
                                rowEffPerm.AUId = auId.IntId;
                            }
                            // A group without group-level rows saves an empty table, so the call
                            // succeeds without adding any row.
                            result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", tbEffPermissions));
                            if(result.Success)
                            {
                                scope.Complete();
                            }
                        } 
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        public static IResult RemoveUserGroup(IIdentifier idGroup, IIdentifier idUser)
        {
            var result = new CResult(Resource.DEL_USER_GROUP);
            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DSEffPermissions.EffPermDataTable tbContext = new DSEffPermissions.EffPermDataTable();
                    // Deletes every row pairing this group and user: the membership row and all of
                    // the user's copies of group permissions.
                    var criteria = new ICondition[]
                                       {
                                           new CCondition(tbContext.GroupIdColumn, idGroup.IntId),
                                           new CCondition(tbContext.UserIdColumn, idUser.IntId)
                                       };
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tbContext, criteria)));
                    if (result.Success && tbContext.Rows.Count > 0)
                    {
                        foreach(DataRow row in tbContext.Rows)
                        {
                            row.Delete();
                        }
                        result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", tbContext));
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        public static IResult ModifyGroups4User(IIdentifier userId, DSEffPermissions.GroupsDataTable newGroups)
        {
            // userId must be neither null nor CIdentifier.Empty; a failed validation returns
            // before any lock is taken or any read is made.
            var result = EVRIVIKParamsValidator.Validate(Resource.ModifyUserGroups, 
                                                 new CParamValidator("userId", userId, new object[] { null, CIdentifier.Empty }),
                                                 new CParamValidator("newGroups", newGroups, null));
            if(!result.Success)
            {
                return result;
            }
            try
            {

                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DSEffPermissions.GroupsDataTable oldGroups;
                    // The old group list is read before the scope opens and goes through
                    // EVRIVIKUtility.Verify.
                    EVRIVIKUtility.Verify(GetGroups4User(userId, out oldGroups));
                    using(var scope = new TransScope())
                    {
                        // The user is first removed from all current groups and then added to each
                        // requested group, so a group that appears in both lists is re-created
                        // from its current group-level rows.
                        foreach (DSEffPermissions.GroupsRow oldGroup in oldGroups)
                        {
                            result.Add(RemoveUserGroup(new CIdentifier(oldGroup.Id, oldGroup.GUID), userId));
                        }
                        foreach (DSEffPermissions.GroupsRow newGroup in newGroups)
                        {
                            // Each nested call takes the locks and opens its own scope; results
                            // accumulate with Add, so any single failure keeps this outer scope
                            // from completing.
                            result.Add(AddUserToGroup(new CIdentifier(newGroup.Id, newGroup.GUID), userId));
                        }
                        if(result.Success)
                        {
                            scope.Complete();
                        }
                    }

                }
            }
            catch(Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        public static IResult GetGroups4User(IIdentifier idUser, out DSEffPermissions.GroupsDataTable dtGroups)
        {
            // dtGroups is created before validation, so even a rejected call returns an empty
            // table.
            dtGroups = new DSEffPermissions.GroupsDataTable();
            var result = EVRIVIKParamsValidator.Validate(Resource.GetGroup4User,
                                                 new CParamValidator("idUser", idUser, new object[] { null, CIdentifier.Empty })
                );
            if(!result.Success)
            {
                return result;
            }
            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    //prepare criteria for user group
                    var dsEffPerm = new DSEffPermissions();
                    // Selects membership rows only (the user's rows that have a group and no
                    // operation) and joins them to Groups through FK_Groups_EffPerm.
                    var criteria = new ICondition[]
                                   {
                                       new CCondition(dsEffPerm.EffPerm.UserIdColumn, idUser.IntId),
                                       new CCondition(dsEffPerm.EffPerm.OperIdColumn, SSOperationType.IsNull, "NULL"),
                                       new CCondition(dsEffPerm.EffPerm.GroupIdColumn, SSOperationType.IsNotNull, "NULL")
                                   };
                    var selectItems = DALMaker.MakeSelectItems(new[] { dsEffPerm.Groups }, new[] { dsEffPerm.EffPerm });
                    var joinCriteria = new IJoinCriteria[] { new CJoinCriteria(dsEffPerm.Relations["FK_Groups_EffPerm"], SSJoinType.LeftOuter) };
                    var res =
                        DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(dtGroups, selectItems, joinCriteria, criteria,
                                                                         new IOrderedCol[0], new IAggregate[0]));
                    result.Add(res);
                    if (res.Success)
                    {
                        dtGroups.Merge(res.ResultDataSet.Tables["LastJoinRead"]);
                    }
                }
            }
            catch(Exception e)
            {
                result.Add(e);
            }
            return result;
        }
        #endregion

        public static IResult ModifyUsers4Group(IIdentifier groupId, DSEffPermissions.UsersDataTable newUsers)
        {
            var result = EVRIVIKParamsValidator.Validate(Resource.ModifyUserGroups,
                                                 new CParamValidator("groupId", groupId, new object[] { null, CIdentifier.Empty }),
                                                 new CParamValidator("newGroups", newUsers, null));
            if (!result.Success)
            {
                return result;
            }
            try
            {

                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The table created here is replaced by the out parameter of GetUsersByGroup.
                    DSEffPermissions.UsersDataTable oldUsers = new DSEffPermissions.UsersDataTable();
                    // The old member list goes through EVRIVIKUtility.Verify before the scope opens.
                    EVRIVIKUtility.Verify(GetUsersByGroup(groupId, out oldUsers));
                    using (var scope = new TransScope())
                    {
                        // Same remove-then-add sequence as ModifyGroups4User, applied to members:
                        // each old member loses all rows for the group, then each user in newUsers
                        // is added again from the group-level rows.
                        foreach (DSEffPermissions.UsersRow row in oldUsers.Rows)
                        {
                            result.Add(RemoveUserGroup(groupId, new CIdentifier(row.Id, row.Guid)));
                        }
                        foreach (DSEffPermissions.UsersRow row in newUsers.Rows)
                        {
                            result.Add(AddUserToGroup(groupId, new CIdentifier(row.Id, row.Guid)));
                        }
                        if (result.Success)
                        {
                            scope.Complete();
                        }
                    }

                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }
    }
}
