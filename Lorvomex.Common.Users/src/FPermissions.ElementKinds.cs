using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Application;
using System.DirectoryServices;
using System.Security;
using Lorvomex.Common.Essets;
using System.Collections;
using System.Transactions;
using Lorvomex.Common.Essets.DS;

namespace Lorvomex.Common.Users
{
	public static partial class FPermissions
	{
		#region Private Data Types

		/// <summary>
		/// Per-session state of FPermissions: the two BoolLock flags guard initialization, the
		/// lists hold handlers for the permission events, and permissionsDict maps element id to
		/// per-operation grant or deny flags.
		/// </summary>
		private class CSessionData
		{
			public BoolLock Initialized = new BoolLock(false);
			public BoolLock Initializing = new BoolLock(false);
			public List<EventHandler<UserPermsChangedEventArgs>> UserPermsChangedHandlers = new List<EventHandler<UserPermsChangedEventArgs>>();
			public List<Defs.ResultEventHandler<PermissionsChangedEventArgs>> PermissionsChangedHandlers = new List<Defs.ResultEventHandler<PermissionsChangedEventArgs>>();
			public List<EventHandler<CancelPermissionsChangingEventArgs>> PermissionsChangingHandlers = new List<EventHandler<CancelPermissionsChangingEventArgs>>();
			public List<EventHandler<CancelPermissionsChangingEventArgs>> AdminRequiredHandlers = new List<EventHandler<CancelPermissionsChangingEventArgs>>();

			/// <summary>
			/// permissionsDict:
			/// Key -> element id
			/// Value -> Dictionary with key being an operation id and value - information on operation being granted/denied
			/// </summary>
			public Dictionary<int, Dictionary<int, bool>> permissionsDict = new Dictionary<int, Dictionary<int, bool>>();
		}

		#endregion

		/// <summary>
		/// Online logging conditions existing in existing database represent
		/// access to element definition itself, not set of data.
		/// To make applying such a condition compatible with new system logic,
		/// it has to be marked as skipped during check rights of user.
		/// </summary>
		internal class SkipOnlineConditionsScope : IDisposable
		{
			#region Private Data Types

			/// <summary>
			/// Fixed session key under which the count of open scopes is stored; every scope in a
			/// session shares this one counter.
			/// </summary>
			internal static readonly string KEY = "{6FD10853-2047-4565-9964-71469C198AB2}";

			#endregion

			#region Private Members

			private bool disposed;

			#endregion
			/// <summary>
			/// Each new scope raises the session counter by one, so scopes nest: with 2 already
			/// stored the value becomes 3. A missing, zero or negative stored value restarts the
			/// count at 1.
			/// </summary>
			internal SkipOnlineConditionsScope()
			{
				// The read-increment-write runs under a process-wide lock on the type, so two
				// scopes created at once cannot both read the same old count.
				lock ( typeof(SkipOnlineConditionsScope) )
				{
					int cnt = 1;
					if ( FCommonServer.CurrentSession.ContainsKey( KEY ) )
					{
						int count = (int)FCommonServer.CurrentSession[KEY];
						if ( count > 0 )
						{
							cnt += count;
						}
					}
					FCommonServer.CurrentSession[KEY] = cnt;
				}
			}

			/// <summary>
			/// True while at least one scope in the current session is undisposed. Reads the
			/// counter without taking the lock.
			/// </summary>
			internal static bool IsActive()
			{
				return FCommonServer.CurrentSession.ContainsKey( KEY ) &&
					(int)FCommonServer.CurrentSession[KEY] > 0;
			}

			/// <summary>
			/// A scope that is never disposed keeps the counter raised until its finalizer runs, so
			/// skipping stays active in that session until then.
			/// </summary>
			~SkipOnlineConditionsScope()
			{
				Dispose( false );
			}
			public void Dispose()
			{
				Dispose( true );
				GC.SuppressFinalize( this );
			}
			/// <summary>
			/// The disposed flag makes each scope decrement at most once. It is set in finally, so
			/// even when the session lookup throws, a later Dispose or the finalizer does not try
			/// again.
			/// </summary>
			private void Dispose( bool disposing )
			{
				if ( !this.disposed )
				{
					try
					{
						lock ( typeof(SkipOnlineConditionsScope) )
						{
							// Example: 3 becomes 2; once it reaches 0, IsActive reports false.
							int count = (int)FCommonServer.CurrentSession[KEY];
							FCommonServer.CurrentSession[KEY] = --count;
							return;
						}
					}
					finally
					{
						this.disposed = true;
					}
				}
			}
		}

