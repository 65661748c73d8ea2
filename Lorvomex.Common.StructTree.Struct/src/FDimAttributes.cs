/*
 * Provides per-session create, read, update and delete operations on dimension attribute rows,
 * each holding a name, a symbol and a Guid value tied to a dimension by its integer id. Every
 * public operation except DeleteDimsAttributes validates its arguments, calls Initialize, then
 * works under the firm-logged-on state lock. The work reads a fresh DimAttributesDataTable through
 * the DAL, changes it in memory and sends it back with a save request. Initialization flags live
 * in a CSessionData object stored in the current session and are toggled by the firm logon and
 * logoff handlers that a session opening attaches. Exceptions raised during the data work are
 * caught and added to the returned result.
 */
namespace Lorvomex.Common.StructTree.Struct
{
	using System;
	using System.Collections.Generic;
	using System.Transactions;

	// Lorvomex.Common
	using Lorvomex.Common.Defs;
	using Lorvomex.Common.Users;
	using Lorvomex.Common.Application;
	using Lorvomex.Common.DAL;
	using Lorvomex.Common.Dictionaries;

	/// <summary>
	/// Ten statyczny moduł udostępnia funkcje zarządzające wartościami atrybutów wymiarów.
	/// </summary>
	public static class FDimAttributes
	{
		/// <summary>
		/// Dane sesyjne modułu.
		/// </summary>
		private static CSessionData SessionData
		{
			// Looks up the module's data in the current session under the class name, and creates
			// and stores it on first access, so each session gets its own initialization flags.
			get
			{
				string key = typeof(FDimAttributes).Name;

				CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(key);

				if (data == null)
				{
					data = new CSessionData();
					FCommonServer.CurrentSession[key] = data;
				}
				return data;
			}
		}

		#region Static Constructor

		/// <summary>
		/// Runs once per application domain and only subscribes to session opening; the firm logon
		/// and logoff handlers are attached later, inside that handler.
		/// </summary>
		static FDimAttributes()
		{
			FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
		}

		/// <summary>
		/// Ta metoda pozwala na inicjację konstruktora (jeśli ten nie został jeszcze zainicjowany).
		/// </summary>
		/// <remarks>
		/// Dzięki temu można się uchronić przed koniecznością inicjacji konstruktora statycznego przed
		/// pierwszym użyciem.
		/// </remarks>
		public static void StaticConstruct()
		{
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Each opened session attaches the logon handler that initializes the module and the
		/// logoff handler that deinitializes it.
		/// </summary>
		private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
		{
			FApplication.FirmLoggedOn += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOn);
			FApplication.FirmLoggedOff += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOff);
		}

		private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
		{
			return Initialize();
		}

		private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
		{
			return Deinitialize();
		}

		#endregion

		#region Initialization methods

		/// <summary>
		/// Ta metoda służy do zainicjowania modułu na potrzeby sesji.
		/// </summary>
		public static IResult Initialize()
		{
			CResult result = CResult.New("FDimAttributes.Initialize");

			// Initialize and Deinitialize both lock the same Initialized object of the session, so
			// within one session they run one at a time.
			lock (SessionData.Initialized)
			{
				// jeśli jest zainicjowany - wracamy
				if (SessionData.Initialized == true)
					return result;

				// jeśli jest w trakcie inicjacji wracamy
				if (SessionData.Initializing)
					return result;

				// Initializing is raised while the work runs, so a nested call on the same thread,
				// which the reentrant lock lets in, returns at once instead of repeating the work.
				// The finally clears the flag even when the work fails. The work here consists
				// only of setting Initialized.
				try
				{
					SessionData.Initializing.State = true;

					// zakończenie
					SessionData.Initialized.State = true ;
				}
				catch (Exception ex)
				{
					result.Add(ex);
				}
				finally
				{
					SessionData.Initializing.State = false;
				}
			}

			return result;
		}

		/// <summary>
		/// Ta metoda służy do deinicjalizacji modułu.
		/// </summary>
		public static IResult Deinitialize()
		{
			CResult result = EVRIVIKParamsValidator.Validate("FDimAttributes.Deinitialize");

			lock (SessionData.Initialized)
			{
				// jeśli nie jest zainicjowany - wracamy bez wykonania
				if (SessionData.Initialized == false)
					return result;

				// jeśli jest w trakcie inicjacji/deinicjacji wracamy
				if (SessionData.Initializing)
					return result;

				// Mirrors Initialize: Initializing guards against reentry while Initialized is
				// cleared, and any exception is recorded in the result.
				try
				{
					SessionData.Initializing.State = true;

					// zakończenie
					SessionData.Initialized.State = false;
				}
				catch (Exception ex)
				{
					result.Add(ex);
				}
				finally
				{
					SessionData.Initializing.State = false;
				}
			}
			return result;
		}

