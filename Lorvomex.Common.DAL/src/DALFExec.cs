#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;

#endregion

namespace Lorvomex.Common.DAL {
	/// <summary>
	/// Static class that provide service functions to manages stored procedures
	/// call to database
	/// </summary>
	public static class DALFExec {

		/// <summary>
		/// Counts commands executed on the current thread across all sessions. Being ThreadStatic,
		/// each thread starts at zero and the value is never reset by Initialize.
		/// </summary>
		[ThreadStatic]
		private static uint m_ThreadExecutedCommandsCount;

		/// <summary>
		/// Per-session state, created lazily and stored in the current session under the class
		/// name, so each session gets its own stored requests, counters and init flags.
		/// </summary>
		private static SessionData m_SessionData {
			get {
				string name = typeof(DALFExec).Name;
				SessionData sd = FCommonServer.CurrentSession.GetData<SessionData>(name);
				if(sd == null) {
					sd = new SessionData();
					FCommonServer.CurrentSession[name] = sd;
				}
				return sd;
			}
		}

		/// <summary>
		/// The BoolLock instance is also the lock object for Initialize and Deinitialize, so the
		/// lock is per session, not global.
		/// </summary>
		private static BoolLock m_Initialized {
			get { return m_SessionData.m_Initialized; }
			set { m_SessionData.m_Initialized = value; }
		}

		/// <summary>
		/// Guards against re-entry: Initialize and Deinitialize return early while this is true,
		/// for example when ExecuteCmd calls Initialize again from inside session setup.
		/// </summary>
		private static Boolean m_Initializing {
			get { return m_SessionData.m_Initializing; }
			set { m_SessionData.m_Initializing = value; }
		}

		public static UInt32 SessionExecutedCommandsCount {
			get {
				return m_SessionData.m_ExecutedCommandsCount;
			}
		}

		public static UInt32 ThreadExecutedCommandsCount {
			get {
				return DALFExec.m_ThreadExecutedCommandsCount;
			}
		}

		/// <summary>
		/// Both counters are UInt32 and wrap to zero past 4294967295 instead of throwing.
		/// </summary>
		private static void IncreaseExecutedCommandsCount() {
			m_ThreadExecutedCommandsCount++;
			m_SessionData.m_ExecutedCommandsCount++;
		}

		/// <summary>
		/// Registration is initialized before the session lock is taken, so a registration failure
		/// returns without touching session state. Called by every public ExecuteCmd, so after the
		/// first call it only costs the lock and the flag check.
		/// </summary>
		internal static IResult Initialize() {
			CResult res = new CResult(DALResource.InitializeInstaller);
			if(res.Check(DALFRegistration.Initialize()) == false) {
				return res;
			}
			try {
				lock(m_Initialized) {
					// if already called once, no need to proceed
					if(m_Initializing == true || (Boolean)m_Initialized == true) {
						return res;
					}
					try {
						// Object just initialized
						m_Initializing = true;
						// Sets some global data that will be used by processing methods
						m_SessionData.Initialize();
						// The state is set only after SessionData.Initialize succeeds. If that
						// throws, the session stays uninitialized and the next call tries again.
						m_Initialized.State = true;
					} finally {
						m_Initializing = false;
					}
				}
			} catch(Exception exc) {
				res.Add(exc);
			}
			return res;
		}

		/// <summary>
		/// Clears the DALExec cache and drops the stored requests. After this, m_StoredRequests is
		/// null until Initialize runs again.
		/// </summary>
		internal static IResult Deinitialize() {
			CResult res = new CResult(DALResource.DeinitializeInstaller);
			try {
				lock(m_Initialized) {
					// if not initialized, no need to proceed
					if(m_Initializing == true || (Boolean)m_Initialized == false) {
						return res;
					}
					try {
						m_Initializing = true;
						// Clears the global data used by processing methods
						DALExec.ClearCache();
						m_SessionData.Deinitialize();
					} finally {
						m_Initializing = false;
					}
				}
			} catch(Exception exc) {
				res.Add(exc);
			}
			return res;
		}