		#region Permissions management API

		/// <summary>
		/// Odpina definicję rodzaju elementu od zbioru danych.
		/// Wskazane operacje są wcześniej usuwane. Można użyć struktur transakcyjnych.
		/// </summary>
		/// <param name="elementKind">Definicja rodzaju elementu.</param>
		/// <param name="esetName">Nazwa bazowego ESetu.</param>
		/// <param name="operations">Operacje do kasowania wcześniej.</param>
		/// <returns>Result</returns>
		public static IResult UnsecureElementKind( IElementKind elementKind, string esetName, IEnumerable<IOperation> operations )
		{
			// Runs the operation deletion and the ekind save in one required transaction; if an
			// exception escapes before Complete, disposing the scope rolls both back. A null or
			// empty operations sequence skips the deletion.
			CResult result = CResult.New( Resource.UnsecureElementKind );
			using ( TransScope
				ts = new TransScope( TransactionScopeOption.Required ) )
			{
				// Usunięcie operacji
				if ( operations != null && new List<IOperation>( operations ).Count > 0 )
				{
					// Operations are deleted before the ekind is detached, in the order the
					// summary gives. The sequence is enumerated a second time here to collect the
					// ids.
					result.AddAndVerify( FEKOperations.DeleteOperation(
						    ( from o in operations select o.Id ).ToList()
						    , elementKind.Id ) );
				}

				// Odpięcie Ekind od Esetu
				CElementKind ekind = new CElementKind( elementKind );
				// An empty set definition id is what detaches the element kind from its data set
				// when it is saved.
				ekind.SetDefinitionId = CIdentifier.Empty;
				// The save always runs inside a SkipSessionCommonDataScope; a new one is opened
				// only when none is active, so an outer scope is not nested.
				if ( !SkipSessionCommonDataScope.Active )
				{
					using ( new SkipSessionCommonDataScope() )
					{
						result.AddAndVerify( FElementKind.SaveElementKind( ekind ) );
					}
				}
				else
				{
					result.AddAndVerify( FElementKind.SaveElementKind( ekind ) );
				}


				// Zatwierdzenie zmian
				ts.Complete();
			}

			return result;
		}

		#region Zabezpieczanie

		/// <summary>
		/// Sprawdza, czy rodzaj elementu jest już zabezpieczony.
		/// </summary>
		/// <param name="ekId">Identyfikator rodzaju elementu.</param>
		/// <param name="secured">Flaga true, gdy rodzaj elementu jest już zabezpieczony.</param>
		/// <returns>Właściwy wynik operacji.</returns>
		public static IResult IsElementKindAlreadySecured( IIdentifier ekId, out bool secured )
		{
			// secured stays false on every early return, including a null or empty id rejected by
			// validation and a failed Initialize.
			secured = false;
			CResult result = EVRIVIKParamsValidator.Validate( "IsElementKindAlreadySecured",
				new CParamValidator( "ekId", ekId, null, CIdentifier.Empty ) );
			if ( result.Error )
			{
				return result;
			}

			result.Check( Initialize() );
			if ( result.Error )
			{
				return result;
			}

			try
			{
				// Logon lock first, then the application state lock that requires a ready state;
				// every public entry here takes them in this order. Exceptions inside are added to
				// the result, not rethrown.
				using ( FLoginService.AcquireLogonLockIf( true ) )
				{
					using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
					{
						result.Add( _IsElementKindAlreadySecured( ekId, out secured ) );
					}
				}
			}
			catch ( Exception ex )
			{
				result.Add( ex );
			}

			return result;
		}

		//
		// SecureElementKind
		//

