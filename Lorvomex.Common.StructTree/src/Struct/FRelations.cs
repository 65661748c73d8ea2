/*
 * Manages relation types and relations between elements for the current session, keeping all of
 * its state in a per-session data object. Opening a session hooks firm logon and logoff to
 * Initialize and Deinitialize. Initialize registers both object kinds with the criteria and
 * conflict services. The obsolete create, modify and read methods each call Initialize first, then
 * work on typed DataSetStruct tables inside the application state lock and save them with the
 * reserved save command. Changes to types and relations first go through CanChangeTypeRelation or
 * CanChangeRelation, where registered handlers can cancel the change.
 */
namespace Lorvomex.Common.StructTree.Struct
{
using System;
using System.Collections.Generic;
using System.Data;

using Application;
using Defs;
using Conflicts;
using Criteria;
using DAL;

using CriterionConditionFieldsDelegate = Criteria.FCriteria.CriterionConditionFieldsDelegate;

public static partial class FRelations
{
	#region session access


	/// <summary>
	/// Returns this session's state object, stored under the key "FRelations" in the current
	/// session. On first access it creates and stores a new one, so later reads in the same session
	/// get the same instance.
	/// </summary>
	private static FRelations.CSessionData SessionData
	{
		get
		{
			string key = typeof(FRelations).Name;
			FRelations.CSessionData localData = FCommonServer.CurrentSession.GetData<FRelations.CSessionData>(key);
			if (localData == null)
			{
				localData = new FRelations.CSessionData();
				FCommonServer.CurrentSession[key] = localData;
			}

			return localData;
		}
	}
	#endregion

	#region static constructor

	/// <summary>
	/// Runs once per AppDomain and wires the session-opened hook. Each session opening then
	/// attaches the firm logon and logoff handlers.
	/// </summary>
	static FRelations()
	{
		FCommonServer.SessionOpened += FCommonServer_SessionOpened;
	}

	/// <summary>
	/// The empty body lets callers force the static constructor to run, because calling a static
	/// method triggers it first.
	/// </summary>
	public static void StaticConstruct()
	{
	}

	private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
	{
		FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
		FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
	}

	/// <summary>
	/// Firm logon triggers initialization, and the handler passes Initialize's result back to the
	/// event source.
	/// </summary>
	private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
	{
		return Initialize();
	}
	#endregion

	#region init


	/// <summary>
	/// Inicjalizuje serwis relacji. W przypadku braku inicjalizacji relacji nie jest mozliwe wykonywanie operacji,
	/// nastepuje zglaszanie bledow  oraz wyjatkow (podobnie jak przy operacjach na strukturach).
	/// </summary>
	public static IResult Initialize()
	{
		// The caption names this operation in the returned result. An early return hands back this
		// result with nothing added to it.
		CResult result = CResult.New(Resources.InitializeRelations);

		// The session's Initialized flag object also serves as the lock, so initialization and
		// deinitialization for one session are serialized against each other.
		lock (SessionData.Initialized)
		{
			// check if initialized
			if (SessionData.Initialized)
                return result;

            // check if initializing
            if (SessionData.Initializing)
                return result;

            try
            {
                // Elements are initialized first, and their result is merged into this one. The
                // relation type and the element relation are each then registered three times: as
                // a criteria object, for GUID agreement (keys 2 and 3), and with the conflict
                // service, using the readers, getters, savers and deleters of this class.
                SessionData.Initializing.State = true;
                result.Add(FElements.Initialize());

                EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObject("Typ relacji", typeof(CRelationType), GetRelationTypeCriterionConditionFields, GetRelationTypeSimilarObjects, GetRelationTypeSimilarObjectsId)));
                EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObjectForGuidAgreement(2, "Typ relacji", typeof(CRelationType), null, typeof(DataSetStruct.RelationTypeDataTable), null, _GetTypeRelationsReader, _GetTypeRelation)));
                EVRIVIKUtility.Verify(result.Check(FConflicts.RegisterObject("Typ relacji", typeof(CRelationType), _GetTypeRelation, _SaveTypeRelation, DeleteTypeRelation, GetRelationTypeTableAndJoinCriteria, GetRelationTypeConflictColumns)));

                EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObject("Relacje elementów", typeof(CElementRelations), GetElementRelationCriterionConditionFields, GetElementRelationSimilarObjects, GetElementRelationSimilarObjectsId)));
                EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObjectForGuidAgreement(3, "Relacje elementów", typeof(CElementRelations), null, typeof(DataSetStruct.ElementRelationsDataTable), null, _GetElementRelationsReader, _GetElementRelation)));
                EVRIVIKUtility.Verify(result.Check(FConflicts.RegisterObject("Relacje elementów", typeof(CElementRelations), _GetElementRelation, _SaveElementRelation, DeleteRelationByRelationId, GetElementRelationTableAndJoinCriteria, GetElementRelationConflictColumns)));

                // Initialized is set only after every registration has run without throwing. If
                // any call throws, the flag stays false and the exception is added to the result,
                // so a later call starts the whole sequence again.
                SessionData.Initialized.State = true;
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            finally
            {
                // Initializing is cleared in every case, even after an exception, so later calls
                // are not blocked.
                SessionData.Initializing.State = false;
            }
        }

        return result;
	}

	private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
	{
		return Deinitialize();
	}

	/// <summary>
	/// Deinicjalizuje serwis relacji. Odpowiada wyrzuceniu uzytkownika z frameworka... itp
	/// </summary>
	public static IResult Deinitialize()
	{
		// Validate is given no parameter validators and serves here only to create a result
		// carrying the deinitialize caption.
		var result = EVRIVIKParamsValidator.Validate(Resources.DeinitializeRelations);

		lock (SessionData.Initialized)
		{
			// check if initialized
            if (!SessionData.Initialized)
                return result;

            // check if initializing
            if (SessionData.Initializing)
                return result;

            try
            {
                // Initializing is set for the duration so that a nested call returns early, as in
                // Initialize. Initialized becomes false only if FElements.Deinitialize did not
                // throw.
                SessionData.Initializing.State = true;
                result.Add(FElements.Deinitialize());
                SessionData.Initialized.State = false;
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            finally
            {
                SessionData.Initializing.State = false;
            }
        }

        return result;
	}

	#endregion

	#region typ

	/// <summary>
	/// The handler list lives in the session data, so each session has its own subscribers.
	/// </summary>
	private static List<EventHandler<CancelRelationTypeChangingEventArgs>> m_TypeChangingHandlers { get { return SessionData.TypeChangingHandlers; } }

	/// <summary>Zdarzenie dostarczajace informacje oraz mozliwosc uniemozliwienia wykonania akcji sposrod:
	/// - wstawienia nowego typu relacji
	/// - usuniecia istniejacego typu relacji
	/// - modyfikacji istniejacego typu relacji
	/// </summary>
	public static event EventHandler<CancelRelationTypeChangingEventArgs> TypeRelationChanging
	{
		// A null handler is ignored. A handler already in the list causes
		// RelationTypeHandlerAlreadyRegisteredException, so each delegate can be registered only
		// once.
		add
		{
			if (value != default(EventHandler<CancelRelationTypeChangingEventArgs>))
			{
				lock (m_TypeChangingHandlers)
				{
					if (m_TypeChangingHandlers.Contains(value))
                        throw new RelationTypeHandlerAlreadyRegisteredException();
                    else
                        m_TypeChangingHandlers.Add(value);
				}
			}
		}
		// Removing a handler that is not in the list throws
		// RelationTypeHandlerNotRegisteredWarning rather than being ignored.
		remove
		{
			if (value != default(EventHandler<CancelRelationTypeChangingEventArgs>))
			{
				lock (m_TypeChangingHandlers)
				{
					if (!m_TypeChangingHandlers.Contains(value))
                        throw new RelationTypeHandlerNotRegisteredWarning();
                    else
						m_TypeChangingHandlers.Remove(value);
				}
			}
		}
	}

	#endregion

	#region element

	/// <summary>
	/// Like the type handlers, relation-changing handlers are kept per session and locked on the
	/// list itself.
	/// </summary>
	private static List<EventHandler<CancelRelationChangingEventArgs>> m_RelationChangingHandlers { get { return SessionData.RelationChangingHandlers; } }

	/// <summary>Zdarzenie dostarczajace informacje oraz mozliwosc uniemozliwienia wykonania akcji sposrod:
	/// - wstawienia nowej relacji
	/// - usuniecia istniejacej relacji
	/// - modyfikacji istniejacej relacji
	/// </summary>
	public static event EventHandler<CancelRelationChangingEventArgs> ElementRelationChanging
	{
		// This follows the same rules as TypeRelationChanging: null is ignored, a duplicate add
		// throws, and removing an unknown handler throws.
		add
		{
			if (value != default(EventHandler<CancelRelationChangingEventArgs>))
			{
				lock (m_RelationChangingHandlers)
				{
					if (m_RelationChangingHandlers.Contains(value))
                        throw new RelationHandlerAlreadyRegisteredException();
                    else
						m_RelationChangingHandlers.Add(value);
				}
			}
		}
		remove
		{
			if (value != default(EventHandler<CancelRelationChangingEventArgs>))
			{
				lock (m_RelationChangingHandlers)
				{
					if (!m_RelationChangingHandlers.Contains(value))
                        throw new RelationHandlerNotRegisteredWarning();
                    else
						m_RelationChangingHandlers.Remove(value);
				}
			}
		}
	}

	/// <summary>
	/// Asks each registered type handler whether the change may proceed. The result holds at most
	/// one cancellation exception, and a result with none means the change is allowed.
	/// </summary>
	private static IResult CanChangeTypeRelation(IIdentifier id, DataChangeType typOfChange)
	{
		String caption = String.Empty;
		// Only Add, Delete and Modify get a formatted caption. Any other change type leaves the
		// caption empty.
		switch (typOfChange)
		{
			case DataChangeType.Add:
				caption = String.Format(Resources.CanChangeTypeRelation, "dodania");
                break;
			case DataChangeType.Delete:
				caption = String.Format(Resources.CanChangeTypeRelation, "usunięcia");
                break;
			case DataChangeType.Modify:
				caption = String.Format(Resources.CanChangeTypeRelation, "zmiany istniejącego");
                break;

			default:
				break;
		}
		CResult result = new CResult(caption);

		using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
		{
			// omijamy w przypadku replikacji (synchronizacji z programem centralnym)
			if (ReplicationScope.ReplicationInProgress == false)
			{
				foreach (EventHandler<CancelRelationTypeChangingEventArgs> evrivikEventHandler in m_TypeChangingHandlers)
				{
					// Each handler gets its own fresh args object, so a Cancel set by one handler
					// does not carry over to the next.
					CancelRelationTypeChangingEventArgs evrivikCancelEventArgs = new CancelRelationTypeChangingEventArgs(id, typOfChange);
					try
					{
						// Handlers are called with a null sender. An exception thrown by a handler
						// is caught and discarded, and that handler's Cancel flag is still read
						// afterwards.
						evrivikEventHandler(default(object), evrivikCancelEventArgs);
					}
					catch
					{}
					// The first handler that cancels ends the loop, and handlers after it are not
					// called. A non-empty CancelReason is passed into the exception; otherwise the
					// constructor without a reason is used.
					if (evrivikCancelEventArgs.Cancel)
					{
						if (evrivikCancelEventArgs.CancelReason != String.Empty)
							result.Add(new RelationsActionCancelledException(evrivikCancelEventArgs.CancelReason, evrivikCancelEventArgs.Id, default(IIdentifier), typOfChange, evrivikEventHandler));
						else
							result.Add(new RelationsActionCancelledException(evrivikCancelEventArgs.Id, default(IIdentifier), typOfChange, evrivikEventHandler));
                        return result;
					}
				}
			}
		}

        return result;
	}

	/// <summary>
	/// This is the relation counterpart of CanChangeTypeRelation, and the args also carry the
	/// relation type id. For an Add the id is null because the relation does not exist yet.
	/// </summary>
	private static IResult CanChangeRelation(IIdentifier id, IIdentifier relationTypeId, DataChangeType typOfChange)
	{
		String caption = String.Empty;
		switch (typOfChange)
		{
			case DataChangeType.Add:
				caption = String.Format(Resources.CanChangeRelation, "dodania");
                break;
			case DataChangeType.Delete:
				caption = String.Format(Resources.CanChangeRelation, "usunięcia");
                break;
			case DataChangeType.Modify:
				caption = String.Format(Resources.CanChangeRelation, "zmiany istniejącej");
                break;

			default:
				break;
		}
		CResult result = new CResult(caption);

		using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
		{
			// omijamy w przypadku replikacji (synchronizacji z programem centralnym)
			if (ReplicationScope.ReplicationInProgress == false)
			{
				foreach (EventHandler<CancelRelationChangingEventArgs> evrivikEventHandler in m_RelationChangingHandlers)
				{
					CancelRelationChangingEventArgs evrivikCancelEventArgs = new CancelRelationChangingEventArgs(id, relationTypeId, typOfChange);
					try
					{
						evrivikEventHandler(default(object), evrivikCancelEventArgs);
					}
					catch
					{}
					if (evrivikCancelEventArgs.Cancel)
					{
						if (evrivikCancelEventArgs.CancelReason != String.Empty)
							result.Add(new RelationsActionCancelledException(evrivikCancelEventArgs.CancelReason, evrivikCancelEventArgs.Id, evrivikCancelEventArgs.RelationTypeId, typOfChange, evrivikEventHandler));
						else
							result.Add(new RelationsActionCancelledException(evrivikCancelEventArgs.Id, evrivikCancelEventArgs.RelationTypeId, typOfChange, evrivikEventHandler));
                        return result;
					}
				}
			}
		}

        return result;
	}
	#endregion

	#region tworzenie,zapisywanie

    [Obsolete("Używaj metody Save(IRelationType relType)")]
    [ObsoleteFrom("11.0.0.0")]
    public static IResult CreateTypeRelation(String name, String description, out IRelationType outRelationType)
	{
		// Uses a fresh GUID for the new relation type.
		return CreateTypeRelation(Guid.NewGuid(),name, description, out outRelationType);
	}

    [Obsolete("Używaj metody Save(IRelationType relType)")]
    [ObsoleteFrom("11.0.0.0")]
    public static IResult CreateTypeRelation(Guid typeRelationGuid, String name, String description, out IRelationType outRelationType)
	{
		// Both name and description are checked by CParamValidator against null and String.Empty
		// before anything else runs.
		CResult result = EVRIVIKParamsValidator.Validate(Resources.CreateTypeRelation,
			new CParamValidator("name", name, null, String.Empty),
			new CParamValidator("description", description, null, String.Empty));

		// The out value stays default on every failure path. It is set only after a successful
		// save.
		outRelationType = default(IRelationType);

		if (result.Success == false)
		{
			result.AddInfo("Nie można utworzyć nowego typu relacji z powodu niewłaściwych parametrów wejściowych");
		}
		else
		{
			// When initialization fails the method adds an info message and stops. Unlike
			// ModifyTypeRelation, it does not consult CanChangeTypeRelation.
			result.Check(Initialize());
			if (!result)
			{
				result.AddInfo("Nie można utworzyć nowego typu relacji gdyż serwis relacji nie jest zainicjowany");
			}
			else
			{
				try
				{
					using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
					{
						// pobranie danych
						DataSetStruct.RelationTypeDataTable dtRelationType = new DataSetStruct.RelationTypeDataTable();

						// nowy wiersz
						DataSetStruct.RelationTypeRow drRelationType = dtRelationType.NewRelationTypeRow();

                        // The caller supplies the GUID, while ClassId always receives a new GUID.
                        drRelationType.Guid = typeRelationGuid;
						drRelationType.Description = description;
						drRelationType.Name = name;
						drRelationType.ClassId = Guid.NewGuid();

						dtRelationType.Rows.Add(drRelationType);

						// zapisanie nowego wiersza
						result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", dtRelationType));
						// When the save reports an error, the method returns without building a
						// CRelationType.
						if (result.Error)
							return result;

						// utworzenie nowego
						outRelationType = new CRelationType(drRelationType);
					}
				}
				catch (Exception e)
				{
					result.Add(e);
					result.AddInfo("Typ relacji nie został utworzony z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
				}
			}

		}

        return result;
	}

    [Obsolete("Używaj metody Save(IRelationType relType)")]
    [ObsoleteFrom("11.0.0.0")]
    public static IResult ModifyTypeRelation(IIdentifier idTypu, String name, String description, out IRelationType outRelationType)
	{
		CResult result = EVRIVIKParamsValidator.Validate(Resources.ModTypeRelation,
			new CParamValidator("name", name, null, String.Empty),
			new CParamValidator("description", description, null, String.Empty),
			new CParamValidator("idTypu", idTypu));

		outRelationType = default(IRelationType);

		if (result.Success == false)
		{
			result.AddInfo("Nie można zmienić właściwości typu relacji z powodu niewłaściwych parametrów wejściowych");
            return result;
        }

        // The steps run in order: parameter check, then Initialize, then the change-permission
        // check. Each failure returns at once, with outRelationType still default.
        result.Check(Initialize());
		if (!result)
		{
			result.AddInfo("Nie można zmienić właściwości typu relacji gdyż serwis relacji nie jest zainicjowany");
			return result;
        }

        result.Add(CanChangeTypeRelation(idTypu, DataChangeType.Modify));
		if (result.Success == false)
            return result;

        try
		{
			using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
			{
				// pobranie danych
				DataSetStruct.RelationTypeDataTable dtRelationType = new DataSetStruct.RelationTypeDataTable();

				// warunek
				CCondition typeCondition = new CCondition(dtRelationType.RelationTypeIdColumn, idTypu.IntId);

				// Reads the type by its integer id. The read result is merged, and an empty table
				// is reported as RelationTypeNotFoundException.
				CDALRequest mainRequestPullType = DALMaker.MakeReadRequest(dtRelationType, new ICondition[] { typeCondition });
				result.Add(DALFExec.ExecuteCmd(mainRequestPullType));

				if (dtRelationType.Rows.Count < 1)
				{
					result.Add(new RelationTypeNotFoundException(idTypu));
					return result;
				}

				// Only the first row read is changed. Name and description are overwritten, and
				// the other columns keep their stored values.
				DataSetStruct.RelationTypeRow typeRow = dtRelationType.Rows[0] as DataSetStruct.RelationTypeRow;

				typeRow.Description = description;
				typeRow.Name = name;

				result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", dtRelationType));

				// The returned object is built from the row even when the save result holds an
				// error.
				outRelationType = new CRelationType(typeRow);

			}
		}
		catch (Exception e)
		{
			result.Add(e);
			result.AddInfo("Nie można zmienić właściwości typu relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
		}

        return result;
	}

    [Obsolete("Używaj metody GetTypeRelationByGuid(Guid typeGuid, out IRelationType outRelationType)")]
    [ObsoleteFrom("11.0.0.0")]
    public static IResult GetRelationTypeByGuid(Guid relationGuid, out IRelationType relType)
	{
		relType = default(IRelationType);

		CResult result = new CResult("FRelations.GetRelationTypeByGuid");

		// When Initialize fails, its own result is returned instead of this method's result.
		IResult initializeResult = Initialize();
		if (initializeResult.Error)
			return initializeResult;

		try
		{
			using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
			{
				DataSetStruct.RelationTypeDataTable dtRelationType = new DataSetStruct.RelationTypeDataTable();

				// Looks the type up by GUID. If the read fails or finds no rows, a
				// RelationTypeNotFoundWarning is added and relType stays default.
				result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dtRelationType, new ICondition[] { new CCondition(dtRelationType.GuidColumn, relationGuid) })));
				if ((result.Success) && (dtRelationType.Rows.Count > 0))
				{
					relType = new CRelationType(dtRelationType[0]);
				}
				else
				{
					result.Add(new RelationTypeNotFoundWarning(new CIdentifier(relationGuid)));
				}
			}
		}
		catch (Exception fe)
		{
			result.Add(fe);
		}

		return result;
	}

    [Obsolete("Używaj metody Save(CElementRelations relation)")]
    [ObsoleteFrom("11.0.0.0")]
    public static IResult CreateRelation(Guid relationGuid, IIdentifier element1, IIdentifier element2, IIdentifier relationTyp, DateTime dataOd, DateTime dataDo, out IElementRelations outRelation)
	{
		// Both dates must lie within EVRIVIKDateTime.MinValue..MaxValue. The order of dataOd and
		// dataDo is not checked against each other.
		CResult result = EVRIVIKParamsValidator.Validate(Resources.CreateeRelation,
			new CParamValidator("element1", element1),
			new CParamValidator("element2", element2),
			new CParamValidator("relationTyp", relationTyp),
			new CParamValidator("dataOd", dataOd, EVRIVIKDateTime.MinValue <= dataOd && dataOd <= EVRIVIKDateTime.MaxValue),
			new CParamValidator("dataDo", dataDo, EVRIVIKDateTime.MaxValue >= dataDo && dataDo >= EVRIVIKDateTime.MinValue));

		outRelation = default(IElementRelations);

		if (result.Success == false)
		{
			result.AddInfo("Nie można utworzyć nowej relacji z powodu niewłaściwych parametrów wejściowych");
            return result;
        }

        result.Check(Initialize());
		if (!result)
		{
			result.AddInfo("Nie można utworzyć nowej relacji gdyż serwis relacji nie jest zainicjowany");
			return result;
        }

        // The relation does not exist yet, so only its type id is given to the handlers.
        result.Add(CanChangeRelation(null, relationTyp, DataChangeType.Add));
		if (result.Success == false)
            return result;

        try
		{
			using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
			{
				DataSetStruct.ElementRelationsDataTable dtRelation = new DataSetStruct.ElementRelationsDataTable();

				DataSetStruct.ElementRelationsRow drRelation = dtRelation.NewElementRelationsRow();

				// The row stores the element GUIDs and the type's integer id, with both tag
				// columns set to empty strings.
				drRelation.ElementGuid1 = element1.GuidId;
				drRelation.ElementGuid2 = element2.GuidId;
				drRelation.DataDo = dataDo;
				drRelation.DataOd = dataOd;
                drRelation.Guid = relationGuid;
                drRelation.RelationTypeId = relationTyp.IntId;
				drRelation.TagStringValue = String.Empty;
				drRelation.TagOriginalCLRType = String.Empty;

				dtRelation.Rows.Add(drRelation);

				result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", dtRelation));
				if (result.Error)
				{
					// A save error is turned into CreateRelationException, which the catch below
					// adds along with the info message. The result then holds both the save errors
					// and that exception, and outRelation stays default.
					throw new CreateRelationException();
				}

				outRelation = new CElementRelations(drRelation);
			}
		}
		catch (Exception e)
		{
			result.Add(e);
			result.AddInfo("Nie można utworzyć nowej relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
		}

        return result;
	}

    [Obsolete("Używaj metody Save(CElementRelations relation)")]
    [ObsoleteFrom("11.0.0.0")]
    public static IResult CreateRelation(IIdentifier element1, IIdentifier element2, IIdentifier relationTyp, DateTime dataOd, DateTime dataDo, out IElementRelations outRelation)
	{
        // Uses a new GUID for the relation.
        return CreateRelation(Guid.NewGuid(), element1, element2, relationTyp, dataOd, dataDo, out outRelation);
	}

    [Obsolete("Używaj metody Save(CElementRelations relation)")]
    [ObsoleteFrom("11.0.0.0")]
    public static IResult CreateRelation(IIdentifier element1, IIdentifier element2, IIdentifier relationTyp, out IElementRelations outRelation)
	{
		// With no dates given, the relation covers the whole EVRIVIKDateTime range.
		return CreateRelation(element1, element2, relationTyp, EVRIVIKDateTime.MinValue, EVRIVIKDateTime.MaxValue, out outRelation);
	}

    [Obsolete("Używaj metody Save(CElementRelations relation)")]
    [ObsoleteFrom("11.0.0.0")]
    public static IResult CreateRelation(Guid relationGuid, IIdentifier element1, IIdentifier element2, IIdentifier relationTyp, out IElementRelations outRelation)
    {
        // With no dates given, the relation covers the whole EVRIVIKDateTime range.
        return CreateRelation(relationGuid, element1, element2, relationTyp, EVRIVIKDateTime.MinValue, EVRIVIKDateTime.MaxValue, out outRelation);
    }

    [Obsolete("Używaj metody Save(CElementRelations relation)")]
    [ObsoleteFrom("11.0.0.0")]
    public static IResult ModifyRelation(IElementRelations Relation)
	{
		CResult result = EVRIVIKParamsValidator.Validate("FRelations.ModifyRelation",
			new CParamValidator("Relation", Relation));

		if (result.Success == false)
		{
			result.AddInfo("Nie zmodyfikować relacji z powodu niewłaściwych parametrów wejściowych");
			return result;
        }

        result.Check(Initialize());
		if (!result)
		{
			result.AddInfo("Nie można zmodyfikować relacji gdyż serwis relacji nie jest zainicjowany");
			return result;
        }

        // Handlers receive the relation's id and the type id taken from the object passed in.
        result.Add(CanChangeRelation(Relation.Id, Relation.RelationTypeId, DataChangeType.Modify));
		if (result.Success == false)
            return result;

        try
		{
			using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
			{
				DataSetStruct.ElementRelationsDataTable dtRelation = new DataSetStruct.ElementRelationsDataTable();
				// The stored row is found by the relation's GUID, not by its integer id.
				result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dtRelation, new ICondition[] { new CCondition(dtRelation.GuidColumn, Relation.Id.GuidId) })));
				if (result.Success == false)
					return result;

				if (dtRelation.Count == 0)
				{
					result.Add(new RelationNotFoundException(Relation.Id));
					return result;
				}

				// Elements, dates and type are overwritten from the passed object, and the row's
				// other columns keep their stored values.
				dtRelation[0].ElementGuid1 = Relation.ElementId1.GuidId;
				dtRelation[0].ElementGuid2 = Relation.ElementId2.GuidId;
				dtRelation[0].DataDo = Relation.DataDo;
				dtRelation[0].DataOd = Relation.DataOd;
				dtRelation[0].RelationTypeId = Relation.RelationTypeId.IntId;

				result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", dtRelation));
			}
		}
		catch (Exception e)
		{
			result.Add(e);
			result.AddInfo("Nie można zmodyfikować relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
		}

        return result;
	}
	#endregion

	#region ogolne

	#region wczytywanie

	#region api 3.0

	/// <summary>
	/// Creates only an unsaved in-memory CRelationType after making sure the service is
	/// initialized. Nothing is written to the database.
	/// </summary>
	public static IResult NewRelationType(out IRelationType iRelationType)
	{
		iRelationType = default(IRelationType);
		CResult result = new CResult("FRelations.NewRelationType");

		result.Add(Initialize());
		if (result.Error)
			return result;

		try
		{
			using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
			{
				iRelationType = new CRelationType();
			}
		}
		catch (Exception fe)
		{
			result.Add(fe);
		}

        return result;
    }

	private static IResult _GetTypeRelations(out DREnumerable<CRelationType> dr, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions)
	{
		// Passes -1 as maxRowsCount.
		return _GetTypeRelations(out dr, -1, joins, conditions);
	}

	private static IResult _GetTypeRelations(out DREnumerable<CRelationType> dr, int maxRowsCount, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions)
	{
		dr = default(DREnumerable<CRelationType>);
		DALDataReader drRaw = default(DALDataReader);
		// The reader is wrapped in DREnumerable only on success; otherwise dr stays default. The
		// reader's result is returned unchanged.
		IResult getReaderResult = _GetTypeRelationsReader(out drRaw, maxRowsCount, default(List<IResultColumn>), joins, conditions, null);
		if (getReaderResult.Success)
		{
			dr = new DREnumerable<CRelationType>(drRaw);
		}

        return getReaderResult;
    }
	#endregion

	#endregion

	#endregion


}
}