		/// <summary>
		/// Null before Initialize and after Deinitialize. StoreRequest initializes first; locking or
		/// indexing it in that state elsewhere throws, and the callers' catch blocks report that as
		/// an error in the result.
		/// </summary>
		private static SortedDictionary<String, CDALIntRequest> m_StoredRequests {
			get { return m_SessionData.m_StoredRequests; }
		}

		/// <summary>
		/// Store a new command in DAL, in order to execute some different queries with a single
		/// round trip to server
		/// </summary>
		/// <param name="requestName">The name to be associated with the stored command</param>
		/// <param name="request">The command to be stored</param>
		/// <returns>The result of the command as passed to DAL plus the registered
		/// DAL plugins that were able to process it</returns>
		public static IDALResult StoreRequest(String requestName, CDALRequest request) {
			return StoreRequest(requestName, null, request);
		}

		/// <summary>
		/// Store a new command in DAL, in order to execute some different queries with a single
		/// round trip to server
		/// </summary>
		/// <param name="requestName">The name to be associated with the stored command</param>
		/// <param name="request">The command to be stored</param>
		/// <param name="requestNameSpace">The name of the namespace to be associated with the stored command</param>
		/// <returns>The result of the command as passed to DAL plus the registered
		/// DAL plugins that were able to process it</returns>
		public static IDALResult StoreRequest(String requestName, String requestNameSpace, CDALRequest request) {
			// The request is stored locally first, under its name only; the namespace is not part
			// of the key. A second store with the same name overwrites the first.
			CDALResult res = CDALResult.New("StoreRequest, {0}", requestName);
			if(res.Check(Initialize()) == false) {
				return res;
			}
			try {
				CDALIntRequest intRequest = new CDALIntRequest(request);
				intRequest.NestedRequestName = requestName;
				intRequest.NestedRequestNameSpace = requestNameSpace;
				lock(m_StoredRequests) {
					m_StoredRequests[requestName] = intRequest;
				}

				Boolean found;
				// The copy on the database is written only when some entity or plugin serves the
				// reserved store command. Otherwise the request lives only in session memory.
				if(res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandStoreRequest", out found)) == false) {
					return res;
				}
				if(found == true) {
					// launch the command on the (if any) entity data that can store the request on DB
					CDALIntRequest req = new CDALIntRequest("EVRIVIKReservedCommandStoreRequest", null);
					req.DataSet = request.DataSet;
					req.NestedRequestName = requestName;
					req.NestedRequestNameSpace = requestNameSpace;
					req.NestedRequest = request;
					// I force command execution on local entity: if any, the command will be executed;
					// otherwise at least one plugin should be found, that can execute the command
					req.ExecutingEntity = new DataTable("EVRIVIKReservedAnyEntity");
					// The local copy stays stored even if the database store fails. The failure is
					// reported only through res.
					res.Check(DALFExec.ExecuteCmd(req));
				}
			} catch(Exception exc) {
				res.Add(exc);
			}

			return res;
		}

		/// <summary>
		/// Execute a command that is stored in the SessionData
		/// </summary>
		/// <param name="requestName">The name of the the command that has been previously put in SessionData, calling StoreRequest</param>
		/// <returns>The result of the command as passed to DAL plus the registered
		/// DAL plugins that were able to process it</returns>
		/// <example>
		/// when we do not required an execution of the stored request to the server, but we only want to execute the located 
		/// command where the request is flagged like custom data of the request, then we use an empty dataset
		/// </example>
		public static IDALResult ExecuteStoredRequest(String requestName) {
			return DALFExec.ExecuteStoredRequest(requestName, new DataSet());
		}

		/// <summary>
		/// Execute a command that is stored in the SessionData
		/// </summary>
		/// <param name="requestName">The name of the the command that has been previously put in SessionData, calling StoreRequest</param>
		/// <param name="dataTable">the data table that will constitute the added table of the stored request</param>
		/// <returns>The result of the command as passed to DAL plus the registered
		/// DAL plugins that were able to process it</returns>
		public static IDALResult ExecuteStoredRequest(String requestName, DataTable dataTable) {
			DataSet ds = new DataSet();
			ds.Tables.Add(dataTable);
			return DALFExec.ExecuteStoredRequest(requestName, ds);
		}

