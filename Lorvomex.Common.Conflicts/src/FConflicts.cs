#nullable enable

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;

namespace Lorvomex.Common.Conflicts
{
	/// <summary>
	/// Fasada zawiera wszystkie funkcje związane obsługą konfliktów
	/// </summary>
	public static class FConflicts
	{
		/// <summary>
		/// Nazwa kolumny z ID konfliktu
		/// </summary>
		public const string CONFLICT_ID_COLUMN = "conflict_id";
		/// <summary>
		/// Nazwa kolumny z GUIDem konfliktu
		/// </summary>
		public const string CONFLICT_GUID_COLUMN = "conflict_guid";
		/// <summary>
		/// Nazwa kolumny z GUIDem dla konfliktowanego rekordu
		/// </summary>
		public const string CONFLICT_RECORD_GUID_COLUMN = "conflict_record_guid";
		/// <summary>
		/// Nazwa kolumny ze statusem konfliktu
		/// </summary>
		public const string CONFLICT_STATE_COLUMN = "conflict_state";
		/// <summary>
		/// Nazwa kolumny z kryterium dla konfliktu
		/// </summary>
		public const string CONFLICT_CRIT_GUID_COLUMN = "conflict_crit_guid";
		/// <summary>
		/// Nazwa kolumny z lista konfliktujących pól w rekordzie
		/// </summary>
		public const string CONFLICT_FIELDS_COLUMN = "conflict_fields";
		/// <summary>
		/// Klucz sesyjny danych cache'u
		/// </summary>
		private const string CONFLICTS_SESSION_CACHE = "{831AA0FC-5250-4efb-80DC-0286B4C3634F}";

		/// <summary>
		/// Jednorazowa inicjalizacja wewnętrzności obiektu - wywoływana przez EVRIVIK
		/// </summary>
		public static void StaticConstruct()
		{
		}

		/// <summary>
		/// Statyczny konstruktor, który subskrybuje standardowe eventy aplikacji
		/// </summary>
		static FConflicts()
		{
			FCommonServer.SessionOpened +=
				new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
		}


