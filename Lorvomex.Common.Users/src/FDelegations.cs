/*
 * Static helpers that read and change delegation records through the DAL's read, join-read and
 * save requests. These records are delegations owned by a user, the users assigned to each
 * delegation, and delegated permissions that link a source effective permission to a destination
 * one. Each method creates a CResult, builds typed DataTables from DSEffPermissions or
 * DSDefPermissions, and runs requests through DALFExec.ExecuteCmd, folding failures and caught
 * exceptions into that result instead of throwing. Writes read rows by a condition, change them or
 * mark them deleted in memory, then send them with the "EVRIVIKReservedCommandSave" command.
 * DeleteDelegation cascades through assigned users and their delegated permissions, calling
 * PropagateDelegatedPermsChanges, which recurses along chains of delegated permissions. Entity
 * registration is hooked in the static constructor and runs once a session opens.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Users
{
  /// <summary>
  /// Class for manipulating with delegated users and permissions delegations
  /// </summary>
  [System.Obsolete, ObsoleteFrom("12.1.0.0")]
  public class FDelegations
  {
    /// <summary>
    /// Runs once, before the first use of any member of this class; it only subscribes to
    /// SessionOpened, so a session that opened before this type was first touched does not lead to
    /// the registration below.
    /// </summary>
    static FDelegations() 
    {
      FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
    }
    /// <summary>
    /// Registers dataset with entities. Must be.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
    {
      // Each raised SessionOpened adds this handler to RegisterEntitiesEvent, so the
      // DSEffPermissions schema is offered whenever the DAL raises that event afterwards.
      DALFRegistration.RegisterEntitiesEvent += new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);
    }
    /// <summary>
    /// Builds a new, empty DSEffPermissions dataset, hands it to the default registration and
    /// returns that call's result unchanged.
    /// </summary>
    private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
    {
      return DALFRegistration.RegisterEntitiesDefault(new DSEffPermissions());
    }
    
    /// <summary>
    /// Read all delegations of a given user
    /// </summary>
    /// <param name="userId">User Id</param>
    /// <param name="ddt">[out] DataTable with requested data</param>
    /// <returns>Success</returns>
    public static IResult GetUserDelegations(IIdentifier userId, out DSEffPermissions.DelegationDataTable ddt)
    {
      // The result is tagged with this operation's resource; Check and Add later merge request
      // outcomes and exceptions into it, and callers test it through Success or a bool cast.
      CResult lcResult = new CResult(Resource.GET_USER_DELEGATIONS);
      // Created before the try, so the out table is never null even when the read fails or throws;
      // callers must test the result rather than the table.
      ddt = new DSEffPermissions.DelegationDataTable();

      try
      {
        // Reads Delegation rows whose UserId equals userId.IntId; a user with no delegations gives
        // an empty table and a successful result. A null userId throws here and the exception is
        // recorded.
        IDALRequest idr = DALMaker.MakeReadRequest(
          ddt,
          new CCondition(ddt.UserIdColumn, SSOperationType.Equal, userId.IntId));
        // Check merges the DAL outcome into lcResult; a failed read is reported, not thrown.
        lcResult.Check(DALFExec.ExecuteCmd(idr));
      }
      catch (Exception e)
      {
        // Exceptions are recorded rather than rethrown, so the method always returns a result
        // object.
        lcResult.Add(e);
      }
      return lcResult;
    }    
    
    /// <summary>
    /// Read all users other than the delegating one, marking those not assigned to given delegation
    /// </summary>
    /// <param name="delegationId"></param>
    /// <param name="delegatingUserId"></param>
    /// <param name="out_udt">[out] data table DelegatedUsersNames</param>
    /// <returns></returns>
    public static IResult GetNotDelegatedUsers(
      int delegationId, 
      int delegatingUserId,
      out DSEffPermissions.DelegatedUsersNamesDataTable out_udt)
    {

      // With this constant the query is the one GetDelegatedUsers builds when editMode is true:
      // every user except the delegating one, outer-joined to this delegation's assignments.
      const bool c_editMode = true;

      CResult lcResult = new CResult(Resource.GET_DELEGATED_USERS);
      // ds supplies the typed tables and columns the join request refers to; the rows are read
      // back from the result dataset, not from ds.
      DSEffPermissions ds = new DSEffPermissions();
      // Stays null unless the query succeeds and the copy finishes, so a null table also signals
      // failure.
      out_udt = null;
      try
      {
        // Each source column is given the name of a DelegatedUsersNames column, which lets the
        // copy loop look values up by the output table's own column names.
        CResultColumn[] rca = new CResultColumn[] 
        {
          new CResultColumn(ds.Users.LoginNameColumn, ds.DelegatedUsersNames.LoginNameColumn.ColumnName),
          new CResultColumn(ds.DelegatedUsers.IdColumn, ds.DelegatedUsersNames.DelegatedUsersIdColumn.ColumnName),
          new CResultColumn(ds.Users.IdColumn, ds.DelegatedUsersNames.DelegUserIdColumn.ColumnName)
        };

        CJoinCriteria[] jca;
        if (c_editMode)
        {

          // The left outer join keeps every user; the DelegationId condition sits in the join
          // rather than the WHERE, so users not assigned to this delegation still appear, with a
          // null DelegatedUsers.Id, instead of being filtered out.
          jca = new CJoinCriteria[]
            {
                new CJoinCriteria(
                  ds.Users, 
                  ds.DelegatedUsers,
                  new DataColumn[]{ds.Users.IdColumn},
                  new DataColumn[]{ds.DelegatedUsers.UserIdColumn},
                  SSJoinType.LeftOuter,
                  new CCondition(ds.DelegatedUsers.DelegationIdColumn, delegationId))
            };
        }
        else
        {
          jca = new CJoinCriteria[]
          {
                  new CJoinCriteria(
                    ds.Users, 
                    ds.DelegatedUsers,
                    new DataColumn[]{ds.Users.IdColumn},
                    new DataColumn[]{ds.DelegatedUsers.UserIdColumn},
                    SSJoinType.LeftInner)
          };
        }
        
        CCondition[] ca ;
        if (c_editMode)
        {
          // Drops the delegating user from the list.
          ca = new CCondition[]
                {
                  new CCondition(ds.Users.IdColumn, SSOperationType.NotEqual, delegatingUserId)
                };
        }
        else
        {
          ca = new CCondition[]
          {
                  new CCondition(ds.DelegatedUsers.DelegationIdColumn, delegationId)
          };
        }

        // One joined read is built and run; its rows land in the result dataset's "LastJoinRead"
        // table.
        IDALResult dsResult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(
          ds.DelegatedUsersNames,
          rca,
          jca,
          ca));

        lcResult.Check(dsResult);
        // A failed read returns at once with out_udt still null.
        if (!(bool)lcResult)
        {
          return lcResult;
        }

        // Create and fill output dataset
        out_udt = new DSEffPermissions.DelegatedUsersNamesDataTable();
        // Rows are copied into a fresh typed table; DelegationId and DelegatingUserId come from
        // the parameters, not from the query.
        DataRow[] drs = dsResult.ResultDataSet.Tables["LastJoinRead"].Rows.Cast<DataRow>().ToArray();
        foreach (DataRow dr in drs)
        {
          DSEffPermissions.DelegatedUsersNamesRow udr = out_udt.NewDelegatedUsersNamesRow();
          udr.DelegationId = delegationId;
          udr.LoginName = (string)dr[out_udt.LoginNameColumn.ColumnName];
          // A null DelegatedUsers.Id means the user has no assignment to this delegation and is
          // stored as -1. Example: users 5 and 7, only 7 assigned with DelegatedUsers.Id 40, give
          // rows (5, -1) and (7, 40).
          if (dr.IsNull(out_udt.DelegatedUsersIdColumn.ColumnName))
            udr.DelegatedUsersId = -1;
          else
            udr.DelegatedUsersId = (int)dr[out_udt.DelegatedUsersIdColumn.ColumnName];
          udr.DelegatingUserId = delegatingUserId;
          // The (int) and (string) casts throw InvalidCastException on a DBNull value; that lands
          // in the catch, which resets out_udt to null.
          udr.DelegUserId = (int)dr[out_udt.DelegUserIdColumn.ColumnName];
          out_udt.AddDelegatedUsersNamesRow(udr);
        }
        // Marks every copied row Unchanged, so later edits by the caller appear as modifications
        // rather than inserts.
        out_udt.AcceptChanges();
      }
      catch (Exception e)
      {
        lcResult.Add(e);
        // Discards any partly filled table, so callers never receive a half-built list.
        out_udt = null;
      }
      return lcResult;
    }

    /// <summary>
    /// Read all users for given delegation (read-only)
    /// </summary>
    /// <param name="delegationId"></param>
    /// <param name="editMode"></param>
    /// <param name="out_udt">[out] data table DelegatedUsersNames</param>
    /// <returns></returns>
    public static IResult GetDelegatedUsers(
      int delegationId, 
      int delegatingUserId,
      out DSEffPermissions.DelegatedUsersNamesDataTable out_udt,
      bool editMode)
    {


      CResult lcResult = new CResult(Resource.GET_DELEGATED_USERS);
      DSEffPermissions ds = new DSEffPermissions();
      out_udt = null;
      try
      {
        CResultColumn[] rca = new CResultColumn[] 
        {
          new CResultColumn(ds.Users.LoginNameColumn, ds.DelegatedUsersNames.LoginNameColumn.ColumnName),
          new CResultColumn(ds.DelegatedUsers.IdColumn, ds.DelegatedUsersNames.DelegatedUsersIdColumn.ColumnName),
          new CResultColumn(ds.Users.IdColumn, ds.DelegatedUsersNames.DelegUserIdColumn.ColumnName)
        };

        CJoinCriteria[] jca;
        // editMode selects one of two queries. True: every user other than the delegating one,
        // with the assignment to this delegation shown by DelegatedUsersId. False: only users with
        // a DelegatedUsers row for this delegation.
        if (editMode)
        {

          jca = new CJoinCriteria[]
            {
                new CJoinCriteria(
                  ds.Users, 
                  ds.DelegatedUsers,
                  new DataColumn[]{ds.Users.IdColumn},
                  new DataColumn[]{ds.DelegatedUsers.UserIdColumn},
                  SSJoinType.LeftOuter,
                  new CCondition(ds.DelegatedUsers.DelegationIdColumn, delegationId))
            };
        }
        else
        {
        // Here the delegation filter is applied in the WHERE clause below, so rows without a
        // matching assignment for this delegation are removed and DelegatedUsersId is not -1 in
        // this mode.
        jca = new CJoinCriteria[]
          {
                new CJoinCriteria(
                  ds.Users, 
                  ds.DelegatedUsers,
                  new DataColumn[]{ds.Users.IdColumn},
                  new DataColumn[]{ds.DelegatedUsers.UserIdColumn},
                  SSJoinType.LeftInner)
          };
        }
        
        CCondition[] ca ;
        if (editMode)
        {
        // In edit mode the delegation is already filtered in the join, so the WHERE clause only
        // drops the delegating user.
        ca = new CCondition[]
              {
                new CCondition(ds.Users.IdColumn, SSOperationType.NotEqual, delegatingUserId)
              };
        }
        else
        {
          // delegatingUserId takes no part in this mode's query; it is only copied into each
          // output row.
          ca = new CCondition[]
          {
                  new CCondition(ds.DelegatedUsers.DelegationIdColumn, delegationId)
          };
        }

        IDALResult dsResult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(
          ds.DelegatedUsersNames,
          rca,
          jca,
          ca));

        lcResult.Check(dsResult);
        if (!(bool)lcResult)
        {
          return lcResult;
        }

        // Create and fill output dataset
        out_udt = new DSEffPermissions.DelegatedUsersNamesDataTable();
        // The copy relies on the output column names mapped in rca above; renaming either side
        // breaks the lookups.
        DataRow[] drs = dsResult.ResultDataSet.Tables["LastJoinRead"].Rows.Cast<DataRow>().ToArray();
        foreach (DataRow dr in drs)
        {
          DSEffPermissions.DelegatedUsersNamesRow udr = out_udt.NewDelegatedUsersNamesRow();
          udr.DelegationId = delegationId;
          udr.LoginName = (string)dr[out_udt.LoginNameColumn.ColumnName];
          // -1 appears only in edit mode, for users not yet assigned.
          if (dr.IsNull(out_udt.DelegatedUsersIdColumn.ColumnName))
            udr.DelegatedUsersId = -1;
          else
            udr.DelegatedUsersId = (int)dr[out_udt.DelegatedUsersIdColumn.ColumnName];
          udr.DelegatingUserId = delegatingUserId;
          udr.DelegUserId = (int)dr[out_udt.DelegUserIdColumn.ColumnName];
          out_udt.AddDelegatedUsersNamesRow(udr);
        }
        out_udt.AcceptChanges();
      }
      catch (Exception e)
      {
        lcResult.Add(e);
        out_udt = null;
      }
      return lcResult;
    }



    /// <summary>
    /// Propagates DelegatedPerms updates to elementary permissions, or deletes elementary permissions.
    /// </summary>
    /// <param name="EffpermId">Effective permission Id</param>
    /// <param name="mode">Edit or delete</param>
    /// <param name="dateFrom">New dateFrom for delegated perm</param>
    /// <param name="dateTo">New dateTo for delegated perm</param>
    /// <returns></returns>
    public static IResult PropagateDelegatedPermsChanges(int EffpermId, PropagateDelegatedPermsChangeMode mode, DateTime dateFrom, DateTime dateTo)
    {
      // Walks the delegation chain starting at one effective permission: each DelegatedPerms row
      // whose source is EffpermId points at a destination effective permission, which is edited or
      // deleted, and the walk recurses from that destination.
      CResult lcResult = new CResult(Resource.PROPAGATE_DELEG_PERMS);
      try
      {
        // Find all delegations for EffpermId
        DSEffPermissions.DelegatedPermsDataTable DelegatedEffPermsDS = new DSEffPermissions.DelegatedPermsDataTable();
        // Finds every delegated permission taken from EffpermId; when none exist the recursion
        // ends here with a successful result.
        IDALRequest delegationsRequest = DALMaker.MakeReadRequest(
          DelegatedEffPermsDS,
          new CCondition(
            DelegatedEffPermsDS.EffPermSrcIdColumn,
            SSOperationType.Equal,
            EffpermId));
        lcResult.Check(DALFExec.ExecuteCmd(delegationsRequest));
        if (!lcResult.Success)
        {
          return lcResult;
        }

        // propagate changes/deletes of the delegated permissions to the elementary permissions
        foreach (DSEffPermissions.DelegatedPermsRow delegatedDr in DelegatedEffPermsDS.Rows)
        {
          // Starting from default(DateTime), the comparisons below take the row's ActiveFrom
          // unless it equals DateTime.MinValue, and always take its ActiveTo; in Delete mode both
          // stay default.
          DateTime dt_Active_From = default(DateTime);
          DateTime dt_Active_To = default(DateTime);
   
          // The Id and destination Id are kept in locals because the Delete branch re-reads rows
          // by them.
          int subDelegatedPermId = delegatedDr.Id;
          int subEffPermDestId = delegatedDr.EffPermDestId;
          // In Edit mode the window passed down the chain is this delegated permission's own
          // ActiveFrom/ActiveTo, not the dateFrom/dateTo received. The recursive call runs before
          // this level's own edit or delete, so changes reach the far end of the chain first and
          // then return toward EffpermId.
          if (mode == PropagateDelegatedPermsChangeMode.Edit)
          {
            if (delegatedDr.ActiveFrom > dt_Active_From)
              dt_Active_From = delegatedDr.ActiveFrom;
            if (dt_Active_To == default(DateTime) || delegatedDr.ActiveTo < dt_Active_To)
              dt_Active_To = delegatedDr.ActiveTo;
          }

          // Recursively propagate further in delegated permissions structure.s
          EVRIVIKUtility.Verify(PropagateDelegatedPermsChanges(delegatedDr.EffPermDestId, mode, dt_Active_From, dt_Active_To));

          // Delete/edit all affected elementary permissions

          if (mode == PropagateDelegatedPermsChangeMode.Delete)
          {
            // Delete the delegated permission itself
            {
              // Find associated DelegatedPerms
              DSEffPermissions.DelegatedPermsDataTable subDelegatedPermsDT = new DSEffPermissions.DelegatedPermsDataTable();
              // Re-reads the delegated permission by Id into its own table, so it can be marked
              // deleted and saved while the outer table being looped over stays untouched.
              IDALRequest subDelegatedPermRequest = DALMaker.MakeReadRequest(
                subDelegatedPermsDT,
                new CCondition(subDelegatedPermsDT.IdColumn, SSOperationType.Equal, subDelegatedPermId));
              lcResult.Check(DALFExec.ExecuteCmd(subDelegatedPermRequest));
              if (!lcResult.Success)
              {
                return lcResult;
              }

              // delete the associated delegated permission
              foreach (DSEffPermissions.DelegatedPermsRow subDelegatedPerm in subDelegatedPermsDT.Rows)
              {
                subDelegatedPerm.Delete();
              }
              // Sends the deletion of the link to storage before its destination effective
              // permission is removed.
              lcResult.Check(DALFExec.ExecuteCmd(
                DALMaker.MakeRequest(
                  "EVRIVIKReservedCommandSave",
                  subDelegatedPermsDT)));
            }

            // Delete the elementary permission at destination of the now-deleted delegated permission
            {
              // The effective permission at the destination of the deleted link is read by Id and
              // deleted next.
              DSEffPermissions.EffPermDataTable EffPermEd = new DSEffPermissions.EffPermDataTable();
              IDALRequest currentEalperms = DALMaker.MakeReadRequest(
                EffPermEd,
                new CCondition(
                  EffPermEd.IdColumn,
                  SSOperationType.Equal,
              subEffPermDestId));
              lcResult.Check(DALFExec.ExecuteCmd(currentEalperms));
              if (!lcResult.Success)
              {
                return lcResult;
              }

              foreach (DSEffPermissions.EffPermRow effPermDataRow in EffPermEd.Rows)
              {
                effPermDataRow.Delete();
              }
              lcResult.Check(DALFExec.ExecuteCmd(
                DALMaker.MakeRequest(
                  "EVRIVIKReservedCommandSave",
                  EffPermEd)));
            }
          }
          else
          {
            // edit the elementary permission at destination of the edited delegated permission.

            // Find the associated elementary perm 
            DSEffPermissions.EffPermDataTable EffPermEd = new DSEffPermissions.EffPermDataTable();
            // Edit mode re-reads the destination effective permission to narrow its active window.
            IDALRequest currentEalperms = DALMaker.MakeReadRequest(
              EffPermEd,
              new CCondition(
                EffPermEd.IdColumn,
                SSOperationType.Equal,
                subEffPermDestId));
            lcResult.Check(DALFExec.ExecuteCmd(currentEalperms));
            if (!lcResult.Success)
            {
              return lcResult;
            }

            // Update it if necessary
            foreach (DSEffPermissions.EffPermRow effPermDataRow in EffPermEd.Rows)
            {
              // Clamps to the incoming window: ActiveFrom only moves later and ActiveTo only
              // earlier. Example: a row active from day 10 to day 90 with dateFrom day 20 and
              // dateTo day 60 becomes day 20 to day 60; a row active from day 30 to day 50 stays
              // as it is.
              if (effPermDataRow.ActiveFrom < dateFrom)
              {
                effPermDataRow.ActiveFrom = dateFrom;
              }

              if (effPermDataRow.ActiveTo > dateTo)
              {
                effPermDataRow.ActiveTo = dateTo;
              }

            }
            // Saves the destination row; rows whose dates were already inside the window were not
            // modified.
            lcResult.Check(DALFExec.ExecuteCmd(
              DALMaker.MakeRequest(
                "EVRIVIKReservedCommandSave",
                EffPermEd)));
          }
        }
      }
      catch (Exception e)
      {
        // An exception ends the walk at this level and is recorded in the result.
        lcResult.Add(e);
      }

      return lcResult;
    }

    /// <summary>
    /// Formerly added a new effective permission; now only returns the result
    /// </summary>
    /// <param name="ID">[out] always -1</param>
    /// <param name="delegatedUsersId">Delegated users ID</param>
    /// <param name="delegatingUserId">ID of the delegating user</param>
    /// <param name="delegUserId">ID of the delegated user</param>
    /// <param name="effrow">Effective permission row</param>
    /// <param name="dateFrom">Active from</param>
    /// <param name="dateTo">Active to</param>
    /// <returns>Success</returns>
    private static IResult AddEffPerm(
      out int ID,
      int delegatedUsersId,
      int delegatingUserId,
      int delegUserId,
      DSEffPermissions.EffPermRow effrow,
      DateTime dateFrom, DateTime dateTo)
    {
      // Performs no data access; ID is -1 on return and nothing is added to the result.
      ID = -1;
      CResult lcResult = new CResult(Resource.ADD_EFFPERM_ROW);
      return lcResult;
    }

    /// <summary>
    /// Formerly deleted given delegated user; now only returns the result
    /// </summary>
    /// <param name="delegatedUsersId"></param>
    /// <returns></returns>
    public static IResult DeleteDelegatedUser(int delegatedUsersId)
    {
      // Performs no deletion; returns a new result with nothing added to it.
      CResult lcResult = new CResult(Resource.DEL_DELEGATEDUSER);
      return lcResult;
    }

    /// <summary>
    /// Delete delegated user record
    /// </summary>
    /// <param name="delegatedUsersId"></param>
    /// <returns></returns>
    private static IResult DeleteDelegatedUsers(int delegatedUsersId)
    {
      // Deletes the DelegatedUsers row with the given Id by reading, marking and saving it; an
      // unknown Id gives an empty table and a save with nothing to delete.
      CResult lcResult = new CResult(Resource.DEL_DELEGATEDUSER);
      try
      {
        // delete possible DelegatedUser
        DSEffPermissions.DelegatedUsersDataTable dudt = new DSEffPermissions.DelegatedUsersDataTable();
        IDALRequest req = DALMaker.MakeReadRequest(
          dudt,
          new CCondition(dudt.IdColumn,
            SSOperationType.Equal,
            delegatedUsersId));
        lcResult.Check(DALFExec.ExecuteCmd(req));
        if (!lcResult.Success)
        {
          return lcResult;
        }

        // Delete only marks rows in memory; they are removed from storage by the save request that
        // follows.
        foreach (System.Data.DataRow dr in dudt.Rows)
          dr.Delete();
        lcResult.Check(DALFExec.ExecuteCmd(
          DALMaker.MakeRequest(
            "EVRIVIKReservedCommandSave",
            dudt)));
      }
      catch (Exception e)
      {
        lcResult.Add(e);
      }
      return lcResult;
    }
    
    /// <summary>
    /// Delete given delagation including all delegated users,
    /// delegated permissions and effective permissions
    /// </summary>
    /// <param name="delegationId"></param>
    /// <returns></returns>
    public static IResult DeleteDelegation(int delegationId)
    {
      // Removes rows children first: for each assigned user, its delegated permissions, anything
      // delegated onward from their destinations, and the destination effective permissions; then
      // the delegated users; and last the Delegation row.
      CResult lcResult = new CResult(Resource.DEL_DELEGATION);
      try
      {
        // delete possible DelegatedUsers

        DSEffPermissions.DelegatedUsersDataTable dudt = new DSEffPermissions.DelegatedUsersDataTable();
        // Reads every user assigned to the delegation.
        IDALRequest req = DALMaker.MakeReadRequest(
          dudt,
          new CCondition(dudt.DelegationIdColumn,
            SSOperationType.Equal,
            delegationId));
        lcResult.Check(DALFExec.ExecuteCmd(req));
        if (!lcResult.Success)
        {
          return lcResult;
        }

        foreach (DSEffPermissions.DelegatedUsersRow drd in dudt.Rows)
        {
          // find all delegated permissions
          DSEffPermissions.DelegatedPermsDataTable ddpt = new DSEffPermissions.DelegatedPermsDataTable();
          // Delegated permissions are looked up by DelegatedUserId, so this reads only those
          // granted through this one assignment.
          IDALRequest req2 = DALMaker.MakeReadRequest(
            ddpt,
            new CCondition(ddpt.DelegatedUserIdColumn,
              SSOperationType.Equal,
              drd.Id));
          lcResult.Check(DALFExec.ExecuteCmd(req2));
          if (!lcResult.Success)
          {
            return lcResult;
          }

          // foreach delegated permission delete it and all associated eff. permissions
          foreach (DSEffPermissions.DelegatedPermsRow ddpr in ddpt.Rows)
          {
            // The destination Id is copied out first because the row is marked deleted below, and
            // reading a deleted DataRow's current values throws.
            int i_eff_perm_id = ddpr.EffPermDestId;

            // Deletes everything delegated onward from the destination permission before that
            // permission itself goes; the default dates are ignored in Delete mode.
            lcResult.Check(
              PropagateDelegatedPermsChanges(
                i_eff_perm_id,
                PropagateDelegatedPermsChangeMode.Delete,
                default(DateTime),
                default(DateTime)));

            if (!lcResult.Success)
            {
              return lcResult;
            }

            // Only marked here; the whole table is saved after all its rows are handled.
            ddpr.Delete();

            // simulate trigger
            {
              // Deletes the destination effective permission directly, the step the comments call
              // a trigger simulation.
              DSEffPermissions.EffPermDataTable depdt = new DSEffPermissions.EffPermDataTable();
              req2 = DALMaker.MakeReadRequest(depdt,
                new CCondition(depdt.IdColumn, SSOperationType.Equal, i_eff_perm_id));
              lcResult.Check(DALFExec.ExecuteCmd(req2));
              if (!lcResult.Success)
              {
                return lcResult;
              }

              foreach (DSEffPermissions.EffPermRow depr in depdt.Rows)
              {
                depr.Delete();
              }
              lcResult.Check(DALFExec.ExecuteCmd(
                DALMaker.MakeRequest(
                  "EVRIVIKReservedCommandSave",
                  depdt)));
            }
            // end of trigger simulation
          }
                        
          // Now can delete the delegated permissions
          lcResult.Check(DALFExec.ExecuteCmd(
            DALMaker.MakeRequest(
              "EVRIVIKReservedCommandSave",
              ddpt)));
          // The assignment is marked deleted after its delegated permissions were saved as
          // deleted; all marked assignments are sent in one save after the loop.
          drd.Delete();
        }
        
        // Now can delete the delegated users
        lcResult.Check(DALFExec.ExecuteCmd(
          DALMaker.MakeRequest(
            "EVRIVIKReservedCommandSave",
            dudt)));
        
        // finally delete the delegation itself
        DSEffPermissions.DelegationDataTable ddt = new DSEffPermissions.DelegationDataTable();
        // The Delegation row is read and deleted last, after every row beneath it.
        IDALRequest req3 = DALMaker.MakeReadRequest(
          ddt,
          new CCondition(ddt.IdColumn,
            SSOperationType.Equal,
            delegationId));
        lcResult.Check(DALFExec.ExecuteCmd(req3));
        if (!lcResult.Success)
        {
          return lcResult;
        }

        foreach (DSEffPermissions.DelegationRow dr in ddt.Rows)
          dr.Delete();
        lcResult.Check(DALFExec.ExecuteCmd(
          DALMaker.MakeRequest(
            "EVRIVIKReservedCommandSave",
            ddt)));
      }

      catch (Exception e)
      {
        lcResult.Add(e);
      }
      return lcResult;
    }

    /// <summary>
    /// Create new delegation
    /// </summary>
    /// <param name="ID">[out] Delegation ID</param>
    /// <param name="userId">User ID</param>
    /// <param name="description">Description</param>
    /// <returns></returns>
    public static IResult AddDelegation(out int ID, int userId, string description)
    {
      // ID stays -1 if building or saving the row throws.
      ID = -1;
      CResult lcResult = new CResult(Resource.ADD_DELEGATION_ROW);
      try
      {
        DSEffPermissions.DelegationDataTable ddt = new DSEffPermissions.DelegationDataTable();
        // Only Description and UserId are set; other columns, Id included, take the DataTable's
        // defaults until the save.
        DSEffPermissions.DelegationRow dr = ddt.NewDelegationRow();
        dr.Description = description;
        dr.UserId = userId;
        ddt.AddDelegationRow(dr);
        
        // The new row is sent as an insert.
        lcResult.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", ddt)));
        // Id is read from the row after the save, so it holds whatever the save wrote back; if the
        // save reports failure without throwing, the row's current Id is still copied.
        ID = dr.Id;
      }
      catch (Exception e)
      {
        lcResult.Add(e);
      }
      return lcResult;
    }
    
    /// <summary>
    /// Update a delegation
    /// </summary>
    /// <param name="delegationId"></param>
    /// <param name="description"></param>
    /// <returns></returns>
    public static IResult UpdateDelegation(int delegationId, string description)
    {
      CResult lcResult = new CResult(Resource.UPDATE_DELEGATION);
      try
      {
        DSEffPermissions.DelegationDataTable ddt = new DSEffPermissions.DelegationDataTable();
        // Reads the delegation by Id; an unknown Id gives no rows, so the save below changes
        // nothing while the result can still report success.
        IDALRequest idr = DALMaker.MakeReadRequest(
          ddt,
          new CCondition(ddt.IdColumn,
            SSOperationType.Equal,
            delegationId));
        lcResult.Check(DALFExec.ExecuteCmd(idr));
        if (!lcResult.Success) {
          return lcResult;
        }

        // Only Description is changed; other columns keep their stored values.
        foreach (DSEffPermissions.DelegationRow dr in ddt.Rows)
          dr.Description = description;
        lcResult.Check(DALFExec.ExecuteCmd(
          DALMaker.MakeRequest(
            "EVRIVIKReservedCommandSave",
            ddt)));
      }
      catch (Exception e)
      {
        lcResult.Add(e);
      }
      return lcResult;
    }



    /// <summary>
    /// Assignes a new user to selected delegation
    /// </summary>
    /// <param name="ID">[out] DelegatedUsersID</param>
    /// <param name="delegationId">Delegation ID</param>
    /// <param name="delegUserId">UserID to delegate permissions to</param>
    /// <returns>Success</returns>
    private static IResult AddDelegatedUsers(out int ID, int delegationId, int delegUserId)
    {
      // ID stays -1 if building or saving the row throws.
      ID = -1;
      CResult lcResult = new CResult(Resource.ADD_DELEGATED_USERS);
      try
      {
        // Inserts one DelegatedUsers row linking delegUserId to delegationId without looking for
        // an existing assignment, so two calls send two inserts.
        DSEffPermissions.DelegatedUsersDataTable ddt = new DSEffPermissions.DelegatedUsersDataTable();
        DSEffPermissions.DelegatedUsersRow dr = ddt.NewDelegatedUsersRow();
        dr.DelegationId = delegationId;
        dr.UserId = delegUserId;
        ddt.AddDelegatedUsersRow(dr);
        
        lcResult.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", ddt)));
        // As in AddDelegation, the Id is whatever the row holds after the save.
        ID = dr.Id;
      
     
      }
      catch (Exception e)
      {
        lcResult.Add(e);
      }
      return lcResult;
    }

    /// <summary>
    /// Formerly set given delegated permissions; now only passes the IDs back and returns the result
    /// </summary>
    /// <param name="delegationId">Delegation Id (use -1 if delegationId is present in delegatedUsersId)</param>
    /// <param name="delegatedUsersId">Delegated users Id (use -1 if should be added, delegationId must be set in such case)</param>
    /// <param name="delegatingUserId">ID of the user the permissions are taken from</param>
    /// <param name="delegUserId">ID of the user the permissions will be transferred to</param>
    /// <param name="dpdt"></param>
    /// <param name="outDelegatedUsersId">ID of delegated user</param>
    /// <param name="outDelegationId">ID of delegation</param>
    /// <returns>Success</returns>
    public static IResult SetDelegatedPerms(
      int delegationId, 
      int delegatedUsersId, 
      int delegatingUserId, 
      int delegUserId,
      DSDefPermissions.DefPermissionsDataTable dpdt,
      out int outDelegatedUsersId,
      out int outDelegationId)
    {
      // Echoes the input Ids back, so -1 inputs come back as -1; no data is read or written.
      outDelegatedUsersId = delegatedUsersId;
      outDelegationId = delegationId;
      CResult lcResult = new CResult(Resource.SET_DELEGATED_PERMS);
      return lcResult;

    }

    /// <summary>
    /// Returns all change permissions (including non-editable entries such as 'View') related to a specific delegated user.
    /// </summary>
    /// <param name="delegatedUsersId">DelegatedUsers Id to find</param>
    /// <param name="editMode">If true, query includes user's permissions. Otherwise just permissions for given delegated user.</param>
    /// <param name="dpdt">[out]</param>
    /// <returns>Success</returns>
    public static IResult GetDelegatedPerms(int delegatedUsersId, int delegatingUserId, out DSDefPermissions.DefPermissionsDataTable dpdt, bool editMode)
    {
      // Builds one joined read over users, element kinds, sets, operations and effective
      // permissions; editMode chooses where the dates come from and how DelegatedPerms joins in.
      CResult lcResult = new CResult(Resource.GET_DELEGATED_PERMS);
      dpdt = null;
      try
      {
        dpdt=null;
        DSDefPermissions ddp = new DSDefPermissions();
        DSEffPermissions dep = new DSEffPermissions();

        System.Data.DataColumn activeFromColumn;
        System.Data.DataColumn activeToColumn;
        // In edit mode the dates shown are those of the delegating user's own effective
        // permission; otherwise they are those of the delegated permission.
        if (editMode)
        {
          activeFromColumn = dep.EffPerm.ActiveFromColumn;
          activeToColumn = dep.EffPerm.ActiveToColumn;
        }
        else
        {
          activeFromColumn = dep.DelegatedPerms.ActiveFromColumn;
          activeToColumn = dep.DelegatedPerms.ActiveToColumn;
        }

        // Output names come from DefPermissions columns, so the copy loop can read each value by
        // the output table's column name.
        CResultColumn[] rca = new CResultColumn[] 
        {
          new CResultColumn(ddp.Users.IdColumn, ddp.DefPermissions.UserIdColumn.ColumnName),
          new CResultColumn(ddp.Users.LoginNameColumn, ddp.DefPermissions.UserNameColumn.ColumnName),
          new CResultColumn(ddp.ElementKinds.ElementKindIdColumn, ddp.DefPermissions.ElementKindIdColumn.ColumnName),
          new CResultColumn(ddp.ElementKinds.NameColumn, ddp.DefPermissions.ElementKindNameColumn.ColumnName),
          new CResultColumn(ddp.EKOperations.OperationIdColumn, ddp.DefPermissions.OperationIdColumn.ColumnName),
          new CResultColumn(ddp.EKOperations.NameColumn, ddp.DefPermissions.OperationNameColumn.ColumnName),
          new CResultColumn(ddp.Sets.IdColumn, ddp.DefPermissions.SetIdColumn.ColumnName),
          new CResultColumn(ddp.Sets.NameColumn, ddp.DefPermissions.SetNameColumn.ColumnName),
          new CResultColumn(ddp.EffPerm.AUIdColumn, ddp.DefPermissions.AUIdColumn.ColumnName),
          new CResultColumn(activeFromColumn, ddp.DefPermissions.ActiveFromColumn.ColumnName),
          new CResultColumn(activeToColumn, ddp.DefPermissions.ActiveToColumn.ColumnName)
      };

        CJoinCriteria[] jca;
        List<CCondition> lca = new List<CCondition>();
        
        if (editMode)
        {
          // Edit chain: Users with ElementKinds, Sets by SetDefId, operations by ElementKindId,
          // the EffPerm matched on user, set and operation, then an outer join to DelegatedPerms
          // whose source is that EffPerm and whose DelegatedUserId is delegatedUsersId, so
          // permissions not yet delegated to this user still appear.
          jca = new CJoinCriteria[]
          {
            new CJoinCriteria(
              ddp.Users, 
              ddp.ElementKinds),
            new CJoinCriteria(
              new DataColumn[]{ddp.ElementKinds.SetDefIdColumn},
              new DataColumn[]{ddp.Sets.DefIdColumn}),
            new CJoinCriteria(
              new DataColumn[]{ddp.ElementKinds.ElementKindIdColumn},
              new DataColumn[]{ddp.EKOperations.ElementKindIdColumn}),
            new CJoinCriteria( 
              ddp.Users, 
              ddp.EffPerm,
              new DataColumn[]{ddp.Users.IdColumn, ddp.Sets.IdColumn, ddp.EKOperations.OperationIdColumn},
              new DataColumn[]{ddp.EffPerm.UserIdColumn, ddp.EffPerm.SetIdColumn, ddp.EffPerm.OperIdColumn}),
            new CJoinCriteria(
              new DataColumn[]{dep.EffPerm.IdColumn},
              new DataColumn[]{dep.DelegatedPerms.EffPermSrcIdColumn},
              SSJoinType.LeftOuter, 
              new CCondition(dep.DelegatedPerms.DelegatedUserIdColumn, delegatedUsersId))
            };
        }
        else
        {
          // Read-only chain: the same first four joins, then DelegatedPerms joined where the
          // EffPerm is its destination and the DelegatedUserId matches, so only effective
          // permissions at the destination of this user's delegated permissions remain.
          jca = new CJoinCriteria[]
          {
            new CJoinCriteria(
              ddp.Users, 
              ddp.ElementKinds),
            new CJoinCriteria(
              new DataColumn[]{ddp.ElementKinds.SetDefIdColumn},
              new DataColumn[]{ddp.Sets.DefIdColumn}),
            new CJoinCriteria(
              new DataColumn[]{ddp.ElementKinds.ElementKindIdColumn},
              new DataColumn[]{ddp.EKOperations.ElementKindIdColumn}),
            new CJoinCriteria( 
              ddp.Users, 
              ddp.EffPerm,
              new DataColumn[]{ddp.Users.IdColumn, ddp.Sets.IdColumn, ddp.EKOperations.OperationIdColumn},
              new DataColumn[]{ddp.EffPerm.UserIdColumn, ddp.EffPerm.SetIdColumn, ddp.EffPerm.OperIdColumn}),
            new CJoinCriteria(
              ddp.EffPerm,
              dep.DelegatedPerms,
              new DataColumn[]{ddp.EffPerm.IdColumn},
              new DataColumn[]{dep.DelegatedPerms.EffPermDestIdColumn},
              SSJoinType.LeftInner, 
              new CCondition(dep.DelegatedPerms.DelegatedUserIdColumn, delegatedUsersId))
          };
        }
        
        if (editMode)
        {
          // Limits the edit list to the delegating user's own permissions.
          lca.Add(new CCondition(
            SSLogic.And,
            ddp.Users.IdColumn, 
            SSOperationType.Equal,
            delegatingUserId));

            // Also keeps only effective permissions whose AUId is null.
            lca.Add(new CCondition(
              SSLogic.And,
              ddp.EffPerm.AUIdColumn, 
              SSOperationType.IsNull, 
              DBNull.Value));
                
        }
        
        // In read-only mode the condition list is empty, so the joins alone select the rows and
        // delegatingUserId is not used.
        IDALResult dsResult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(
          ddp.DefPermissions,
          rca,
          jca,
          lca.ToArray()));

        lcResult.Check(dsResult);
        if (!(bool)lcResult)
        {
          return lcResult;
        }

        // Create and fill output dataset
        dpdt = new DSDefPermissions.DefPermissionsDataTable();
        // Each joined row becomes one DefPermissions row; a DBNull in any copied column fails its
        // cast and is recorded by the catch.
        DataRow[] drs = dsResult.ResultDataSet.Tables["LastJoinRead"].Rows.Cast<DataRow>().ToArray();
        foreach (DataRow dr in drs)
        {
          DSDefPermissions.DefPermissionsRow ddr = dpdt.NewDefPermissionsRow();
          ddr.OperationId = (int)dr[dpdt.OperationIdColumn.ColumnName];
          ddr.OperationName = (string)dr[dpdt.OperationNameColumn.ColumnName];
          ddr.ElementKindId = (int)dr[dpdt.ElementKindIdColumn.ColumnName];
          ddr.ElementKindName = (string)dr[dpdt.ElementKindNameColumn.ColumnName];
          ddr.SetId = (int)dr[dpdt.SetIdColumn.ColumnName];
          ddr.SetName = (string)dr[dpdt.SetNameColumn.ColumnName];
          ddr.UserId = (int)dr[dpdt.UserIdColumn.ColumnName];
          ddr.UserName = (string)dr[dpdt.UserNameColumn.ColumnName];
          ddr.ActiveFrom = (DateTime)dr[dpdt.ActiveFromColumn.ColumnName];
          ddr.ActiveTo = (DateTime)dr[dpdt.ActiveToColumn.ColumnName];
          dpdt.AddDefPermissionsRow(ddr);
        }
        // Marks every copied row Unchanged before the table is handed back.
        dpdt.AcceptChanges();
      }
      catch (Exception e)
      {
        // dpdt keeps any rows already copied; only the result reports the failure.
        lcResult.Add(e);
      }
      return lcResult;
    }

  }
}