		/// <summary>
		/// Execute a command that is stored in the SessionData
		/// </summary>
		/// <param name="requestName">The name of the the command that has been previously put in SessionData, calling StoreRequest</param>
		/// <param name="dataSet">The dataset that will constitute the added tables of the stored request</param>
		/// <returns>The result of the command as passed to DAL plus the registered
		/// DAL plugins that were able to process it</returns>
		public static IDALResult ExecuteStoredRequest(String requestName, DataSet dataSet) {
			CDALResult res = CDALResult.New("ExecuteStoredRequest, {0}", requestName);
			try {
				CDALIntRequest req;
				lock(m_StoredRequests) {
					// A name that is missing, or stored with a null value, throws, and the catch
					// below turns that into an error result.
					if(!m_StoredRequests.TryGetValue(requestName, out req) || req == null) {
						throw new DALException("Request not stored");
					}
				}
				CDALIntRequest execReq;
				Boolean found;
				if(res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandExecuteStoredRequest", out found)) == false) {
					return res;
				}
				if(found == true) {
					// launch the command on the (if any) entity data that can store the request on DB
					execReq = new CDALIntRequest("EVRIVIKReservedCommandExecuteStoredRequest", null);
					CDALRequest locReq = new CDALRequest();
					locReq.Command = req.Command;
					locReq.DataSet = req.DataSet;
					locReq.ExecutingEntity = req.ExecutingEntity;
					// The caller's dataset goes on a fresh CDALRequest, so the stored request's
					// own dataset is not replaced by the database-side execution.
					locReq.ReplaceDataSet(dataSet);
					execReq.NestedRequest = locReq;
					execReq.NestedRequestName = req.NestedRequestName;
					execReq.NestedRequestNameSpace = req.NestedRequestNameSpace;
					execReq.DataSet = locReq.DataSet;
					// I force command execution on local entity: if any, the command will be executed;
					// otherwise at least one plugin should be found, that can execute the command
					execReq.ExecutingEntity = new DataTable("EVRIVIKReservedAnyEntity");
					res.Accept(DALFExec.ExecuteCmd(execReq));
				}
				// Plugins that do not serve the reserved execute command get the stored request
				// directly. Plugins that do serve it were already reached through the reserved
				// command above, so no plugin runs it twice.
				List<String> pluginNames = new List<string>();
				foreach(var plugin in DALRegistry.RegisteredPlugins.Values) {
					if(plugin != null && plugin.ServedCommands.Contains("EVRIVIKReservedCommandExecuteStoredRequest") == false) {
						pluginNames.Add(plugin.InstanceName);
					}
				}
				if(pluginNames.Count > 0) {
					// Here the caller's dataset replaces the tables on a copy of the stored
					// request, not on the stored instance itself.
					execReq = new CDALIntRequest((IDALRequest)req);
					execReq.PluginsNames = pluginNames;
					execReq.ReplaceDataSet(dataSet);
					res.Accept(DALFExec.ExecuteCmd(execReq));
				}
			} catch(Exception exc) {
				res.Add(exc);
			}

			return res;
		}

		/// <summary>
		/// Checks whether a request is stored on the database
		/// </summary>
		/// <param name="requestName">The name to be associated with the stored command</param>
		/// <param name="requestNameSpace">The name of the namespace to be associated with the stored command</param>
		/// <param name="request">The command to be checked</param>
		/// <param name="installed">wil lbe set to True if the stored request is found to be supporte by any plugin or
		/// local handling the special entity.
		/// </param>
		/// <returns>The result of the command as passed to DAL plus the registered
		/// DAL plugins that were able to process it</returns>
		public static IDALResult IsRequestStoredOnDB(String requestName, String requestNameSpace, CDALRequest request, out Boolean installed) {
			installed = false;
			CDALResult res = CDALResult.New("IsRequestStoredOnDB, {0}", requestName);
			try {
				CDALIntRequest intRequest = new CDALIntRequest(request);
				intRequest.NestedRequestName = requestName;
				intRequest.NestedRequestNameSpace = requestNameSpace;
				// launch the command on the (if any) entity data that can store the request on DB
				CDALIntRequest req = new CDALIntRequest("EVRIVIKReservedCommandIsViewInstalled", null);
				req.DataSet = request.DataSet;
				req.NestedRequestName = requestName;
				req.NestedRequestNameSpace = requestNameSpace;
				req.NestedRequest = request;
				// I force command execution on local entity: if any, the command will be executed;
				// otherwise at least one plugin should be found, that can execute the command
				req.ExecutingEntity = new DataTable("EVRIVIKReservedAnyEntity");
				res.Check(DALFExec.ExecuteCmd(req));
				// Installed is true only when the result has a non-null "Default" entry that
				// converts to a non-zero Int64. A missing or null entry means false, and a
				// non-numeric value throws into the catch.
				installed = (res.ResultData.ContainsKey("Default") && res.ResultData["Default"] != null ? Convert.ToInt64(res.ResultData["Default"]) : 0) != 0;
			} catch(Exception exc) {
				res.Add(exc);
			}

			return res;
		}