		#region Event Handlers
		/// <summary>
		/// Obsługuje zdarzenie otwarcia sesji serwera EVRIVIK
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void FCommonServer_SessionOpened(object? sender, SessionArgs e)
		{
			// Subskrybuj zdarzenia, które wymagają obsługi przez Conflicts
			FApplication.FirmLoggedOn += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOn);
			FApplication.FirmLoggedOff += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOff);
			DALFInitialization.NeedClearCaches += new ResultEventHandler<EventArgs>(FApplication_NeedClearCaches);
			DALFRegistration.RegisterEntitiesEvent += new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);
		}

		/// <summary>
		/// Zewnętrzne wyczyszczenie wszystkich cache'ów - delegowane do wewnętrznego zdarzenia
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private static IResult FApplication_NeedClearCaches(object? sender, EventArgs args)
		{
			// Cache clearing errors are returned in the result instead of being thrown into the
			// event raiser.
			CResult res = new CResult("FConflicts.ClearCache");
			try
			{
				ClearCache();
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Obsługa zdarzenia otwierania firmy
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private static IResult FApplication_FirmLoggedOn(object? sender, EventArgs args)
		{
			return Initialize();
		}

		/// <summary>
		/// Metoda inicjalizująca
		/// </summary>
		public static IResult Initialize()
		{
			CResult res = new CResult("Initialize");

			try
			{
				// The lock is the session's own BoolLock, so each session initializes separately.
				// m_Initializing stops re-entrant calls made during initialization from running it
				// a second time.
				lock (m_Initialized)
				{
					// Już zainicjalizowane lub w trakcie inicjalizacji
					if (m_Initializing || m_Initialized)
						return res;

					// Flaga, aby FApplication_FirmLoggedOn, poniżej, nie był wywoływany w czasie wykonywania kodu
					// Flaga sprawdzana na spocątku kodu funkcji
					try
					{
						m_Initializing = true;
						m_Initialized.State = true;
					}
					finally
					{
						// The flag is cleared even if setting the state throws, so a failure never
						// blocks later attempts.
						m_Initializing = false;
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Deinicjalizacja dla danej sesji EVRIVIK
		/// </summary>
		/// <returns></returns>
		public static IResult Deinitialize()
		{
			CResult res = new CResult("Deinitialize");

			try
			{
				lock (m_Initialized)
				{
					// Niezainicjalizowane lub w trakcie inicjalizacji
					if (m_Initializing || !m_Initialized)
						return res;

					// Flaga, aby FApplication_FirmLoggedOn, poniżej, nie był wywoływany w czasie wykonywania kodu
					try
					{
						m_Initializing = true;
						// This clears the same per-session flag that m_Initialized reads.
						SessionData.Initialized.State = false;
					}
					finally
					{
						m_Initializing = false;
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Obsługa zdarzena zamknięcia firmy
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private static IResult FApplication_FirmLoggedOff(object? sender, EventArgs args)
		{
			return Deinitialize();
		}

		#endregion

		#region Magazyn lokalny (cache)

		/// <summary>
		/// Magazyn lokalny dla bieżącej sesji EVRIVIK
		/// Pierwsze odwołanie w sesji utworzy go i zainicjalizuje (jeżeli nie jest w tym czasie wywoływane Initialize)
		/// </summary>
		private static CSessionData SessionData
		{
			get
			{
				string key = typeof(FConflicts).Name;

				// The per-session store is created lazily on first access, under the class name as
				// key.
				CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(key);
				if (data == null)
				{
					data = new CSessionData();
					FCommonServer.CurrentSession[key] = data;
				}

				return data;
			}
		}

		/// <summary>
		/// Zdarzenie zapytujące aplikację o oczekujące konflikty
		/// </summary>
		public static event PendingConflictsHandler PendingConflictsEvent
		{
			add
			{
				// Each subscription first drops any handler already stored, so a session holds
				// only the most recently added handler. Adding a null handler just clears it.
				SessionData.PendingConflictsEvent = null;
				if (value != null)
					SessionData.PendingConflictsEvent += value;
			}
			remove
			{
				SessionData.PendingConflictsEvent -= value;
			}
		}

		/// <summary>
		/// Flaga informująca czy udało się zainicjalizować plugin
		/// </summary>
		private static BoolLock m_Initialized
		{
			get
			{
				return SessionData.Initialized;
			}
			set
			{
				SessionData.Initialized = value;
			}
		}

		/// <summary>
		/// Flaga informująca czy właśnie jest wykonywana inicjalizacja pluginu
		/// </summary>
		private static bool m_Initializing
		{
			get
			{
				return SessionData.Initializing;
			}
			set
			{
				SessionData.Initializing = value;
			}
		}

		/// <summary>
		/// Kolekcje wspólne dla sesji EVRIVIK przechowujące wewnętrzny magazyn danych
		/// </summary>
		private static ConflictsSessionData TheCache
		{
			get
			{
				if (FCommonServer.CurrentSessionOpened)
				{
					ConflictsSessionData data = FCommonServer.CurrentSession.GetData<ConflictsSessionData>(CONFLICTS_SESSION_CACHE);
					if (data == null)
					{
						// The value is read back after being stored, so the method returns exactly
						// what the session holds.
						FCommonServer.CurrentSession[CONFLICTS_SESSION_CACHE] = new ConflictsSessionData();

						data = FCommonServer.CurrentSession.GetData<ConflictsSessionData>(CONFLICTS_SESSION_CACHE);
					}

					// If the session still returns null after storing, this is reported as a
					// conflicts error rather than causing a null reference later.
					if (data == null)
						throw new ConflictsException(DALResource.FConflictsSessionException);

					return data;
				}
				else
					throw new EVRIVIKSessionClosedException();
			}
		}

		/// <summary>
		/// Wyczyszczenie zapisanych tabel w celu ponownego przeczytania ze schematu
		/// </summary>
		/// <returns></returns>
		private static void ClearCache()
		{
			ConflictsSessionData data = TheCache;
			if (data != null)
			{
				// Clearing happens under a lock on the session cache object, so other code that
				// locks the same object does not see a half-cleared state.
				lock (data)
				{
					// The schema, registration and installation caches are cleared together. This
					// way the next call rebuilds the schema and also checks registration and
					// installation again.
					data.ConflictsTableSchema.Clear();
					data.ReverseTableSchema.Clear();
					data.TableInstalled.Clear();
					data.TableRegistered.Clear();
				}
			}
		}

		#endregion

		#region Podsłuchiwanie zdarzeń

		/// <summary>
		/// Obsługa zdarzenia rejestrowania encji
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
		{
			// Entity registration requires no work from this class, so it always returns an empty
			// success result.
			return new CResult("FConflicts.DALFRegistration_RegisterEntitiesEvent");
		}

		#endregion

		#region Rejestrowanie konfliktów

		/// <summary>
		/// Zgłoszenie konfliktu na podstawie informacji w aktualnym zakresie zapisu obiektu
		/// </summary>
		/// <param name="dataRow"></param>
		/// <param name="idColumn"></param>
		/// <param name="guidColumn"></param>
		/// <returns></returns>
		public static IResult RegisterConflictInScope(DataRow dataRow, DataColumn idColumn, DataColumn guidColumn)
		{
			CResult res = EVRIVIKParamsValidator.Validate(DALResource.FConflictsRegisterConflict
				, new CParamValidator("guidColumn", guidColumn)
				, new CParamValidator("dataRow/dataRow.Table/dataRow[guidColumn]", dataRow, dataRow != null && dataRow.Table != null && dataRow[guidColumn] != null));
			if (!res.Check(Initialize()))
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					if (!ObjectWriteScope.InScope)
						throw new NotInObjectWriteScopeException();

					// The conflict details come from the current object write scope and are keyed
					// by the record's guid. Without a matching entry there is nothing to register.
					ObjectConflictException? conflict = ObjectWriteScope.GetConflictToSave(new CIdentifier((Guid)dataRow[guidColumn]));
					if (conflict == null)
						throw new ConflictsException("Brak parametrów konfliktu");

					IIdentifier conflictId;
					if (!res.Check(_RegisterConflict(dataRow, guidColumn, conflict.ConflictedGuid, conflict.CriterionId != null ? conflict.CriterionId.GuidId : Guid.Empty, conflict.ConflictedFieldsAsString, conflict.ConflictStatus, out conflictId)))
						return res;

					// Ustaw identyfikator konfliktu oraz aktualnie konfliktujący identyfikator obiektu
					conflict.ConflictId = conflictId;
					// When no id column is given, the object identifier is built from the guid
					// alone.
					if (idColumn != null)
						conflict.ObjectId = new CIdentifier((int)dataRow[idColumn], (Guid)dataRow[guidColumn]);
					else
						conflict.ObjectId = new CIdentifier((Guid)dataRow[guidColumn]);

					// Conflicts in Child status are reported with the child-object warning type. All
					// others are reported with the ordinary save-conflict warning.
					if (conflict.ConflictStatus == ConflictStatus.Child)
						res.Add(new ChildObjectSaveConflictWarning(conflict));
					else
						res.Add(new ObjectSaveConflictWarning(conflict));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Dodanie konfliktu. Konflikt będzie zawierał wszystkie kolumny z przekazanego DataRow jako konfliktujące rekordy
		/// </summary>
		/// <param name="dataRow"></param>
		/// <param name="guidColumn"></param>
		/// <param name="conflictedRecordGuid"></param>
		/// <param name="conflictedFields"></param>
		/// <param name="conflictId"></param>
		/// <returns></returns>
		public static IResult RegisterConflict(DataRow dataRow, DataColumn guidColumn, Guid conflictedRecordGuid, string conflictedFields, out IIdentifier conflictId)
		{
			// The identifier stays CIdentifier.Empty whenever registration does not reach the end.
			conflictId = CIdentifier.Empty;
			CResult res = EVRIVIKParamsValidator.Validate(nameof(RegisterConflict));
			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					res.Check(_RegisterConflict(dataRow, guidColumn, conflictedRecordGuid, Guid.Empty, conflictedFields, ConflictStatus.UnDecided, out conflictId));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Dodanie konfliktu. Konflikt będzie zawierał wszystkie kolumny z przekazanego DataRow jako konfliktujące rekordy
		/// </summary>
		/// <param name="dataRow"></param>
		/// <param name="guidColumn"></param>
		/// <param name="conflictedRecordGuid"></param>
		/// <param name="criterionGuid"></param>
		/// <param name="conflictId"></param>
		/// <returns></returns>
		public static IResult RegisterConflict(DataRow dataRow, DataColumn guidColumn, Guid conflictedRecordGuid, Guid criterionGuid, ConflictStatus status, out IIdentifier conflictId)
		{
			conflictId = CIdentifier.Empty;
			CResult res = EVRIVIKParamsValidator.Validate(nameof(RegisterConflict));
			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					res.Check(_RegisterConflict(dataRow, guidColumn, conflictedRecordGuid, criterionGuid, null, status, out conflictId));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Dodanie konfliktu. Konflikt będzie zawierał wszystkie kolumny z przekazanego DataRow jako konfliktujące rekordy
		/// </summary>
		/// <param name="dataRow"></param>
		/// <param name="guidColumn"></param>
		/// <param name="conflictedRecordGuid"></param>
		/// <param name="criterionGuid"></param>
		/// <param name="conflictedFields"></param>
		/// <param name="conflictId"></param>
		/// <returns></returns>
		private static IResult _RegisterConflict(DataRow dataRow, DataColumn guidColumn, Guid conflictedRecordGuid, Guid criterionGuid, string? conflictedFields, ConflictStatus status, out IIdentifier conflictId)
		{
			// The out value is null, not CIdentifier.Empty, until the save succeeds.
			conflictId = null;
			CResult res = EVRIVIKParamsValidator.Validate(DALResource.FConflictsRegisterConflict
				, new CParamValidator("status", status, ConflictStatus.Any)
				, new CParamValidator("dataRow/dataRow.Table", dataRow, dataRow != null && dataRow.Table != null));

			res.Add(Initialize());
			if (res.Error)
				return res;

			try
			{
				DataTable? dtConflicts = null;

				// Registration and installation of the conflicts table must come before the save,
				// or the save has no table to write to.
				res.Add(GetConflictsTableSchema(dataRow.Table, out dtConflicts));
				if (!res.Success)
					return res;

				res.Check(_PrepareConflictRow(dataRow, dtConflicts, conflictedRecordGuid, criterionGuid, conflictedFields, status));
				if (!res.Success)
					return res;

				res.Add(ManageConflictsTable(dtConflicts));
				if (!res.Success)
					return res;

				// The first save stores the conflict row and obtains its conflict_id. The steps
				// below depend on that value.
				if (!res.Check(DALFExec.ExecuteCmd(
					DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dtConflicts))))
					return res;

				// Auto-inkrementacja: przekazanie do tabeli z konfliktami licznika nadanego przez bazę
				string autoincColName = string.Empty;
				// Only the first auto-increment key column other than conflict_id is used. A table
				// without one skips the second save.
				foreach (DataColumn pk in dataRow.Table.PrimaryKey)
				{
					if (pk.AutoIncrement && pk.ColumnName != CONFLICT_ID_COLUMN)
					{
						autoincColName = pk.ColumnName;
						break;
					}
				}

				// Odświeżenie identyfikatorów konfliktów
				if (autoincColName != string.Empty)
				{
					// The database-assigned conflict_id is copied into the source table's own
					// auto-increment key column, both in the caller's row and in the conflict row.
					// The conflict row is then saved a second time so the stored copy carries that
					// value. This relies on the first save having written the generated
					// conflict_id back into the conflict row.
					dataRow[autoincColName] = dtConflicts.Rows[0][autoincColName] = dtConflicts.Rows[0][CONFLICT_ID_COLUMN];
					res.Check(DALFExec.ExecuteCmd(
						DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dtConflicts)));
				}

				conflictId = new CIdentifier((int)dtConflicts.Rows[0][CONFLICT_ID_COLUMN],
					(Guid)dtConflicts.Rows[0][CONFLICT_GUID_COLUMN]);
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Rejestrowanie konfliktów dla wszystkich wierszy w ramce danych
		/// </summary>
		/// <param name="conflictedTable"></param>
		/// <param name="conflictedRecordGuid"></param>
		/// <returns></returns>
		public static IResult RegisterConflicts(DataTable conflictedTable, Guid conflictedRecordGuid)
		{
			CResult res = EVRIVIKParamsValidator.Validate(nameof(RegisterConflicts));
			try
			{
				res.Check(_RegisterConflicts(conflictedTable, conflictedRecordGuid, Guid.Empty, ConflictStatus.UnDecided));
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Rejestrowanie konfliktów dla wszystkich wierszy w ramce danych
		/// </summary>
		/// <param name="conflictedTable"></param>
		/// <param name="conflictedRecordGuid"></param>
		/// <param name="criterionGuid"></param>
		/// <returns></returns>
		public static IResult RegisterConflicts(DataTable conflictedTable, Guid conflictedRecordGuid, Guid criterionGuid, ConflictStatus status)
		{
			CResult res = EVRIVIKParamsValidator.Validate(nameof(RegisterConflicts));
			try
			{
				res.Check(_RegisterConflicts(conflictedTable, conflictedRecordGuid, criterionGuid, status));
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Rejestrowanie konfliktów dla wszystkich wierszy w ramce danych
		/// </summary>
		/// <param name="conflictedTable"></param>
		/// <param name="conflictedRecordGuid"></param>
		/// <param name="criterionGuid"></param>
		/// <returns></returns>
		private static IResult _RegisterConflicts(DataTable conflictedTable, Guid conflictedRecordGuid, Guid criterionGuid, ConflictStatus status)
		{
			CResult res = EVRIVIKParamsValidator.Validate(DALResource.FConflictsRegisterConflict
				, new CParamValidator("conflictedTable", conflictedTable)
				, new CParamValidator("status", status, ConflictStatus.Any));

			res.Add(Initialize());
			if (res.Error)
				return res;

			try
			{
				DataTable? dtConflicts = null;

				res.Add(GetConflictsTableSchema(conflictedTable, out dtConflicts));
				if (!res.Success)
					return res;

				// Przygotuj rekordy konfliktów
				for (int i = 0; i < conflictedTable.Rows.Count; i++)
				{
					res.Check(_PrepareConflictRow(conflictedTable.Rows[i], dtConflicts, conflictedRecordGuid, criterionGuid, null, status));
					if (!res.Success)
						return res;
				}

				res.Add(ManageConflictsTable(dtConflicts));
				if (!res.Success)
					return res;

				if (!res.Check(DALFExec.ExecuteCmd(
					DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dtConflicts))))
					return res;

				// Przekazanie do tabeli z konfliktami licznika nadanego przez bazę
				string autoincColName = string.Empty;
				foreach (DataColumn pk in conflictedTable.PrimaryKey)
				{
					if (pk.AutoIncrement && pk.ColumnName != CONFLICT_ID_COLUMN)
					{
						autoincColName = pk.ColumnName;
						break;
					}
				}

				// Odświeżenie identyfikatorów konfliktów
				if (autoincColName != string.Empty)
				{
					// Every conflict row gets its own conflict_id in the source table's
					// auto-increment key column. One second save then persists all of them.
					for (int i = 0; i < dtConflicts.Rows.Count; i++)
						dtConflicts.Rows[i][autoincColName] = dtConflicts.Rows[i][CONFLICT_ID_COLUMN];

					res.Check(DALFExec.ExecuteCmd(
						DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dtConflicts)));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Metoda prywatna - przygotowanie wiersza konfliktu na podstawie konfliktującego rekordu
		/// </summary>
		/// <param name="dataRow"></param>
		/// <param name="dtConflicts"></param>
		/// <param name="conflictedRecordGuid"></param>
		/// <param name="conflictedFields"></param>
		/// <returns></returns>
		private static IResult _PrepareConflictRow(DataRow dataRow, DataTable dtConflicts, Guid conflictedRecordGuid, Guid criterionGuid, string? conflictedFields,
			ConflictStatus status)
		{
			CResult res = new CResult("FConflicts._PrepareConflictRow");

			// Skopiowanie wiersza z danymi
			DataRow newRow = dtConflicts.NewRow();
			// Columns are copied by name. This works because dtConflicts is built from a clone of
			// the source table and so contains every source column.
			for (int j = 0; j < dataRow.Table.Columns.Count; j++)
				newRow[dataRow.Table.Columns[j].ColumnName] = dataRow[dataRow.Table.Columns[j].ColumnName];

			// Nowy guid dla konfliktu
			newRow[CONFLICT_GUID_COLUMN] = Guid.NewGuid();

			// Conflicted record guid i status
			if(conflictedRecordGuid!=Guid.Empty)
				newRow[CONFLICT_RECORD_GUID_COLUMN] = conflictedRecordGuid;
			// The status is stored as its integer value. GetConflicts filters on the same
			// integers.
			newRow[CONFLICT_STATE_COLUMN] = (int)status;

			// Conflicts raised during replication are tagged with the replication id, so
			// GetConflictsFromReplication can find them later.
			if (ReplicationScope.ReplicationInProgress)
				newRow["conflict_rep_guid"] = ReplicationScope.ReplicationId;

			// Ustawienie kolumny kryterium, jeżeli podano
			if (criterionGuid != Guid.Empty)
				newRow[CONFLICT_CRIT_GUID_COLUMN] = criterionGuid;
			if (conflictedFields != null && conflictedFields.Length > 0)
				newRow[CONFLICT_FIELDS_COLUMN] = conflictedFields;

			// Dodanie wiersza do konfliktów
			dtConflicts.Rows.Add(newRow);

			return res;
		}
		#endregion

		#region Get Conflicts

		/// <summary>
		/// Wczytanie konfliktów
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="addlJoins"></param>
		/// <param name="conflictedRecordGuid"></param>
		/// <param name="replicationGuid"></param>
		/// <param name="conflictsDataTable"></param>
		/// <param name="status"></param>
		/// <returns></returns>
		public static IResult GetConflicts(
				DataTable dt
			, IJoinCriteria[]? addlJoins
			, Guid conflictedRecordGuid
			, Guid replicationGuid
			, out DataTable? conflictsDataTable, params ConflictStatus[] status)
		{
			conflictsDataTable = null;
			CResult res = EVRIVIKParamsValidator.Validate(DALResource.FConflictsGetConflicts, new CParamValidator("dt", dt));

			res.Add(Initialize());
			if (res.Error)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					List<DataTable>? tables = null;
					List<IJoinCriteria>? joins = null;

					res.Add(GetConflictsTableSchema(dt, out conflictsDataTable));
					res.Add(GetJoinsAndTables(dt, conflictsDataTable, addlJoins, out joins, out tables));

					if (!res.Success)
						return res;

					// Zarządzanie strukturą tabelki z konfliktami
					res.Add(ManageConflictsTable(conflictsDataTable));
					if (!res.Success)
						return res;

					// Przygotowanie zapytania
					int idx = 0;

					// Warunki zapytania
					ICondition? replicationGuidCond = null;
					if (replicationGuid != Guid.Empty)
					{
						replicationGuidCond = new CCondition(
							conflictsDataTable.Columns["conflict_rep_guid"], replicationGuid);
						idx++;
					}

					ICondition? statusCond = null;
					// With no statuses given, conflicts of every status are read.
					if (status.Length>0)
					{
						List<int> intList = new List<int>();
						foreach (ConflictStatus s in status)
						{
							intList.Add((int)s);
						}
						statusCond = new CCondition(
								conflictsDataTable.Columns[CONFLICT_STATE_COLUMN],
								SSOperationType.In,
								intList);
						idx++;
					}

					ICondition? recordGuidCond = null;
					if (conflictedRecordGuid != Guid.Empty)
					{
						recordGuidCond = new CCondition(conflictsDataTable.Columns[CONFLICT_RECORD_GUID_COLUMN],
							conflictedRecordGuid);
						idx++;
					}

					// Przygotowanie zapytania warunków do odczytu
					ICondition[] conditions = new ICondition[idx];
					idx = 0;
					if (replicationGuidCond != null)
						conditions[idx++] = replicationGuidCond;
					if (statusCond != null)
						conditions[idx++] = statusCond;
					if (recordGuidCond != null)
						conditions[idx++] = recordGuidCond;

					// Odczyt danych
					if (joins!=null)
					{
						IResultColumn[] retCols = new IResultColumn[0];

						if (tables != null)
							retCols = DALMaker.MakeSelectItems(tables.ToArray());

						foreach (IResultColumn retCol in retCols)
						{
							// Columns from joined tables are prefixed with their table name so
							// they cannot clash with conflict columns. For example, column name
							// from table Customers becomes Customers_name.
							if (retCol.Table.TableName != conflictsDataTable.TableName)
								retCol.Alias = retCol.Table.TableName + "_" + retCol.Column.ColumnName;
						}

						// Wykonanie zapytania z relacjami
						IDALResult dalResult = DALFExec.ExecuteCmd(
								new CDALRequest(null, null, retCols,
									joins, conditions, new IOrderedCol[0], new IAggregate[0], null))
							 ;
						res.Check(dalResult);
						if (dalResult.Success)
							conflictsDataTable.Merge(dalResult.ResultDataSet.Tables["LastJoinRead"], false, MissingSchemaAction.Add);
					}
					else
					{
						// Wykonanie zapytania bez relacji
						IDALResult dalResult = DALFExec.ExecuteCmd(
							new CDALRequest(conflictsDataTable, conditions));
						res.Check(dalResult);
					}

				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Wczytanie konfliktów wygenerowanych podczas replikacji
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="replicationGuid"></param>
		/// <param name="conflictsDataTable"></param>
		/// <returns></returns>
		public static IResult GetConflictsFromReplication(DataTable dt, Guid replicationGuid, out DataTable? conflictsDataTable)
		{
			return GetConflicts(dt, null, Guid.Empty, replicationGuid, out conflictsDataTable);
		}

		/// <summary>
		/// Wczytanie konfliktów dla wskazanego rekordu
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="conflictedRecordGuid"></param>
		/// <param name="conflictsDataTable"></param>
		/// <returns></returns>
		public static IResult GetConflictsWithSelectedRecord(DataTable dt, Guid conflictedRecordGuid, out DataTable? conflictsDataTable)
		{
			return GetConflicts(dt, null, conflictedRecordGuid, Guid.Empty, out conflictsDataTable);
		}

		/// <summary>
		/// Wczytanie konfliktów dla danej tabeli
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="status"></param>
		/// <param name="conflictsDataTable"></param>
		/// <returns></returns>
		public static IResult GetConflicts(DataTable dt, out DataTable? conflictsDataTable, params ConflictStatus[] status)
		{
			return GetConflicts(dt, null, Guid.Empty, Guid.Empty, out conflictsDataTable, status);
		}

		/// <summary>
		/// Wczytanie konfliktów dla danej tabeli
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="status"></param>
		/// <param name="conflictsDataTable"></param>
		/// <returns></returns>
		public static IResult GetConflicts(DataTable dt, IJoinCriteria[]? joinCrit, out DataTable? conflictsDataTable, params ConflictStatus[] status)
		{
			return GetConflicts(dt, joinCrit, Guid.Empty, Guid.Empty, out conflictsDataTable, status);
		}

		/// <summary>
		/// Wczytanie konfliktów dla danej tabeli wszystkich konfliktów, niezależnie od statusu
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="conflictsDataTable"></param>
		/// <returns></returns>
		public static IResult GetConflicts(DataTable dt, out DataTable? conflictsDataTable)
		{
			return GetConflicts(dt, null, Guid.Empty, Guid.Empty, out conflictsDataTable);
		}

		#endregion

		#region Conflict actions

		/// <summary>
		/// Wczytanie informacji o konflikcie na podstawie identyfikatora
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="conflictId"></param>
		/// <param name="conflictRow"></param>
		/// <returns></returns>
		public static IResult GetConflict(DataTable dt, IIdentifier conflictId, out DataRow? conflictRow)
		{
			conflictRow = null;
			CResult res = EVRIVIKParamsValidator.Validate(DALResource.FConflictsGetConflict
				, new CParamValidator("dt", dt), new CParamValidator("conflictId", conflictId));

			res.Add(Initialize());
			if (res.Error)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					DataTable? conflictTable = null;

					res.Add(getConflict(dt, conflictId, out conflictTable));
					if (res.Success && conflictTable != null && conflictTable.Rows.Count > 0)
						conflictRow = conflictTable.Rows[0];
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Wczytanie konfliktu na podstawie identyfikatora i usunięcie go z bazy danych
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="conflictId"></param>
		/// <returns></returns>
		public static IResult DeleteConflict(DataTable dt, IIdentifier conflictId)
		{
			CResult res = EVRIVIKParamsValidator.Validate("FConflicts.DeleteConflict"
				, new CParamValidator("dt", dt), new CParamValidator("conflictId", conflictId));

			res.Add(Initialize());
			if (res.Error)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					DataTable? conflictTable = null;

					res.Add(getConflict(dt, conflictId, out conflictTable));
					if (res.Success && conflictTable != null && conflictTable.Rows.Count > 0)
					{
						// The row is only marked deleted here. The save command performs the
						// actual removal.
						conflictTable.Rows[0].Delete();

						res.Add(DALFExec.ExecuteCmd(
							DALMaker.MakeRequest("EVRIVIKReservedCommandSave", conflictTable)));
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Wczytanie konfliktu na podstawie identyfikatora i ustawienie jego statusu w bazie danych
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="conflictId"></param>
		/// <param name="status"></param>
		/// <returns></returns>
		public static IResult UpdateConflictStatus(DataTable dt, IIdentifier conflictId, ConflictStatus status)
		{
			CResult res = EVRIVIKParamsValidator.Validate(DALResource.FConflictsUpdateConflictStatus
				, new CParamValidator("dt", dt), new CParamValidator("conflictId", conflictId)
				, new CParamValidator("status", status, ConflictStatus.Any));

			res.Add(Initialize());
			if (res.Error)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					DataTable? conflictTable = null;

					res.Add(getConflict(dt, conflictId, out conflictTable));
					if (res.Success && conflictTable != null && conflictTable.Rows.Count > 0)
					{
						// Only the status column changes. The rest of the conflict row is saved
						// back as it was read.
						conflictTable.Rows[0][CONFLICT_STATE_COLUMN] = (int)status;

						res.Add(DALFExec.ExecuteCmd(
							DALMaker.MakeRequest("EVRIVIKReservedCommandSave", conflictTable)));
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Usunięcie z kolekcji kluczy obiektów, dla których istnieją konflikty
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="dictionary"></param>
		/// <returns></returns>
		public static IResult RemoveConflictKeysFromDictionary(DataTable dt, 
			ref Dictionary<Guid, DataRow> dictionary)
		{
			CResult res = EVRIVIKParamsValidator.Validate("FConflicts.RemoveConflictKeysFromDictionary"
				, new CParamValidator("dt", dt), new CParamValidator("dictionary", dictionary));
			if (res.Error)
				return res;

			// An empty dictionary has nothing to remove, so the database is not touched.
			if (dictionary.Count == 0)
				return res;

			res.Add(Initialize());
			if (res.Error)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					// Wczytanie atrybutów tabeli srodowiskowej
					DALExtendedPropAttribute attr =
						FDataHistory.GetExtendedPropertyObject<DALExtendedPropAttribute>(dt,
							"ExtendedAttribute");

					// Wczytanie schematu tabeli konfliktów
					DataTable? dtConflicts = null, dtHistory = null;

					// Conflicts are looked up against the table that carries history. A table
					// without history whose attribute marks it as a history table is resolved to
					// its original schema. Any other table has no conflicts to remove, so the
					// method returns.
					if (!FDataHistory.TableProvidesHistory(dt))
					{
						if (attr.HistoryTable)
						{
							res.Check(FDataHistory.GetOriginalTableSchema(dt, out dtHistory));
						}
						else
							return res;
					}
					else
						dtHistory = dt;

					res.Check(GetConflictsTableSchema(dtHistory, out dtConflicts));

					// Wczytanie zawartości tabeli konfliktów
					bool installed = false;
					res.Check(isConflictsTableInstalled(dtConflicts, out installed));
					// An uninstalled conflicts table means there are no conflicts, so the
					// dictionary is left unchanged.
					if (installed)
					{
						res.Check(GetConflicts(dtHistory, out dtConflicts));

						// Czyszczenie klucza z kolekcji obiektów
						for (int i = 0; i < dtConflicts.Rows.Count; i++)
							dictionary.Remove((Guid)dtConflicts.Rows[i][attr.GlobalIdentifierColumn]);
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Metoda prywatna odczytująca z tabeli dt konflikt o przekazanym identyfikatorze
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="conflictId"></param>
		/// <param name="conflictTable"></param>
		/// <returns></returns>
		private static IResult getConflict(DataTable dt, IIdentifier conflictId, out DataTable? conflictTable)
		{
			conflictTable = null;
			// The read uses both conflict_id and conflict_guid from the identifier. An id that
			// matches no row leaves the table empty, and callers then do nothing.
			CResult res = new CResult(GetConflictsTableSchema(dt, out conflictTable));

			if (!res.Success)
				return res;

			res.Add(DALFExec.ExecuteCmd(
				DALMaker.MakeReadRequest(conflictTable, new ICondition[] {
					DALMaker.MakeIdentifierCondition(conflictId, conflictTable.Columns[CONFLICT_ID_COLUMN], conflictTable.Columns[CONFLICT_GUID_COLUMN]) })));

			return res;
		}

		/// <summary>
		/// Przygotowanie tabeli konfliktów
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="dtConflicts"></param>
		/// <returns></returns>
		public static IResult GetConflictsTableSchema(DataTable dt, out DataTable? dtConflicts)
		{
			dtConflicts = null;
			CResult res = EVRIVIKParamsValidator.Validate(DALResource.FConflictsGetConflictsTableSchema
				, new CParamValidator("dt", dt));
			if (res.Error)
				return res;

			// Jeżeli tablica konfliktów lub tablica zawiera wartości charakterystyczne dla konfliktu
			if(dt.Columns.Contains(CONFLICT_ID_COLUMN)
				&& dt.Columns.Contains(CONFLICT_RECORD_GUID_COLUMN)
				&& dt.Columns.Contains(CONFLICT_STATE_COLUMN)
				&& dt.TableName.Length > ConflictsTablesScope.TableNameSuffix.Length 
				&& dt.TableName.Substring(dt.TableName.Length-ConflictsTablesScope.TableNameSuffix.Length, ConflictsTablesScope.TableNameSuffix.Length).ToLower()==ConflictsTablesScope.TableNameSuffix.ToLower())
				return res;

			res.Add(Initialize());
			if (res.Error)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					// Jeżeli nie ma tabeli w cache to utworzenie nowej
					if (!TheCache.ConflictsTableSchema.Hit(dt.TableName))
					{
						// Budowanie nowej tabeli
						dtConflicts = dt.Clone();
						dtConflicts.TableName = dt.TableName + ConflictsTablesScope.TableNameSuffix;
						dtConflicts.ExtendedProperties.Clear();

						// Atrybut
						DALExtendedPropAttribute? tableAttr = null;
						if (dt.ExtendedProperties.ContainsKey("ExtendedAttribute"))
							tableAttr = new DALExtendedPropAttribute((DALExtendedPropAttribute)dt.ExtendedProperties["ExtendedAttribute"]!);
						else
							tableAttr = new DALExtendedPropAttribute();

						// Wczytanie nazw kolumn do utworzenia indeksów
						StringBuilder sb = new StringBuilder();
						bool guidFound = false;
						List<string> columnNames = new List<string>();
						// These key columns are made nullable only so the table can be registered.
						// Their names are collected, comma-joined, into one index entry. For
						// example, key columns id and guid give "id,guid". With no primary key,
						// that entry is an empty string.
						foreach (DataColumn colPK in dtConflicts.PrimaryKey)
						{
							if (colPK.ColumnName == CONFLICT_GUID_COLUMN)
								guidFound = true;

							colPK.AllowDBNull = true; // Przygotowanie zarejestrowania tabeli
							if (sb.Length > 0)
								sb.Append(",");
							sb.Append(colPK.ColumnName);
						}
						columnNames.Add(sb.ToString());
						// conflict_guid always gets an index. If it is not already part of the
						// copied key, it is added as a separate entry.
						if (!guidFound)
							columnNames.Add(CONFLICT_GUID_COLUMN);

						// Ustawienie atrybutu DAL dla tabeli konfliktów - zarejestrowanie tabeli
						tableAttr.DalManaged = true;
						tableAttr.Persistent = true;
						tableAttr.Owner = true;
						tableAttr.TablePrefixed = true;
						tableAttr.Synchronizable = false;
						tableAttr.ProvideHistory = HistoryType.None;
						tableAttr.CreateIndexColumn = columnNames.ToArray();

						dtConflicts.ExtendedProperties["ExtendedAttribute"] = tableAttr;
						DALMaker.MoveAttrs2ExtendedProp(dtConflicts);

						dtConflicts.ExtendedProperties["MadeByFConflicts"] = true;

						// Własność wszystkich kolumn
						foreach (DataColumn col in dtConflicts.Columns)
						{
							// Auto-increment is switched off on the copied columns. This way the
							// source key is stored as given, and conflict_id stays the only
							// counter in the conflicts table.
							col.AutoIncrement = false;
							col.AllowDBNull = true; // Do rejestracji tabeli - bez tego nie tworzy
						}

						// Iniekcja własności konfliktów
						res.Check(InjectConflictsColumns(dtConflicts));
						if (res.Success)
						{
							// Usunięcie wszystkich relacji danych z tabeli "głównej"
							for (int i = 0; i < dtConflicts.Constraints.Count; i++)
							{
								if (dtConflicts.Constraints[i] is ForeignKeyConstraint)
								{
									dtConflicts.Constraints.RemoveAt(i);
									i--;
								}
							}
							// All constraints copied from the source table are dropped, foreign
							// keys included, so the conflicts table is not bound by the source
							// table's relations or keys. Only the conflict_id key added next
							// remains.
							dtConflicts.Constraints.Clear();

							// Dodanie klucza głównego
							dtConflicts.Constraints.Add(
								new UniqueConstraint(String.Format("PK_{0}", dtConflicts.TableName), dtConflicts.Columns[CONFLICT_ID_COLUMN], true));

							// Dodanie tablic do cache'u
							TheCache.ConflictsTableSchema[dt.TableName] = dtConflicts.Clone();
							TheCache.ConflictsTableSchema[dt.TableName].Rows.Clear();

							// The reverse map goes from the conflicts table name back to a schema
							// copy of the source table.
							TheCache.ReverseTableSchema[dtConflicts.TableName] = dt.Clone();
							TheCache.ReverseTableSchema[dtConflicts.TableName].Rows.Clear();
						}
					}
					else
						dtConflicts = TheCache.ConflictsTableSchema[dt.TableName].Clone();
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			finally
			{
				// On any error the caller never receives a partly built table.
				if (res.Error)
					dtConflicts = null;
			}

			return res;
		}

		/// <summary>
		/// Reload joins to include conflicts table (using only those required)
		/// </summary>
		public static IResult GetJoinsAndTables(DataTable dt, DataTable dtConflicts, 
			IJoinCriteria[]? addlJoins, 
			out List<IJoinCriteria>? joins, 
			out List<DataTable> tables)
		{
			CResult res = EVRIVIKParamsValidator.Validate(DALResource.FConflictsGetGetJoinsAndTables, new CParamValidator("dt", dt), new CParamValidator("dtConflicts", dtConflicts));

			tables = new List<DataTable>();
			joins = null;

			if (res.Error)
				return res;

			res.Add(Initialize());
			if (res.Error)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					if (addlJoins != null)
					{
						joins = new List<IJoinCriteria>();
						foreach (IJoinCriteria j in addlJoins)
						{
							IJoinCriteria? newJoin = null;
							// A join whose parent is the source table is rebuilt to start from
							// dtConflicts. Only the parent columns that also exist in the
							// conflicts table are kept. Joins that touch the source table only as
							// a child are dropped.
							if (j.ParentTable != null && j.ParentTable.TableName == dt.TableName)
							{
								List<ICondition> nc = new List<ICondition>();
								foreach (ICondition c in j.Conditions)
								{
									nc.Add(c);
								}
								List<DataColumn> cl = new List<DataColumn>();
								foreach (DataColumn c in j.ParentColumns)
								{
									if (dtConflicts.Columns.Contains(c.ColumnName))
										cl.Add(dtConflicts.Columns[c.ColumnName]);
								}
								newJoin = new CJoinCriteria(
									cl.ToArray(),
									j.ChildColumns,
									j.JoinType,
									nc.ToArray());
							}
							else if (j.ChildTable != null && j.ChildTable.TableName != dt.TableName 
								&& j.ParentTable!=null && j.ParentTable.TableName != dt.TableName)
							{
								newJoin = j;
							}
							if (newJoin!=null)
							{
								if (newJoin.ChildTable != null && !tables.Contains(newJoin.ChildTable))
								{
									// The table objects inside the passed join criteria are
									// renamed in place to their conflicts-table names, so the
									// caller's criteria see the change. The tables list ensures
									// each object is renamed only once per call, and a name that
									// already carries the suffix is kept as it is.
									if (!newJoin.ChildTable.TableName.EndsWith(ConflictsTablesScope.TableNameSuffix, StringComparison.OrdinalIgnoreCase))
										newJoin.ChildTable.TableName = newJoin.ChildTable.TableName + ConflictsTablesScope.TableNameSuffix;
									tables.Add(newJoin.ChildTable);
								}
								if (newJoin.ParentTable != null && !tables.Contains(newJoin.ParentTable))
								{
									// dtConflicts already carries the suffix, so it is added to
									// the list without being renamed.
									if (newJoin.ParentTable != dtConflicts
										&& !newJoin.ParentTable.TableName.EndsWith(ConflictsTablesScope.TableNameSuffix, StringComparison.OrdinalIgnoreCase))
										newJoin.ParentTable.TableName = newJoin.ParentTable.TableName + ConflictsTablesScope.TableNameSuffix;
									tables.Add(newJoin.ParentTable);
								}
								joins.Add(newJoin);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			finally
			{
				// On error both outputs are null, even though tables is otherwise always a list.
				if (res.Error)
				{
					joins = null;
					tables = null;
				}
			}

			return res;

		}

		/// <summary>
		/// Dodaje odpowiednie kolumny do tabeli konfliktów - jeżeli nie ma tabeli konfliktów, jest tworzona
		/// </summary>
		/// <param name="dt"></param>
		private static IResult InjectConflictsColumns(DataTable dt)
		{
			CResult res = EVRIVIKParamsValidator.Validate(DALResource.FConflictsInjectConflictsColumns, new CParamValidator("dt", dt));
			if (res.Error)
				return res;

			try
			{
				Dictionary<string, DataColumn> columns = new Dictionary<string, DataColumn>();

				#region Dodanie kolumn dla konfliktów

				// The local seed and step only number rows added in memory. The value stored for a
				// conflict is the one written back after the save.
				DataColumn col = new DataColumn(CONFLICT_ID_COLUMN, typeof(int));
				col.AllowDBNull = false;
				col.Unique = true;
				col.AutoIncrement = true;
				col.AutoIncrementStep = 1;
				col.AutoIncrementSeed = 1;
				columns.Add(CONFLICT_ID_COLUMN, col);

				col = new DataColumn(CONFLICT_GUID_COLUMN, typeof(Guid));
				col.AllowDBNull = false;
				col.Unique = true;
				columns.Add(CONFLICT_GUID_COLUMN, col);

				col = new DataColumn(CONFLICT_RECORD_GUID_COLUMN, typeof(Guid));
				col.AllowDBNull = true;
				columns.Add(CONFLICT_RECORD_GUID_COLUMN, col);

				col = new DataColumn(CONFLICT_STATE_COLUMN, typeof(int));
				col.AllowDBNull = false;
				columns.Add(CONFLICT_STATE_COLUMN, col);

				col = new DataColumn("conflict_rep_guid", typeof(Guid));
				col.AllowDBNull = true;
				columns.Add("conflict_rep_guid", col);

				col = new DataColumn(CONFLICT_CRIT_GUID_COLUMN, typeof(Guid));
				col.AllowDBNull = true;
				columns.Add(CONFLICT_CRIT_GUID_COLUMN, col);

				col = new DataColumn(CONFLICT_FIELDS_COLUMN, typeof(string));
				col.AllowDBNull = true;
				columns.Add(CONFLICT_FIELDS_COLUMN, col);

				#endregion

				foreach (KeyValuePair<string, DataColumn> pair in columns)
				{
					// Only missing conflict columns are added. A same-named column already copied
					// from the source table is kept with its own type and settings.
					if (dt.Columns[pair.Key] == null)
						dt.Columns.Add(pair.Value);
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Zarządzanie tabelą konfliktów - dostępność struktury, rejestracja w DAL
		/// </summary>
		/// <param name="dtConflicts"></param>
		private static IResult ManageConflictsTable(DataTable dtConflicts)
		{
			CResult res = new CResult(DALResource.FConflictsManageConflictsTable);

			// Jeżeli tabela nie jest zarejestrowana w systemie - zarejestruj tabelę
			if (!TheCache.TableRegistered.Hit(dtConflicts.TableName) && !DALRegistry.RegisteredEntities.ContainsKey(dtConflicts.TableName))
			{
				// DataTable.Add throws if the table already belongs to another DataSet. Here
				// dtConflicts is a fresh clone that has no DataSet yet.
				DataSet ds = new DataSet(dtConflicts.TableName);

				ds.Tables.Add(dtConflicts);
				res.Check(DALFRegistration.RegisterEntitiesDefault(ds, false, true));

				TheCache.TableRegistered[dtConflicts.TableName] = true;
			}

			// Jeżeli zarejestrowanie nie spowodowało zainstalowania tabeli - zainstaluj tabelę
			if (!TheCache.TableInstalled.Hit(dtConflicts.TableName))
			{
				bool isInstalled = false;
				res.Check(
					FDALInstaller.IsTableInstalled(dtConflicts, null, out isInstalled));

				// The table is installed and its indexes created only when it is missing from the
				// database.
				if (!isInstalled)
				{
					res.Check(DALFExec.ExecuteCmd(
						DALMaker.MakeRequest("EVRIVIKReservedCommandInstallTable", dtConflicts)));
					res.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandCreateIndexes", dtConflicts));
				}

				if (res.Error)
					return res;

				// The table is marked installed only after a run with no errors, so a failed
				// install is retried on the next call.
				TheCache.TableInstalled[dtConflicts.TableName] = true;
			}

			return res;
		}

		/// <summary>
		/// Sprawdzenie czy zainstalowana jest tabela konfliktów
		/// </summary>
		/// <param name="dtConflicts"></param>
		/// <param name="isInstalled"></param>
		/// <returns></returns>
		internal static IResult isConflictsTableInstalled(DataTable dtConflicts, out bool isInstalled)
		{
			isInstalled = false;
			CResult res = EVRIVIKParamsValidator.Validate("FConflicts.isConflictsTableInstalled", new CParamValidator("dtConflicts", dtConflicts));

			res.Add(Initialize());
			if (res.Error)
				return res;

			// Jeżeli tabela nie jest zarejestrowana w systemie - zarejestruj tabelę
			if (!TheCache.TableRegistered.Hit(dtConflicts.TableName) && !DALRegistry.RegisteredEntities.ContainsKey(dtConflicts.TableName))
			{
				DataSet ds = new DataSet();
				ds.Tables.Add(dtConflicts);
				res.Check(DALFRegistration.RegisterEntitiesDefault(ds, false, true));


				TheCache.TableRegistered[dtConflicts.TableName] = true;
			}

			// Jeżeli zarejestrowanie nie spowodowało zainstalowania tabeli - zainstaluj tabelę
			if (!TheCache.TableInstalled.Hit(dtConflicts.TableName))
			{
				bool installed = false;
				if (!res.Check(FDALInstaller.IsTableInstalled(dtConflicts, null, out installed)))
					return res;

				// Unlike ManageConflictsTable, this check never installs the table. It only
				// reports whether the table is installed, and caches a positive answer.
				if (installed)
				{
					TheCache.TableInstalled[dtConflicts.TableName] = true;
					isInstalled = true;
				}
			}
			else
				isInstalled = true;

			return res;
		}

		/// <summary>
		/// Wykonaj instalację tabeli konfliktów dla podanej tabeli
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		[Obsolete("Tabele konfliktów nie są obecnie wykorzystywane")]
		[ObsoleteFrom("14.10.207.0")]
		public static IResult EnsureConflictTableInstalled(DataTable dt)
		{
			CResult res = EVRIVIKParamsValidator.Validate("FConflicts.EnsureConflictTableInstalled", new CParamValidator("dt", dt));
			// This method always returns an error and never installs anything.
			res.Add(new ConflictsException("Funkcjonalność konfliktów została wyłączona"));

			return res;
		}

		#endregion

		#region CheckPendingConflicts

		/// <summary>
		/// Internal method - obsługa zdarzenia do wysyłania "powiadomień" do aplikacji o istnieniu konfliktów
		/// </summary>
		/// <returns></returns>
		internal static IResult CheckPendingConflicts()
		{
			CResult res = CResult.New("FConflicts2.CheckPendingConflicts");

			if (!res.Check(Initialize()))
				return res;

			try
			{
				// Without a subscriber there is no one to notify, so the per-object conflict
				// queries are skipped entirely.
				if (SessionData.PendingConflictsEvent == null)
					return res;

				// Wczytanie zarejestrowanych obiektów
				if (!res.Check(FCriteria.GetAllRegisteredObjects(out List<BusinessObject>? objects)))
					return res;

				// Wczytanie konfliktów dla wszystkich obiektów
				List<String> objNames = new List<string>();
				// The first object whose table or conflicts cannot be read stops the whole check,
				// and no notification is sent.
				foreach (BusinessObject obj in objects)
				{
					if (!res.Check(GetDataTableByObjectName(obj.Name, out DataTable? dt)))
						return res;

					// Only conflicts still in UnDecided state count as pending.
					if (!res.Check(GetConflicts(dt, out DataTable? dtConflicts, ConflictStatus.UnDecided)))
						return res;

					if (dtConflicts != null && dtConflicts.Rows.Count > 0)
						objNames.Add(obj.Name);
				}

				// Wywołaj zdarzenie (jeżeli jest podpięty subskrybent) o liście obiektów, dla których istnieją konflikty
				try
				{
					// Any exception thrown by the subscriber is swallowed, so the check still
					// reports success.
					if (objNames.Count > 0)
						SessionData.PendingConflictsEvent(objNames);
				}
				catch
				{
					// nie przerywamy działania plug-in'u ze względu na potencjalny błąd zewnętrznego obiektu
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		#endregion

		#region RegisterObject

		public delegate IResult GetObjDelegate(IIdentifier id, out IIdentifiable? obj);
		public delegate IResult SaveObjDelegate(IIdentifiable obj);
		public delegate IResult RemoveObjDelegate(IIdentifier id);
		public delegate IResult ObjectConflictColumnsDelegate(out Dictionary<string, string> columns);
		public delegate IResult ObjectTableAndJoinCriteriaDelegate(out DataTable? dt, out IJoinCriteria[]? joinCrit);

		/// <summary>
		/// Rejestracja obiektu, na którym mogą występować konflikty przy zapisie
		/// </summary>
		/// <param name="objectName"></param>
		/// <param name="getObject"></param>
		/// <returns></returns>
		public static IResult RegisterObject(string objectName, Type objectType, 
			GetObjDelegate getObject
			, SaveObjDelegate saveObject
			, RemoveObjDelegate removeObject
			, ObjectTableAndJoinCriteriaDelegate tableAndJoinDelegate
			, ObjectConflictColumnsDelegate conflictColumnsDelegate)
		{
			CResult res = EVRIVIKParamsValidator.Validate("FCriteria.RegisterObjectForGuidAgreement"
				, new CParamValidator("objectName", objectName, null, string.Empty)
				, new CParamValidator("objectType", objectType)
				, new CParamValidator("getObject", getObject)
				, new CParamValidator("saveObject", saveObject)
				, new CParamValidator("removeObject", removeObject)
				, new CParamValidator("tableAndJoinDelegate", tableAndJoinDelegate)
				, new CParamValidator("conflictColumnsDelegate", conflictColumnsDelegate));
			if (!res || !res.Check(Initialize()))
				return res;

			try
			{
				// Registering the same object name again overwrites all six entries for that name
				// in this session.
				SessionData.ObjectTypes[objectName] = objectType;
				SessionData.GetObjectDelegates[objectName] = getObject;
				SessionData.SaveObjectDelegates[objectName] = saveObject;
				SessionData.RemoveObjectDelegates[objectName] = removeObject;
				SessionData.TableAndJoinsDelegates[objectName] = tableAndJoinDelegate;
				SessionData.ConflictColumnsDelegates[objectName] = conflictColumnsDelegate;
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Wczytuje obiekt dla danej nazwy obiektu i identyfikatora
		/// </summary>
		/// <param name="objectName"></param>
		/// <param name="id"></param>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static IResult GetObject(string objectName, IIdentifier id, out Object? obj)
		{
			CResult res = EVRIVIKParamsValidator.Validate("FConflicts.GetObject",
				new CParamValidator("objectName", objectName, null, string.Empty), new CParamValidator("id", id, null, CIdentifier.Empty));
			obj = null;
			if (!res || !res.Check(Initialize()))
				return res;

			try
			{
				// A name with no registered delegate is not an error thrown to the caller. It is
				// returned as an exception inside the result, and obj stays null.
				SessionData.GetObjectDelegates.TryGetValue(objectName, out var objDelegate);

				IIdentifiable? foundObject;
				if (objDelegate != null)
				{
					res.Check(objDelegate(id, out foundObject));
				}
				else
					throw new Exception("Brak zarejestrowanego delegata do pobierania obiektu");

				obj = foundObject;
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Zapisuje dane obiektu do bazy.
		/// Przed zapisem ustawia odpowiednie zakresy obiektu, jest możliwa obsługa przypadku konfliktu
		/// </summary>
		/// <param name="objectName"></param>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static IResult SaveObject(string objectName, Object obj)
		{
			CResult res = EVRIVIKParamsValidator.Validate("FConflicts.SaveObject",
				new CParamValidator("objectName", objectName, null, string.Empty), new CParamValidator("obj", obj, obj is IIdentifiable));
			if (!res || !res.Check(Initialize()))
				return res;

			try
			{
				FConflicts.SaveObjDelegate? objDelegate = null;
				SessionData.SaveObjectDelegates.TryGetValue(objectName, out objDelegate);

				if (objDelegate != null)
				{
					res.Check(objDelegate((IIdentifiable)obj));
				}
				else
					throw new Exception("Brak zarejestrowanego delegata do zapisywania obiektu");

			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Usuwa obiekt zidentyfikowany za pomocą nazwy obiektu i identyfikatora
		/// </summary>
		/// <param name="objectName"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		public static IResult RemoveObject(string objectName, IIdentifier id)
		{
			CResult res = EVRIVIKParamsValidator.Validate("FConflicts.RemoveObject",
				new CParamValidator("objectName", objectName, null, string.Empty), new CParamValidator("id", id, null, CIdentifier.Empty));
			if (!res || !res.Check(Initialize()))
				return res;

			try
			{
				FConflicts.RemoveObjDelegate? objDelegate = null;
				SessionData.RemoveObjectDelegates.TryGetValue(objectName, out objDelegate);

				if (objDelegate != null)
				{
					res.Check(objDelegate(id));
				}
				else
					throw new Exception("Brak zarejestrowanego delegata do usuwania obiektu");
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Klonuje przekazany obiekt na podstawie typu zarejestrowanego dla danej nazwy obiektu
		/// </summary>
		/// <param name="objectName"></param>
		/// <param name="obj"></param>
		/// <param name="cloned"></param>
		/// <returns></returns>
		public static IResult CloneObject(string objectName, Object obj, out Object? cloned)
		{
			CResult res = CResult.New("Zapis obiektu");

			cloned = null;

			// Unlike the other object operations, cloning neither validates its parameters nor
			// calls Initialize first.
			SessionData.ObjectTypes.TryGetValue(objectName, out Type? type);
			try
			{
				if (type != null)
				{
					// The registered type needs a public parameterless constructor and must
					// implement ICopyFrom. Otherwise cloning fails with an error in the result.
					ICopyFrom? source = Activator.CreateInstance(type) as ICopyFrom;
					if (source != null)
					{
						source.CopyFrom(obj);
					}
					else
						throw new ConflictsException($"Obiekt {objectName} nie implementuje interfejsu ICopyFrom");

					cloned = source;
				}
				else
					throw new ConflictsException($"Brak zarejestrowanego typu dla obiektu {objectName}");
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Pobiera tabelę oraz warunki łączenia (jeżeli istnieją) dla danej nazwy obiektu
		/// </summary>
		/// <param name="objectName"></param>
		/// <param name="dt"></param>
		/// <param name="joinCrit"></param>
		/// <returns></returns>
		public static IResult GetTableAndJoinCriteria(string objectName, out DataTable? dt, out IJoinCriteria[]? joinCrit)
		{
			CResult res = EVRIVIKParamsValidator.Validate("FConflicts.GetTableAndJoinCriteria",
				new CParamValidator("objectName", objectName, null, string.Empty));
			dt = null; joinCrit = null;
			if (!res || !res.Check(Initialize()))
				return res;

			try
			{
				FConflicts.ObjectTableAndJoinCriteriaDelegate? objDelegate = null;
				SessionData.TableAndJoinsDelegates.TryGetValue(objectName, out objDelegate);

				if (objDelegate != null)
				{
					res.Check(objDelegate(out DataTable? dt1, out IJoinCriteria[]? joinCrit1));

					dt = dt1; joinCrit = joinCrit1;
				}
				else
					throw new Exception("Brak zarejestrowanego delegata zwracającego tabelę i kryteria");
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Na podstawie nazwy obiektu pobiera nazwy kolumn, które będą transportowane w konflikcie
		/// </summary>
		/// <param name="objectName"></param>
		/// <param name="columns"></param>
		/// <returns></returns>
		public static IResult GetConflictColumnsForObject(string objectName, out Dictionary<string, string> columns)
		{
			CResult res = EVRIVIKParamsValidator.Validate("FConflicts.GetConflictColumnsForObject",
				new CParamValidator("objectName", objectName, null, string.Empty));

			columns = new Dictionary<string, string>();
			if (!res || !res.Check(Initialize()))
				return res;

			try
			{
				FConflicts.ObjectConflictColumnsDelegate? objDelegate = null;
				SessionData.ConflictColumnsDelegates.TryGetValue(objectName, out objDelegate);

				if (objDelegate != null)
				{
					res.Check(objDelegate(out columns));
				}
				else
					throw new Exception("Brak zarejestrowanego delegata zwracającego listę kolumn do rozwiązywania konfliktów");
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Pobieranie tabeli danych na podstawie zarejestrowanej nazwy obiektu
		/// </summary>
		/// <param name="objectName"></param>
		/// <param name="dt"></param>
		/// <returns></returns>
		public static IResult GetDataTableByObjectName(string objectName, out DataTable dt)
		{
			CResult res = CResult.New("FConflicts2.GetDataTableByObjectName");

			dt = null;

			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					// The join criteria returned by the delegate are dropped here; only the table
					// is passed on.
					res.Add(GetTableAndJoinCriteria(objectName, out dt, out IJoinCriteria[]? joinCrit));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}
		#endregion

		class CSessionData
		{
			public bool Initializing;
			public BoolLock Initialized = new BoolLock(false);

			/// <summary>
			/// Zdarzenie o oczekujących konfliktach
			/// </summary>
			public PendingConflictsHandler? PendingConflictsEvent = null;

			//
			// Lista zarejestrowanych pluginów do obsługi konfliktów - dla każdego obiektu biznesowego 
			// podczas rejestracji przekazywany jest typ obiektu, funkcje do odczytu/zapisu/usuwania oraz
			// funkcja zwracająca daną tabelę i warunki zapytania
			//   
			/// <summary>
			/// Typy zarejestrowanych obiektów
			/// </summary>
			public SortedDictionary<string, Type> ObjectTypes = new SortedDictionary<string, Type>();
			/// <summary>
			/// Delegaty wczytujące obiekty
			/// </summary>
			public SortedDictionary<string, GetObjDelegate> GetObjectDelegates = new SortedDictionary<string, GetObjDelegate>();
			/// <summary>
			/// Delegaty zapisujące obiekty
			/// </summary>
			public SortedDictionary<string, SaveObjDelegate> SaveObjectDelegates = new SortedDictionary<string, SaveObjDelegate>();
			/// <summary>
			/// Delegaty usuwające obiekty
			/// </summary>
			public SortedDictionary<string, RemoveObjDelegate> RemoveObjectDelegates = new SortedDictionary<string, RemoveObjDelegate>();
			/// <summary>
			/// Delegaty zwracające listę kolumn do rozwiązywania konfliktów
			/// </summary>
			public SortedDictionary<string, ObjectConflictColumnsDelegate> ConflictColumnsDelegates = new SortedDictionary<string, ObjectConflictColumnsDelegate>();
			/// <summary>
			/// Delegaty zwracające łączenie tabeli i odpowiednie kryteria
			/// </summary>
			public SortedDictionary<string, ObjectTableAndJoinCriteriaDelegate> TableAndJoinsDelegates = new SortedDictionary<string, ObjectTableAndJoinCriteriaDelegate>();
		};

	}
}
