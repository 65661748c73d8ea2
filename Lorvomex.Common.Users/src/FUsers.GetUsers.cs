/*
 * Looks up, lists, counts and removes records of the Users table through the DAL, and reports each
 * outcome in a CResult that collects errors, warnings and exceptions. Public entry points validate
 * their parameters, call Initialize and run inside FApplication.AcquireStateLockIf. They then
 * delegate to the underscore-prefixed internal methods, which build a DAL request on a fresh
 * DSUsers.UsersDataTable and execute it. Single-user lookups fill a typed row, wrap it in CUser
 * and check it with CheckAreColumnsSynced, while list queries hand back an open DALDataReader
 * wrapped in DREnumerable. Removal reads the matching rows inside a TransScope and calls Complete
 * only after _RemoveUsers succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Data;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.StructTree;
using System.Collections;
using System.Data.SqlClient;
using Lorvomex.Common.Essets;
using System.Data.OleDb;
namespace Lorvomex.Common.Users
{
	#region Class FUsers
	public static partial class FUsers
	{

		#region RemoveUser

		/// <summary>
		/// Usuwa użytkownika <see cref="CUser">CUser</see>
		/// </summary>
		/// <param name="loginName">Login użytkownika</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult _RemoveUser( string loginName )
		{
			// The result is titled with the formatted delete message, so everything added to it
			// later is reported under the login being removed.
			CResult o_Res = new CResult( EVRIVIKUtility.FormatString( FUsersResource.DELETE_USER, loginName ) );

			try
			{
				// The read and the delete share one TransScope, and Complete is reached only on
				// success; every early return below leaves the scope without Complete.
				using (TransScope trans = new TransScope())
				{
					DSUsers.UsersDataTable u_Users = new DSUsers.UsersDataTable();
					// kwerenda typowa, żeby pobrać id usera
					IDALRequest o_Request = DALMaker.MakeReadRequest(u_Users, new CCondition(u_Users.LoginNameColumn, SSOperationType.Equal, loginName));
					o_Res.Add(DALFExec.ExecuteCmd(o_Request));
					// A failed read returns before _RemoveUsers is called, so nothing is deleted.
					if (!o_Res.Success)
					{
						return o_Res;
					}
					// A login with no matching row is reported as an exception here, whereas the
					// lookup methods further down add only a warning.
					if (u_Users.Rows.Count == 0)
					{
						o_Res.Add(new UsersUserNotFoundException(loginName));
						return o_Res;
					}

					// The whole table is passed on, so every row that matched the login goes to
					// _RemoveUsers.
					o_Res.Add(_RemoveUsers(u_Users));
					if (o_Res.Success)
						trans.Complete();

					// This filtering runs after the Complete decision. A
					// UsersCannotRemoveLastUserInAURoleException therefore still keeps Complete
					// from being called, but it is dropped from the result the caller receives.
					Exception[] exceps = o_Res.GetErrors(false, typeof(UsersCannotRemoveLastUserInAURoleException));
					if (exceps.Length > 0)
						o_Res.RemoveError(exceps);
				}
			}
			catch (UsersGeneralException eE)
			{
				o_Res.Add(eE);
			}
			return o_Res;
		}

		public static IResult RemoveUser(IUser user)
		{
			// A null user is mapped to CIdentifier.Empty, so the identifier overload's validation
			// handles it instead of a null dereference.
			return RemoveUser(user != null ? user.Id : CIdentifier.Empty);
		}

		public static IResult RemoveUser( IIdentifier userId )
		{
			#region Warunek wejścia
			EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(FUsersResource.DELETE_USER, userId), new CParamValidator("userId", userId, null, CIdentifier.Empty));

			// The validator's outcome is not kept, so this explicit check is what stops a null
			// identifier, before Initialize runs.
			if (userId == null)
				return new CResult(FUsersResource.NULL_PARAM);
			#endregion

			CResult o_Result = new CResult(EVRIVIKUtility.FormatString(FUsersResource.DELETE_USER, userId));
			// If initialization fails, the method returns before the state lock is taken.
			o_Result.Check(Initialize());
			if (o_Result.Error) return o_Result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// The using block releases what AcquireStateLockIf returned once removal
					// finishes, including when it throws. Any exception from the removal is caught
					// below and stored in the result.
					o_Result.Check(_RemoveUser(userId));
				}
			}
			catch (Exception excep)
			{
				o_Result.Add(excep);
			}
			return o_Result;
		}

		[Obsolete("Używaj metody RemoveUser(IIdentifier userId)")]
		[ObsoleteFrom("12.0.31.0")]
		public static IResult RemoveUser( IIdentifier userId, ObjectRemoveMode removeMode, out DataChangeType changeType )
		{
			// removeMode is ignored and changeType is set to Delete on every call; the work is
			// done by the single-argument overload.
			changeType = DataChangeType.Delete;
			return RemoveUser(userId);
		}

		internal static IResult _RemoveUser( IIdentifier userId )
		{
			CResult o_Res = new CResult( EVRIVIKUtility.FormatString( FUsersResource.DELETE_USER, userId ) );
			try
			{
				using (TransScope trans = new TransScope())
				{
					// CanChangeUser is consulted before anything is read; if it vetoes the Delete,
					// the result carrying its answer is returned and no row is touched.
					if (!(bool)o_Res.Check(CanChangeUser(new CancelUserChangingEventArgs(userId, DataChangeType.Delete, false))))
					{
						return o_Res;
					}

					DSUsers.UsersDataTable tblUser = new DSUsers.UsersDataTable();
					// The condition is built from both IdColumn and GuidColumn of the identifier.
					IDALRequest o_Request = DALMaker.MakeReadRequest(tblUser, DALMaker.MakeIdentifierCondition(userId,
						tblUser.IdColumn, tblUser.GuidColumn, SSOperationType.Equal));
					o_Res.Add(DALFExec.ExecuteCmd(o_Request));
					if (!o_Res.Success)
					{
						return o_Res;
					}
					// A missing user is an error here as well. Unlike the login overload, no
					// errors are filtered out after _RemoveUsers.
					if (tblUser.Count == 0)
					{
						o_Res.Add(new UsersUserNotFoundException(userId));
						return o_Res;
					}
					o_Res.Add(_RemoveUsers(tblUser));
					if (o_Res.Success)
						trans.Complete();
				}
			}
			catch (UsersGeneralException eE)
			{
				o_Res.Add(eE);
			}
			return o_Res;
		}
		#endregion RemoveUser

		#region GetUserReferencedApps

		[Obsolete("Użycie referencji zostało wyłączone")]
		[ObsoleteFrom("12.0.32.0")]
		public static IResult GetUserReferencedApps( Guid userGuid, out List<String> refApps )
		{
			// Kept only for compatibility: it takes the state lock, sets refApps to null and
			// returns a result to which nothing has been added.
			using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
			{
				refApps = null;
				CResult result = new CResult( "GetUserReferencedApps" );
				return result;
			}

		}
		#endregion GetUserReferencedApps

		#region GetUser
		///<summary>
		/// Pobiera użytkownika o danym loginie
		///</summary>
		///<param name="login">login użytkownika do pobrania</param>
		///<param name="user">jeżeli będzie znaleziony, użytkownik zostanie w tym parametrze przekazany. W przypadku braku takiego użytkownika zostanie zwrócone null</param>
		///<returns>wynik</returns>
		public static IResult GetUser(String login, out IUser user)
		{
			user = null;
			// String.Empty is passed as a disallowed value, so an empty login fails validation
			// before Initialize is called.
			CResult o_Result = EVRIVIKParamsValidator.Validate( FUsersResource.GET_USER, new CParamValidator( "login", login, new object[] { String.Empty } ) ); // musi być jawnie podany loginname
			if (o_Result.Error) return o_Result;
			try
			{
				// Initialize's result is merged with CheckAndVerify; an exception thrown here is
				// collected by the catch below.
				o_Result.CheckAndVerify( Initialize() );

				using (FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ))
				{
					DSUsers.UsersRow row = null;
					if (!(bool)o_Result.Check( _GetUser( login, out row ) ))
					{
						return o_Result;
					}
					// When the login does not exist, _GetUser adds only a warning and leaves row
					// null, so user stays null while the result is not an error.
					if (row != null)
					{
						user = new CUser( row );
					}
					// A user that fails CheckAreColumnsSynced is not handed out; the out parameter
					// is reset to null and the result carries the reason.
					if (user != null && !(bool)o_Result.Check( CheckAreColumnsSynced( user ) ))
					{
						user = null;
						return o_Result;
					}
				}
			}
			catch (Exception excep)
			{
				o_Result.Add( excep );
			}
			return o_Result;
		}

		public static IResult GetUser( IIdentifier userId, out IUser user )
		{
			user = null;
			CResult o_Result = EVRIVIKParamsValidator.Validate( FUsersResource.GET_USER, new CParamValidator( "userId", userId, null, CIdentifier.Empty ) );
			if (o_Result.Error) return o_Result;
			try
			{
				o_Result.CheckAndVerify( Initialize() );

				using (FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ))
				{
					// Resolves through the chain of _GetUser overloads down to the typed row, then
					// applies the same synced-columns check as the login overload.
					if (!(bool)o_Result.Check( _GetUser( userId, out user ) ))
					{
						return o_Result;
					}
					if (user != null && !(bool)o_Result.Check( CheckAreColumnsSynced( user ) ))
					{
						user = null;
						return o_Result;
					}
				}
			}
			catch (Exception excep)
			{
				o_Result.Add( excep );
			}
			return o_Result;
		}
		
		#region Internals

		/// <summary>
		/// Out parameters cannot be passed as a wider type, so each adapter receives the narrower
		/// type into a local and then assigns it. The chain runs IIdentifiable, then IUser, then
		/// CUser, then the row lookup.
		/// </summary>
		private static IResult _GetUser( IIdentifier userId, out IIdentifiable user )
		{
			IUser u;
			IResult result = _GetUser( userId, out u );
			user = u;
			return result;
		}
		internal static IResult _GetUser( IIdentifier userId, out IUser user )
		{
			CUser u;
			IResult result = _GetUser( userId, out u );
			user = u;
			return result;        
		}

		internal static IResult _GetUser( IIdentifier userId, out CUser user )
		{
			user = null;
			DSUsers.UsersRow row;
			// The row lookup's result is copied into a new CResult, and an error there returns
			// before any CUser is built.
			CResult o_Result = new CResult( _GetUser( userId, out row ) );
			if (o_Result.Error)
			{
				return o_Result;
			}
			try
			{
				if (row != null)
				{
					// A null row, meaning the user was not found, leaves user null. An exception
					// from the CUser constructor is stored in the result rather than thrown.
					user = new CUser( row );
				}
			}
			catch (Exception eE)
			{
				o_Result.Add( eE );
			}
			return o_Result;
		}
		#endregion

		#endregion

		#region GetUsers

		#region GetUsers / Internalls

		/// <summary>
		/// DREnumerable is created only on success, otherwise users stays null. The reader is not
		/// closed here but handed to DREnumerable as is.
		/// </summary>
		static IResult _GetUsers( out DREnumerable<CUser> users, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols )
		{
			users = null;
			DALDataReader dataReader = null;

			IResult result = _GetUsersReader( out dataReader, maxRowsCount, xtraResultColumns, xtraJoins, xtraConditions, xtraOrderedCols );

			if (result.Success)
			{
				users = new DREnumerable<CUser>( dataReader );
			}

			return result;
		}
		#endregion

		public static IResult GetUsers( out DREnumerable<CUser> users, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols, FilterItems searchFilterItems )
		{
			users = null;
			var result = new CResult( "GetUsers" );
			try
			{
				// When searchFilterItems is given, xtraResultColumns and xtraConditions must not
				// be null, because the List constructor throws on null; that exception is caught
				// below and stored in the result.
				if (searchFilterItems != null)
				{
					// przypisujemy colekcje i odwołujemy się do nich w metodzie DAL.
					var tmpResultColumns = new List<IResultColumn>( xtraResultColumns );
					var tmpConditionsColumns = new List<ICondition>( xtraConditions );
					// AppendTextSearchParameters appends to the copied lists, receiving
					// GetColumnNameForTextSearchField as a delegate. The caller's own collections
					// are not modified.
					DALMaker.AppendTextSearchParameters( searchFilterItems, GetColumnNameForTextSearchField, tmpResultColumns,
						tmpConditionsColumns );
					// The copies replace xtraResultColumns and xtraConditions for the call below.
					xtraResultColumns = tmpResultColumns;
					xtraConditions = tmpConditionsColumns;
				}
				result.Add( _GetUsers( out users, maxRowsCount, xtraResultColumns, xtraJoins, xtraConditions, xtraOrderedCols ) );
			}
			catch (Exception excp)
			{
				result.Add( excp );
			}
			return result;
		}
		#endregion GetUsers

		#region ReadUser

		/// <summary>
		/// Copies the current row of dr into the supplied user object. If the reader has no Id
		/// column, the result is returned with user untouched.
		/// </summary>
		public static IResult ReadUser( DALDataReader dr, Dictionary<string, string> columns, IUser user )
		{
			CResult o_Result = new CResult( "ReadUser" );
			try
			{
				DSUsers.UsersDataTable tbl = new DSUsers.UsersDataTable();
				if (!dr.Contains( tbl.IdColumn.ColumnName ))
				{
					return o_Result;
				}
				if (dr.IsDBNull( tbl.IdColumn.ColumnName ))
				{
					// Assigning null to the parameter does not reach the caller, so the caller's
					// object keeps its previous values.
					user = null;
				}
				else
				{
					int iId = dr.GetInt32( tbl.IdColumn.ColumnName );
					Guid guid = dr.GetGuid( tbl.GuidColumn.ColumnName );
					user.Id = new CIdentifier(iId, guid);
					// Only UserType is checked for DBNull. A null in any other column makes the
					// typed getter throw, and the exception is stored in the result.
					user.LoginName = dr.GetString( tbl.LoginNameColumn.ColumnName );
					user.Password = dr.GetString( tbl.LoginPwdColumn.ColumnName );
					user.Description = dr.GetString( tbl.DescriptionColumn.ColumnName );
					if (!dr.IsDBNull( tbl.UserTypeColumn.ColumnName ))
					{
						user.UserType = dr.GetString( tbl.UserTypeColumn.ColumnName );
					}
					user.Disabled = dr.GetBoolean( tbl.DisabledColumn.ColumnName );
					user.Hidden = dr.GetBoolean( tbl.HiddenColumn.ColumnName );
					user.ActiveFrom = dr.GetDateTime( tbl.ActiveFromColumn.ColumnName );
					user.ActiveTo = dr.GetDateTime( tbl.ActiveToColumn.ColumnName );
					// Authentication is read as a 16-bit integer and cast to the
					// UserAuthenticationMode enum.
					user.Authentication = (UserAuthenticationMode)dr.GetInt16( tbl.AuthenticationColumn.ColumnName );
				}
			}
			catch (Exception eE)
			{
				o_Result.Add( eE );
			}
			return o_Result;
		}
		#endregion

		#region GetUser

		[Obsolete("Używaj metody GetUser( IIdentifier userId, out IUser user )")]
		[ObsoleteFrom("12.0.2.0")]
		public static IResult GetUser( IIdentifier userId, out DSUsers.UsersRow user )
		{
			user = null;
			CResult o_Result = EVRIVIKParamsValidator.Validate( FUsersResource.GET_USER,
				new CParamValidator( "userId", userId, null, CIdentifier.Empty ) );
			if (o_Result.Error) return o_Result;

			// Initialization failure returns before the state lock is taken, as in RemoveUser.
			o_Result.Check( Initialize() );
			if (o_Result.Error) return o_Result;

			try
			{
				using (FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ))
				{
					if (!(bool)o_Result.Check( _GetUser( userId, out user ) ))
					{
						return o_Result;
					}
					// Unlike the IUser overloads, the row is left in user when the synced-columns
					// check fails; only the result reports the failure.
					if (user != null && !(bool)o_Result.Check( CheckAreColumnsSynced( new CUser(user) ) ))
					{
						return o_Result;
					}
				}
			}
			catch (Exception eE)
			{
				o_Result.Add( eE );
			}

			return o_Result;
		}

		internal static IResult _GetUser( IIdentifier userId, out DSUsers.UsersRow user )
		{
			user = null;
			var o_Result = EVRIVIKParamsValidator.Validate( FUsersResource.GET_USER, new CParamValidator( "userId", userId, null, CIdentifier.Empty ) );
			if (o_Result.Error) return o_Result;

			try
			{
				var u_Users = new DSUsers.UsersDataTable();
				// MakeSelectItems selects every column of the table, so the returned row is fully
				// populated.
				var columns = DALMaker.MakeSelectItems( new DataTable[] { u_Users } );
				o_Result.Add( DALFExec.ExecuteCmd( new CDALRequest( u_Users, columns, new ICondition[] {DALMaker.MakeIdentifierCondition( userId, u_Users.IdColumn, u_Users.GuidColumn )}, null, null, null)) );
				// Only the first matching row is returned. Zero rows add a
				// UsersUserNotFoundWarning, so a missing user is not an error for callers that
				// test Error.
				if (u_Users.Rows.Count > 0)
				{
					user = u_Users.Rows[0] as DSUsers.UsersRow;
				}
				else
				{
					o_Result.Add( new UsersUserNotFoundWarning( userId ) );
				}
			}
			catch (Exception eE)
			{
				o_Result.Add( eE );
			}
			return o_Result;
		}
		internal static IResult _GetUser(string loginName, out DSUsers.UsersRow user)
		{
			user = null;
			// Same shape as the identifier lookup, but it matches on LoginNameColumn and rejects
			// an empty login at validation.
			var o_Result = EVRIVIKParamsValidator.Validate(FUsersResource.GET_USER, new CParamValidator("loginName", loginName, new object[] { String.Empty }));
			if (o_Result.Error) return o_Result;

			try
			{
				var u_Users = new DSUsers.UsersDataTable();
				var columns = DALMaker.MakeSelectItems(new DataTable[] { u_Users });
				o_Result.Add(DALFExec.ExecuteCmd(new CDALRequest(u_Users, columns, new ICondition[] { new CCondition(u_Users.LoginNameColumn, loginName) }, null, null, null)));
				if (u_Users.Rows.Count > 0)
				{
					user = u_Users.Rows[0] as DSUsers.UsersRow;
				}
				else
				{
					o_Result.Add(new UsersUserNotFoundWarning(loginName));
				}
			}
			catch (Exception eE)
			{
				o_Result.Add(eE);
			}
			return o_Result;
		}

		#endregion

		#region GetUsersReader

		/// <summary>
		/// Builds a distinct, data-reader request over the Users table, extended by the caller's
		/// extra columns, joins, conditions and ordering. The open reader is returned in
		/// usersReader, which stays null when execution fails.
		/// </summary>
		internal static IResult _GetUsersReader( out DALDataReader usersReader, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols )
		{
			usersReader = null;
			CResult result = CResult.New( "_GetUsersReader" );

			try
			{
				DSUsers ds = new DSUsers();
				DSUsers.UsersDataTable tbl = new DSUsers.UsersDataTable();

				List<IResultColumn> resultColumns = CDALRequest.GetResCols( ds.Users );
				ICondition[] conditions;
				IJoinCriteria[] joins;
				IOrderedCol[] orderColumns;
				IResultColumn[] inheritResCols;

				if (xtraResultColumns != null)
				{
					foreach (var rc in xtraResultColumns)
					{
						// An extra column with an empty alias gets a generated alias on the
						// caller's own object. For example, table Users and column Name give
						// "Users_Name". A null alias does not equal String.Empty and is left
						// unchanged.
						if (rc.Alias == String.Empty)
						{
							rc.Alias = rc.Table.TableName + "_" + rc.Column.ColumnName;
						}
					}
				}

				if (xtraResultColumns != null)
				{
					// ReferResultColumns maps the extra columns onto ds, and the mapped copies are
					// appended after the table's own result columns.
					DALMaker.ReferResultColumns( ds, xtraResultColumns, out inheritResCols );
					resultColumns.AddRange( inheritResCols );
				}

				// Each optional part is reset to null, so a missing collection leaves that clause
				// out of the request.
				conditions = null;
				if (xtraConditions != null)
				{
					DALMaker.ReferConditionsColumns( ds, xtraConditions, out conditions );
				}

				joins = null;
				if (xtraJoins != null)
				{
					DALMaker.ReferJoins( ds, xtraJoins, out joins );
				}

				orderColumns = null;
				if (xtraOrderedCols != null)
				{
					DALMaker.ReferOrderColumns( ds, xtraOrderedCols, out orderColumns );
				}

				CDALRequest request = new CDALRequest( tbl, ds, resultColumns, joins, conditions, orderColumns, null, null, ResultSetModifiers.Distinct | ResultSetModifiers.DataReader );
				// A maxRowsCount of zero or less sets no row limit on the request.
				if (maxRowsCount > 0)
				{
					request.RowsToRetrieve = maxRowsCount;
				}

				IDALResult dr = DALFExec.ExecuteCmd( request );

				result.Check( dr );
				if (result.Success)
				{
					usersReader = dr.DataReader;
				}
			}
			catch (Exception exp)
			{
				result.Add( exp );
			}
			return result;
		}

		#endregion

		#region GetUser

		/// <summary>
		/// A validation failure stays inside o_Result, so the single Error test after Initialize
		/// stops both validation and initialization failures.
		/// </summary>
		public static IResult GetUser(string loginName, out IIdentifier userId)
		{
			userId = CIdentifier.Empty;
			CResult o_Result = EVRIVIKParamsValidator.Validate(FUsersResource.GET_USER,
				new CParamValidator("loginName", loginName, null, string.Empty)); // musi być jawnie podany loginname

			o_Result.Check(Initialize());
			if (o_Result.Error) return o_Result;
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// _GetUserId is called with addExceptionIfNotExists false, so an unknown login
					// yields CIdentifier.Empty with a warning rather than an error.
					if (!(bool)o_Result.Check(_GetUserId(loginName, false, out userId)))
					{
						return o_Result;
					}
				}
			}
			catch (Exception eE)
			{
				o_Result.Add(eE);
			}
			return o_Result;
		}
		/// <summary>
		/// The result is discarded and neither Initialize nor the state lock is used. The return
		/// value is CIdentifier.Empty when the login is not found or the query fails.
		/// </summary>
		public static IIdentifier GetUserIdentifierByLogin( String userLogin )
		{
			IIdentifier userId;
			_GetUserId( userLogin, false, out userId );
			return userId;
		}

		internal static IResult _GetUserId(string loginName, bool addExceptionIfNotExists, out IIdentifier userId)
		{
			return _GetUserId(loginName, addExceptionIfNotExists, null, out userId);
		}
		/// <summary>
		/// Extra conditions are combined with a login equality condition, and exactly one matching
		/// identifier is required. For example, two rows sharing the login give a count of 2,
		/// leaving userId as CIdentifier.Empty with the not-found warning or exception.
		/// </summary>
		internal static IResult _GetUserId(string loginName, bool addExceptionIfNotExists, ICondition[] conditions, out IIdentifier userId)
		{
			#region Warunki wejścia
			userId = CIdentifier.Empty;
			CResult o_Result = EVRIVIKParamsValidator.Validate(FUsersResource.GET_USER,
				new CParamValidator("loginName", loginName, null, string.Empty));
			if (o_Result.Error)
			{
				return o_Result;
			}
			#endregion

			try
			{
				DSUsers.UsersDataTable u_Users = new DSUsers.UsersDataTable();
				List<ICondition> c_Conditions = new List<ICondition>();
				if (conditions != null && conditions.Length > 0)
				{
					c_Conditions.AddRange(conditions);
				}
				c_Conditions.Add(new CCondition(u_Users.LoginNameColumn, SSOperationType.Equal, loginName));
				List<IIdentifier> usersIds;
				// A failed query leaves usersIds null, which also takes the not-found branch
				// below, so the failure and the not-found entry both end up in the result.
				o_Result.Check(_GetUsersIds(c_Conditions.ToArray(), null, out usersIds));
				if (usersIds != null && usersIds.Count == 1)
				{
					userId = usersIds[0]; // użytkownik znaleziony. Zwracamy jego ID
				}
				if (usersIds == null || usersIds.Count != 1)
				{
					// użytkownik NIE znaleziony 
					if (addExceptionIfNotExists)
					{
						o_Result.Add(new UsersUserNotFoundException(loginName));
					}
					else
					{
						o_Result.Add(new UsersUserNotFoundWarning(loginName));
					}
				}
			}
			catch (Exception eE)
			{
				o_Result.Add(eE);
			}
			return o_Result;
		}
		#endregion

		#region GetUsersIds
		/// <summary>
		/// Selects only Id and Guid, distinct, and reads them through a reader that the using block
		/// disposes. usersIds stays null if the command fails or returns no reader, and is an empty
		/// list when no row matches.
		/// </summary>
		internal static IResult _GetUsersIds(ICondition[] conditions, IOrderedCol[] orderedCols, out List<IIdentifier> usersIds)
		{
			usersIds = null;
			CResult o_Result = CResult.New( FUsersResource.GET_USER );

			try
			{
				DSUsers.UsersDataTable u_Users = new DSUsers.UsersDataTable();
				IResultColumn[] columns = new IResultColumn[] { new CResultColumn(u_Users.IdColumn), new CResultColumn(u_Users.GuidColumn) };

				IDALResult result = DALFExec.ExecuteCmd(new CDALRequest(u_Users, columns, conditions, orderedCols, null, null, ResultSetModifiers.Distinct | ResultSetModifiers.DataReader));
				if ((bool)o_Result.Check(result) && result.DataReader != null)
				{
					usersIds = new List<IIdentifier>();
					using (DALDataReader dr = result.DataReader)
					{
						while (dr.Read())
						{
							usersIds.Add(new CIdentifier(dr.GetInt32(dr.GetOrdinal(u_Users.IdColumn.ColumnName)),
								dr.GetGuid(dr.GetOrdinal(u_Users.GuidColumn.ColumnName))));
						}
					}
				}
			}
			catch (Exception eE)
			{
				o_Result.Add(eE);
			}
			return o_Result;
		}
		#endregion
		
		#region Users Count

		public static IResult GetUsersCount( out int count )
		{
			CResult o_Result = EVRIVIKParamsValidator.Validate( "GetUsersCount" );
			count = 0;
			try
			{
				DSUsers.UsersDataTable u_USers = new DSUsers.UsersDataTable();
				// The request carries a CAggregate over IdColumn and is read back through a data
				// reader.
				IDALResult o_DALResult = DALFExec.ExecuteCmd(
					new CDALRequest( u_USers,
						new[] { new CResultColumn( u_USers.IdColumn ) },
						null,
						null,
						new IAggregate[] { new CAggregate( u_USers.IdColumn ) },
						null,
						ResultSetModifiers.Distinct | ResultSetModifiers.DataReader ) );
				if (!(bool)o_Result.Check( o_DALResult ))
				{
					return o_Result;
				}
				using (DALDataReader reader = o_DALResult.DataReader)
				{
					// The value is taken only when a row comes back with exactly one field;
					// otherwise count keeps its initial 0 while the result can still be
					// successful.
					if (reader.Read() && reader.FieldCount == 1)
					{
						count = reader.GetInt32( 0 );
					}
				}
			}
			catch (Exception eE)
			{
				o_Result.Add( eE );
			}
			return o_Result;
		}
		#endregion

		#region Add & Update User
		/// <summary>
		/// Waliduje wiersz użytkownika, zwraca wynik z listą znalezionych wyjątków
		/// </summary>
		/// <param name="user">Wiersz użytkownika</param>
		/// <returns>wynik z listą znalezionych wyjątków </returns>
		private static IResult _ValidateUserRow( DSUsers.UsersRow user )
		{
			// A null row fails parameter validation and returns at once; otherwise only an empty
			// or null LoginName adds an error, and no other field is checked.
			CResult o_Result = EVRIVIKParamsValidator.Validate( FUsersResource.ADD_USER, new CParamValidator[] { new CParamValidator( "user", user, null ) } );
			if (!o_Result.Success)
			{
				return o_Result;
			}
			try
			{
				if (String.IsNullOrEmpty( user.LoginName ))
				{
					o_Result.Add( new UsersEmptyLoginException() );
				}
			}
			catch (Exception eE)
			{
				o_Result.Add( eE );
			}
			return o_Result;
		}
		#endregion
	}
	#endregion Class FUsers
}