		/// <summary>
		/// Execute a command, passing as data to be processed a DataTable object, filled with data
		/// to be processed;
		/// this command returns a CDALResult object where can be retrieved disconnected data from
		/// command executions; the first executing entity that is able to process the data, is
		/// the method executor
		/// </summary>
		/// <param name="cmd">The command to be actuated</param>
		/// <param name="dt">The DataTable object that is passed to the command</param>
		/// <returns>A CDALResult object that can be examined on execution danger</returns>
		private static IDALResult _ExecuteCmd(String cmd, DataTable dt) {
			// The count goes up before the lookup, so a call that fails because the table name is
			// not registered is still counted.
			IncreaseExecutedCommandsCount();
			return DALRegistry.RegisteredEntities[dt.TableName].ExecuteCmd(cmd, dt);
		}

		private static IResult JoinPermissionsTable(CDALIntRequest dalreq) {
			CResult res = new CResult(DALResource.JoinPermissionsTable);
			return res;
		}

		/// <summary>
		/// Internal use only
		/// </summary>
		/// <param name="req"></param>
		/// <returns></returns>
		private static IDALResult _ExecuteCmd(IDALRequest req) {
			// Initializes the result
			CDALResult res = CDALResult.New(DALResource.DALCommandProcessing, req.Command);
			// Counted even when the request is rejected just below for a null DataSet.
			IncreaseExecutedCommandsCount();

			// No data to operate
			if(req.DataSet == null) {
				res.Add(new DALException(DALResource.EmptyDataSet));
				return res;
			}

			// Any IDALRequest that is not already a CDALIntRequest is wrapped, so dalReq is never
			// null after this line.
			CDALIntRequest dalReq = (req as CDALIntRequest) != null ? req as CDALIntRequest : new CDALIntRequest(req);

			String nestedCommand = dalReq != null && dalReq.NestedRequest != null ? dalReq.NestedRequest.Command : null;

			// Multi-entity reads are matched on the outer or the nested command and must name an
			// executing entity. Dispatch goes to that entity only, never to each table.
			if((req.Command == "EVRIVIKReservedMultiEntityRead") || (nestedCommand == "EVRIVIKReservedMultiEntityRead")) {
				// Se il comando è di lettura multientità, allora il comando deve
				// essere eseguito dal DALEntity passato sulla request
				if(req.ExecutingEntity == null) {
					res.Add(new DALException(EVRIVIKUtility.FormatString(DALResource.NoEntityToExecuteCommand, req.Command)));
					return res;
				}
				if(res.Check(JoinPermissionsTable(dalReq)) == false) {
					return res;
				}
				res.Accept(DALRegistry.RegisteredEntities[req.ExecutingEntity.TableName].ExecuteCmd(dalReq));
			} else if(req.ExecutingEntity != null) {
				// Se il comando è su una specifica entità, allora il comando deve
				// essere eseguito dal DALEntity passato sulla request
				if(dalReq.DataSet != null && dalReq.DataSet.Tables.Contains(req.ExecutingEntity.TableName)) {
					// copying back the table contents to the actual reference dataset
					dalReq.ActReference = req.ExecutingEntity;
				}
				// For nested requests, the nested entity becomes the act reference when the outer
				// table was not found in the dataset.
				if(dalReq.NestedRequest is CDALRequest) {
					((CDALRequest)dalReq.NestedRequest).ActReference = dalReq.NestedRequest.ExecutingEntity;
					if(dalReq.ActReference == null) {
						dalReq.ActReference = dalReq.NestedRequest.ExecutingEntity;
					}
				}

				if(res.Check(JoinPermissionsTable(dalReq)) == false) {
					return res;
				}
				res.Accept(DALRegistry.RegisteredEntities[req.ExecutingEntity.TableName].ExecuteCmd(dalReq));
			} else if(req.DataSet.Tables.Count != 0) {
				// Vuole dire che non ho indicato nessuna entity e quindi
				// il comando viene eseguito su ogni tabella del dataset
				TablesToRun ttr = new TablesToRun(req.DataSet.Tables);
				// With no command given, only tables that carry a CommandName extended property
				// run; the others are skipped. dalReq.Command keeps the last table's command
				// afterwards.
				if(String.IsNullOrEmpty(req.Command) == true) {
					foreach(DataTable dt in ttr.Values) {
						if(dt.ExtendedProperties.ContainsKey("CommandName")) {
							// Comando letto dalla tabella stessa
							dalReq.Command = dt.ExtendedProperties["CommandName"].ToString();
							dalReq.ActReference = dt;
							if(res.Check(JoinPermissionsTable(dalReq)) == false) {
								return res;
							}
							res.Accept(DALRegistry.RegisteredEntities[dt.TableName].ExecuteCmd(dalReq));
						}
					}
				} else {
					foreach(DataTable dt in ttr.Values) {
						dalReq.ActReference = dt;
						if(res.Check(JoinPermissionsTable(dalReq)) == false) {
							return res;
						}
						res.Accept(DALRegistry.RegisteredEntities[dt.TableName].ExecuteCmd(dalReq));
					}
				}
			} else {
				// Comando che non ha operato su entità - per adesso senza gestire le tabelle
				// delle permissions                
				foreach(IDALPluginRegistration plugReg in DALRegistry.RegisteredPlugins.Values) {
					// With no entity and no tables, every plugin that serves the command runs it,
					// and all their results are merged. If no plugin matches, res stays as built
					// above.
					if(plugReg.ServedCommands.Contains(req.Command)) {
						res.Accept(DALExec.Execute(dalReq, plugReg.Instance));
					}
				}
			}

			return res;
		}