		#endregion

		/// <summary>
		/// Ta metoda dodaje nowy atrybut wymiaru.
		/// </summary>
		public static IResult Add(
			string name,
			string symbol,
			Guid value,
			IIdentifier dimensionId,
			out IIdentifier attributeId
			)
		{
			// Generates a fresh Guid for the new attribute and delegates to the overload that
			// takes one.
			return Add(Guid.NewGuid(), name, symbol, value, dimensionId, out attributeId);
		}

		public static IResult Add(
			Guid attributeGuid,
			string name,
			string symbol,
			Guid value,
			IIdentifier dimensionId,
			out IIdentifier attributeId
			)
		{
			attributeId = null;

			// Validation runs before initialization and before any database access; if it fails,
			// the method returns with attributeId still null.
			CResult result = EVRIVIKParamsValidator.Validate(
				"Dodawanie nowego atrybutu wymiaru", 
				new CParamValidator("attributeGuid", attributeGuid, Guid.Empty),
				new CParamValidator("name", name, null, string.Empty),
				new CParamValidator("symbol", symbol, null, string.Empty),
				new CParamValidator("value", value, null, Guid.Empty),
				new CParamValidator("dimensionId", dimensionId)
				);

			if (!result.Success)
				return result;

			// Check merges the outcome of Initialize into this result, so a failed initialization
			// stops the operation before the database is touched.
			result.Check(Initialize());

			if (!result.Success)
				return result;

			try
			{
				// The lock is requested for the firm-logged-on state and is held until the save
				// request has run.
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetClasifications.DimAttributesDataTable table =
						new DataSetClasifications.DimAttributesDataTable();

					// The row is created in a new, otherwise empty table, so the save request
					// carries exactly this one added row.
					DataSetClasifications.DimAttributesRow row = table.NewDimAttributesRow();
					
					row.Guid = attributeGuid;
					row.Name = name;
					row.Symbol = symbol;
					row.AttributeValue = value;
					// Only the integer part of dimensionId is stored; its Guid is not written to
					// the row.
					row.DimensionId = dimensionId.IntId;

					table.Rows.Add(row);

					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", table)));

					if (!result.Success)
						return result;

					// The identifier is built only after a successful save, from row.Id of the
					// same row object and the Guid set above; on a failed save attributeId stays
					// null.
					attributeId = new CIdentifier(row.Id, row.Guid);
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		public static IResult GetDimAttribute(
			IIdentifier attributeId,
			out DataSetClasifications.DimAttributesRow row
			)
		{
			row = null;

			CResult result = EVRIVIKParamsValidator.Validate(
				"Pobieranie wiersza atrybutu wymiaru", 
				new CParamValidator("attributeId", attributeId)
				);

			if (!result.Success)
				return result;

			result.Check(Initialize());

			if (!result.Success)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetClasifications.DimAttributesDataTable table =
						new DataSetClasifications.DimAttributesDataTable();

					// Reads the row whose Id or Guid matches attributeId into the empty table.
					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(
						table,
						DALMaker.MakeIdentifierCondition(attributeId, table.IdColumn, table.GuidColumn)
						)));

					if (result.Error)
						return result;

					// A missing attribute is signalled by throwing a warning type, which the catch
					// below adds to the result; row then stays null.
					if (table.Rows.Count == 0)
						throw new DimAttributeNotFoundWarning(attributeId);

					// If several rows match, only the first is returned.
					row = table.Rows[0] as DataSetClasifications.DimAttributesRow;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Looks up an attribute by its dimension and stored value instead of by its own
		/// identifier.
		/// </summary>
		public static IResult GetDimAttribute(
			IIdentifier dimensionId,
			Guid vaue,
			out DataSetClasifications.DimAttributesRow row
			)
		{
			row = null;

			CResult result = EVRIVIKParamsValidator.Validate(
				"Pobieranie wiersza atrybutu wymiaru", 
				new CParamValidator("dimensionId", dimensionId),
				new CParamValidator("vaue", vaue, null, Guid.Empty)
				);

			if (!result.Success)
				return result;

			result.Check(Initialize());

			if (!result.Success)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetClasifications.DimAttributesDataTable table =
						new DataSetClasifications.DimAttributesDataTable();

					// Both conditions go into one read request, matching the dimension's integer
					// id and the attribute value.
					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(
						table,
						new CCondition(table.DimensionIdColumn, dimensionId.IntId),
						new CCondition(table.AttributeValueColumn, vaue)
						)));