		/// <summary>
		/// Tworzy hierarchię oraz zbiór danych dla definicji ekind we wskazanym Esecie.
		/// Jeżeli ekind ma już swój zbiór danych lub hierrarchię, to w ogóle nie działa.
		/// </summary>
		/// <param name="elementKindId">Identyfikator rodzaju elementu.</param>
		/// <param name="setDefId">Wyjściowy identyfikator stworzonego Eset.</param>
		/// <param name="treeId">Wyjściowy identyfikator stworzonej hierarchii.</param>
		/// <param name="operations">Operacje do dodania w Eset.</param>
		/// <returns>Właściwy wynik operacji.</returns>
		public static IResult SecureElementKind( IIdentifier elementKindId, out IIdentifier setDefId, out IIdentifier treeId, IEnumerable<IOperation> operations )
		{
			// Default data set and hierarchy names are built from the identifier; the IElementKind
			// overload uses the kind's Name instead.
			return SecureElementKind(
				elementKindId,
				EVRIVIKUtility.FormatString( "Zbiór danych dla: {0}", elementKindId ),
				EVRIVIKUtility.FormatString( "Hierarchia dla: {0}", elementKindId ),
				out setDefId, out treeId, operations );
		}

		/// <summary>
		/// Tworzy hierarchię oraz zbiór danych dla definicji ekind we wskazanym Esecie.
		/// Jeżeli ekind ma już swój zbiór danych lub hierrarchię, to nie działa.
		/// </summary>
		/// <param name="elementKind">Definicja rodzaju elementu.</param>
		/// <param name="setDefId">Wyjściowy identyfikator stworzonego Eset.</param>
		/// <param name="treeId">Wyjściowy identyfikator stworzonej hierarchii.</param>
		/// <param name="operations">Operacje do dodania w Eset.</param>
		/// <returns>Właściwy wynik operacji.</returns>
		public static IResult SecureElementKind( IElementKind elementKind, out IIdentifier setDefId, out IIdentifier treeId, IEnumerable<IOperation> operations )
		{
			return SecureElementKind( elementKind,
				EVRIVIKUtility.FormatString( "Zbiór danych dla: {0}", elementKind.Name ),
				EVRIVIKUtility.FormatString( "Hierarchia dla: {0}", elementKind.Name ),
				out setDefId, out treeId, operations );
		}

		/// <summary>
		/// Tworzy hierarchię oraz zbiór danych dla definicji ekind we wskazanym Esecie.
		/// Jeżeli ekind ma już swój zbiór danych lub hierrarchię, to nie działa.
		/// </summary>
		/// <param name="elementKind">Definicja rodzaju elementu.</param>
		/// <param name="esetName">Nazwa bazowego ESetu.</param>
		/// <param name="treeName">Nazwa hierarchii.</param>
		/// <param name="operations">Operacje do stworzenia.</param>
		/// <returns>Właściwy wynik operacji.</returns>
		public static IResult SecureElementKind( IElementKind elementKind, string esetName, string treeName, IEnumerable<IOperation> operations )
		{
			IIdentifier setDefId;
			IIdentifier treeId;
			return SecureElementKind( elementKind, esetName, treeName, out setDefId, out treeId, operations );
		}

		/// <summary>
		/// Tworzy hierarchię oraz zbiór danych dla definicji ekind we wskazanym Esecie.
		/// Jeżeli ekind ma już swój zbiór danych lub hierrarchię, to nie działa.
		/// </summary>
		/// <param name="elementKindId">Identyfikator rodzaju elementu.</param>
		/// <param name="esetName">Nazwa bazowego ESetu.</param>
		/// <param name="treeName">Nazwa hierarchii.</param>
		/// <param name="operations">Operacje do stworzenia.</param>
		/// <returns>Właściwy wynik operacji.</returns>
		public static IResult SecureElementKind( IIdentifier elementKindId, string esetName, string treeName, IEnumerable<IOperation> operations )
		{
			IIdentifier setDefId;
			IIdentifier treeId;
			return SecureElementKind( elementKindId, esetName, treeName, out setDefId, out treeId, operations );
		}