		/// <summary>
		/// Execute a command, passing as data to be processed a DataTable object, filled with data
		/// to be processed;
		/// this command returns a CDALResult object where can be retrieved disconnected data from
		/// command executions; the first executing entity that is able to process the data, is
		/// the method executor
		/// </summary>
		/// <param name="dalCommand">The command to be actuated</param>
		/// <param name="dataTabs">The DataTable object that is passed to the command</param>
		/// <returns>A CDALResult object that can be examined on execution danger</returns>
		public static IDALResult ExecuteCmd(String dalCommand, params DataTable[] dataTabs) {
			// Initializes the result
			CDALResult res = CDALResult.New(DALResource.DALCommandProcessing, dalCommand);
			if(res.Check(Initialize()) == false) {
				return res;
			}

			try {
				// Builds tables list
				TablesToRun ttr = new TablesToRun(dataTabs);

				// One request per table. The count goes up only after ExecuteCmd returns, so a
				// throwing entity is not counted here.
				foreach(DataTable dt in ttr.Values) {
					CDALIntRequest intReq = new CDALIntRequest(DALMaker.MakeRequest(dalCommand, dt));
					intReq.ActReference = dt;
					intReq.Command = dalCommand;
					res.CheckAndVerify(DALRegistry.RegisteredEntities[dt.TableName].ExecuteCmd(intReq));
					IncreaseExecutedCommandsCount();
				}
			} catch(Exception exc) {
				res.Add(exc);
			}
			return res;
		}