					if (result.Error)
						return result;

					if (table.Rows.Count == 0)
						throw new DimAttributeByValueNotFoundWarning(dimensionId, vaue);

					// If more than one attribute of the dimension holds the same value, the first
					// row read is returned.
					row = table.Rows[0] as DataSetClasifications.DimAttributesRow;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Returns all attributes of a dimension. An empty table is a normal outcome and is not
		/// reported as not found, unlike the single-row lookups. Because table is assigned before
		/// the read, a read error still leaves the caller holding that table instance.
		/// </summary>
		public static IResult GetDimAttributes(
			IIdentifier dimensionId,
			out DataSetClasifications.DimAttributesDataTable table
			)
		{
			table = null;

			CResult result = EVRIVIKParamsValidator.Validate(
				"Pobieranie wiersza atrybutu wymiaru", 
				new CParamValidator("dimensionId", dimensionId)
				);

			if (!result.Success)
				return result;

			result.Check(Initialize());

			if (!result.Success)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					table = new DataSetClasifications.DimAttributesDataTable();

					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(
						table,
						new CCondition(table.DimensionIdColumn, dimensionId.IntId)
						)));

					if (result.Error)
						return result;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Updates name, symbol and value of an existing attribute. The row is read first, so the
		/// save request carries a modified row rather than a new one.
		/// </summary>
		public static IResult SetDimAttribute(
			IIdentifier attributeId,
			string name,
			string symbol,
			Guid value
			)
		{
			CResult result = EVRIVIKParamsValidator.Validate(
				"Dodawanie nowego atrybutu wymiaru",
				new CParamValidator("attributeId", attributeId),
				new CParamValidator("name", name, null, string.Empty),
				new CParamValidator("symbol", symbol, null, string.Empty),
				new CParamValidator("value", value, null, Guid.Empty)
				);

			if (!result.Success)
				return result;

			result.Check(Initialize());

			if (!result.Success)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetClasifications.DimAttributesDataTable table =
						new DataSetClasifications.DimAttributesDataTable();

					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(
						table,
						DALMaker.MakeIdentifierCondition(attributeId, table.IdColumn, table.GuidColumn)
						)));

					if (result.Error)
						return result;

					// Here a missing attribute raises an exception type, not the warning type that
					// the read methods throw.
					if (table.Rows.Count == 0)
						throw new DimAttributeNotFoundException(attributeId);
					
					table[0].Name = name;
					table[0].Symbol = symbol;
					table[0].AttributeValue = value;
					
					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", table)));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Reads the whole attribute row and returns only its AttributeValue; value stays
		/// Guid.Empty on any failure.
		/// </summary>
		public static IResult GetDimAttributeValue(
			IIdentifier attributeId,
			out Guid value
			)
		{
			value = Guid.Empty;

			CResult result = EVRIVIKParamsValidator.Validate(
				"Zmiana wartości atrybutu wymiaru",
				new CParamValidator("attributeId", attributeId)
				);

			if (!result.Success)
				return result;

			result.Check(Initialize());

			if (!result.Success)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetClasifications.DimAttributesDataTable table =
						new DataSetClasifications.DimAttributesDataTable();

					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(
						table,
						DALMaker.MakeIdentifierCondition(attributeId, table.IdColumn, table.GuidColumn)
						)));

					if (result.Error)
						return result;

					if (table.Rows.Count == 0)
						throw new DimAttributeNotFoundWarning(attributeId);

					value = table[0].AttributeValue;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		public static IResult SetDimAttributeValue(
			IIdentifier attributeId,
			Guid value
			)
		{
			CResult result = EVRIVIKParamsValidator.Validate(
				"Zmiana wartości atrybutu wymiaru",
				new CParamValidator("attributeId", attributeId),
				new CParamValidator("value", value, null, Guid.Empty)
				);

			if (!result.Success)
				return result;

			result.Check(Initialize());

			if (!result.Success)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetClasifications.DimAttributesDataTable table =
						new DataSetClasifications.DimAttributesDataTable();

					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(
						table,
						DALMaker.MakeIdentifierCondition(attributeId, table.IdColumn, table.GuidColumn)
						)));

					if (result.Error)
						return result;

					if (table.Rows.Count == 0)
						throw new DimAttributeNotFoundException(attributeId);

					// Only AttributeValue changes; the name and symbol are saved as they were
					// read.
					table[0].AttributeValue = value;

					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", table)));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		public static IResult DeleteDimAttribute(
			IIdentifier attributeId
			)
		{
			CResult result = EVRIVIKParamsValidator.Validate(
				"Usuwanie atrybutu wymiaru",
				new CParamValidator("attributeId", attributeId)
				);

			if (!result.Success)
				return result;

			result.Check(Initialize());

			if (!result.Success)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetClasifications.DimAttributesDataTable table =
						new DataSetClasifications.DimAttributesDataTable();

					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(
						table,
						DALMaker.MakeIdentifierCondition(attributeId, table.IdColumn, table.GuidColumn)
						)));

					if (result.Error)
						return result;

					if (table.Rows.Count == 0)
						throw new DimAttributeNotFoundException(attributeId);

					// Delete marks the loaded row as deleted, and the following save request sends
					// that deletion.
					table[0].Delete();

					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", table)));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Deletes every attribute of one dimension with a read, then a save. When no rows match,
		/// the save request receives an empty table.
		/// </summary>
		public static IResult DeleteDimAttributes(
			IIdentifier dimensionId
			)
		{
			CResult result = EVRIVIKParamsValidator.Validate(
				"Usuwanie atrybutu wymiaru",
				new CParamValidator("dimensionId", dimensionId)
				);

			if (!result.Success)
				return result;

			result.Check(Initialize());

			if (!result.Success)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetClasifications.DimAttributesDataTable table =
						new DataSetClasifications.DimAttributesDataTable();

					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(
						table,
						new CCondition(table.DimensionIdColumn, dimensionId.IntId)
						)));

					if (result.Error)
						return result;

					// Each loaded row is marked deleted, and the single save afterwards sends all
					// the deletions together.
					for (int i = 0; i < table.Rows.Count; i++)
						table[i].Delete();

					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", table)));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Deletes the attributes of several dimensions with one delete request, without reading
		/// the rows first. It neither validates its argument nor calls Initialize. A null or empty
		/// collection returns the new result without any database call.
		/// </summary>
		public static IResult DeleteDimsAttributes(
			ICollection<IIdentifier> dimensionsIds
			)
		{
			CResult result = CResult.New("Usuwanie atrybutów wymiarów");

			try
			{
				if (dimensionsIds != null && dimensionsIds.Count > 0)
				{
					// Takes the logon lock, the firm state lock and a transaction scope in that
					// order; the using blocks release them in reverse order.
					using (FLoginService.AcquireLogonLockIf(true))
					using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
					using (TransScope scope = new TransScope(TransactionScopeOption.Required))
					{
						DataSetClasifications.DimAttributesDataTable table = new DataSetClasifications.DimAttributesDataTable();

						List<ICondition> conditions = new List<ICondition>();

						foreach (IIdentifier id in dimensionsIds)
						{
							// Adds one equality condition per dimension id, each joined with Or,
							// so for ids 3 and 7 the request targets rows whose DimensionId is 3
							// or 7.
							conditions.Add(new CCondition(SSLogic.Or, table.DimensionIdColumn, SSOperationType.Equal, id.IntId));
						}
						
						result.AddAndVerify(DALFExec.ExecuteCmd(new CDALDeleteRequest(table, conditions.ToArray())));

						// Complete is reached only when nothing above threw; otherwise the scope
						// is disposed without it.
						scope.Complete();
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Per-session state. Initialized tells whether the module is ready, and Initializing
		/// whether Initialize or Deinitialize is running. Initialized also serves as the lock
		/// object.
		/// </summary>
		private class CSessionData
		{
			public BoolLock Initialized = new BoolLock(false);
			public BoolLock Initializing = new BoolLock(false);

			public CSessionData()
			{
			}
		}
	}
}