		/// <summary>
		/// Tworzy hierarchię oraz zbiór danych dla definicji ekind we wskazanym Esecie.
		/// Jeżeli ekind ma już swój zbiór danych lub hierrarchię, to nie działa.
		/// </summary>
		/// <param name="elementKindId">Identyfikator rodzaju elementu.</param>
		/// <param name="esetName">Nazwa bazowego ESetu.</param>
		/// <param name="treeName">Nazwa hierarchii.</param>
		/// <param name="setDefId">Wyjściowy identyfikator stworzonego Eset.</param>
		/// <param name="treeId">Wyjściowy identyfikator stworzonej hierarchii.</param>
		/// <param name="operations">Operacje do stworzenia.</param>
		/// <returns>Właściwy wynik operacji.</returns>
		public static IResult SecureElementKind(
			IIdentifier elementKindId, string esetName, string treeName,
			out IIdentifier setDefId, out IIdentifier treeId, IEnumerable<IOperation> operations )
		{
			// Outputs start empty, so every early return leaves them empty rather than unassigned.
			treeId = setDefId = CIdentifier.Empty;

			// Only the id and esetName are validated; treeName may be null or empty here.
			CResult result =
				EVRIVIKParamsValidator.Validate( Resource.SecureElementKind,
					new CParamValidator( "elementKindId", elementKindId, null, CIdentifier.Empty ),
					new CParamValidator( "esetName", esetName, null, string.Empty ) );

			if ( result.Error )
			{
				return result;
			}


			result.Check( Initialize() );
			if ( result.Error )
			{
				return result;
			}

			try
			{
				using ( FLoginService.AcquireLogonLockIf( true ) )
				{
					using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
					{
						IElementKind ek;
						result.Add( FElementKind.GetElementKind( elementKindId, out ek ) );
						if ( result.Success )
						{
							// An unknown element kind comes back as a warning, not an error, so it
							// is checked separately. The method then returns with empty outputs
							// and secures nothing.
							if ( result.HasWarnings( true, typeof(ElementKindNotFoundWarning) ) )
							{
								return result;
							}
							else
							{
								// On this path the tree name also serves as the root node name.
								result.Add( _SecureElementKind( ek, esetName, treeName, treeName,
									out setDefId, out treeId, operations ) );
							}
						}
					}
				}
			}
			catch ( Exception ex )
			{
				result.Add( ex );
			}

			return result;
		}

		/// <summary>
		/// Tworzy hierarchię oraz zbiór danych dla definicji ekind we wskazanym Esecie.
		/// Jeżeli ekind ma już swój zbiór danych lub hierrarchię, to nie działa.
		/// </summary>
		/// <param name="elementKind">Definicja rodzaju elementu.</param>
		/// <param name="esetName">Nazwa bazowego ESetu.</param>
		/// <param name="treeName">Nazwa hierarchii.</param>
		/// <param name="setDefId">Wyjściowy identyfikator stworzonego Eset.</param>
		/// <param name="treeId">Wyjściowy identyfikator stworzonej hierarchii.</param>
		/// <param name="operations">Operacje do stworzenia.</param>
		/// <returns>Właściwy wynik operacji.</returns>
		public static IResult SecureElementKind( IElementKind elementKind, string esetName, string treeName,
			out IIdentifier setDefId, out IIdentifier treeId, IEnumerable<IOperation> operations )
		{
			return SecureElementKind( elementKind, esetName, treeName, treeName, out setDefId, out treeId, operations );
		}