		/// <summary>
		/// Execute a command, passing as data to be processed a DalRequest object, filled with data
		/// to be processed;
		/// this command returns a CDALResult object where can be retrieved disconnected data from
		/// command executions
		/// </summary>
		/// <param name="req">The request to be actuated</param>
		/// <returns>A CDALResult object that can be examined on execution danger</returns>
		public static IDALResult ExecuteCmd(IDALRequest req) {
			// Initializes the result
			CDALResult res = CDALResult.New(DALResource.DALCommandProcessing, req.Command);
			if(res.Check(Initialize()) == false) {
				return res;
			}

			try {
				// one normal check, then we deal with internal exceptions, if present/allowed
				for(int i = 0; i < 2; i++) {
					try {
						// executing the request
						res.Append(DALFExec._ExecuteCmd(req));
						if(res) {
							return res;
						}
					} catch(Exception exc) {
						res.Add(exc);
					}

					// then verifyig if we have some internal exception
					ManageInternalExceptions(req, res);

					if(!res) {
						// something bas happened where we cannot recover;
						break;
					}
					// otherwise, we retry
				}
			} catch(Exception exc) {
				res.Add(exc);
			}
			return res;
		}

		internal static void ManageInternalExceptions(IDALRequest req, CResult res) {
			// then verifyig if we have some internal exception
			for(int i = 0; i < 2 && !res; i++) {
				DALException[] dexcs = res.GetErrors<DALException>(true);
				foreach(var dexc in dexcs) {
					if(!dexc.ManageExceptionInDAL) {
						break;
					}
					IResult resExc = DALExec.ManageException(req, dexc, null); // Check for integrity - foreign key deletion violation ecc.
					res.RemoveError(dexc);
					if(resExc.Error) {
						res.Append(resExc);
					}
				}
				res.PrepareState();
			}
		}

		/// <summary>
		/// Merge the request using the given set of extra joins
		/// </summary>
		/// <param name="req">The base request to process</param>
		/// <param name="extraJoins">A set of joinsto apply to the base request</param>
		/// <param name="mType">The kind of match type required among joins</param>
		/// <returns>The request to execute</returns>
		public static IDALRequest Merge(IDALRequest req, IJoinCriteria[] extraJoins, MergeType mType) {
			// A null or empty join list returns the original request, not a copy.
			if(extraJoins == null || extraJoins.Length == 0) {
				return req;
			}

			CDALRequest ris = null;
			try {
				CDALRequest dsreq = new CDALRequest(req);
				ris = dsreq.Merge(extraJoins, mType);
			} catch {
				ris = null;
			}
			return ris;
		}

		/// <summary>
		/// Merge the request using the given set of extra joins
		/// </summary>
		/// <param name="req">The base request to process</param>
		/// <param name="extraJoins">A set of joinsto apply to the base request</param>
		/// <returns>The request to execute</returns>
		public static IDALRequest Merge(IDALRequest req, IJoinCriteria[] extraJoins) {
			return Merge(req, extraJoins, MergeType.ByTableName);
		}


		#region Support methods

		/// <summary>
		/// Retrieve the name of the columns that should be set in the aggcolumns property of an IAggregate object
		/// </summary>
		/// <param name="ia">The IAggregate object we need to retrieve the column name for</param>
		/// <returns>The column name that is auto-generated by the command(s)</returns>
		public static String GetAggregateColumnName(IAggregate ia) {
			return DALExec.GetAggregateColumnName(ia);
		}

		public static String ColumnNaming(String inv) {
			return DALExec.ColumnNaming(inv);
		}

		public static String TableNaming(DataTable entity) {
			return DALExec.TableNaming(entity);
		}
		#endregion Support methods

		#region Session management

		private class SessionData {
			public BoolLock m_Initialized = new BoolLock(false);
			public Boolean m_Initializing = false;
			public SortedDictionary<String, CDALIntRequest> m_StoredRequests;
			public UInt32 m_ExecutedCommandsCount = 0;

			public void Initialize() {
				m_StoredRequests = new SortedDictionary<String, CDALIntRequest>();
				m_ExecutedCommandsCount = 0;
			}

			public void Deinitialize() {
				m_Initialized.State = false;
				this.m_StoredRequests = null;
			}
		}

		#endregion Session management
	}
}
