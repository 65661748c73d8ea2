/*
 * Opens, tracks and closes one replication between a master and a slave database. The outer
 * constructor, which takes ITarRegInfo, checks for native DTC, an open session and server time
 * sync. It then opens the master and slave sessions or reuses the caller's, installs the
 * replication log tables, takes exclusive locks in both databases and writes a starting
 * ReplicationInfo row in each. One ReplicationDetails object is stored in the session data of the
 * creator, master and slave sessions, which lets the static properties and lookup methods reach it
 * from any of them. Inner scopes built from DataTables push their tables onto that object's stack,
 * and their Dispose writes ReplicationDetails rows and pops. Disposing the outer scope writes the
 * end records, saves last ids for background replication, unlocks and tears down the sessions it
 * created.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Transactions;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Defs.TimeSync;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL.Validation;

namespace Lorvomex.Common.DAL
{
	/// <summary>
	/// Obiekt zamkniętego zakresu replikacji danych (ReplicationScope).
	/// </summary>
	public sealed class ReplicationScope : IDisposable
	{
		/// <summary>
		/// Set to true by Dispose of the outer scope after the details are removed from the
		/// sessions; Complete, Rollback and CloseReplicationScope read it to tell a closed scope
		/// from an open one.
		/// </summary>
		private bool scopeClosed = false;   //Zmienna określająca czy zakres replikacji został juz zamknięty
		/// <summary>
		/// Written into FinishResult of both ReplicationInfo rows by EndRecordReplication, and
		/// required to be true by SaveLastIds; Complete sets it only when no table scope is open.
		/// </summary>
		private bool completedSuccessfully = false;   //Zmienna przedstawiająca wynik replikacji, zostanie ustawiona w metodzie Complete
		/// <summary>
		/// Created by the outer constructor only when it is given a timeout below
		/// TimeSpan.MaxValue; its Elapsed handler throws ReplicationTimedOutException.
		/// </summary>
		private System.Timers.Timer timeoutTimer;   //timer ustawiony w nim będzie zakres, tak, aby zapewnić maksymalny czas wykonania zakresu

		/// <summary>
		/// Details built by the outer constructor and shared by reference with the session data of
		/// all three sessions; a scope built from DataTables leaves this null and reaches the
		/// details through TheReplication.
		/// </summary>
		private ReplicationDetails scopeDetails;    //detale każdej replikacji

		/// <summary>
		/// Application instance id that PrepareCommonEnvironment enters whenever the constructor
		/// creates a private master or slave session.
		/// </summary>
		internal const string REPLICATOR_INSTANCE_ID = "Replicator";

		public const string BACKGROUND_REPLICATION_INSTANCE_ID = "Background replication";

		[Obsolete("Proszę nie używać tego identyikatora, należy podawać łańcuch znaków w postaci NazwaObiektu.NazwaAkcji")]
        [ObsoleteFrom("15.0.508.0")]
        private const string RS_TRACE_ID = "ReplicationScope";

		private const string REPLICATION_IN_PROGRESS = "RIP_{62D42CFD-C7E7-4e45-AC89-4649C5062ACE}";

		/// <summary>
		/// Stack of open table scopes that also keeps a flat list of the table names in all of its
		/// entries, so nested scopes cannot claim the same table twice.
		/// </summary>
		private class ReplicatingStack : Stack<ReplicatingInfo>
		{
			/// <summary>
			/// Names of the tables in every entry on the stack; Push adds to it and Pop removes
			/// from it.
			/// </summary>
			System.Collections.Generic.List<string> currentOnStack;

			public ReplicatingStack()
				: base()
			{
				this.currentOnStack = new System.Collections.Generic.List<string>();
			}
			/// <summary>
			/// Hides Stack.Push: first checks every table of ri and throws
			/// ReplicationGenericException if any name is already listed, and only after that check
			/// records the names, so a rejected push changes neither the list nor the stack.
			/// </summary>
			new public void Push(ReplicatingInfo ri)
			{
				foreach (DataTable table in ri.Tables)				
					if (this.currentOnStack.Contains(table.TableName))						
						throw new ReplicationGenericException("Tabela: " + table.TableName + " już jest przetwarzana");
				// A name repeated inside ri is listed once because of the Contains test.
				foreach (DataTable table in ri.Tables)
					if (!this.currentOnStack.Contains(table.TableName))
						this.currentOnStack.Add(table.TableName);
				
				base.Push(ri);
			}
			/// <summary>
			/// Hides Stack.Pop: removes the top entry's table names from the list, then, if that
			/// entry is the last one, requires the list to be empty; any leftover name means the
			/// list and the stack disagree and ReplicationGenericException is thrown before the
			/// entry is popped.
			/// </summary>
			new public ReplicatingInfo Pop()
			{
				// Peek throws InvalidOperationException when the stack is empty, so Pop on an
				// empty stack fails before touching the list.
				ReplicatingInfo ri = this.Peek();
				foreach (DataTable table in ri.Tables)
					if (this.currentOnStack.Contains(table.TableName))						
						this.currentOnStack.Remove(table.TableName);
				// Example: one entry with tables A and B; removing both leaves an empty list and
				// the pop goes ahead.
				if (this.Count == 1 && this.currentOnStack.Count > 0)
					throw new ReplicationGenericException("Błąd wewnętrzny w ReplicationStack.Pop");

				return base.Pop();
			}
			/// <summary>
			/// Used by ReplicationDetails.StartedReplicating to drop tables that an enclosing table
			/// scope is already replicating.
			/// </summary>
			public bool AlreadyOnStack(string obj)
			{
				return this.currentOnStack.Contains(obj);
			}
		}

		/// <summary>
		/// One table scope: its tables, the time it was pushed, which becomes StartDate of its
		/// ReplicationDetails rows, and the success flag that Complete or Rollback sets.
		/// </summary>
		private class ReplicatingInfo
		{
			public List<DataTable> Tables;
			public DateTime StartedReplicating;
			public bool FinishedSuccessfully;

			public ReplicatingInfo(params DataTable[] tables)
			{
				Tables = new List<DataTable>(tables);
				// Taken at push time, so each nested table scope gets its own start time.
				StartedReplicating = EVRIVIKDateTime.Now;
				FinishedSuccessfully = false;
			}
		}

		
		/// <summary>
		/// Pojedyncze obiekty sa identyfikowane po nazwie co jest tragiczne dlatego ten przypadek zostanie wygaszony jak ogarniemy durne nazwy
		/// </summary>
		/// <param name="replicationTables"></param>
		public ReplicationScope(params DataTable[] replicationTables)
		{
            // Table-level constructor: requires native DTC, an open session and an outer scope
            // already active in the current session, then pushes the given tables onto the active
            // details' stack. Tables already on the stack are dropped, so passing only such tables
            // pushes an entry with no tables. The ReplicationScopeState flag set here is cleared
            // by Dispose.
            ReplicationScopeState.Active = true;

			#region preconditions

			//Jeżeli transakcja nie działała na DTC to zgłaszany jest wyjątek
			if (TransScope.Mode == DTCMode.Simulated)		
				throw new ReplicationCanWorkOnlyWithNativeDTCException();			

			//Sprawdzenie czy sesja jest juz otwarta
			if(!FCommonServer.CurrentSessionOpened)			
				throw new ReplicationNoOpenedSessionFoundException();			

			//sprawdzenie czy juz obsługujemy replikację
			ReplicationDetails details = TheReplication;
			// TheReplication is null until an outer scope has been activated in this session, so a
			// table scope cannot be opened without one.
			if (details == null)
			{
				FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "ReplicationScope.Scope", "Próba replikacji obiektu bez otwartego głównego RS-a");
				throw new ReplicationNotInProgressException();
			}

			#endregion

			//jeżeli nie robiono jeszcze replikacji to wszystko jest ok
			details.StartedReplicating(replicationTables);			
		}

		#region konstruktory

		/// <summary>
		/// Shortest form: empty session ids make the details create private master and slave
		/// sessions, with recursion off, no timeout and no background replication.
		/// </summary>
		public ReplicationScope(ITarRegInfo info)
			: this(info, string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// Non-empty session ids are used as they are and must already exist; an empty string still
		/// means a private session.
		/// </summary>
		public ReplicationScope(ITarRegInfo info, string masterSessionId, string slaveSessionId)
			: this(info, masterSessionId, slaveSessionId, false, TimeSpan.MaxValue, false, new BackgroudReplicationSettings())
		{
		}

		/// <summary>
		/// Same as the shortest form, with the recursion and timeout options set.
		/// </summary>
		public ReplicationScope(ITarRegInfo info, bool allowRecurentReplication, TimeSpan timeout)
			: this(info, string.Empty, string.Empty, allowRecurentReplication, timeout, false, new BackgroudReplicationSettings())
		{
		}

        public ReplicationScope(ITarRegInfo info, string masterSessionId, string slaveSessionId, bool allowRecurentReplication, TimeSpan timeout, bool backgroundReplication, BackgroudReplicationSettings BackgroudReplicationSettings)
            : this(info, masterSessionId, slaveSessionId, allowRecurentReplication, timeout, backgroundReplication, EVRIVIKDateTime.MinValue, BackgroudReplicationSettings)
        { }

		/// <summary>
		/// Konstruktor obiektu ReplicationScope
		/// </summary>
		/// <param name="info"></param>
		/// <param name="masterSessionId"></param>
		/// <param name="slaveSessionId"></param>
		/// <param name="allowRecurentReplication"></param>
		/// <param name="timeout"></param>
        public ReplicationScope(ITarRegInfo info, string masterSessionId, string slaveSessionId, bool allowRecurentReplication, TimeSpan timeout, bool backgroundReplication, DateTime dataOd, BackgroudReplicationSettings BackgroudReplicationSettings)
		{
            // Outer constructor. It checks preconditions and builds the details, then opens or
            // reuses the master and slave sessions and installs the log tables in each. Next it
            // activates the details in all three sessions and locks both databases. Finally it
            // writes the two starting ReplicationInfo rows in one transaction. On failure the
            // locks and session data are released and private sessions are torn down; the creator
            // session is made current again on every path.
            ReplicationScopeState.Active = true;

			#region preconditions

			#region Sprawdzenie czy zainstalowano DTC w trybie native

			//Jeżeli transakcja nie działała na DTC to zgłaszany jest wyjątek
			if (TransScope.Mode == DTCMode.Simulated)
			{
				throw new ReplicationCanWorkOnlyWithNativeDTCException();
			}

			#endregion

			#region Sprawdzenie czy sesja jest otwarta

			//Sprawdzenie czy sesja jest juz otwarta
			if(!FCommonServer.CurrentSessionOpened)
			{
				throw new ReplicationNoOpenedSessionFoundException();
			}

			#endregion

			#region czy mamy zsynchronizowany czas z serwerem?

			// The log rows carry start and end times from EVRIVIKDateTime, so the clock must be
			// synchronized with the server. One Synchronize attempt is passed to
			// EVRIVIKUtility.Verify, and then the state is read again.
			if (!FTimeManagement.IsSynchronized)
			{
				EVRIVIKUtility.Verify(FTimeManagement.Synchronize());
			}

			if (!FTimeManagement.IsSynchronized)
			{
				throw new ReplicationTimeNotSyncedException();
			}

			#endregion

			#region czy próbuję nested replikację?
            // Only one outer scope can be open per session; nested work must use the DataTable
            // constructor.
            ReplicationDetails details = TheReplication;
			if(details != null)
			{
				throw new ReplicationAlreadyInProgressException();
			}
            #endregion
			#endregion

            this.completedSuccessfully = false;
            // The details take the policies, direction, history and reference flags from info,
            // record the current session as creator and generate MASTER_ and SLAVE_ session names
            // when the ids are empty.
            this.scopeDetails = new ReplicationDetails(info, masterSessionId, slaveSessionId, info.PairReplicationPolicy, info.PairReplicationPolicyDeleted, backgroundReplication, info.PairReplicationDirection, info.UseHistory, info.AllowRemoveRefs, BackgroudReplicationSettings);
          

			try
			{
				// Becomes true only after the logging transaction commits; the finally blocks
				// below tear down private sessions only while it is false.
				bool scopeOpened = false;

				this.scopeClosed = false;
				this.scopeDetails.AllowRecurent = allowRecurentReplication;		//jeżeli dopuszczamy rekurencyjną replikację to powiadamiamy o tym fakcie

				string curClientTag = REPLICATOR_INSTANCE_ID;
				IResult result = null;
				string tag;

//jeżeli nie mamy jakiejś masterSessionId to tworzymy prywatą sesję na bazie masterowej
				if (FCommonServer.SwitchSession(masterSessionId) == null)
				{
                    // This branch runs when switching to masterSessionId failed: a caller-given id
                    // that cannot be switched to is an error, while an empty id leads to opening
                    // the private session named in the details.
                    if(masterSessionId != string.Empty)
                    {
                        throw new ReplicationSessionChangeException();
                    }
					// The fourth argument tells OpenSession whether the master database is of
					// CommonData type; the tag returned through the out parameter is kept in the
					// details.
					result = FCommonServer.OpenSession(scopeDetails.MasterSessionId, false, false, scopeDetails.TargetRegistrationInfo.MasterDatabaseRepType == DatabaseRepType.CommonData, EConfigurationProductLine.Cyvetro, out tag);
					if (result.Error)
					{
						throw new ReplicationUnderlyingServiceException(result);
					}
					scopeDetails.MasterSessionTag = tag;
					// Enters the replicator instance and points the DAL plugins at the master
					// server and base with the master credentials.
					this.PrepareCommonEnvironment(scopeDetails.CreatorSessionId, curClientTag,
						scopeDetails.TargetRegistrationInfo.MasterServer, scopeDetails.TargetRegistrationInfo.MasterBase,
						scopeDetails.TargetRegistrationInfo.MasterLogin, scopeDetails.TargetRegistrationInfo.MasterPassword,
						scopeDetails.TargetRegistrationInfo.MasterDbAdminLogin, scopeDetails.TargetRegistrationInfo.MasterDbAdminPassword,
						scopeDetails.TargetRegistrationInfo.MasterDbUserLogin, scopeDetails.TargetRegistrationInfo.MasterDbUserPassword);
				}
				
				// Runs in the master session and must come before ReadLastReplicationRow, which
				// reads the ReplicationInfo table it installs.
				ZainstalujTabeleDoReplikacji(); //zeby działałe order by i ostatnia replikacja musi to być po zaindtalowaniu baz tabel replikacji
				
				// Empty GUIDs drop the database filters, so this is the newest successful
				// ReplicationInfo row in the master database, or null.
				scopeDetails.LastReplicationMaster = ReadLastReplicationRow(Guid.Empty, Guid.Empty);	//ostatnia obsłużona replikacja (bez filtrowania) nie omsługujemy automatycznego wyliczania sesji

				// Returns to the creator session before the slave session is handled, so the slave
				// is opened from the same session as the master.
				if (FCommonServer.SwitchSession(scopeDetails.CreatorSessionId) == null)
				{
                    throw new ReplicationSessionChangeException();
				}

//jeżeli nie mamy jakiejś slaveSessionId to tworzymy prywatą sesję na bazie slave'owej
				try
				{
					// Same steps as for the master: reuse the caller's slave session, fail if a
					// given id cannot be switched to, or open a private one against the slave
					// server and base.
					if (FCommonServer.SwitchSession(slaveSessionId) == null)
					{
						if(slaveSessionId != string.Empty)
						{
							throw new ReplicationSessionChangeException();
						}
						result = FCommonServer.OpenSession(scopeDetails.SlaveSessionId, false, false, scopeDetails.TargetRegistrationInfo.SlaveDatabaseRepType == DatabaseRepType.CommonData, EConfigurationProductLine.Cyvetro, out tag);
						if(result.Error)
						{
							throw new ReplicationUnderlyingServiceException(result);
						}
						scopeDetails.SlaveSessionTag = tag;
						this.PrepareCommonEnvironment(scopeDetails.CreatorSessionId, curClientTag,
							scopeDetails.TargetRegistrationInfo.SlaveServer, scopeDetails.TargetRegistrationInfo.SlaveBase,
							scopeDetails.TargetRegistrationInfo.SlaveLogin, scopeDetails.TargetRegistrationInfo.SlavePassword,
							scopeDetails.TargetRegistrationInfo.SlaveDbAdminLogin, scopeDetails.TargetRegistrationInfo.SlaveDbAdminPassword,
							scopeDetails.TargetRegistrationInfo.SlaveDbUserLogin, scopeDetails.TargetRegistrationInfo.SlaveDbUserPassword);
					}
					

					// Installs the replication tables in the slave database, which the slave read
					// below needs.
					ZainstalujTabeleDoReplikacji(); //zeby działałe order by i ostatnia replikacja musi to być po zaindtalowaniu baz tabel replikacji

//ostatnia obsłużona replikacja (bez filtrowania) nie obsługujemy automatycznego wyliczania sesji
					scopeDetails.LastReplicationSlave = ReadLastReplicationRow(Guid.Empty, Guid.Empty);
//aktywujemy RS we wszystkich sesjach
					try
					{
						// Stores the same details object in the creator, master and slave
						// sessions; an id that repeats is activated once.
						this.ActivateScopeInSessions(scopeDetails, scopeDetails.CreatorSessionId, scopeDetails.MasterSessionId, scopeDetails.SlaveSessionId);
						// Record which locks were actually taken so the catch block below releases
						// only those.
						bool masterLockAquired = false;
						bool slaveLockAquired = false;
						try
						{

                            if (FCommonServer.SwitchSession(scopeDetails.MasterSessionId) == null) throw new ReplicationSessionChangeException();
							// Exclusive lock keyed by the application instance id, taken while the
							// master session is current; if it is refused, opening stops and the
							// exception names the master base.
							if (DALFLocksMenager.LockResource(FApplication.InstanceId, DALFLockTypeEnum.Exclusive))
								masterLockAquired = true;
							else
								throw new ReplicationCannotAquireLockException(this.scopeDetails.TargetRegistrationInfo.MasterBase);

                            // Same lock in the slave database, taken while the slave session is
                            // current.
                            if (FCommonServer.SwitchSession(scopeDetails.SlaveSessionId) == null) throw new ReplicationSessionChangeException();
							if (DALFLocksMenager.LockResource(FApplication.InstanceId, DALFLockTypeEnum.Exclusive))
								slaveLockAquired = true;
							else
								throw new ReplicationCannotAquireLockException(this.scopeDetails.TargetRegistrationInfo.SlaveBase);

                            // Reading both GUID properties runs their lazy lookups in the master
                            // and slave sessions now, before the transaction, and caches the
                            // values that StartRecordReplication writes into both log rows.
                            Guid dbGuid = scopeDetails.MasterDbGuid;
                            dbGuid = scopeDetails.SlaveDbGuid;

							// Both starting ReplicationInfo rows are saved inside one native DTC
							// transaction, so either both are committed or neither is.
							using (TransScope scope = new TransScope(DTCMode.Native))
							{
                                if (FCommonServer.SwitchSession(scopeDetails.MasterSessionId) == null) throw new ReplicationSessionChangeException();

//To jest wymagane ponieważ metoda AddLastId musi korzystac z klas ReplicationInfo, która musi być zarejestrowana jak tylko zaczniemy replikację
                                DSReplication.ReplicationInfoDataTable replicationInfoDataTable = new DSReplication.ReplicationInfoDataTable();
								if(!DALRegistry.RegisteredEntities.ContainsKey(replicationInfoDataTable.TableName))
									EVRIVIKUtility.Verify(DALFRegistration.RegisterEntitiesDefault(new DSReplication()));

								// Saves a ReplicationInfo row with role Master and FinishResult
								// false in the master database and keeps the row for Dispose and
								// Rollback.
								this.scopeDetails.StartedRowMaster = this.StartRecordReplication(ReplicationRole.Master);
								
                                if (FCommonServer.SwitchSession(scopeDetails.SlaveSessionId) == null) throw new ReplicationSessionChangeException();
								
//To jest wymagane ponieważ metoda AddLastId musi korzystac z klas ReplicationInfo, która musi być zarejestrowana jak tylko zaczniemy replikację
								if(!DALRegistry.RegisteredEntities.ContainsKey(replicationInfoDataTable.TableName))
									EVRIVIKUtility.Verify(DALFRegistration.RegisterEntitiesDefault(new DSReplication()));
								// Registration was checked again after switching because it is
								// done per session; this row goes to the slave database with role
								// Slave.
								this.scopeDetails.StartedRowSlave = this.StartRecordReplication(ReplicationRole.Slave);
								//jeżeli mieliśmy timeout i ma być zalączony to inicjalizujemy timer
								if (timeout < TimeSpan.MaxValue)
								{
									this.timeoutTimer = new System.Timers.Timer(timeout.TotalMilliseconds);
									this.timeoutTimer.Elapsed += new System.Timers.ElapsedEventHandler(timeoutTimer_Elapsed);
								}
								
//zatwierdzenie transakcji
								scope.Complete();
							}
							// Reached only if the transaction block finished without an exception.
							scopeOpened = true;//zakres replikacji został otwarty
						}
						catch
						{
//z racji tego,że wyjatek w transakcji natywnej nie wycofuje tego co zrobiono z obiektami ADO .NET, dlatego trzeba przywrócić ich odpowiednie wartości
							if (masterLockAquired && FCommonServer.SwitchSession(scopeDetails.MasterSessionId) != null)
								DALFLocksMenager.UnLockResource(FApplication.InstanceId, DALFLockTypeEnum.Exclusive);
							if (slaveLockAquired && FCommonServer.SwitchSession(scopeDetails.SlaveSessionId) != null)
								DALFLocksMenager.UnLockResource(FApplication.InstanceId, DALFLockTypeEnum.Exclusive);
							// Removes the details from all three sessions before rethrowing, so no
							// session is left pointing at a half-opened replication.
							this.DeactivateScopeInSessions(scopeDetails.CreatorSessionId, scopeDetails.MasterSessionId, scopeDetails.SlaveSessionId);

							throw;
						}
					}
//blok finally w ramach którego sprzątamy sesję slave po replikacji
					finally
					{
						// After a failed opening, the slave environment is torn down only if this
						// constructor created it; a caller's session is left as it was.
						if (!scopeOpened)
						{
                            if (FCommonServer.SwitchSession(scopeDetails.SlaveSessionId) == null)
							{
								throw new ReplicationSessionChangeException();
							}
							if (!this.scopeDetails.SlaveSessionFromCaller)
							{
								this.CleanCommonEnvironment();
							}
						}
					}
				}
//blok finally w ramach którego sprzątamy sesję master po replikacji
				finally
				{
					// Same cleanup for the master session, run after the slave block's cleanup.
					if (!scopeOpened)
					{
                        if (FCommonServer.SwitchSession(scopeDetails.MasterSessionId) == null)
						{
							throw new ReplicationSessionChangeException();
						}
						if (!this.scopeDetails.MasterSessionFromCaller)
						{
							this.CleanCommonEnvironment();
						}
					}
				}
			}
			catch (BadResultException ex)
			{
				// Turns BadResultException from the DAL calls into
				// ReplicationUnderlyingServiceException that carries the same result.
				throw new ReplicationUnderlyingServiceException(ex.Result);
			}
//przełączenie sesji do sesji twórcy replikacji
			finally
			{
				// Ends in the creator session on every path; if this switch fails, the exception
				// thrown here replaces any exception already in flight.
				if (FCommonServer.SwitchSession(scopeDetails.CreatorSessionId) == null)
				{
					throw new ReplicationSessionChangeException();
				}
			}
		}

		/// <summary>
		/// Runs in the current session. It registers the DSReplication entities, which installation
		/// needs, and then installs the ReplicationInfo and ReplicationDetails tables with their
		/// indexes when they are missing. Tables that already exist are left untouched. The
		/// constructor calls it once in the master database and once in the slave database.
		/// </summary>
		private static void ZainstalujTabeleDoReplikacji()
		{
			bool exists = false;
            EVRIVIKUtility.Verify(DALFRegistration.RegisterEntitiesDefault(new DSReplication())); // bez rejestracji nie będzie instalacji

			//instalacja primary tabeli replikacji
			DSReplication.ReplicationInfoDataTable replicationInfoTable = new DSReplication.ReplicationInfoDataTable();
			// The out flag is reset by each IsTableInstalled call, so the same variable is reused
			// for the second table.
			EVRIVIKUtility.Verify(FDALInstaller.IsTableInstalled(replicationInfoTable, null, out exists));
			if (!exists)
			{
				EVRIVIKUtility.Verify(FDALInstaller.InstallTable(replicationInfoTable));
				CDALRequest replicationInfoIndex = new CDALRequest("EVRIVIKReservedCommandCreateIndexes", replicationInfoTable);
				EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(replicationInfoIndex));
			}
			//instalacja tabeli szczegółów replikacji
			DSReplication.ReplicationDetailsDataTable replicationDetailsTable = new DSReplication.ReplicationDetailsDataTable();
			EVRIVIKUtility.Verify(FDALInstaller.IsTableInstalled(replicationDetailsTable, null, out exists));
			if (!exists)
			{
				EVRIVIKUtility.Verify(FDALInstaller.InstallTable(replicationDetailsTable));
				CDALRequest replicationDetailsIndex = new CDALRequest("EVRIVIKReservedCommandCreateIndexes", replicationDetailsTable);
				EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(replicationDetailsIndex));
			}
		}

		///<summary>
		///GUID replikacji dla bazy masterowej.
		///Jeżeli zakres replikacji nie był utworzony to zwracane jest Guid.Empty
		///</summary>
		public static Guid MasterDBGuid
		{
			get
			{
                // Guid.Empty when the current session holds no details; with no open session
                // TheReplication throws instead.
                if (TheReplication != null)
					return TheReplication.MasterDbGuid;
                else return Guid.Empty;
			}
		}

		///<summary>
		///GUID replikacji dla bazy slave'owej.
		///Jeżeli zakres replikacji nie był utworzony to zwracane jest Guid.Empty
		///</summary>
		public static Guid SlaveDBGuid
		{
			get
			{
                if (TheReplication != null)
					return TheReplication.SlaveDbGuid;
                else return Guid.Empty;
			}
		}

		/// <summary>
		/// Właściwość określająca czy aktualnie replikujemy do bazy common data?
		/// </summary>
		public static bool CurrentSessionIsCommonData
		{
			get
			{
				if (TheReplication == null)
				{
					return false;
				}
				// The session is compared with the slave and then with the master; the creator
				// session or any other session gives false.
				if (FCommonServer.CurrentSession.SessionId == TheReplication.SlaveSessionId)
				{
					return TheReplication.TargetRegistrationInfo.SlaveDatabaseRepType == DatabaseRepType.CommonData;
				}
				if (FCommonServer.CurrentSession.SessionId == TheReplication.MasterSessionId)
				{
					return TheReplication.TargetRegistrationInfo.MasterDatabaseRepType == DatabaseRepType.CommonData;
				}
				return false;
			}
		}

		#region update policy

		/// <summary>
		/// Replaces the policies in this scope's details, which every session shares; the starting
		/// log rows already hold the old values, while ReplicationDetails rows and last-replication
		/// lookups made afterwards use the new ones. Only the outer scope has scopeDetails.
		/// </summary>
		public void ChangePolicies(ReplicationPolicyUpdated replicationPolicy, ReplicationPolicyDeleted replicationPolicyDeleted)
		{
			this.scopeDetails.Policy = replicationPolicy;
			this.scopeDetails.Policy4Deleted = replicationPolicyDeleted;
		}

		#endregion

		/// <summary>
		/// Reads, in the current session, the newest successful ReplicationInfo row by descending
		/// Id, one row at most, optionally filtered by master and slave database GUIDs; Guid.Empty
		/// drops a filter. A failed command gives null, and an exception is traced and also gives
		/// null.
		/// </summary>
		public static DSReplication.ReplicationInfoRow ReadLastReplicationRow(Guid masterDBGuid, Guid slaveDBGuid)
		{
			try
			{
                DSReplication.ReplicationInfoDataTable replicationInfoTable = new DSReplication.ReplicationInfoDataTable();
                System.Collections.Generic.List<ICondition> lastRepConditions = new System.Collections.Generic.List<ICondition>();
				// Only replications that finished successfully count as the last one.
				lastRepConditions.Add(new CCondition(replicationInfoTable.FinishResultColumn, true));
				if (masterDBGuid != Guid.Empty)
				{
					lastRepConditions.Add(new CCondition(replicationInfoTable.MasterDbGuidColumn, masterDBGuid));
				}
				if (slaveDBGuid != Guid.Empty)
				{
					lastRepConditions.Add(new CCondition(replicationInfoTable.SlaveDbGuidColumn, slaveDBGuid));
				}
				CDALRequest req = new CDALRequest("EVRIVIKReservedCommandRead", replicationInfoTable, lastRepConditions.ToArray(), new IOrderedCol[] { new COrderedCol(replicationInfoTable, replicationInfoTable.IdColumn, SSOrder.Descending) });
				req.RowsToRetrieve = 1;
				IResult res = DALFExec.ExecuteCmd(req);
				if (res.Success)
				{
					if (replicationInfoTable.Rows.Count > 0)
					{
						return replicationInfoTable.Rows[0] as DSReplication.ReplicationInfoRow;
					}
					return null;
				}
				return null;
			}
			catch (Exception ex)
			{
				FTrace.TraceError("Problemy w ReadLastReplicationRow: {0}", "ReplicationScope.ReadLastRow", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Switches to each session and stores the details there; repeated ids are skipped, so
		/// creator C, master C and slave S activates C and S once each. The last session switched
		/// to stays current.
		/// </summary>
		private void ActivateScopeInSessions(ReplicationDetails details, params string[] sessions)
		{
			List<string> activatedSessions = new List<string>();

			foreach (string session in sessions)
			{
				if (!activatedSessions.Contains(session))
				{
					if (FCommonServer.SwitchSession(session) == null)
					{
						throw new ReplicationSessionChangeException();
					}
					this.OpenReplicationScope(details);
					activatedSessions.Add(session);
				}
			}
		}

		/// <summary>
		/// Mirror of ActivateScopeInSessions: clears the details in each distinct session through
		/// CloseReplicationScope and leaves the last session current.
		/// </summary>
		private void DeactivateScopeInSessions(params string[] sessions)
		{
			List<string> deactivatedSessions = new List<string>();

			foreach (string session in sessions)
			{
				if (!deactivatedSessions.Contains(session))
				{
					if (FCommonServer.SwitchSession(session) == null)
					{
						throw new ReplicationSessionChangeException();
					}
					this.CloseReplicationScope();
					deactivatedSessions.Add(session);
				}
			}
		}

		private void timeoutTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
//Z racji tego,że rzucanie wyjątków w timerze lub innym wątku nie zadziała wygodnie dlatego rzucamy wyjątek tutaj
			throw new ReplicationTimedOutException();
		}

		/// <summary>
		/// With a table scope open, marks the top stack entry as successful; with no table scope
		/// open, marks the whole replication successful for EndRecordReplication and SaveLastIds.
		/// It throws when called on a scope already closed or when the session has no replication.
		/// </summary>
		public void Complete()
		{
			#region preconditions

			//Sprawdzenie czy sesja jest otwarta
			if(!FCommonServer.CurrentSessionOpened)			
				throw new ReplicationNoOpenedSessionFoundException();
			
			//czy mamy jakąś replikację?
			ReplicationDetails details = TheReplication;
			if (details == null)
			{
				throw new ReplicationNotInProgressException();
			}

			#endregion

			// Replicating is false only when no table scope is open, that is, at the outer scope's
			// level.
			if (details.Replicating == false)
			{
				if (this.scopeClosed == false)
				{
//pracujemy bez aktywnego zakresu ale nie jest to jeszcze ani zakończenie replikacji ani rollback, więc niech będzie to wykonane
					this.completedSuccessfully = true;
					return;
				}
				else
				{
					throw new ReplicationAlreadyClosedException();
				}
			}
			else
			{
				details.FinishedSuccessfully = true;
			}
		}

		/// <summary>
		/// Marks the details as rolled back and the current level as failed. It then reads the
		/// ReplicationInfo rows carrying this replication's id, with their ReplicationDetails rows,
		/// in both databases, and deletes them in one transaction. Problems are added to the
		/// returned result instead of thrown, except for a missing open session.
		/// </summary>
		public IResult Rollback()
		{
			CResult res = new CResult(ReplicationScopeResource.EX_ROLLBACK);
			#region preconditions

			//Sprawdzenie czy sesja jest otwarta
			if(!FCommonServer.CurrentSessionOpened)			
				throw new ReplicationNoOpenedSessionFoundException();

			//czy mamy jakąś replikację?
			ReplicationDetails details = TheReplication;
			if (details == null)
			{
				res.Add(new ReplicationNotInProgressException());
				return res;
			}

			#endregion

			// Set before any early return, so Dispose skips the end records and SaveLastIds skips
			// saving even when the rows below are not deleted.
			details.Rollback = true;

			if (details.Replicating == false)
			{
				if (this.scopeClosed == false)
				{
//pracujemy bez aktywnego zakresu ale nie jest to jeszcze zakończenie replikacji, więc niech będzie to wykonane
					this.completedSuccessfully = false;
				}
				else
				{
					res.Add(new ReplicationAlreadyClosedException());
					return res;
				}
			}
			else
			{
				details.FinishedSuccessfully = false;
			}

			// Reads, in the master session, the ReplicationInfo row whose ReplicationProcessId is
			// this replication's id, and then its details rows by that row's Id.
			DSReplication.ReplicationInfoDataTable masterTable = new DSReplication.ReplicationInfoDataTable();
			DSReplication.ReplicationDetailsDataTable masterDetailsTable = new DSReplication.ReplicationDetailsDataTable();
			using(new SessionScope(details.MasterSessionId))
			{
				if (details.StartedRowMaster != null)
				{
					res.Check(DALFExec.ExecuteCmd(new CDALRequest(masterTable, new CCondition(masterTable.ReplicationProcessIdColumn, details.StartedRowMaster.ReplicationProcessId))));
				}
				// Details are read only when exactly one info row was found.
				if (masterTable.Count == 1)
				{
					res.Check(DALFExec.ExecuteCmd(new CDALRequest(masterDetailsTable, new CCondition(masterDetailsTable.ReplicationInfoIdColumn, masterTable[0].Id))));
				}
				// Any read failure ends the rollback before anything is deleted.
				if (!res.Success)
				{
					return res;
				}
			}

			DSReplication.ReplicationInfoDataTable slaveTable = new DSReplication.ReplicationInfoDataTable();
			DSReplication.ReplicationDetailsDataTable slaveDetailsTable = new DSReplication.ReplicationDetailsDataTable();
			using(new SessionScope(details.SlaveSessionId))
			{
				if (details.StartedRowSlave != null)
				{
					res.Check(DALFExec.ExecuteCmd(new CDALRequest(slaveTable, new CCondition(slaveTable.ReplicationProcessIdColumn, details.StartedRowSlave.ReplicationProcessId))));
				}
				if (slaveTable.Count == 1)
				{
					res.Check(DALFExec.ExecuteCmd(new CDALRequest(slaveDetailsTable, new CCondition(slaveDetailsTable.ReplicationInfoIdColumn, slaveTable[0].Id))));
				}
				if (!res.Success)
				{
					return res;
				}
			}

			// Nothing was found in either database, so there is nothing to delete.
			if (masterTable.Count == 0 && slaveTable.Count == 0)
			{
				//nic nie replikowaliśmy w transakcji
				return res;
			}

			// In each database, master first, the detail rows are deleted before their info row;
			// the transaction is completed only if every save succeeded, and an early return
			// disposes it without Complete.
			using (TransScope scope = new TransScope())
			{
				using (new SessionScope(details.MasterSessionId))
				{
					if (masterDetailsTable.Count > 0)
					{
						foreach (DSReplication.ReplicationDetailsRow row in masterDetailsTable)
						{
							row.Delete();
						}
						res.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", masterDetailsTable)));
					}
					if (masterTable.Count > 0)
					{
						// Only the first info row is marked deleted.
						masterTable[0].Delete();
						res.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", masterTable)));
					}
				}
				if (!res.Success)
				{
					return res;
				}
				using (new SessionScope(details.SlaveSessionId))
				{
					if (slaveDetailsTable.Count > 0)
					{
						foreach (DSReplication.ReplicationDetailsRow row in slaveDetailsTable)
						{
							row.Delete();
						}
						res.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", slaveDetailsTable)));
					}
					if (slaveTable.Count > 0)
					{
						slaveTable[0].Delete();
						res.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", slaveTable)));
					}
				}
				if (!res.Success)
				{
					return res;
				}
				scope.Complete();
			}

			return res;
		}

		/// <summary>
		/// Stores the details in the current session's data when none are there. If details are
		/// already present, it continues only when they allow recursion and keeps the existing
		/// details; otherwise it throws ReplicationAlreadyInProgressException. With no open session
		/// it throws.
		/// </summary>
		private void OpenReplicationScope(ReplicationDetails details)
		{
			if (FCommonServer.CurrentSessionOpened)
			{
				//czy mogę mieć zagnieżdżony zakres replikacji?
				if (TheReplication != null)
				{
					if (!TheReplication.AllowRecurent)
					{
						FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "ReplicationScope.Open", "Rekurencyjne wywołanie replikacji. Aktywny proces replikacji: '{0}'", TheReplication.Id);
						throw new ReplicationAlreadyInProgressException();
					}
				}
				else
				{
					//ustawienia zakresu
					TheReplication = details;
				}
			}
			else
			{
				throw new ReplicationNoOpenedSessionFoundException();
			}
		}

		/// <summary>
		/// Clears the details from the current session's data unless this scope is already closed.
		/// If the session has no details while the flag says open, the state is inconsistent and it
		/// throws. On a closed scope it only writes a trace.
		/// </summary>
		private void CloseReplicationScope()
		{
			if (!this.scopeClosed)
			{
				if (FCommonServer.CurrentSessionOpened)
				{
					//czy mogę mieć zagnieżdżony zakres replikacji?
					if (TheReplication == null)
					{
						FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "ReplicationScope.Close", "Scope oznaczony jako niezamknięty ale stan w sesji sugeruje jego zamknięcie. Możliwa niestabilność RS-a.");
						throw new ReplicationAlreadyClosedException();
					}
					else
					{
						//ustawienia zakresu
						TheReplication = null;
					}
				}
				else
				{
					throw new ReplicationNoOpenedSessionFoundException();
				}
			}
			else
			{
				FTrace.TraceEvent(EVRIVIKTraceEventType.Stop, "ReplicationScope.Close", "RS jest już zamknięty");
			}
		}

		/// <summary>
		/// Handler that supplies the module list when PrepareCommonEnvironment enters the
		/// replicator instance. The list holds five named assemblies, built with the current core
		/// version and a fixed culture and key token, plus the marker that suppresses the common
		/// data module.
		/// </summary>
		private static void FModules_ModulesListToLoadCompleting(out IEnumerable<IModuleToLoad> modulesToLoad)
		{
			List<IModuleToLoad> result = new List<IModuleToLoad>();

			string versionStringFragment = ", Version = " + EVRIVIKUtility.GetCoreVersion() + ", Culture = neutral, PublicKeyToken = 94f0c0fc2739de1f";
			result.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.DAL" + versionStringFragment), true));
			result.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.DALPlugin.MSSQL" + versionStringFragment), true));
			result.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Hierarchy" + versionStringFragment), true));
			result.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Subjects" + versionStringFragment), true));
			result.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Users" + versionStringFragment), true));

			result.Add(CModuleToLoad.SuppressLoadingCommonDataModule);

			modulesToLoad = result;
		}

		/// <summary>
		/// Prepares a private session: subscribes the module list handler, enters the replicator
		/// instance, collects default parameters of every default DAL plugin, overrides server,
		/// database and credentials, applies them and logs on to the firm. A failure throws
		/// ReplicationUnderlyingServiceException, or ReplicationPluginNotInitializedException for
		/// an unconfigured plugin.
		/// </summary>
		private void PrepareCommonEnvironment(string parentSessionId, string appInstanceId, string strServer, string strBase, string userName, string password, string dbAdminLogin, string dbAdminPassword, string dbUserLogin, string dbUserPassword)
		{
//Żeby nie tworzyć nowej instancji instalatora czy minisoneta
			FModules.ModulesListToLoadCompleting += new ModulesListToLoadCompletingEventHandler(FModules_ModulesListToLoadCompleting);

			IResult result = null;

//Mamy aktywną sesję CURRENT wiec możemy robić wszystko co ze zwykłą sesją
			result = FApplication.EnterInstance(appInstanceId);
			if (result.Error)
			{
				throw new ReplicationUnderlyingServiceException(result);
			}
			
			
			DALPluginsParametersByGuid pluginsParameters = new DALPluginsParametersByGuid();
//ustawianie parametrów SQL PLUGINA WAŻNY JEST KOLEJNOSC BO SERVER I BASE BĘDĄ USTAWIONE POZNIEJ JAK MIEJSCE BĘDZIE INICJOWANE!!!
			foreach (Guid guid in FDALPlugin.DefaultPluginsRuntimeGuids)
			{
				DALPluginParameterHolderList defaultParams;

				// Each default plugin's parameter list is collected under its GUID, so
				// ModifyParameter can set values in all of them at once.
				result = FDALPlugin.GetDefaultParameters(guid, out defaultParams);

				if (result.Error)
				{
					throw new ReplicationUnderlyingServiceException(result);
				}

				pluginsParameters.Add(guid, defaultParams);
			}			

			// ModifyParameter sets the named parameter in every plugin that has it; plugins
			// without that name are left as they are.
			this.ModifyParameter(pluginsParameters, "SQLServer", strServer);
			this.ModifyParameter(pluginsParameters, "Database", strBase);
			this.ModifyParameter(pluginsParameters, "CreateMisingDB", false);
			// An empty dbAdminLogin sets SAIntegrated to true; otherwise SAIntegrated is false and
			// SAUser and SAPwd get the admin login and password.
			if (string.IsNullOrEmpty(dbAdminLogin))
			{
				this.ModifyParameter(pluginsParameters, "SAIntegrated", true);
			}
			else
			{
				this.ModifyParameter(pluginsParameters, "SAIntegrated", false);
				this.ModifyParameter(pluginsParameters, "SAUser", dbAdminLogin);
				this.ModifyParameter(pluginsParameters, "SAPwd", dbAdminPassword);
			}
			// The same choice for Integrated, UserName and Password, driven by dbUserLogin.
			if(string.IsNullOrEmpty(dbUserLogin))
			{
				this.ModifyParameter(pluginsParameters, "Integrated", true);
			}
			else
			{
				this.ModifyParameter(pluginsParameters, "Integrated", false);
				this.ModifyParameter(pluginsParameters, "UserName", dbUserLogin);
				this.ModifyParameter(pluginsParameters, "Password", dbUserPassword);
			}

			result = FDALPlugin.SetPluginsParameters(pluginsParameters);

			if (result.Error)
			{
				throw new ReplicationUnderlyingServiceException(result);
			}			
		
			#region Zmiana sesji nerwalizująca wszystko

			// Firm logon runs with the parameters just set. On failure, the nested result of the
			// first FModulesActionException is searched for DALPluginNotConfiguredException, which
			// is reported with the base and server names; any other failure is wrapped with its
			// result.
			result = FApplication.FirmLogOn();
			if (result.Error)
			{
                if (result.HasErrors(true, typeof(FModulesActionException)))
                {
                    Exception[] errors = result.GetErrors(true, typeof(FModulesActionException));
                    if (errors != null && errors.Length > 0)
                    {
                        FModulesActionException actionException = (FModulesActionException)errors[0];
                        if (actionException.ActionInfo.Result.HasErrors(true, typeof(DALPluginNotConfiguredException)))
                            throw new ReplicationPluginNotInitializedException(strBase, strServer, actionException.ActionInfo.Result);
                    }
                    throw new ReplicationUnderlyingServiceException(result);
                }
                else
				    throw new ReplicationUnderlyingServiceException(result);
			}

			#endregion		
		}

		/// <summary>
		/// Sets the first parameter with the given name in each plugin's list; break leaves only
		/// the inner loop, so every plugin is still visited.
		/// </summary>
		private void ModifyParameter(DALPluginsParametersByGuid theParameters, string parameterName, object value)
		{
			foreach (KeyValuePair<Guid, DALPluginParameterHolderList> parametersSet in theParameters)
			{
				foreach (DALPluginParameterHolder parameter in parametersSet.Value)
				{
					if (parameter.ParameterAttribute.Name == parameterName)
					{
						parameter.Value = value;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Undoes PrepareCommonEnvironment in the current session: logs off the firm if the state
		/// is FirmLoggedOn, then exits the instance if the state is Loaded. Each step depends on
		/// the state read at that moment, and a failing step throws.
		/// </summary>
		private void CleanCommonEnvironment()
		{
			IResult result = null;

//zamykamy firme	
			if (FApplication.State == ApplicationState.FirmLoggedOn)
			{
				result = FApplication.FirmLogOff();
				if (result.Error)
				{
					throw new ReplicationUnderlyingServiceException(result);
				}
			}
//zamykamy moduły i wychodzimy z instancji
			if (FApplication.State == ApplicationState.Loaded)
			{
				result = FApplication.ExitInstance();
				if (result.Error)
				{
					throw new ReplicationUnderlyingServiceException(result);
				}
			}
		}
		
		/// <summary>
		/// Builds and saves, in the current session, one ReplicationInfo row for this replication:
		/// FinishResult false, EndDate the database-compatible MinValue, ReplicatedChanges 0, and
		/// the role stored as a short, 1 for Master and 2 for Slave. ReplicationProcessId is the
		/// details' Id, which Rollback searches by. The returned row stays in its table so
		/// EndRecordReplication can save it again.
		/// </summary>
		private DSReplication.ReplicationInfoRow StartRecordReplication(ReplicationRole role)
		{
			DSReplication.ReplicationInfoDataTable logTable = new DSReplication.ReplicationInfoDataTable();
			DSReplication.ReplicationInfoRow logRow = logTable.NewReplicationInfoRow();
			logRow.Guid = Guid.NewGuid();
			logRow.StartDate = EVRIVIKDateTime.MakeDatabaseCompatible(scopeDetails.Started);
			logRow.EndDate = EVRIVIKDateTime.MakeDatabaseCompatible(EVRIVIKDateTime.MinValue);
			// Guid.Empty when the login data has no user id.
			logRow.UserGuid = CurrentLoginData.UserId != null ? CurrentLoginData.UserId.GuidId : Guid.Empty;
			logRow.ReplicationProcessId = scopeDetails.Id;
			logRow.MasterServer = this.scopeDetails.TargetRegistrationInfo.MasterServer;
			logRow.MasterDatasource = this.scopeDetails.TargetRegistrationInfo.MasterBase;
			logRow.SlaveServer = this.scopeDetails.TargetRegistrationInfo.SlaveServer;
			logRow.SlaveDatasource = this.scopeDetails.TargetRegistrationInfo.SlaveBase;
			logRow.DataSourceRoleInReplication = (short)role;
			logRow.FinishResult = false;
			logRow.ExtendedInfo = string.Empty;
			// Policies and direction are stored as enum names, the same form the last-replication
			// lookups compare against.
			logRow.Policy = this.scopeDetails.Policy.ToString();
			logRow.Policy4Deleted = this.scopeDetails.Policy4Deleted.ToString();
			logRow.Direction = this.scopeDetails.Direction.ToString();
			logRow.ReplicatedChanges = 0;
			logRow.MasterDbGuid = this.scopeDetails.MasterDbGuid;
			logRow.SlaveDbGuid = this.scopeDetails.SlaveDbGuid;
			logTable.AddReplicationInfoRow(logRow);
			CDALRequest replLogReq = new CDALRequest("EVRIVIKReservedCommandSave", logTable);
			IResult r = DALFExec.ExecuteCmd(replLogReq);
			if (r.Error)
			{
				throw new ReplicationUnderlyingServiceException(r);
			}
			return logRow;
		}

		/// <summary>
		/// Updates the starting row with the end date, this scope's success flag and the active
		/// ReplicatedChanges, then saves its table again. ExtendedInfo is cut to 1000 characters:
		/// 1500 characters store the first 1000, and an empty text keeps the string.Empty written
		/// at start.
		/// </summary>
		private void EndRecordReplication(DSReplication.ReplicationInfoRow row, DateTime endDate, string extendedInfo)
		{
			row.EndDate = EVRIVIKDateTime.MakeDatabaseCompatible(endDate);
			row.FinishResult = completedSuccessfully;
			row.ReplicatedChanges = ReplicatedChanges;
			if (extendedInfo != string.Empty)
			{
				row.ExtendedInfo = extendedInfo.Length < 1000 ? extendedInfo : extendedInfo.Substring(0, 1000);
			}
			CDALRequest replLogReq = new CDALRequest("EVRIVIKReservedCommandSave", row.Table);
			IResult r = DALFExec.ExecuteCmd(replLogReq);
			if (r.Error)
			{
				throw new ReplicationUnderlyingServiceException(r);
			}
		}

		/// <summary>
		/// Records the latest id for a table during the active replication; a later call overwrites
		/// an earlier value, and with no replication active the call does nothing. SaveLastIds
		/// persists the values.
		/// </summary>
		internal static void AddLastId(string tableName, int lastId)
		{
            ReplicationDetails replication = TheReplication;
			if (replication == null)
			{
				return;
			}
			if (replication.LastIds.ContainsKey(tableName))
			{
				replication.LastIds[tableName] = lastId;
			}
			else
			{
				replication.LastIds.Add(tableName, lastId);
			}
		}

		/// <summary>
		/// Persists LastIds at the end of a successful background replication and returns without
		/// adding anything in every other case. Each table with an id of at least 1 gets its own
		/// transaction. Inside it, last-id rows tied to unfinished replications with the same
		/// database GUIDs and direction are deleted, and rows tied to finished ones are trimmed to
		/// the newest. Then a row for this replication is added.
		/// </summary>
		private IResult SaveLastIds()
		{
			CResult result = new CResult("ReplicationScope.saveLastIds");
            ReplicationDetails replication = TheReplication;
			if (replication == null)
			{
				return result;
			}
			if (!replication.BackgroundReplication || !completedSuccessfully || replication.Rollback || replication.LastIds == null)
			{
				return result;
			}
			try
			{
				DSReplication.ReplicationLastIdsDataTable lastIdsTable = new DSReplication.ReplicationLastIdsDataTable();
				bool wasInstalled = false;

				// Installs the last-ids table and its indexes in the current database on first
				// use.
				result.Add(FDALInstaller.IsTableInstalled(lastIdsTable, null, out wasInstalled));
				if (!wasInstalled)
				{
					result.Add(FDALInstaller.InstallTable(lastIdsTable));
					if (result.Success)
					{
						CDALRequest indexReq = new CDALRequest("EVRIVIKReservedCommandCreateIndexes", lastIdsTable);
						result.Add(DALFExec.ExecuteCmd(indexReq));
					}
				}
				if (!result.Success)
				{
					return result;
				}
				foreach (string tableName in replication.LastIds.Keys)
				{
					CResult tabResult = new CResult("ReplicationScope.saveLastIds - " + tableName);
					// Ids below 1 are skipped, so no row is written for them.
					if (replication.LastIds[tableName] < 1)
					{
						continue;
					}
					// A failure for one table adds its error to result and continues with the next
					// table; the continue disposes this transaction without Complete.
					using (TransScope scope = new TransScope(TransactionScopeOption.Required))
					{
						//rozpoczynamy od zbadania aktualnych idnetyfikatorów
						DSReplication.ReplicationLastIdsDataTable lastIdsDataTable = new DSReplication.ReplicationLastIdsDataTable();
						DSReplication.ReplicationInfoDataTable mainInfoDataTable = new DSReplication.ReplicationInfoDataTable();
						// Joins last-id rows to ReplicationInfo on ReplicationInfoId =
						// ReplicationProcessId and keeps rows for this table, this master and
						// slave GUID pair and direction whose replication has FinishResult false.
						CDALRequest joinRequest = DALMaker.MakeJoinReadRequest(lastIdsDataTable, DALMaker.MakeSelectItems(new DataTable[] { lastIdsDataTable }), new IJoinCriteria[1]
						{
							new CJoinCriteria(new DataColumn[] { lastIdsDataTable.ReplicationInfoIdColumn }, new DataColumn[] { mainInfoDataTable.ReplicationProcessIdColumn }, SSJoinType.LeftInner)
						}
						  , new ICondition[5]
						{
							new CCondition(lastIdsDataTable.TabelaColumn, tableName), 
							new CCondition(mainInfoDataTable.MasterDbGuidColumn, MasterDBGuid), 
							new CCondition(mainInfoDataTable.SlaveDbGuidColumn, SlaveDBGuid), 
							new CCondition(mainInfoDataTable.DirectionColumn, Direction),
							new CCondition(mainInfoDataTable.FinishResultColumn, false)
						}, null, null);
						IDALResult lastIdsRes = DALFExec.ExecuteCmd(joinRequest);
						tabResult.Check(lastIdsRes);
						if (!tabResult.Success)
						{
							result.Add(tabResult);
							continue;
						}
						// The joined rows come back in a table named LastJoinRead and are merged
						// into the typed table so they can be marked deleted and saved.
						lastIdsDataTable.Merge(lastIdsRes.ResultDataSet.Tables["LastJoinRead"]);
						if (lastIdsDataTable.Count > 0)
						{
							foreach (DSReplication.ReplicationLastIdsRow row in lastIdsDataTable)
							{
								row.Delete();
							}
							tabResult.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", lastIdsDataTable)));
							if (!tabResult.Success)
							{
								result.Add(tabResult);
								continue;
							}
						}
						// Empties the typed table before the second read, so only the new results
						// are in it.
						lastIdsDataTable.Rows.Clear();
						// Same join for replications with FinishResult true, newest last-id row
						// first by Id.
						joinRequest = DALMaker.MakeJoinReadRequest(lastIdsDataTable, DALMaker.MakeSelectItems(new DataTable[] { lastIdsDataTable }), new IJoinCriteria[1]
						{
							new CJoinCriteria(new DataColumn[] { lastIdsDataTable.ReplicationInfoIdColumn }, new DataColumn[] { mainInfoDataTable.ReplicationProcessIdColumn }, SSJoinType.LeftInner)
						}
						  , new ICondition[5]
						{
							new CCondition(lastIdsDataTable.TabelaColumn, tableName), 
							new CCondition(mainInfoDataTable.MasterDbGuidColumn, MasterDBGuid), 
							new CCondition(mainInfoDataTable.SlaveDbGuidColumn, SlaveDBGuid), 
							new CCondition(mainInfoDataTable.DirectionColumn, Direction),
							new CCondition(mainInfoDataTable.FinishResultColumn, true)
						}
						  , new IOrderedCol[] { new COrderedCol(lastIdsDataTable, lastIdsDataTable.IdColumn, SSOrder.Descending) }, null);
						lastIdsRes = DALFExec.ExecuteCmd(joinRequest);
						tabResult.Check(lastIdsRes);
						if (!tabResult.Success)
						{
							result.Add(tabResult);
							continue;
						}
						lastIdsDataTable.Merge(lastIdsRes.ResultDataSet.Tables["LastJoinRead"]);
						DSReplication.ReplicationLastIdsRow lastRow = null;
						// Starting at index 1 keeps the newest row: rows with Ids 9, 7 and 4 keep
						// 9 and delete 7 and 4.
						for (int i = 1; i < lastIdsDataTable.Count; i++)
						{
							lastIdsDataTable[i].Delete();
						}
						lastRow = lastIdsDataTable.NewReplicationLastIdsRow();
						// Ties the new row to this replication's id, the value the join above
						// matches against ReplicationProcessId.
						lastRow.ReplicationInfoId = ReplicationId;
						lastRow.Tabela = tableName;
						lastRow.LastSeqId = replication.LastIds[tableName];
						lastIdsDataTable.AddReplicationLastIdsRow(lastRow);
						tabResult.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", lastIdsDataTable)));
						if (tabResult.Success)
						{
							scope.Complete();
						}
						else
						{
							result.Add(tabResult);
						}
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			finally
			{
				// Every collected error, including a caught exception, is traced before the result
				// is returned.
				Exception[] errors = result.GetErrors(true, new Type[0]);
				foreach (Exception ex2 in errors)
				{
					FTrace.TraceError(ex2.Message, "ReplicationScope.SaveLastIds");
				}
			}
			return result;
		}

		///<summary>
		///Zamyka zakres replikacji i zapisuje jej wynik
		///</summary>
		public void Dispose()
		{
			//Sprawdzenie czy sesja jest otwarta
			if(!FCommonServer.CurrentSessionOpened)			
				throw new ReplicationNoOpenedSessionFoundException();
			
			//czy mamy jakąś replikację?
			ReplicationDetails details = TheReplication;
			// Dispose closes whichever level is current: with no table scope open it closes the
			// whole replication, and otherwise it pops the top table scope. A session without
			// details is traced and rejected.
			if (details == null)
			{
				FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "ReplicationScope.Dispose", "RS Dispose: wywołanie bez aktywnej replikacji w sesji");
				throw new ReplicationNotInProgressException();
			}

			try
			{
                // Clears the ReplicationScopeState flag that both constructors set.
                if (ReplicationScopeState.Active)
                    ReplicationScopeState.Active = false;

				// One end time is shared by the rows of both databases.
				DateTime endDate = EVRIVIKDateTime.Now;

				#region nie replikujemy już nic -> zamykamy zakres replikacji

				if (details.Replicating == false)
				{
					// scopeClosed keeps the closing steps below from running twice on the same
					// scope.
					if (this.scopeClosed == false)
					{
						// Each flag is set just before its unlock attempt, so the finally block
						// retries an unlock only where none was attempted.
						bool slaveUnlocked = false;
						bool masterUnlocked = false;
						try
						{                            
							//zostawiamy głównego slave
							if (FCommonServer.SwitchSession(details.SlaveSessionId) == null)
							{
								throw new ReplicationSessionChangeException();
							}
							// A rolled-back replication gets no end record, since Rollback deletes
							// its rows.
							if (!details.Rollback)
							{
								//dodajemy wpis replikacji
								this.EndRecordReplication(details.StartedRowSlave, endDate, details.ExtendedInfo.ToString());
							}
							// Runs while the slave session is current, so new last-id rows go to
							// the slave database.
							this.SaveLastIds();
							slaveUnlocked = true;
							if (!DALFLocksMenager.UnLockResource(FApplication.InstanceId, DALFLockTypeEnum.Exclusive))
							{
								throw new ReplicationCannotReleaseLockException(details.TargetRegistrationInfo.SlaveBase);
							}
							// Only private sessions are torn down; caller-supplied sessions stay
							// logged on.
							if (!this.scopeDetails.SlaveSessionFromCaller)
							{
								this.CleanCommonEnvironment();
							}
							//zamykamy i odstawiami głównego
							if (FCommonServer.SwitchSession(details.MasterSessionId) == null)
							{
								throw new ReplicationSessionChangeException();
							}
							if (!details.Rollback)
							{
								//dodajemy wpis replikacji
								this.EndRecordReplication(details.StartedRowMaster, endDate, details.ExtendedInfo.ToString());
							}
							masterUnlocked = true;
							if (!DALFLocksMenager.UnLockResource(FApplication.InstanceId, DALFLockTypeEnum.Exclusive))
							{
								throw new ReplicationCannotReleaseLockException(details.TargetRegistrationInfo.MasterBase);
							}
							if (!this.scopeDetails.MasterSessionFromCaller)
							{
								this.CleanCommonEnvironment();
							}
						}
						catch
						{
							throw;
						}
						finally
						{
							// Even when a step above threw, this clears the details from all three
							// sessions, marks the scope closed and releases any lock not yet
							// attempted.
							this.DeactivateScopeInSessions(details.CreatorSessionId, details.MasterSessionId, details.SlaveSessionId);
							this.scopeClosed = true;
							if (!slaveUnlocked && FCommonServer.SwitchSession(details.SlaveSessionId) != null)
								DALFLocksMenager.UnLockResource(FApplication.InstanceId, DALFLockTypeEnum.Exclusive);
							if (!masterUnlocked && FCommonServer.SwitchSession(details.MasterSessionId) != null)
								DALFLocksMenager.UnLockResource(FApplication.InstanceId, DALFLockTypeEnum.Exclusive);
						}
					}
				}

				#endregion
				else //jeżeli nie skończyliśmy replikacji to tylko oznaczamy że właśnie skończyliśmy ją pożerać i zapisujemy ją w DB
				{
					// Table-level close: unless rolled back, writes one ReplicationDetails row per
					// table of the top stack entry, first in the slave database and then in the
					// master, linked to each database's starting row.
					try
					{
						if (!details.Rollback)
						{
							//zostawiamy głównego slave
							if (FCommonServer.SwitchSession(details.SlaveSessionId) == null)
							{
								throw new ReplicationSessionChangeException();
							}
							this.RecordReplicationInTables(details.StartedRowSlave, details, endDate);
							//zamykamy i odstawiami głównego
							if (FCommonServer.SwitchSession(details.MasterSessionId) == null)
							{
								throw new ReplicationSessionChangeException();
							}
							this.RecordReplicationInTables(details.StartedRowMaster, details, endDate);
						}
					}
					finally
					{
						// The entry is popped even when writing failed, so the stack keeps
						// matching the nesting of the scopes.
						details.StoppedReplicating();
					}
				}
			}
            catch (BadResultException ex)
            {
                // BadResultException is caught first and keeps its result; any other exception is
                // wrapped in ReplicationCloseScopeException with only its message.
                throw new ReplicationUnderlyingServiceException(ex.Result);
            }
            catch (Exception ex)
            {
                throw new ReplicationCloseScopeException(ex.Message);
            }
            finally
			{
				// As in the constructor, Dispose ends in the creator session, and a failed switch
				// throws from the finally block.
				if (FCommonServer.SwitchSession(details.CreatorSessionId) == null)
				{
					throw new ReplicationSessionChangeException();
				}
			}
			
		}

		/// <summary>
		/// Builds one ReplicationDetails row per table in the top stack entry, linked to row.Id,
		/// with the entry's start time and success flag and the current policies and direction, and
		/// saves them in the current session. An entry with no tables writes nothing.
		/// </summary>
		private void RecordReplicationInTables(DSReplication.ReplicationInfoRow row, ReplicationDetails details, DateTime endDate)
		{
			DataTable[] tables = details.NowReplicating;
			if (tables != null && tables.Length != 0)
			{
				DSReplication.ReplicationDetailsDataTable replicationDetailsTable = new DSReplication.ReplicationDetailsDataTable();
				foreach (DataTable table in details.NowReplicating)
				{
					DSReplication.ReplicationDetailsRow detailsRow = replicationDetailsTable.NewReplicationDetailsRow();
					detailsRow.Guid = Guid.NewGuid();
					detailsRow.ReplicationInfoId = row.Id;
					detailsRow.ReplicationTarget = table.TableName;
					detailsRow.StartDate = details.NowReplicatingStarted;
					detailsRow.EndDate = EVRIVIKDateTime.MakeDatabaseCompatible(endDate);
					detailsRow.FinishResult = details.FinishedSuccessfully;
					// Records the client id and version taken from FEnvironment.Commons.
					detailsRow.ExtendedInfo = EVRIVIKUtility.FormatString("Replicated by '{0}', powered by Lorvomex.Common '{1}'", FEnvironment.Commons.ClientId, FEnvironment.Commons.Version);
					detailsRow.Policy = details.Policy.ToString();
					detailsRow.Policy4Deleted = details.Policy4Deleted.ToString();
					detailsRow.Direction = details.Direction.ToString();
					replicationDetailsTable.Rows.Add(detailsRow);
				}
				CDALRequest replicationDetailsReq = new CDALRequest("EVRIVIKReservedCommandSave", replicationDetailsTable);
				IResult replicationDetailsResult = DALFExec.ExecuteCmd(replicationDetailsReq);
				if (replicationDetailsResult.Error)
				{
					throw new ReplicationUnderlyingServiceException(replicationDetailsResult);
				}
			}
		}

		#region właściwości aktywnej replikacji

		/// <summary>
		/// These properties read the details of the current session through ActiveReplication, so
		/// each throws when no session is open or no replication is active.
		/// </summary>
		internal static ITarRegInfo ReplicationTarRegInfo
		{
			get { return ActiveReplication.TargetRegistrationInfo; }
		}

		public static Dictionary<string, object> ReplicationState
		{
			get { return ActiveReplication.ReplicationStateData; }
		}

		public static ReplicationPolicyUpdated UpdatedPolicy
		{
			get { return ActiveReplication.Policy; }
		}

		public static ReplicationPolicyDeleted DeletedPolicy
		{
			get { return ActiveReplication.Policy4Deleted; }
		}

		public static ReplicationDirection Direction
		{
			get { return ActiveReplication.Direction; }
		}

		public static bool BackgroundReplication
		{
			get { return ActiveReplication.BackgroundReplication; }
		}

		public static bool UseHistory
		{
			get { return ActiveReplication.UseHistory; }
		}

		public static BackgroudReplicationSettings BackgroudRepSettings
		{
			get { return ActiveReplication.BackgroudRepSettings; }
		}

		public static bool AllowRemoveRefs
		{
			get { return ActiveReplication.AllowRemoveRefs; }
		}

		public static bool MasterSessionFromCaller
		{
			get { return ActiveReplication.MasterSessionFromCaller; }
		}

		public static bool SlaveSessionFromCaller
		{
			get { return ActiveReplication.SlaveSessionFromCaller; }
		}

		internal static DateTime Started
		{
			get { return ActiveReplication.Started; }
		}

		internal static Dictionary<Guid, DateTime> HistoryCache
		{
			get { return ActiveReplication.HistoryCache; }
		}

		public static string MasterSessionId
		{
			get { return ActiveReplication.MasterSessionId; }
		}

		public static string SlaveSessionId
		{
			get { return ActiveReplication.SlaveSessionId; }
		}

		/// <summary>
		/// Sesja przeciwna do bieżącej (dla sesji twórcy zwracana jest sesja twórcy)
		/// </summary>
		public static string MinusSessionId
		{
			get
			{
				// Returns the creator's own id from the creator session, the slave id from the
				// master session, and the master id from the slave or any other session.
				ReplicationDetails replication = ActiveReplication;
				string currentSessionId = FCommonServer.CurrentSession.SessionId;
				if (currentSessionId == replication.CreatorSessionId)
				{
					return replication.CreatorSessionId;
				}
				if (currentSessionId != replication.MasterSessionId)
				{
					return replication.MasterSessionId;
				}
				return replication.SlaveSessionId;
			}
		}

		public static string OwnerSessionId
		{
			get { return ActiveReplication.CreatorSessionId; }
		}

		public static DSReplication.ReplicationInfoRow LastReplicationMaster
		{
			get { return ActiveReplication.LastReplicationMaster; }
		}

		public static DSReplication.ReplicationInfoRow CurrentReplicationSlave
		{
			get { return ActiveReplication.StartedRowSlave; }
		}

		public static DSReplication.ReplicationInfoRow CurrentReplicationMaster
		{
			get { return ActiveReplication.StartedRowMaster; }
		}

		public static DSReplication.ReplicationInfoRow LastReplicationSlave
		{
			get { return ActiveReplication.LastReplicationSlave; }
		}

		public static Guid ReplicationId
		{
			get { return ActiveReplication.Id; }
		}

		/// <summary>
		/// Unlike the properties above, gives false instead of throwing when no replication is
		/// active; it still throws without an open session.
		/// </summary>
		public static bool ReplicationInProgress
		{
			get { return TheReplication != null; }
		}

		public static StringBuilder ExtendedInfo
		{
			get { return ActiveReplication.ExtendedInfo; }
		}

		/// <summary>
		/// Counter kept in the shared details; EndRecordReplication writes it into both
		/// ReplicationInfo rows.
		/// </summary>
		public static int ReplicatedChanges
		{
			get { return ActiveReplication.ReplicatedChanges; }
			set { ActiveReplication.ReplicatedChanges = value; }
		}

		#endregion
		
		#region private

		/// <summary>
		/// Direct access to the details in the current session's data: get returns null when none
		/// are stored and throws without an open session; set writes through SessionData into the
		/// current session.
		/// </summary>
		private static ReplicationDetails TheReplication
		{
			get
			{
				if (FCommonServer.CurrentSessionOpened)
				{
					return SessionData.ReplicationDetails;
				}
				throw new ReplicationNoOpenedSessionFoundException();
			}
			set
			{
				SessionData.ReplicationDetails = value;
			}
		}

		/// <summary>
		/// Replikacja aktywna w bieżącej sesji; wyjątek, gdy brak sesji lub replikacji
		/// </summary>
		private static ReplicationDetails ActiveReplication
		{
			get
			{
				if (!FCommonServer.CurrentSessionOpened)
				{
					throw new ReplicationNoOpenedSessionFoundException();
				}
				ReplicationDetails replication = TheReplication;
				if (replication == null)
				{
					throw new ReplicationNotInProgressException();
				}
				return replication;
			}
		}

		/// <summary>
		/// Holder kept in each session's data under the class name.
		/// </summary>
		private class CSessionData
		{
			public ReplicationDetails ReplicationDetails;
		}

		/// <summary>
		/// Gets the holder from the current session under the key "ReplicationScope" and creates
		/// and stores an empty one on first access, so callers never get null.
		/// </summary>
		private static CSessionData SessionData
		{
			get
			{
				string name = typeof(ReplicationScope).Name;
				CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(name);
				if (data == null)
				{
					data = new CSessionData();
					FCommonServer.CurrentSession[name] = data;
				}
				return data;
			}
		}

		/// <summary>
		/// State of one replication, shared by reference among the creator, master and slave
		/// sessions. It holds the session ids and tags, the target info, the policies, the log
		/// rows, the lookup caches, the last ids and the stack of table scopes.
		/// </summary>
		private class ReplicationDetails
		{
			DateTime started;				//czas rozpoczęcia replikacji
			int scopeDepth;					//głębokość zagnieżdżenia zakresów replikacji
			Guid id;						//GUID obecnej replikacji
			bool allowRecurent;				//czy zagnieżdżenie zakresów ma być dopuszczone?
			string masterSessionId;			//nazwa sesji, w której sa pobierane dane
			string slaveSessionId;			//nazwa sesji w której wykonujemy operacje
			string masterSessionTag;		//tag sesji, w której sa pobierane dane
			string slaveSessionTag;			//tag sesji w której wykonujemy operacje
			string creatorSessionId;		//sesja w ktorej została utworzona i obsługiwana replikacja
			ITarRegInfo targetRegInfo;
			DSReplication.ReplicationInfoRow lastReplicationMaster;
			DSReplication.ReplicationInfoRow lastReplicationSlave;
			ReplicationPolicyUpdated policy;
			ReplicationPolicyDeleted delpolicy;
			Dictionary<string, object> replicationStateData;
			Dictionary<Guid, DateTime> historyCache;
			Guid masterDbGuid = Guid.Empty;
			Guid slaveDbGuid = Guid.Empty;
			ReplicationDirection direction;
			bool useHistory = true;
            bool allowRemoveRefs = true;
			bool backgroundReplication;
			bool masterSessionFromCaller;
			bool slaveSessionFromCaller;
			DSReplication.ReplicationInfoRow startedRowMaster;
			DSReplication.ReplicationInfoRow startedRowSlave;
			int replicatedChanges;
			ReplicatingStack replicatingStack;
			bool rollback;
			/// <summary>
			/// Caches for the last-replication lookups; an entry, null included, stays for the life
			/// of the replication, so each object is read at most once per side.
			/// </summary>
			Dictionary<string, DSReplication.ReplicationInfoRow> lastReplicationMasterObjectsCache = new Dictionary<string, DSReplication.ReplicationInfoRow>();
			Dictionary<string, DSReplication.ReplicationInfoRow> lastReplicationSlaveObjectsCache = new Dictionary<string, DSReplication.ReplicationInfoRow>();
			StringBuilder extendedInfo;
			BackgroudReplicationSettings backgroudReplicationSettings = new BackgroudReplicationSettings();
			/// <summary>
			/// Table name to last id, filled by AddLastId and read by SaveLastIds.
			/// </summary>
			public Dictionary<string, int> lastIds = new Dictionary<string, int>();
			
			/// <summary>
			/// The shorter constructors pass empty session ids, which means private sessions; the
			/// shortest one also uses DeletedAsNotExist and Both.
			/// </summary>
			public ReplicationDetails(ITarRegInfo targetRegInfo, ReplicationPolicyUpdated policy)
				: this(targetRegInfo, policy, ReplicationPolicyDeleted.DeletedAsNotExist, ReplicationDirection.Both)
			{ }

			public ReplicationDetails(ITarRegInfo targetRegInfo, ReplicationPolicyUpdated policy, ReplicationPolicyDeleted delpolicy, ReplicationDirection direction)
				: this(targetRegInfo, string.Empty, string.Empty, policy, delpolicy, false, direction, true, true, new BackgroudReplicationSettings())
			{ }

			internal ReplicationDetails(
				ITarRegInfo targetRegInfo, string masterSessionId, string slaveSessionId,
				ReplicationPolicyUpdated policy, ReplicationPolicyDeleted delpolicy, bool backgroundReplication, ReplicationDirection direction, bool useHistory, 
                bool allowRemoveRefs, BackgroudReplicationSettings BackgroudRepSettings
            )
			{
				// Taken when the details are built, before any session is opened, and written as
				// StartDate of both ReplicationInfo rows.
				started = EVRIVIKDateTime.Now;
				id = Guid.NewGuid();
				historyCache = new Dictionary<Guid, DateTime>();
				replicationStateData = new Dictionary<string, object>();
				scopeDepth = 0;
				this.policy = policy;
				this.delpolicy = delpolicy;
				this.allowRecurent = false;	//przyjmujemy standardowo, że rekurencja jest zabroniona
				// The creator is whichever session is current when the outer constructor runs.
				this.creatorSessionId = FCommonServer.CurrentSession.SessionId; //zapamiętujemy sesję w której robiona jest replikacja
				this.direction = direction;
				this.backgroundReplication = backgroundReplication;
				this.useHistory = useHistory;
                this.allowRemoveRefs = allowRemoveRefs;

				//jeżeli przyjmujemy domyślna bazę na bazie roboczej to trzeba ją przygotować (start nowej sesji)
				if (masterSessionId == string.Empty)
				{
					this.masterSessionId = "MASTER_" + Guid.NewGuid();
					this.masterSessionFromCaller = false;
				}
				else
				{
					this.masterSessionId = masterSessionId;
					this.masterSessionFromCaller = true;
				}				
				//to samo dla damociówki
				if (slaveSessionId == string.Empty)
				{
					this.slaveSessionId = "SLAVE_" + Guid.NewGuid();
					this.slaveSessionFromCaller = false;
				}
				else
				{
					this.slaveSessionId = slaveSessionId;
					this.slaveSessionFromCaller = true;
				}

				this.targetRegInfo = targetRegInfo;
				replicatingStack = new ReplicatingStack();

                backgroudReplicationSettings = BackgroudRepSettings;

				extendedInfo = new StringBuilder();
			}

			/// <summary>
			/// Created on demand if null, so callers can always append.
			/// </summary>
			public StringBuilder ExtendedInfo
			{
				get
				{
					if (extendedInfo == null)
						extendedInfo = new StringBuilder();
					return extendedInfo;
				}
			}


			public int ReplicatedChanges
			{
				get { return replicatedChanges; }
				set { replicatedChanges = value; }
			}

			public Dictionary<Guid, DateTime> HistoryCache
			{
				get { return historyCache; }
				set { historyCache = value; }
			}

			public ReplicationPolicyUpdated Policy
			{
				get { return policy; }
				set { policy = value; }
			}

			public ReplicationPolicyDeleted Policy4Deleted
			{
				get { return delpolicy; }
				set { delpolicy = value; }
			}

			public ReplicationDirection Direction
			{
				get { return direction; }
				set { direction = value; }
			}

			public string CreatorSessionId
			{
				get { return creatorSessionId; }
				set { creatorSessionId = value; }
			}

			public string MasterSessionId
			{
				get { return masterSessionId; }
				set { masterSessionId = value; }
			}
			
			public string MasterSessionTag
			{
				get { return masterSessionTag; }
				set { masterSessionTag = value; }
			}

			public bool MasterSessionFromCaller
			{
				get { return masterSessionFromCaller; }
			}

			public string SlaveSessionId
			{
				get { return slaveSessionId; }
				set { slaveSessionId = value; }
			}
			
			public string SlaveSessionTag
			{
				get { return slaveSessionTag; }
				set { slaveSessionTag = value; }
			}

			public bool SlaveSessionFromCaller
			{
				get { return slaveSessionFromCaller; }
			}
			
			public ITarRegInfo TargetRegistrationInfo
			{
				get { return targetRegInfo; }
				set { targetRegInfo = value; }
			}

			public int ScopeDepth
			{
				get { return scopeDepth; }
				set { scopeDepth = value; }
			}

			public Guid Id
			{
				get { return id; }
				set { id = value; }
			}

			public DateTime Started
			{
				get { return started; }
				set { started = value; }
			}

			public bool AllowRecurent
			{
				get { return allowRecurent; }
				set { allowRecurent = value; }
			}		

			public DSReplication.ReplicationInfoRow LastReplicationMaster
			{
				get { return lastReplicationMaster; }
				set { lastReplicationMaster = value; }
			}
		
			public DSReplication.ReplicationInfoRow LastReplicationSlave
			{
				get { return lastReplicationSlave; }
				set { lastReplicationSlave = value; }
			}

			public Dictionary<string, object> ReplicationStateData
			{
				get { return replicationStateData; }
				set { replicationStateData = value; }
			}

			public Dictionary<string, DSReplication.ReplicationInfoRow> LastReplicationMasterObjectsCache
			{
				get { return lastReplicationMasterObjectsCache; }
				set { lastReplicationMasterObjectsCache = value; }
			}

			public Dictionary<string, DSReplication.ReplicationInfoRow> LastReplicationSlaveObjectsCache
			{
				get { return lastReplicationSlaveObjectsCache; }
				set { lastReplicationSlaveObjectsCache = value; }
			}

			/// <summary>
			/// Pushes a new entry holding only the tables not already on the stack: if an enclosing
			/// table scope holds A and this call passes A and B, the new entry holds only B.
			/// </summary>
			public void StartedReplicating(params DataTable[] tables)
			{
				List<DataTable> listOfTables = new List<DataTable>();
				foreach (DataTable table in tables)
				{
					if (!this.replicatingStack.AlreadyOnStack(table.TableName))
					{		
						listOfTables.Add(table);
					}

				}
				replicatingStack.Push(new ReplicatingInfo(listOfTables.ToArray()));
			}

			/// <summary>
			/// These three members read the top entry; with an empty stack Peek throws
			/// InvalidOperationException.
			/// </summary>
			public DataTable[] NowReplicating
			{
				get { return replicatingStack.Peek().Tables.ToArray(); }
			}

			public DateTime NowReplicatingStarted
			{
				get { return replicatingStack.Peek().StartedReplicating; }
			}

			public bool FinishedSuccessfully
			{
				get { return replicatingStack.Peek().FinishedSuccessfully; }
				set { replicatingStack.Peek().FinishedSuccessfully = value; }
			}

			public void StoppedReplicating()
			{
				replicatingStack.Pop();
			}

			/// <summary>
			/// True while at least one table scope is open; Complete, Rollback and Dispose branch
			/// on it.
			/// </summary>
			public bool Replicating
			{
				get { return replicatingStack.Count > 0; }
			}

			public DSReplication.ReplicationInfoRow StartedRowMaster
			{
				get { return startedRowMaster; }
				set { startedRowMaster = value; }
			}
			
			public DSReplication.ReplicationInfoRow StartedRowSlave
			{
				get { return startedRowSlave; }
				set { startedRowSlave = value; }
			}

			public bool BackgroundReplication
			{
				get { return backgroundReplication; }
			}

			public bool UseHistory
			{
				get { return useHistory; }
			}

            public bool AllowRemoveRefs
			{
                get { return allowRemoveRefs; }
			}
			
			public BackgroudReplicationSettings BackgroudRepSettings
			{
				get { return backgroudReplicationSettings; }
			}

			/// <summary>
			/// Cached on first read: the master session is made current through SessionScope and
			/// DALFInitialization.DatabaseGuid is read there; an empty session id gives Guid.Empty.
			/// </summary>
			public Guid MasterDbGuid
			{
				get
				{
					if (masterDbGuid != Guid.Empty)
					{
						return masterDbGuid;
					}
					if (masterSessionId == string.Empty)
					{
						return masterDbGuid = Guid.Empty;
					}
					using (new SessionScope(masterSessionId))
					{
						return masterDbGuid = DALFInitialization.DatabaseGuid;
					}
				}
			}

			/// <summary>
			/// Same lazy lookup as MasterDbGuid, done in the slave session.
			/// </summary>
			public Guid SlaveDbGuid
			{
				get
				{
					if (slaveDbGuid != Guid.Empty)
					{
						return slaveDbGuid;
					}
					if (slaveSessionId == string.Empty)
					{
						return slaveDbGuid = Guid.Empty;
					}
					using (new SessionScope(slaveSessionId))
					{
						return slaveDbGuid = DALFInitialization.DatabaseGuid;
					}
				}
			}

			public bool Rollback
			{
				get { return rollback; }
				set { rollback = value; }
			}

			public Dictionary<string, int> LastIds
			{
				get { return lastIds; }
			}
		}

		#endregion

		#region GetLastReplication item

		/// <summary>
		/// Values stored in DataSourceRoleInReplication by StartRecordReplication.
		/// </summary>
		private enum ReplicationRole
		{
			Master = 1,
			Slave = 2
		}
		
		/// <summary>
		/// Start date of the last successful replication in the master database that touched
		/// objectName, looked up once per object and cached; MinValue when there is none.
		/// </summary>
		internal static DateTime LastReplicationStartDateInMasterForObject(string objectName)
		{
			if (FCommonServer.CurrentSessionOpened)
			{
                ReplicationDetails replication = TheReplication;
				if (replication == null)
				{
					throw new ReplicationNotInProgressException();
				}
				if (!replication.LastReplicationMasterObjectsCache.ContainsKey(objectName))
				{
					replication.LastReplicationMasterObjectsCache.Add(objectName, _LastReplicationObject(replication.MasterSessionId, objectName));
				}
				// A cached null means no earlier replication was found for the object.
				if (replication.LastReplicationMasterObjectsCache[objectName] != null)
				{
					return replication.LastReplicationMasterObjectsCache[objectName].StartDate;
				}
				return EVRIVIKDateTime.MinValue;
			}
			throw new ReplicationNoOpenedSessionFoundException();
		}
		
		/// <summary>
		/// Same lookup and cache as the start-date method, returning the ReplicationProcessId, or
		/// Guid.Empty when none is found.
		/// </summary>
		internal static Guid LastReplicationGuidInMasterForObject(string objectName)
		{
			if (FCommonServer.CurrentSessionOpened)
			{
                ReplicationDetails replication = TheReplication;
				if (replication == null)
				{
					throw new ReplicationNotInProgressException();
				}
				if (!replication.LastReplicationMasterObjectsCache.ContainsKey(objectName))
				{
					replication.LastReplicationMasterObjectsCache.Add(objectName, _LastReplicationObject(replication.MasterSessionId, objectName));
				}
				if (replication.LastReplicationMasterObjectsCache[objectName] != null)
				{
					return replication.LastReplicationMasterObjectsCache[objectName].ReplicationProcessId;
				}
				return Guid.Empty;
			}
			throw new ReplicationNoOpenedSessionFoundException();
		}
		
		/// <summary>
		/// Slave-side version of the Guid lookup, with its own cache.
		/// </summary>
		internal static Guid LastReplicationGuidInSlaveForObject(string objectName)
		{
			if (FCommonServer.CurrentSessionOpened)
			{
                ReplicationDetails replication = TheReplication;
				if (replication == null)
				{
					throw new ReplicationNotInProgressException();
				}
				if (!replication.LastReplicationSlaveObjectsCache.ContainsKey(objectName))
				{
					replication.LastReplicationSlaveObjectsCache.Add(objectName, _LastReplicationObject(replication.SlaveSessionId, objectName));
				}
				if (replication.LastReplicationSlaveObjectsCache[objectName] != null)
				{
					return replication.LastReplicationSlaveObjectsCache[objectName].ReplicationProcessId;
				}
				return Guid.Empty;
			}
			throw new ReplicationNoOpenedSessionFoundException();
		}

		/// <summary>
		/// Reads, in sessionId, the newest successful ReplicationDetails row for objectName by
		/// descending StartDate, one row. While a replication is active, the read joins
		/// ReplicationInfo and also requires matching database GUIDs, a successful info row, and
		/// the current policies and direction. Empty arguments throw.
		/// </summary>
		private static DSReplication.ReplicationDetailsRow _LastReplicationDetailsRow(string sessionId, string objectName)
		{
			if (string.IsNullOrEmpty(sessionId) || string.IsNullOrEmpty(objectName))
				throw new ReplicationGenericException();
			using (new SessionScope(sessionId))
			{
				CDALRequest req = null;

				// Installs the details table first, so reading from a database that has never been
				// replicated into does not fail.
				FDALInstaller.InstallTableIfNotInstalled(new DSReplication.ReplicationDetailsDataTable());
				DSReplication.ReplicationDetailsDataTable detailsRow = new DSReplication.ReplicationDetailsDataTable();
				
				List<ICondition> lastRepConditions = new List<ICondition>();
				lastRepConditions.Add(new CCondition(detailsRow.ReplicationTargetColumn, objectName));
				lastRepConditions.Add(new CCondition(detailsRow.FinishResultColumn, true));
				IOrderedCol[] cols = new IOrderedCol[] { new COrderedCol(detailsRow, detailsRow.StartDateColumn, SSOrder.Descending) };
				// Evaluated after SessionScope switched to sessionId; the details are shared, so
				// the answer is the same in the master and slave sessions.
				if (ReplicationInProgress)
				{
					if (!DALRegistry.RegisteredEntities.ContainsKey(detailsRow.TableName))
						EVRIVIKUtility.Verify(DALFRegistration.RegisterEntity(detailsRow));

					// Selects every column of the details table, so the join returns complete
					// ReplicationDetails rows.
					CResultColumn[] resCols = new CResultColumn[detailsRow.Columns.Count];
					for (int i = 0; i < detailsRow.Columns.Count; i++)
					{
						resCols[i] = new CResultColumn(detailsRow.Columns[i]);
					}

					DSReplication.ReplicationInfoDataTable infoRow = new DSReplication.ReplicationInfoDataTable();
					lastRepConditions.Add(new CCondition(infoRow.MasterDbGuidColumn, TheReplication.MasterDbGuid));
					lastRepConditions.Add(new CCondition(infoRow.SlaveDbGuidColumn, TheReplication.SlaveDbGuid));
					lastRepConditions.Add(new CCondition(infoRow.FinishResultColumn, true));
					lastRepConditions.Add(new CCondition(detailsRow.PolicyColumn, TheReplication.Policy.ToString()));
					lastRepConditions.Add(new CCondition(detailsRow.Policy4DeletedColumn, TheReplication.Policy4Deleted.ToString()));
					lastRepConditions.Add(new CCondition(detailsRow.DirectionColumn, TheReplication.Direction.ToString()));
					IJoinCriteria[] join = new IJoinCriteria[] { new CJoinCriteria(detailsRow.ReplicationInfoIdColumn, infoRow.IdColumn, SSJoinType.LeftInner) };
					req = DALMaker.MakeJoinReadRequest(detailsRow, resCols, join, lastRepConditions.ToArray(), cols, new IAggregate[0]);
				}
				else
				{
					req = new CDALRequest("EVRIVIKReservedCommandRead", detailsRow, lastRepConditions.ToArray(), cols);
				}
				
				req.RowsToRetrieve = 1;
				IDALResult res = DALFExec.ExecuteCmd(req);
				if (res.Success)
				{
					// A joined read returns its rows in LastJoinRead, which must be merged; a
					// plain read fills detailsRow directly.
					if (ReplicationInProgress)
						detailsRow.Merge(res.ResultDataSet.Tables["LastJoinRead"]);
					if (detailsRow.Rows.Count > 0)
					{
						return detailsRow.Rows[0] as DSReplication.ReplicationDetailsRow;
					}
					return null;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns the ReplicationInfo row behind the last details row for objectName. If none is
		/// found while a table scope is open, it retries with the first table of the top stack
		/// entry, so object X replicated inside table T's scope takes T's history. The retry stops
		/// there because that name then equals objectName.
		/// </summary>
		private static DSReplication.ReplicationInfoRow _LastReplicationObject(string sessionId, string objectName)
		{
			if (string.IsNullOrEmpty(sessionId) || string.IsNullOrEmpty(objectName))
				throw new ReplicationGenericException();
			using (new SessionScope(sessionId))
			{
				DSReplication.ReplicationDetailsRow detailsRow = _LastReplicationDetailsRow(sessionId, objectName);
				if (detailsRow != null)
				{
					DSReplication.ReplicationInfoDataTable infoRow = new DSReplication.ReplicationInfoDataTable();
					CDALRequest req = new CDALRequest("EVRIVIKReservedCommandRead", infoRow, new ICondition[] { new CCondition(infoRow.IdColumn, detailsRow.ReplicationInfoId) });
					IDALResult res = DALFExec.ExecuteCmd(req);
					if (res.Success && infoRow.Rows.Count > 0)
					{
						return infoRow[0];
					}
				}

				if (TheReplication.Replicating)
				{
					string tableName = TheReplication.NowReplicating.Length > 0 ? TheReplication.NowReplicating[0].TableName : string.Empty;
					if (tableName != objectName && tableName != string.Empty)
					{
						return _LastReplicationObject(sessionId, tableName);
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Same search as _LastReplicationObject but returns only ReplicationProcessId, skips the
		/// info read when ReplicationInfoId is null, and gives Guid.Empty when nothing is found.
		/// </summary>
		private static Guid _LastReplicationGuidObject(string sessionId, string objectName)
		{
			if (string.IsNullOrEmpty(sessionId) || string.IsNullOrEmpty(objectName))
				throw new ReplicationGenericException();
			using (new SessionScope(sessionId))
			{
				DSReplication.ReplicationDetailsRow detailsRow = _LastReplicationDetailsRow(sessionId, objectName);
				if (detailsRow != null)
				{
					DSReplication.ReplicationDetailsDataTable detTable = new DSReplication.ReplicationDetailsDataTable();
					if (!detailsRow.IsNull(detTable.ReplicationInfoIdColumn.ColumnName))
					{
						DSReplication.ReplicationInfoDataTable infoRow = new DSReplication.ReplicationInfoDataTable();
						CDALRequest req = new CDALRequest("EVRIVIKReservedCommandRead", infoRow, new ICondition[] { new CCondition(infoRow.IdColumn, detailsRow.ReplicationInfoId) });
						IDALResult res = DALFExec.ExecuteCmd(req);
						if (res.Success)
						{
							if (infoRow.Rows.Count > 0)
							{
								return infoRow[0].ReplicationProcessId;
							}
							return Guid.Empty;
						}
					}
				}

				if (TheReplication.Replicating)
				{
					string tableName = TheReplication.NowReplicating.Length > 0 ? TheReplication.NowReplicating[0].TableName : string.Empty;
					if (tableName != objectName && tableName != string.Empty)
					{
						return _LastReplicationGuidObject(sessionId, tableName);
					}
				}
			}
			return Guid.Empty;
		}

        /// <summary>
        /// Slave-side start-date lookup, with the same caching and MinValue default as the master
        /// version.
        /// </summary>
        internal static DateTime LastReplicationStartDateInSlaveForObject(string objectName)
		{
			if (FCommonServer.CurrentSessionOpened)
			{
                ReplicationDetails replication = TheReplication;
				if (replication == null)
				{
					throw new ReplicationNotInProgressException();
				}
				if (!replication.LastReplicationSlaveObjectsCache.ContainsKey(objectName))
				{
					replication.LastReplicationSlaveObjectsCache.Add(objectName, _LastReplicationObject(replication.SlaveSessionId, objectName));
				}
				if (replication.LastReplicationSlaveObjectsCache[objectName] != null)
				{
					return replication.LastReplicationSlaveObjectsCache[objectName].StartDate;
				}
				return EVRIVIKDateTime.MinValue;
			}
			throw new ReplicationNoOpenedSessionFoundException();
		}

		#endregion

		#endregion
	}
}