		/// <summary>
		/// Tworzy hierarchię oraz zbiór danych dla definicji ekind we wskazanym Esecie.
		/// Jeżeli ekind ma już swój zbiór danych lub hierrarchię, to nie działa.
		/// </summary>
		/// <param name="elementKind">Definicja rodzaju elementu.</param>
		/// <param name="esetName">Nazwa bazowego ESetu.</param>
		/// <param name="treeName">Nazwa hierarchii.</param>
		/// <param name="treeRootName">Nazwa węzła głównego drzewa.</param>
		/// <param name="setDefId">Wyjściowy identyfikator stworzonego Eset.</param>
		/// <param name="treeId">Wyjściowy identyfikator stworzonej hierarchii.</param>
		/// <param name="operations">Operacje do stworzenia.</param>
		/// <returns>Właściwy wynik operacji.</returns>
		public static IResult SecureElementKind( IElementKind elementKind, string esetName,
			string treeName, string treeRootName, out IIdentifier setDefId, out IIdentifier treeId,
			IEnumerable<IOperation> operations )
		{
			treeId = setDefId = CIdentifier.Empty;

			CResult result =
				EVRIVIKParamsValidator.Validate( Resource.SecureElementKind,
					new CParamValidator( "elementKind", elementKind ),
					new CParamValidator( "esetName", esetName, null, string.Empty ) );

			if ( result.Error )
			{
				return result;
			}


			result.Check( Initialize() );
			if ( result.Error )
			{
				return result;
			}

			try
			{
				using ( FLoginService.AcquireLogonLockIf( true ) )
				{
					using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
					{
						result.Append( _SecureElementKind( elementKind, esetName, treeName, treeRootName,
							out setDefId, out treeId, operations ) );
					}
				}
			}
			catch ( Exception ex )
			{
				result.Add( ex );
			}

			return result;
		}
		#endregion

		#region Sprawdzanie permisji

		/// <summary>
		/// Defaults to granted = true.
		/// </summary>
		public static IResult GetUsersWithAccess( IIdentifier operationId, bool withRoles, out List<IIdentifier> users )
		{
			return GetUsersWithAccess( operationId, withRoles, true, out users );
		}

		/// <summary>
		/// Lists users with a whole-set permission (ElementId null) for the operation. Granted
		/// returns users with an AUId in their row, optionally only rows not tied to a role; denied
		/// returns users whose outer-joined permission row is empty. A user can land in both lists
		/// when their rows differ across sets.
		/// </summary>
		public static IResult GetUsersWithAccess( IIdentifier operationId, bool withRoles, bool granted, out List<IIdentifier> users )
		{
			CResult result = EVRIVIKParamsValidator.Validate( "GetUsersByEffPerm",
				new CParamValidator( "operationId", operationId, !CIdentifier.IsNullOrEmpty( operationId ) ) );
			// users is created before any return, so callers always get a non-null list, empty on
			// failure.
			users = new List<IIdentifier>();

			try
			{
				using ( FLoginService.AcquireLogonLockIf( true ) )
				{
					using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
					{
						// Sprawdzenie, czy operacja nie jest usunięta - to musi być przed czytaniem DS DefPermissions
						bool bOperationExists = false;
						// The existence check must precede the read; a missing or invisible
						// operation returns with an empty list.
						if ( result.Check( FEKOperations.IsAccessible( operationId, out bOperationExists ) ).Error ||
							!bOperationExists )
						{
							// Nie ma operacji widzialnej dla bieżącej sesji, zwróć błąd
							return result;
						}

						DSDefPermissions DSDefPerm = new DSDefPermissions();
						CResultColumn[] resCol = new CResultColumn[] { new CResultColumn( DSDefPerm.EffPerm.AUIdColumn ),
																new CResultColumn( DSDefPerm.EffPerm.RoleIdColumn ),
																new CResultColumn( DSDefPerm.EffPerm.GroupIdColumn ),
																new CResultColumn( DSDefPerm.Users.IdColumn ),
																new CResultColumn( DSDefPerm.Users.GuidColumn ) };

						// The last join is left outer, so every user comes back even without an
						// effective permission row; such rows carry DBNull in the EffPerm columns.
						CJoinCriteria[] joins = new CJoinCriteria[] { new CJoinCriteria( DSDefPerm.Users, DSDefPerm.ElementKinds ),
																new CJoinCriteria( DSDefPerm.ElementKinds.SetDefIdColumn, DSDefPerm.Sets.DefIdColumn ),
																new CJoinCriteria( DSDefPerm.ElementKinds.ElementKindIdColumn, DSDefPerm.EKOperations.ElementKindIdColumn ),
																new CJoinCriteria( DSDefPerm.Users, DSDefPerm.EffPerm, new DataColumn[] { DSDefPerm.Users.IdColumn,
																	DSDefPerm.Sets.IdColumn, DSDefPerm.EKOperations.OperationIdColumn },
																	new DataColumn[] { DSDefPerm.EffPerm.UserIdColumn,
																	DSDefPerm.EffPerm.SetIdColumn, DSDefPerm.EffPerm.OperIdColumn }, SSJoinType.LeftOuter )
																	};
						List<ICondition> conds = new List<ICondition>();
						conds.Add( DALMaker.MakeIdentifierCondition( operationId, DSDefPerm.EKOperations.OperationIdColumn, DSDefPerm.EKOperations.GuidColumn, SSOperationType.Equal ) );
						// Dodanie warunku sprawdzającego, że Element id == NULL poprzez sprawdzenie ElementId na DBNull
						conds.Add( new CCondition( DSDefPerm.EffPerm.ElementIdColumn, SSOperationType.IsNull, DBNull.Value ) );

						IDALResult DALResult =
							DALFExec.ExecuteCmd( DALMaker.MakeJoinReadRequest( DSDefPerm.DefPermissions, resCol,
																joins,
																conds.ToArray() ) );
						result.Check( DALResult );

						if ( !result )
						{
							return result;
						}

						// Row indexes follow resCol: 0 AUId, 1 RoleId, 2 GroupId, 3 user Id, 4
						// user Guid. Reordering resCol breaks the index reads and casts below.
						foreach ( DataRow dr in DALResult.ResultDataSet.Tables[ "LastJoinRead" ].Rows )
						{
							if ( granted )
							{
								// pobranie wszystkich uprawnionych
								if ( dr[0] != DBNull.Value && ( withRoles || dr[1] == DBNull.Value ) )
								{
									IIdentifier userId = new CIdentifier( (int)dr[3], (Guid)dr[4] );
									// A user can match several rows, one per set or role, so each
									// id is added only once.
									if ( !users.Contains( userId ) )
									{
										users.Add( userId );
									}
								}
							}
							else
							{
								// pobranie wszystkich zabronionych
								if ( dr[0] == DBNull.Value )
								{
									IIdentifier userId = new CIdentifier( (int)dr[3], (Guid)dr[4] );
									if ( !users.Contains( userId ) )
									{
										users.Add( userId );
									}
								}
							}
						}
					}
				}
			}
			catch ( Exception ex )
			{
				result.Add( ex );
			}

			return result;
		}

		/// <summary>
		/// Forwards with withRoles false, so role-derived grants are not counted.
		/// </summary>
		[ObsoleteFrom( "12.0.46.0" )]
		[Obsolete( "Używaj metody IResult GetUsersWithAccess(IIdentifier operationId, out List<IIdentifier> users)" )]
		public static IResult GetUsersByEffPerm( IIdentifier operationId, out List<IIdentifier> users )
		{
			return GetUsersWithAccess( operationId, false, out users );
		}

		[ObsoleteFrom("12.0.46.0")]
		[Obsolete("Używaj metody IResult GetUsersWithAccess(IIdentifier operationId, out List<IIdentifier> users)")]
		public static IResult GetUsersByEffPerm( IIdentifier operationId, bool granted, out List<IIdentifier> users )
		{
			return GetUsersWithAccess( operationId, false, granted, out users );
		}

		public static IResult GetRolesWithAccess( IIdentifier operationId, out List<IIdentifier> roles )
		{
			return GetRolesWithAccess( operationId, true, out roles );
		}

		public static IResult GetRolesWithAccess( IIdentifier operationId, bool granted, out List<IIdentifier> roles )
		{
			CResult result = EVRIVIKParamsValidator.Validate( "GetRolesByEffPerm",
				new CParamValidator( "operationId", operationId, !CIdentifier.IsNullOrEmpty( operationId ) ) );
			roles = new List<IIdentifier>();
			try
			{
				using ( FLoginService.AcquireLogonLockIf( true ) )
				{
					using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
					{
						// Sprawdzenie, czy operacja nie jest usunięta - to musi być przed czytaniem DS DefPermissions
						bool bOperationExists = false;
						if ( result.Check( FEKOperations.IsAccessible( operationId, out bOperationExists ) ).Error ||
							!bOperationExists )
						{
							// Nie ma operacji widzialnej dla bieżącej sesji, zwróć błąd
							return result;
						}

						DSDefPermissions DSDefPerm = new DSDefPermissions();
						CResultColumn[] resCol = new CResultColumn[] { new CResultColumn( DSDefPerm.Roles.IdColumn ),
																new CResultColumn( DSDefPerm.Roles.GUIDColumn ),
																new CResultColumn( DSDefPerm.EffPerm.AUIdColumn ),
																new CResultColumn( DSDefPerm.EffPerm.RoleIdColumn ),
																new CResultColumn( DSDefPerm.EffPerm.GroupIdColumn ) };

						// The permission join is left outer, so roles without an effective
						// permission row for the operation are still returned.
						CJoinCriteria[] joins = new CJoinCriteria[] { new CJoinCriteria( DSDefPerm.Roles, DSDefPerm.ElementKinds ),
																new CJoinCriteria( DSDefPerm.ElementKinds.ElementKindIdColumn, DSDefPerm.EKOperations.ElementKindIdColumn ),
																new CJoinCriteria( DSDefPerm.Roles, DSDefPerm.EffPerm, new DataColumn[] { DSDefPerm.Roles.IdColumn,
																	DSDefPerm.EKOperations.OperationIdColumn }, new DataColumn[] { DSDefPerm.EffPerm.RoleIdColumn,
																	DSDefPerm.EffPerm.OperIdColumn }, SSJoinType.LeftOuter )
                                    };

						List<ICondition> conds = new List<ICondition>();
						conds.Add( DALMaker.MakeIdentifierCondition( operationId, DSDefPerm.EKOperations.OperationIdColumn, DSDefPerm.EKOperations.GuidColumn, SSOperationType.Equal ) );
						// Dodanie warunku sprawdzającego, że Element id == NULL poprzez sprawdzenie ElementId na DBNull
						conds.Add( new CCondition( DSDefPerm.EffPerm.ElementIdColumn, SSOperationType.IsNull, DBNull.Value ) );

						CDALRequest request = DALMaker.MakeJoinReadRequest( DSDefPerm.DefPermissions, resCol,
																joins,
																conds.ToArray() );
						// SkipDuplicates drops identical rows in the DAL; the Contains checks
						// below still keep each id once.
						request.ResultModifier = ResultSetModifiers.Distinct;
						IDALResult DALResult =
							DALFExec.ExecuteCmd( request );
						result.Check( DALResult );

						if ( !result )
						{
							return result;
						}

						foreach ( DataRow dr in DALResult.ResultDataSet.Tables[ "LastJoinRead" ].Rows )
						{
							if ( granted )
							{
								// pobranie wszystkich uprawnionych
								if ( dr[2] != DBNull.Value )
								{
									IIdentifier roleId = new CIdentifier( (int)dr[0], (Guid)dr[1] );
									if ( !roles.Contains( roleId ) )
									{
										roles.Add( roleId );
									}
								}
							}
							else
							{
								// pobranie wszystkich zabronionych
								if ( dr[2] == DBNull.Value )
								{
									IIdentifier roleId = new CIdentifier( (int)dr[0], (Guid)dr[1] );
									if ( !roles.Contains( roleId ) )
									{
										roles.Add( roleId );
									}
								}
							}
						}
					}
				}
			}
			catch ( Exception ex )
			{
				result.Add( ex );
			}

			return result;
		}

		[Obsolete( "Używaj metody IResult GetRolesWithAccess(IIdentifier operationId, out List<IIdentifier> roles)" )]
		[ObsoleteFrom( "12.0.46.0" )]
		public static IResult GetRolesByEffPerm( IIdentifier operationId, out List<IIdentifier> roles )
		{
			// Forwards with granted true.
			return GetRolesWithAccess( operationId, out roles );
		}

		[Obsolete("Używaj metody IResult GetRolesWithAccess(IIdentifier operationId, bool granted, out List<IIdentifier> roles)")]
		[ObsoleteFrom("12.0.46.0")]
		public static IResult GetRolesByEffPerm( IIdentifier operationId, bool granted, out List<IIdentifier> roles )
		{
			return GetRolesWithAccess( operationId, granted, out roles );
		}
		#endregion

		#region Private methods

		#endregion
		#endregion
	}
}
