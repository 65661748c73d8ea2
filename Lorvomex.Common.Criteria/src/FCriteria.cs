/*
 * Keeps, for each server session, registries of business object types and the delegates that serve
 * them, and stores user-defined duplicate-detection criteria in the configuration store. Objects
 * are registered twice over: for GUID agreement (readers, getters, related-GUID pairs, table
 * types, stages) and for criteria checking (condition fields and similar-object handlers). Every
 * public entry point first validates its parameters, then calls Initialize so the session's
 * dictionaries exist, and most then take the application state lock while the firm is logged on.
 * Criteria are never cached: each read loads the whole CriteriaStoredData from FConfig, and each
 * write saves the whole store back and then raises CriterionChanged. CheckCriteria ties both sides
 * together by resolving an instance's registered name, filling the stored conditions from that
 * instance and asking the registered handlers for existing matches.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Criteria;

public static partial class FCriteria {
  /// <summary>
  /// Name of the single configuration entity that holds every object's criteria as one
  /// CriteriaStoredData value; load and save both address it.
  /// </summary>
  private const string _CriteriaData_FConfig_Entity = "S.C.R.FCriteria";

  #region Session Data
  
	/// <summary>
	/// State lives in the current session's data under this class's full type name, so each session
	/// gets its own registries; the first access in a session creates and stores an empty
	/// CSessionData, whose dictionaries stay null until Initialize runs.
	/// </summary>
	private static CSessionData SessionData {
		get	{ 
			string key = typeof(FCriteria).FullName;
			CSessionData sessionData = FCommonServer.CurrentSession.GetData<CSessionData>(key);
			if(sessionData == null) {
				sessionData = new CSessionData();
				FCommonServer.CurrentSession[key] = sessionData;
			}
			return sessionData; 
		} 
	}

	/// <summary>
	/// Per-session registry; every dictionary is keyed by the registered object name and compared
	/// by SortedDictionary's default string comparer, so enumerations follow that sorted order.
	/// </summary>
	private class CSessionData {
		/// <summary>
		/// Set only while Initialize or Deinitialize is running, so a reentrant call made during
		/// either returns at once instead of acting again.
		/// </summary>
		public bool Initializing;

		public SortedDictionary<string, ObjectRelatedGuidsPairsDelegate> GuidAgreementDelegates;
		public SortedDictionary<string, ObjectDataReaderDelegate> GuidDataReaderDelegates;
		public SortedDictionary<string, GetObjectDelegate> GuidGetObjectDelegates;
		public SortedDictionary<string, Type> GuidDisplayObjectTypes;
		public SortedDictionary<string, BusinessObject> GuidAgreementObjects;
        public SortedDictionary<string, Type> GuidAgreementTables;

    public GuidsRewriteDelegate GuidsRewriteEvent;

		public SortedDictionary<string, CriterionConditionFieldsDelegate> RegisteredObjectsFields;
		public SortedDictionary<string, BusinessObject> RegisteredObjects;
    public SortedDictionary<string, SimilarObjectsIdEventHandler> SimilarObjectsIdHandlers;
    public SortedDictionary<string, SimilarObjectsEventHandler> SimilarObjectsHandlers;

		public ResultEventHandler<DataChangedEventArgs> CriterionChanged;

		public EventHandler<CriteriaCheckedEventArgs> CriteriaChecked;
		
		
		/// <summary>
		/// Doubles as the lock object for Initialize and Deinitialize; Deinitialize changes only
		/// its State, so the lock's identity stays the same for the session.
		/// </summary>
		public BoolLock Initialized = new(false);

		/// <summary>
		/// Replaces every registry with an empty dictionary, dropping all earlier registrations;
		/// the two delegate fields (GuidsRewriteEvent, CriteriaChecked, CriterionChanged) are left
		/// untouched.
		/// </summary>
		public void Initialize() {
			GuidAgreementDelegates = new SortedDictionary<string, ObjectRelatedGuidsPairsDelegate>();
			GuidDataReaderDelegates = new SortedDictionary<string, ObjectDataReaderDelegate>();
			GuidGetObjectDelegates = new SortedDictionary<string, GetObjectDelegate>();
			GuidDisplayObjectTypes = new SortedDictionary<string, Type>();
			GuidAgreementObjects = new SortedDictionary<string, BusinessObject>();
			GuidAgreementTables = new SortedDictionary<string, Type>();
			RegisteredObjectsFields = new SortedDictionary<string, CriterionConditionFieldsDelegate>();
			RegisteredObjects = new SortedDictionary<string, BusinessObject>();
			SimilarObjectsHandlers = new SortedDictionary<string, SimilarObjectsEventHandler>();
			SimilarObjectsIdHandlers = new SortedDictionary<string, SimilarObjectsIdEventHandler>();
		}

		/// <summary>
		/// Clears the flag first and then nulls the dictionaries; the next public call goes through
		/// Initialize again and recreates them empty.
		/// </summary>
		public void Deinitialize() {
			Initialized.State = false;
				
			GuidAgreementObjects = null;
			GuidAgreementDelegates = null;
			GuidDataReaderDelegates = null;
			GuidGetObjectDelegates = null;
			GuidDisplayObjectTypes = null;
			GuidAgreementTables = null;
			RegisteredObjectsFields = null;
			RegisteredObjects = null;
			SimilarObjectsHandlers = null;
			SimilarObjectsIdHandlers = null;
		}
	}
	
	private static BoolLock Initialized
	{
		get { return SessionData.Initialized; }
		set { SessionData.Initialized = value; }
	}

	private static bool Initializing
	{
		get { return SessionData.Initializing; }
		set { SessionData.Initializing = value; }
	}
	#endregion

	#region Initialize / Deinitialize

	/// <summary>
	/// Idempotent: a second call, or one made while initialization is in progress, returns an empty
	/// successful result. Every public method calls this, so the registries are created on first
	/// use within a session.
	/// </summary>
	public static IResult Initialize()
	{
		CResult result = new("Initialize");

		try
		{
			lock(Initialized) {
				if(Initializing || Initialized) {
					return result;
				}
				
				try
				{	
					Initializing = true;
					
					SessionData.Initialize();

					// Set only after the dictionaries exist, so a concurrent caller that sees
					// Initialized true can rely on them.
					Initialized.State = true;
				}
				finally
				{
					// Reset in finally so an exception from SessionData.Initialize cannot leave
					// the session stuck refusing both Initialize and Deinitialize.
					Initializing = false;
				}
			}				 
		}
		catch(Exception ex)
		{
			result.Add(ex);
		}

		return result;

	}

	public static IResult Deinitialize()
	{
		CResult result = new("Deinitialize");

		try
		{
  		lock(Initialized) {
				// Nothing to tear down when not initialized; returning here keeps Deinitialize
				// safe to call repeatedly.
				if(Initializing || !Initialized) {
					return result;
				}
				
				try
				{	
					Initializing = true;

					SessionData.Deinitialize();
				}
				finally
				{
					Initializing = false;
				}
			}
		}
		catch(Exception ex)
		{
			result.Add(ex);			
		}

		return result;
	}
	#endregion

	#region Guid Agreement Methods

	/// <summary>
	/// Registers one object type for GUID agreement. The name, type, reader and getter must pass
	/// validation; displayObjectType and dataTableType may be null and are stored as given.
	/// Registering the same name again overwrites each entry, except that a null
	/// agreedGuidsDelegate leaves any earlier one in place.
	/// </summary>
	public static IResult RegisterObjectForGuidAgreement(int stage, 
    string objectName, Type objectType, Type displayObjectType, Type dataTableType, 
    ObjectRelatedGuidsPairsDelegate agreedGuidsDelegate, 
    ObjectDataReaderDelegate objectDataReader,
    GetObjectDelegate getObject) 
  {
    CResult result = EVRIVIKParamsValidator.Validate("FCriteria.RegisterObjectForGuidAgreement",
        new CParamValidator(nameof(objectName), objectName, null, String.Empty),
        new CParamValidator(nameof(objectType), objectType), 
        new CParamValidator(nameof(objectDataReader), objectDataReader),
        new CParamValidator(nameof(getObject), getObject));

    // Short-circuit order matters: Initialize is called only when validation succeeded, and either
    // failure returns the result without touching the registries.
    if(!result || !result.Check(Initialize())) {
      return result;
    }

    try
    {
      if(agreedGuidsDelegate != null)
        SessionData.GuidAgreementDelegates[objectName] = agreedGuidsDelegate;

      SessionData.GuidDataReaderDelegates[objectName] = objectDataReader;
      SessionData.GuidGetObjectDelegates[objectName] = getObject;

      SessionData.GuidDisplayObjectTypes[objectName] = displayObjectType;
      // The stage stored here is what Stages and GetStageRegisteredObjectsForGuidsAgreement group
      // objects by.
      SessionData.GuidAgreementObjects[objectName] = new BusinessObject(stage, objectName, objectType, string.Empty);
      SessionData.GuidAgreementTables[objectName] = dataTableType;
    }
    catch(Exception ex) {
      result.Add(ex);
    }

		return result;
	}

  /// <summary>
  /// Asks the registered pairs delegate for master/local GUID pairs and returns them without
  /// duplicates. With no delegate registered the list is simply empty and the result carries no
  /// error.
  /// </summary>
  public static IResult GetRelatedGuidsPairsListForObject(string objectName, 
    IIdentifiable master, IIdentifiable local, out IList<RelatedGuidPairs> agreedGuids) 
  {
    CResult result = EVRIVIKParamsValidator.Validate("FCriteria.GetRelatedGuidsPairsListForObject",
        new CParamValidator(nameof(objectName), objectName, null, String.Empty), 
        new CParamValidator(nameof(master), master), 
        new CParamValidator(nameof(local), local));

    agreedGuids = new List<RelatedGuidPairs>();

    if(!result || !result.Check(Initialize())) {
      return result;
    }

    try
    {
      // Taken only while the firm is logged on, per AcquireStateLockIf; the same pattern guards
      // the other registry and store reads below.
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        SessionData.GuidAgreementDelegates.TryGetValue(objectName, out ObjectRelatedGuidsPairsDelegate guidAgreementDelegate);

        IList<RelatedGuidPairs> tmpPairs = new List<RelatedGuidPairs>();
        if(guidAgreementDelegate != null) {
          result.Check(guidAgreementDelegate(master, local, out tmpPairs));
        }

        // Duplicates are dropped by comparing First and Second in order, keeping the first
        // occurrence: (A,B),(A,B),(B,A) yields (A,B),(B,A). The nested scan costs O(n²) in the
        // number of pairs.
        foreach(RelatedGuidPairs pair in tmpPairs) {
          bool pairAlredyExist = false;
          foreach(RelatedGuidPairs existingPair in agreedGuids) {
            if(existingPair.RelatedGuids.First == pair.RelatedGuids.First
            && existingPair.RelatedGuids.Second == pair.RelatedGuids.Second) {
              pairAlredyExist = true;
              break;
            }
          }
          if(!pairAlredyExist)
            agreedGuids.Add(pair);
        }        
      }
    }
    catch(Exception ex) {
      result.Add(ex);
    }

		return result;
	}

  /// <summary>
  /// A name that was never registered yields a null type and a successful result; a registration
  /// made with a null display type looks the same.
  /// </summary>
  public static IResult GetDisplayTypeForObject(string objectName, out Type displayType) {
    CResult result = EVRIVIKParamsValidator.Validate("FCriteria.GetDisplayTypeForObject",
        new CParamValidator(nameof(objectName), objectName, null, String.Empty));

    displayType = null;

    if(!result || !result.Check(Initialize())) {
      return result;
    }

    try
    {
      SessionData.GuidDisplayObjectTypes.TryGetValue(objectName, out displayType);
    }
    catch(Exception ex) {
      result.Add(ex);
    }

		return result;
	}

  public static IResult GetDataReaderDelegateForObject(string objectName, out ObjectDataReaderDelegate dataReader) {
    CResult result = EVRIVIKParamsValidator.Validate("FCriteria.GetDataReaderForGuidAgreement",
        new CParamValidator(nameof(objectName), objectName,
            null, String.Empty));

    dataReader = null;

    if(!result || !result.Check(Initialize())) {
      return result;
    }

    try
    {
      SessionData.GuidDataReaderDelegates.TryGetValue(objectName, out dataReader);
    }
    catch(Exception ex) {
      result.Add(ex);
    }

		return result;
	}

  /// <summary>
  /// Unlike the other lookups, a missing getter delegate is reported as an error: the thrown
  /// exception is caught below and added to the result.
  /// </summary>
  public static IResult GetObjectForGuidsAgreement(string objectName, IIdentifier id, out IIdentifiable obj) {
    CResult result = EVRIVIKParamsValidator.Validate("FCriteria.GetObjectForGuidsAgreement",
        new CParamValidator(nameof(objectName), objectName, null, String.Empty),
        new CParamValidator(nameof(id), id, null, CIdentifier.Empty));

    obj = null;

    if(!result || !result.Check(Initialize())) {
      return result;
    }

    try
    {
      SessionData.GuidGetObjectDelegates.TryGetValue(objectName, out GetObjectDelegate getObjectDelegate);
      if(getObjectDelegate != null) {
        result.Check(getObjectDelegate(id, out obj));
      }
      else {
        throw new Exception("Brak zarejestrowanego delegata do pobierania obiektu");
      }
    }
    catch(Exception ex) {
      result.Add(ex);
    }

		return result;
	}

	/// <summary>
	/// Returns one new BusinessObject per registration, built from the stored entry, in sorted name
	/// order.
	/// </summary>
	public static IResult GetAllRegisteredObjectsForGuidsAgreement(out IList<BusinessObject> objects) {
    CResult result = CResult.New("FCriteria.GetAllRegisteredObjectsForGuidsAgreement");

    objects = new List<BusinessObject>();

    if(!result || !result.Check(Initialize())) {
      return result;
    }

    try
    {
      objects = new List<BusinessObject>();

      foreach(BusinessObject bo in SessionData.GuidAgreementObjects.Values) {
        objects.Add(new BusinessObject(bo));
      }
    }
    catch(Exception ex) {
      result.Add(ex);
    }

		return result;
	}

  /// <summary>
  /// Highest Stage among GUID-agreement registrations, or 0 when there are none: stages 1, 3 and 2
  /// give 3. It reads the dictionary without calling Initialize, hence the null check; negative
  /// stages never raise the value above 0.
  /// </summary>
  public static int Stages {
    get {
        int stages = 0;
        if(SessionData.GuidAgreementObjects != null)
            foreach(BusinessObject bo in SessionData.GuidAgreementObjects.Values) {
                stages = stages < bo.Stage ? bo.Stage : stages;
            }

        return stages;
    }
  }

  /// <summary>
  /// Exact match on the stage number; a stage nobody registered yields an empty list and success.
  /// </summary>
  public static IResult GetStageRegisteredObjectsForGuidsAgreement(int stage, out IList<BusinessObject> objects) {
    CResult result = CResult.New("FCriteria.GetStageRegisteredObjectsForGuidsAgreement");

    objects = new List<BusinessObject>();

    if(!result || !result.Check(Initialize())) {
      return result;
    }

    try
    {
      objects = new List<BusinessObject>();

      foreach(BusinessObject bo in SessionData.GuidAgreementObjects.Values) {
        if(stage == bo.Stage)
          objects.Add(new BusinessObject(bo));
      }
    }
    catch(Exception ex) {
      result.Add(ex);
    }

		return result;
	}

  /// <summary>
  /// No parameter validation here: a null name reaches TryGetValue, whose ArgumentNullException is
  /// caught and recorded; an unknown name leaves obj null with no error.
  /// </summary>
  public static IResult GetRegisteredObjectForGuidsAgreement(string objectName, out BusinessObject obj) {
    CResult result = CResult.New("FCriteria.GetAllRegisteredObjectForGuidsAgreement");

    obj = null;

    if(!result || !result.Check(Initialize())) {
      return result;
    }

    try
    {
      SessionData.GuidAgreementObjects.TryGetValue(objectName, out obj);
    }
    catch(Exception ex) {
      result.Add(ex);
    }

		return result;
	}

  /// <summary>
  /// An unknown name is an error here, unlike GetDisplayTypeForObject; a name registered with a
  /// null table type returns null successfully.
  /// </summary>
  public static IResult GetRegisteredObjectForGuidTableType(string objectName, out Type dataTableType){
    dataTableType = null;
	  CResult result = EVRIVIKParamsValidator.Validate("FCriteria.GetRegisteredObjectForGuidTableType",
        new CParamValidator(nameof(objectName), objectName, null, string.Empty));

    if(!result || !result.Check(Initialize())) {
      return result;
    }

    try
    {
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        if((SessionData.GuidAgreementTables != null) && SessionData.GuidAgreementTables.ContainsKey(objectName)) {
          dataTableType = SessionData.GuidAgreementTables[objectName];
        }
        else {
          throw new Exception("Brak typu tabeli dla podanej nazwy obiektu");
        }
      }
    }
    catch(Exception ex) {
      result.Add(ex);      
    }

		return result;
	}

  /// <summary>
  /// The add accessor ignores a handler already present in the invocation list (by Equals), so
  /// subscribing twice still invokes it once per rewrite.
  /// </summary>
  public static event GuidsRewriteDelegate GuidsRewriteEvent {
    add {
      if(SessionData.GuidsRewriteEvent != null)
        foreach(Delegate dlgt in SessionData.GuidsRewriteEvent.GetInvocationList())
          if(dlgt.Equals(value))
            return;

      SessionData.GuidsRewriteEvent += value;
    }
    remove {
      SessionData.GuidsRewriteEvent -= value;
    }
  }

  /// <summary>
  /// Maps the business object name to its registered Type and raises GuidsRewriteEvent with it. An
  /// unregistered name or a missing subscriber makes the invocation throw, which is caught and
  /// added to the result. With several subscribers only the last one's returned IResult is kept, as
  /// for any multicast delegate with a return value.
  /// </summary>
  internal static IResult OnGuidsRewrite(string businessObjectName, Guid newGuid, Guid oldGuid) {
    CResult result = new("OnGuidsRewrite");

    try
    {
      result.Add(GetRegisteredObjectForGuidsAgreement(businessObjectName, out BusinessObject businessObject));
      result.Add(SessionData.GuidsRewriteEvent(businessObject.Type, newGuid, oldGuid));
    }
    catch(Exception ex) {
      result.Add(ex);
    }

		return result;
	}



  #endregion

  #region RegisterObject / GetRegisteredObjects / GetRegisteredObject

  /// <summary>
  /// Convenience overload: no description and no similar-object handlers, so CheckCriteria will
  /// warn and stop for this object.
  /// </summary>
  public static IResult RegisterObject(string objectName, Type objectType, CriterionConditionFieldsDelegate objectFields)
  {
    return RegisterObject(objectName, objectType, null, objectFields, null, null);
  }

  public static IResult RegisterObject(string objectName, Type objectType, CriterionConditionFieldsDelegate objectFields, SimilarObjectsEventHandler similarObjectsHandler, SimilarObjectsIdEventHandler similarObjectsIdHandler)
  {
    return RegisterObject(objectName, objectType, null, objectFields, similarObjectsHandler, similarObjectsIdHandler);
  }

	/// <summary>
	/// Registers an object for criteria checking. The fields delegate is required because
	/// CheckCriteria and the field lookups call it; either similar-object handler may be null, in
	/// which case any handler registered earlier under the name stays in place.
	/// </summary>
	public static IResult RegisterObject(string objectName, Type objectType, string description, CriterionConditionFieldsDelegate objectFields, SimilarObjectsEventHandler similarObjectsHandler, SimilarObjectsIdEventHandler similarObjectsIdHandler)
	{	
		CResult result = EVRIVIKParamsValidator.Validate("FCriteria.RegisterObject", 
        new CParamValidator(nameof(objectName), objectName, null, string.Empty), 
        new CParamValidator(nameof(objectFields), objectFields));

		if(!result || !result.Check(Initialize())) {
			return result;
		}

		try
		{
			SessionData.RegisteredObjectsFields[objectName] = objectFields;
			
			SessionData.RegisteredObjects[objectName] = new BusinessObject(objectName, objectType, description);
			
			if (similarObjectsHandler != null) {
				SessionData.SimilarObjectsHandlers[objectName] = similarObjectsHandler;
			}
			
			if (similarObjectsIdHandler != null) {
				SessionData.SimilarObjectsIdHandlers[objectName] = similarObjectsIdHandler;
			}
		}
		catch(Exception ex) {
			result.Add(ex);
		}

		return result;
	}

	/// <summary>
	/// The out list stays null on a failed validation or initialization; otherwise it holds one new
	/// BusinessObject per registration in sorted name order.
	/// </summary>
	public static IResult GetAllRegisteredObjects(out List<BusinessObject> objects) {
		CResult result = CResult.New("FCriteria.GetAllRegisteredObjects");
		objects = null;

		if(!result || !result.Check(Initialize())) {
			return result;
		}

		try
		{
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        objects = new List<BusinessObject>();
        foreach(BusinessObject obj in SessionData.RegisteredObjects.Values)
          objects.Add(new BusinessObject(obj));
      }
    }
		catch(Exception ex) {
			result.Add(ex);
		}
		
		return result;
		
	}

	public static IResult GetRegisteredObjectType(string objectName, out Type objectType) {
		CResult result = EVRIVIKParamsValidator.Validate("FCriteria.GetRegisteredObjectType", 
        new CParamValidator(nameof(objectName), objectName, null, string.Empty));

		objectType = null;

    if(!result || !result.Check(Initialize())) {
			return result;
		}

		try
		{
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        SessionData.RegisteredObjects.TryGetValue(objectName, out BusinessObject obj);
        if(obj != null)
          objectType = obj.Type;
      }
    }
		catch(Exception ex) {
			result.Add(ex);
		}

		return result;
	}

	/// <summary>
	/// Resolves a type to its registered name in two passes so that an exact registration wins over
	/// a base-class one: with "A" registered for Base and "B" for Derived, Derived resolves to "B"
	/// even though "A" is enumerated first. No match leaves objectName null and the result
	/// successful. Callers are responsible for initialization and locking.
	/// </summary>
	private static IResult _GetRegisteredObjectName(Type objectType, out string objectName)
	{
    objectName = null;
		CResult result = new CResult("FCriteria.GetRegisteredObjectName");


    foreach(BusinessObject obj in SessionData.RegisteredObjects.Values) {
      if(objectType == obj.Type) {
        objectName = obj.Name;
        break;
      }
    }

    if(string.IsNullOrEmpty(objectName)) {
      foreach(BusinessObject obj in SessionData.RegisteredObjects.Values) {
        if(objectType == obj.Type || objectType.IsSubclassOf(obj.Type)) {
          objectName = obj.Name;
          break;
        }
      }
    }

    return result;
  }

	public static IResult GetRegisteredObjectName(Type objectType, out string objectName) {
    CResult result = EVRIVIKParamsValidator.Validate("FCriteria.GetRegisteredObjectName",
      new CParamValidator(nameof(objectType), objectType));

    objectName = null;

    if(!result || !result.Check(Initialize())) {
      return result;
    }

    try
    {
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        result.Append(_GetRegisteredObjectName(objectType, out objectName));
      }
    }
    catch(Exception ex) {
      result.Add(ex);
    }

		return result;
	}

	/// <summary>
	/// Field definitions are produced on demand by the registered delegate; an unregistered name
	/// gives null fields and no error.
	/// </summary>
	public static IResult GetRegisteredObjectFields(string objectName, out ICollection<CriterionConditionField> objectFields)
	{
		CResult result = EVRIVIKParamsValidator.Validate("FCriteria.GetRegisteredObjectFields", 
        new CParamValidator(nameof(objectName), objectName, null, string.Empty));

		objectFields = null;
    
    if(!result || !result.Check(Initialize())) {
      return result;
    }

		try
		{
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        SessionData.RegisteredObjectsFields.TryGetValue(objectName, out CriterionConditionFieldsDelegate fields);
        if(fields != null) {
          result.Check(fields(out objectFields));
        }
      }
    }
		catch(Exception ex) {
			result.Add(ex);			
		}
		return result;
	}

	/// <summary>
	/// Resolves the name through the exact-then-subclass search first, so a subclass of a
	/// registered type gets its base's fields. An unresolved name is null here, which makes
	/// TryGetValue throw ArgumentNullException; that exception is caught and recorded.
	/// </summary>
	public static IResult GetRegisteredObjectFields(Type objectType, out ICollection<CriterionConditionField> objectFields) {
    CResult result = EVRIVIKParamsValidator.Validate("FCriteria.GetRegisteredObjectFields",
        new CParamValidator(nameof(objectType), objectType));

    objectFields = null;

    if(!result || !result.Check(Initialize())) {
      return result;
    }

    try
    {
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        if(!result.Check(GetRegisteredObjectName(objectType, out string objectName))) {
          return result;
        }
        SessionData.RegisteredObjectsFields.TryGetValue(objectName, out CriterionConditionFieldsDelegate fields);
        if(fields != null) {
          result.Check(fields(out objectFields));
        }
      }
    }
    catch(Exception ex) {
      result.Add(ex);
    }

		return result;
	}

	#endregion

	#region GetCriteriaCount / GetAllCriteria / GetCriterion	

	/// <summary>
	/// Reads the persisted store on every call; an object with no stored criteria counts as 0
	/// without error.
	/// </summary>
	public static IResult GetCriteriaCount(string objectName, out int count)
	{
		CResult result = EVRIVIKParamsValidator.Validate("GetCriteriaCount", 
        new CParamValidator(nameof(objectName), objectName, null, string.Empty));
		count = 0;

    if(!result || !result.Check(Initialize())) {
			return result;
		}

		try
		{
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        if(!result.Check(LoadCriteriaFromDB(out CriteriaStoredData storedCriteria))) {
          return result;
        }

        if(!storedCriteria.TryGetValue(objectName, out List<CCriterion> criteria)) {
          return result;
        }

        count = criteria.Count;
      }
    }
		catch(Exception ex) {
			result.Add(ex);
		}

		return result;
	}

  /// <summary>
  /// Shared by GetAllCriteria and CheckCriteria and assumes the caller already initialized and
  /// locked. Sorting works on the freshly loaded list, and each returned criterion is a new
  /// CCriterion built from a stored one.
  /// </summary>
  private static IResult _GetAllCriteria(string objectName, CriteriaSortingMode sortMode, out IList<CCriterion> criteria) {
    criteria = new List<CCriterion>();

    CResult result = new CResult("GetAllCriteria");

    if(!result.Check(LoadCriteriaFromDB(out CriteriaStoredData storedCriteria))) {
      return result;
    }

    if(!storedCriteria.TryGetValue(objectName, out List<CCriterion> criteriaForObject)) {
      return result;
    }

    if(sortMode == CriteriaSortingMode.ByPriority)
      criteriaForObject.Sort(new CriteriaByPriorityComparer());

    foreach(CCriterion criterion in criteriaForObject) {
      criteria.Add(new CCriterion(criterion));
    }
    return result;
  }

	public static IResult GetAllCriteria(string objectName, CriteriaSortingMode sortMode, out IList<CCriterion> criteria)
	{
    criteria = null;
    
		CResult result = EVRIVIKParamsValidator.Validate("GetAllCriteria", 
        new CParamValidator(nameof(objectName), objectName, null, string.Empty));
    
    if(!result || !result.Check(Initialize())) {
			return result;
		}

		try
		{
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        result.Append(_GetAllCriteria(objectName, sortMode, out criteria));
      }
    }
		catch(Exception ex) {
			result.Add(ex);
		}

		return result;
	}

  public static IResult GetAllCriteria(string objectName, out IList<CCriterion> criteria) {
    return GetAllCriteria(objectName, CriteriaSortingMode.Unsorted, out criteria);
  }

  /// <summary>
  /// Unsorted keeps the order in which criteria were stored; ByPriority uses
  /// CriteriaByPriorityComparer.
  /// </summary>
  public enum CriteriaSortingMode {
    Unsorted,
    ByPriority
  }

  /// <summary>
  /// Orders by ascending Priority, then by name via string.Compare, then puts equal ids first:
  /// priorities 1 and 2 give -1; equal priorities with names "a" and "b" give a negative value.
  /// </summary>
  internal class CriteriaByPriorityComparer : IComparer<CCriterion> {
    public int Compare(CCriterion x, CCriterion y) {
      int result = x.Priority == y.Priority ? 0 : x.Priority > y.Priority ? 1 : -1;
      if(result == 0)
        result = string.Compare(x.Name, y.Name);
      if(result == 0)
        result = Equals(x.Id, y.Id) ? 0 : 1;
      return result;
    }
  }

  /// <summary>
  /// Returns the first stored criterion with the given action, in stored order; SaveCriterion
  /// relies on this to keep at most one criterion per action and object.
  /// </summary>
  public static IResult GetCriterion(string objectName, WriteAction action, out CCriterion criterion)
  {
		CResult result = EVRIVIKParamsValidator.Validate("GetCriterion", 
        new CParamValidator(nameof(objectName), objectName, null, string.Empty));

		criterion = null;

		if(!result || !result.Check(Initialize())) {
			return result;
		}

		try
		{
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        if(!result.Check(LoadCriteriaFromDB(out CriteriaStoredData storedCriteria))) {
          return result;
        }

        if(!storedCriteria.TryGetValue(objectName, out List<CCriterion> criteria)) {
          return result;
        }

        foreach(CCriterion c in criteria) {
          if(c.Action == action) {
            criterion = new CCriterion(c);
            break;
          }
        }
      }
    }
		catch(Exception ex) {
			result.Add(ex);
		}

		return result;
	}

	/// <summary>
	/// Search by id within one object's criteria; a name with no criteria or an unknown id yields
	/// null and success.
	/// </summary>
	public static IResult GetCriterion(string objectName, IIdentifier id, out CCriterion criterion)
	{
		CResult result = EVRIVIKParamsValidator.Validate("GetCriterion", 
        new CParamValidator(nameof(objectName), objectName, null, string.Empty), 
        new CParamValidator(nameof(id), id, null, CIdentifier.Empty));

		criterion = null;

		if(!result || !result.Check(Initialize())) {
			return result;
		}

		try
		{
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        if(!result.Check(LoadCriteriaFromDB(out CriteriaStoredData storedCriteria))) {
          return result;
        }

        if(!storedCriteria.TryGetValue(objectName, out List<CCriterion> criteria)) {
          return result;
        }

        foreach(CCriterion c in criteria) {
          if(Equals(c.Id, id)) {
            criterion = new CCriterion(c);
            break;
          }
        }
      }
    }
		catch(Exception ex) {
			result.Add(ex);
		}

		return result;
	}
	#endregion

	#region CheckCriteria
    
  /// <summary>
  /// Builds a copy of a condition with its value taken from the instance being checked. A field is
  /// read from the instance only when the stored value is null or the condition is flagged
  /// NewObject; NewObject values go through CheckValue, other values are stored as read. Nested
  /// conditions are filled the same way, recursively, into the copy's Conditions list.
  /// </summary>
  private static CriterionCondition NewFilledCriterionCondition(CriterionCondition cc, object fillObject) {
    CriterionCondition result = new(cc);

    if(cc.FieldName != null) {
      if(cc.Value == null || cc.NewObject) {
        object returnValue;
        // The field name is a property path read through the binder; the first reported error is
        // thrown, which ends the loop and surfaces through CheckCriteria's catch.
        Exception[] error = EVRIVIKPropertyBinder.TryGetValue(fillObject, cc.FieldName, out returnValue).GetErrors<Exception>(true);
        for(int i = 0; i < error.Length; i++) {
          throw error[i];
        }
        if(cc.NewObject) {
          result.Value = result.CheckValue(returnValue);
        }
        else {
          result.Value = returnValue;
        }
      }
    }

    if(cc.Conditions != null) {
      // Cleared before refilling, so the copy ends up with exactly one filled child per original
      // child.
      result.Conditions.Clear();
      foreach(CriterionCondition condition in cc.Conditions) {
        result.Conditions.Add(NewFilledCriterionCondition(condition, fillObject));
      }
    }
  
    return result;
  }

	/// <summary>
	/// Single-subscriber event: add discards any existing handler before attaching the new one, and
	/// adding null just clears it.
	/// </summary>
	public static event EventHandler<CriteriaCheckedEventArgs> CriteriaChecked
	{
		add
		{ 
      // Locks on the session's data object, so concurrent subscriptions in the same session are
      // serialized.
      lock(SessionData) {
				SessionData.CriteriaChecked = null;
         		if(value != null) {
					SessionData.CriteriaChecked += value;
				}
			}
		} 
        
		remove
		{
			lock(SessionData) {
				SessionData.CriteriaChecked -= value;
			}			
		}
	}

	/// <summary>
	/// Raises CriteriaChecked with a null sender; a handler exception is recorded in the result
	/// instead of propagating into CheckCriteria.
	/// </summary>
	private static IResult InvokeCriteriaChecked(object newObjectInstance, CompliedCriteria compliedCriteria)	{
		CResult result = EVRIVIKParamsValidator.Validate("InvokeCriteriaChecked", 
        new CParamValidator(nameof(newObjectInstance), newObjectInstance), 
        new CParamValidator(nameof(compliedCriteria), compliedCriteria));
    
    if(!result) {
			return result;
		}

		try
		{
      
      if(SessionData.CriteriaChecked != null)
      {
        SessionData.CriteriaChecked.Invoke(null, new CriteriaCheckedEventArgs(newObjectInstance, compliedCriteria));
      }
    }
		catch(Exception ex) {
			result.Add(ex);
		}

		return result;
	}
	
	/// <summary>
	/// Finds which stored criteria a new or changed object falls under. The object's runtime type
	/// is resolved to a registered name, its criteria are loaded by priority, each criterion's
	/// conditions are filled from the instance and tested against it, and, when they fail and ask
	/// for existing data, the registered handler looks up similar stored objects. idOnly picks the
	/// id-returning handler over the one returning full objects.
	/// </summary>
	public static IResult CheckCriteria(object newObjectInstance, bool idOnly, out CompliedCriteria compliedCriteria) {
		compliedCriteria = new CompliedCriteria();
		CResult result = EVRIVIKParamsValidator.Validate(FCriteriaResource.CheckCriteria, 
        new CParamValidator(nameof(newObjectInstance), newObjectInstance));

    if(!result || !result.Check(Initialize())) {
      return result;
    }

    try
    {
      if(!result.Check(_GetRegisteredObjectName(newObjectInstance.GetType(), out string objectName))) {
        return result;
      }

      // An unregistered type is reported as an error rather than treated as having no criteria.
      if(objectName == null || objectName.Equals(string.Empty)) {
        result.Add(new CriteriaException(
          FCriteriaResource.UnregisteredObjectType));
        return result;
      }

      if(!result.Check(_GetAllCriteria(objectName, CriteriaSortingMode.ByPriority, out IList<CCriterion> criteria))) {
        return result;
      }

      // Property path of the object's GUID; its presence among the registered fields decides
      // whether Update criteria are rewritten below.
      const string GuidField = "Id.GuidId";

      bool objectHaveGuid = false;

			result.Check(GetRegisteredObjectFields(objectName, out ICollection<CriterionConditionField> objectFields));

      foreach(CriterionConditionField objectField in objectFields)
        if(objectField.Name == GuidField) {
          objectHaveGuid = true;
          break;
        }

      // For objects with a GUID, the Update criterion is turned into "Id.GuidId equals the
      // instance's GUID AND (original conditions)". The value is left null so
      // NewFilledCriterionCondition fills it from the instance. Only the list returned by
      // _GetAllCriteria is changed; nothing is saved.
      if(objectHaveGuid && criteria.Count > 0) {

        CCriterion updateCriterion = null;

        foreach(CCriterion crit in criteria)
          if(crit.Action == WriteAction.Update) {
            updateCriterion = crit;
            break;
          }

        if(updateCriterion != null) {
          IList<CriterionCondition> oldConditions = new List<CriterionCondition>(updateCriterion.Conditions);

          updateCriterion.Conditions.Clear();
          CriterionCondition guidCondition = new();

          guidCondition.Logic = SSLogic.And;
          guidCondition.Value = null;
          guidCondition.FieldName = GuidField;
          guidCondition.Operator = ConditionOperator.Equal;

          updateCriterion.Conditions.Add(guidCondition);

          CriterionCondition oldCondition = new CriterionCondition();
          oldCondition.Logic = SSLogic.OpenBracket;
          oldCondition.Value = null;
          oldCondition.FieldName = null;
          oldCondition.Operator = ConditionOperator.Equal;

          // With no original conditions the rewritten Update criterion tests only the GUID; the
          // bracket node is added only when it has children to group.
          if(oldConditions != null && oldConditions.Count > 0) {
            oldCondition.Conditions = new List<CriterionCondition>();
            oldCondition.Conditions.AddRange(oldConditions);
            updateCriterion.Conditions.Add(oldCondition);
          }
        }
      }

      // Set before the handler checks, so the count of defined criteria is reported even when the
      // method returns early with a warning.
      compliedCriteria.DefinedCriteriaCount = criteria.Count;

      SimilarObjectsEventHandler similarObjectsEventHandler = null;
			SimilarObjectsIdEventHandler similarObjectsIdEventHandler = null;
      
      if(idOnly) {
        SessionData.SimilarObjectsIdHandlers.TryGetValue(objectName, out similarObjectsIdEventHandler);
				if(similarObjectsIdEventHandler == null)
				{
					// A missing handler is a warning, not an error, and ends the check before any
					// criterion is evaluated, so compliedCriteria stays empty.
					result.Add(new EVRIVIKWarning(
                           EVRIVIKUtility.FormatString(FCriteriaResource.NoSpecialSimilarObjectsMethod, objectName)));
					return result;
				}
      }
      else {
				SessionData.SimilarObjectsHandlers.TryGetValue(objectName, out similarObjectsEventHandler);
				if(similarObjectsEventHandler == null)
				{
					result.Add(new EVRIVIKWarning(
                           EVRIVIKUtility.FormatString(FCriteriaResource.NoSpecialSimilarObjectsMethod, objectName)));
					return result;
				}
			}

      foreach(CCriterion criterion in criteria) {
        // During background replication the duplicate-marking actions are skipped entirely; every
        // other action is still checked.
        if(ReplicationScope.ReplicationInProgress && 
          ReplicationScope.BackgroundReplication &&
          (
          criterion.Action == WriteAction.ApprovedDuplicate
          || criterion.Action == WriteAction.PendingDuplicate
          ))
          continue;

        // A criterion without conditions always complies; with StopNext set it also ends the
        // check, so later criteria in priority order are not evaluated.
        if(criterion.Conditions.Count == 0) {
          compliedCriteria.Add(new CompliedCriterion(criterion));
          if(criterion.StopNext) {
            break;
          }
          continue;
        }
        else {
					List<CriterionCondition> compliedConditions = new List<CriterionCondition>();
					
					// Set when any top-level condition is flagged AnyExisting; only then is a
					// failed in-memory test followed by a lookup of existing objects.
					bool anyExisting = false;
					
					foreach (CriterionCondition c in criterion.Conditions)
					{
						if (c.AnyExisting)
							anyExisting = true;
							
						compliedConditions.Add(NewFilledCriterionCondition(c, newObjectInstance));
					}
						
          // Tests the filled conditions against the new object's own values, without consulting
          // stored data.
          bool result2 = CriterionCondition.CheckNewComplies(compliedConditions);

          if(idOnly) {
            IList<IIdentifier> similarObjects = null;
						
						if (!result2 && anyExisting)
						{
							// A failing handler result ends the whole check; criteria already
							// added stay in compliedCriteria, but CriteriaChecked is not raised
							// because the result is no longer successful.
							if (!result.Check(similarObjectsIdEventHandler(compliedConditions, out similarObjects)))
							{
								return result;
							}
						}
							
            // Not complied in memory and no similar ids found means the criterion does not apply.
            // When it complied in memory without a lookup, similarObjects is still null and the
            // criterion is recorded with a null id list.
            if(!result2 && (similarObjects == null || similarObjects.Count <= 0)) {
              continue;
            }

            compliedCriteria.Add(new CompliedCriterion(criterion, similarObjects, new IIdentifiable[] {  }));

            if(criterion.StopNext) {
              break;
            }
          }
          else {
            // Starts as an empty list so that ToIds below has an instance to work on when the
            // handler is never called.
            IList<IIdentifiable> similarObjects = new List<IIdentifiable>();

						if (!result2 && anyExisting)
						{
							if (!result.Check(similarObjectsEventHandler(compliedConditions, out similarObjects)))
							{
                return result;
							}
						}
            
            // When result2 is true and the handler was never called, the criterion is recorded
            // with no similar objects.
            if(result2 || (similarObjects != null && similarObjects.Count > 0)) {
              compliedCriteria.Add(new CompliedCriterion(criterion, similarObjects.ToIds(), similarObjects));
              if(criterion.StopNext) {
                break;
              }
            }
          }
        }
      }

      // Subscribers hear about the check only when it succeeded and at least one criterion
      // applied.
      if(result && compliedCriteria.Count > 0) {
        result.Check(InvokeCriteriaChecked(newObjectInstance, compliedCriteria));
      }
    }
		catch(Exception ex) {
			result.Add(ex);
		}

		return result;
	}
	#endregion

	#region SaveCriterion

  /// <summary>
  /// Reads the whole criteria store. The scope follows FApplication.CriteriainDB: User scope when
  /// criteria live in the database, otherwise workstation and client dependent. A missing entity
  /// yields an empty store so callers can add to it; when the existence check itself fails, the
  /// result carries that failure and the empty store is still returned.
  /// </summary>
  private static IResult LoadCriteriaFromDB(out CriteriaStoredData storedCriteria)
  {
    CResult result = EVRIVIKParamsValidator.Validate("FCriteria.LoadCriteriaFromDB");

    storedCriteria = null;

    try {
      bool entity;

			ConfigEntryScope scope = FApplication.CriteriainDB ? ConfigEntryScope.User : ConfigEntryScope.WorkstationClientDependent;

      if(!result.Check(FConfig.EntityExists(_CriteriaData_FConfig_Entity, scope, out entity)) || !entity) {
        storedCriteria = new CriteriaStoredData();
        return result;
      }

      if(!result.Check(FConfig.GetEntityValue(_CriteriaData_FConfig_Entity, scope, out storedCriteria))) {
        return result;
      }
    }
    catch(Exception ex) {
      result.Add(ex);
    }

    return result;
  }

  /// <summary>
  /// Writes the whole store back, defining the entity first when it does not exist yet. In database
  /// mode the database configuration is saved as well, so the change persists beyond the config
  /// entity.
  /// </summary>
  private static IResult SaveCriteriaInDB(CriteriaStoredData storedCriteria)
  {
    CResult result = EVRIVIKParamsValidator.Validate("FCriteria.LoadCriteriaFromDB");
    try {
      bool entity;

			ConfigEntryScope scope = FApplication.CriteriainDB ? ConfigEntryScope.User : ConfigEntryScope.WorkstationClientDependent;
			
			if (!result.Check(FConfig.EntityExists(_CriteriaData_FConfig_Entity, scope, out entity))) {
        return result;
      }

			if (!entity && !result.Check(FConfig.DefineEntity(_CriteriaData_FConfig_Entity, null, scope))) {
        return result;
      }

			if(!result.Check(FConfig.SetEntityValue(_CriteriaData_FConfig_Entity, storedCriteria, scope))) {
        return result;
      }

			if (FApplication.CriteriainDB) {
        result.Check(DALFInitialization.SaveDatabaseConfig());
      }
    }
    catch(Exception ex) {
      result.Add(ex);
    }

    return result;
  }

	/// <summary>
	/// Adds or updates one criterion, keeping at most one criterion per action for each object. New
	/// criteria (DataState with the Added flag) receive a fresh GUID id. The caller's instance is
	/// given the new id and Unchanged state, while a new CCriterion built from it, stamped with
	/// this instance's id, is what gets stored.
	/// </summary>
	public static IResult SaveCriterion(CCriterion criterion)
	{
		CResult result = EVRIVIKParamsValidator.Validate("FCriteria.SaveCriterion", 
			new CParamValidator("criterion/criterion.Name", criterion, null!= criterion && !string.IsNullOrEmpty(criterion.Name)));

		if(!result || !result.Check(Initialize())) {
			return result;
		}

		try
		{			
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {

        // The object name comes from the criterion's ObjectType through the exact-then-subclass
        // search, not from a name supplied by the caller.
        if(!result.Check(GetRegisteredObjectName(criterion.ObjectType, out string objectName))) {
          return result;
        }

				if(!result.Check(LoadCriteriaFromDB(out CriteriaStoredData storedCriteria))) {
					return result;
				}
        
				// The list is put into the store right away, so a first criterion for an object is
				// saved by the SaveCriteriaInDB call below.
				if(!storedCriteria.TryGetValue(objectName, out List<CCriterion> criteria)) {
					criteria = new List<CCriterion>();
					storedCriteria[objectName] = criteria;
				}

        bool add = (criterion.DataState & DataState.Added) != 0;

        // Assigned before the duplicate-action check, so a new criterion can never share an id
        // with an existing one and any stored criterion with the same action is a conflict.
        if(add)
          criterion.Id = new CIdentifier(Guid.NewGuid());

        if(!result.Check(GetCriterion(objectName, criterion.Action, out CCriterion actionCriterion))) {
          return result;
        }
        
        // An existing criterion for the same action with another id blocks the save; the message
        // goes in both as an error and as info.
        if(actionCriterion != null && !actionCriterion.Id.Equals(criterion.Id)) {
          CriteriaException ex = new CriteriaException(
            FCriteriaResource.ActionAlreadyDefined,
            criterion.GetNameFromAction(), objectName);
          result.Add(ex);
          result.AddInfo(ex.Message);
          return result;
        }

        criterion.DataState = DataState.Unchanged;

        criterion = new CCriterion(criterion);

        criterion.InstanceId = FApplication.InstanceId;

        if(add) {
          criteria.Add(criterion);
        }
        else
        {	
          // Updates replace the first stored entry with the same id, keeping its position.
          for(int i = 0; i < criteria.Count; i++)
          {
            actionCriterion = criteria[i];

            if(Equals(actionCriterion.Id, criterion.Id))
            {
              criteria[i] = criterion;
              break;
            }
          }
        }

        if(!result.Check(SaveCriteriaInDB(storedCriteria))) {
          return result;
        }		

        // Notification is sent only after the store was saved successfully.
        result.Check(InvokeCriterionChanged(criterion.Id, add ? DataChangeType.Add : DataChangeType.Modify));
      }
    }
		catch(Exception ex) {
			result.Add(ex);
		}

		return result;
	}
	
	#endregion

	#region DeleteCriterion
	
	/// <summary>
	/// Removes the criterion with the given id from one object's list. An object with no stored
	/// criteria returns at once without writing. Otherwise the store is written even when no id
	/// matched, but CriterionChanged fires only on an actual removal.
	/// </summary>
	public static IResult DeleteCriterion(string objectName, IIdentifier id)
	{
		CResult result = EVRIVIKParamsValidator.Validate("DeleteCriterion", 
        new CParamValidator(nameof(objectName), objectName, null, string.Empty), 
        new CParamValidator(nameof(id), id, null, CIdentifier.Empty));
    
    if(!result || !result.Check(Initialize())) {
			return result;
		}
		try
		{
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        if(!result.Check(LoadCriteriaFromDB(out CriteriaStoredData storedCriteria))) {
          return result;
        }

        bool deleted = false;

        if(!storedCriteria.TryGetValue(objectName, out List<CCriterion> criteria)) {
          return result;
        }

        for(int i = 0; i < criteria.Count; i++) {
          if(Equals(criteria[i].Id, id)) {
            criteria.RemoveAt(i);
            deleted = true;
            break;
          }
        }

        if(!result.Check(SaveCriteriaInDB(storedCriteria))) {
          return result;
        }

        if(deleted) {
          result.Check(InvokeCriterionChanged(id, DataChangeType.Delete));
        }
      }
    }
		catch(Exception ex) {
			result.Add(ex);
		}

		return result;
	}
	#endregion

	#region CriterionChanged

  /// <summary>
  /// Each subscriber is handed to FCommonServer.BeginInvoke separately; this method does not gather
  /// their returned results, so a subscriber failure does not reach the caller's result.
  /// </summary>
  private static IResult InvokeCriterionChanged(IIdentifier id, DataChangeType changeType) {
		CResult result = EVRIVIKParamsValidator.Validate("InvokeCriterionChanged", 
			new CParamValidator(nameof(id), id, null, CIdentifier.Empty));

		if(!result) {
			return result;
		}

		try
		{
			if (SessionData.CriterionChanged != null)
			{
        foreach(ResultEventHandler<DataChangedEventArgs> singleCast in SessionData.CriterionChanged.GetInvocationList()) {
            FCommonServer.BeginInvoke(null, singleCast, new DataChangedEventArgs(id, changeType), null, null);
        }
      }
    }
		catch(Exception ex) {
			result.Add(ex);
		}

		return result;
	}

	/// <summary>
	/// Multi-subscriber event stored in session data; add and remove combine delegates under the
	/// session-data lock so concurrent subscriptions in one session do not lose updates.
	/// </summary>
	public static event ResultEventHandler<DataChangedEventArgs> CriterionChanged
	{
		add {
			lock(FCriteria.SessionData) {
				FCriteria.SessionData.CriterionChanged = (ResultEventHandler<DataChangedEventArgs>)Delegate.Combine(FCriteria.SessionData.CriterionChanged, value);
			}
    }
		remove {
			lock(FCriteria.SessionData) {
				FCriteria.SessionData.CriterionChanged = (ResultEventHandler<DataChangedEventArgs>)Delegate.Remove(FCriteria.SessionData.CriterionChanged, value);
			}
		}
	}

	#endregion
    
	#region Import / Export

  /// <summary>
  /// Builds the set to export: an empty object name exports the whole loaded store; a named object
  /// exports only its stored criteria, filtered to one action unless WriteAction.None is given. An
  /// object with no criteria yields an empty store. A BadResultException contributes the result it
  /// carries rather than the exception itself.
  /// </summary>
  private static IResult _GetCriteriaToExport(string objectName, WriteAction action, out CriteriaStoredData toExportCriteria) {
    CResult result = new(FCriteriaResource.GetCriteriatoExport);
    toExportCriteria = new CriteriaStoredData();
    try {
      CriteriaStoredData storedCriteria;
      EVRIVIKUtility.Verify(LoadCriteriaFromDB(out storedCriteria));
      // An empty object name exports the whole store; WriteAction.None exports every action
      // of the named object.
      if(objectName != String.Empty) {
        List<CCriterion> criteria;
        List<CCriterion> criteriaToAdd = new List<CCriterion>();
        if(storedCriteria.TryGetValue(objectName, out criteria)) {
          if(action != WriteAction.None) {
            foreach(CCriterion criterion in criteria) {
              if(criterion.Action == action)
                criteriaToAdd.Add(new CCriterion(criterion));
            }
            toExportCriteria.Add(objectName, criteriaToAdd);
          } else
            toExportCriteria.Add(objectName, criteria);
        }
      } else {
        toExportCriteria = storedCriteria;
      }
    } catch(BadResultException ex) {
      result.Add(ex.Result);
    } catch(Exception ex) {
      result.Add(ex);
    }

    return result;
  }

  /// <summary>
  /// Only null is checked for objectName here, because an empty name is a valid request for
  /// everything.
  /// </summary>
  public static IResult GetCriteriaToExport(string objectName, WriteAction action, out CriteriaStoredData toExportCriteria) {
    CResult result = EVRIVIKParamsValidator.Validate(FCriteriaResource.GetCriteriatoExport,
        new CParamValidator(nameof(objectName), objectName));
    toExportCriteria = new CriteriaStoredData();

    if(!result || !result.Check(Initialize())) {
      return result;
    }

    try
    {
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        result.Add(_GetCriteriaToExport(objectName, action, out toExportCriteria));
      }
    }
    catch(Exception ex) {
      result.Add(ex);
    }

    return result;
  }

  /// <summary>
  /// Merges imported criteria into the stored ones and saves the imported dictionary as the new
  /// store, so the input is modified in place. Every imported criterion gets a fresh id; one whose
  /// action matches a stored criterion of the same object takes over the stored id and becomes a
  /// Modify. Example: stored X {Insert id1, Update id2} with imported X {Update} keeps id2 for
  /// Update; Insert id1 is kept, or reported as Delete when deleteAction is set.
  /// </summary>
  private static IResult _MergeCriteriaStoredData(bool deleteBO, bool deleteAction, CriteriaStoredData criteria) {
    CResult result = new(FCriteriaResource.MergeCriteria);

    try {
      Dictionary<IIdentifier, DataChangeType> changeList = new Dictionary<IIdentifier, DataChangeType>();

      CriteriaStoredData currentCriteria;
      EVRIVIKUtility.Verify(LoadCriteriaFromDB(out currentCriteria));

      //nowe criteria maj¹ swoje GUIDy
      foreach(KeyValuePair<string, List<CCriterion>> boCriterion in criteria) {
        foreach(CCriterion crit in boCriterion.Value) {
          crit.Id = new CIdentifier(Guid.NewGuid());
          changeList.Add(crit.Id, DataChangeType.Add);
          crit.InstanceId = FApplication.InstanceId;
        }
      }

      //sprawdzanie czy istniej¹ kryteria, które powinny zostaæ usuniête lub wymienione
      foreach(KeyValuePair<string, List<CCriterion>> boCriterion in currentCriteria) {
        List<CCriterion> criterionValueList;
        if(criteria.TryGetValue(boCriterion.Key, out criterionValueList)) {
          foreach(CCriterion crit in boCriterion.Value) {
            bool found = false;
            foreach(CCriterion newCriterion in criterionValueList) {
              if(newCriterion.Action == crit.Action) {
                found = true;
                changeList.Remove(newCriterion.Id);
                newCriterion.Id = crit.Id;
                changeList.Add(newCriterion.Id, DataChangeType.Modify);
                break;
              }
            }

            // Stored criteria whose action is absent from the import are either dropped (and
            // notified as deleted) or appended to the imported list so they survive the save.
            if(!found)
              if(deleteAction)
                changeList.Add(crit.Id, DataChangeType.Delete);
              else {
                criterionValueList.Add(crit);
              }
          }
        } else {
          // Objects missing from the import are carried over unchanged, or, with deleteBO, all
          // their criteria are notified as deleted and left out of the saved store.
          if(!deleteBO)
            criteria.Add(boCriterion.Key, boCriterion.Value);
          else
            foreach(CCriterion newCriterion in boCriterion.Value) {
              changeList.Add(newCriterion.Id, DataChangeType.Delete);
            }
        }
      }

      // Notifications are sent only after the merged store has been saved, one per changed id.
      if(!result.Check(SaveCriteriaInDB(criteria)))
        return result;

      foreach(KeyValuePair<IIdentifier, DataChangeType> dataChange in changeList)
        result.Check(InvokeCriterionChanged(dataChange.Key, dataChange.Value));
    } catch(BadResultException ex) {
      result.Add(ex.Result);
    } catch(Exception ex) {
      result.Add(ex);
    }

    return result;
  }

  public static IResult MergeCriteriaStoredData(bool deleteBO, bool deleteAction, CriteriaStoredData criteria) {
    CResult result = EVRIVIKParamsValidator.Validate(FCriteriaResource.MergeCriteria,
        new CParamValidator(nameof(criteria), criteria));

    if(!result || !result.Check(Initialize())) {
      return result;
    }

    try
    {
      using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        result.Add(_MergeCriteriaStoredData(deleteBO, deleteAction, criteria));
      }
    }
    catch(Exception ex) {
      result.Add(ex);
    }

    return result;
  }

  #endregion

  /// <summary>
  /// Registered per object for GUID agreement and handed back by GetDataReaderDelegateForObject;
  /// the extra columns, joins, conditions and ordering are passed through to the reader it builds.
  /// </summary>
  public delegate IResult ObjectDataReaderDelegate(out DALDataReader dataReader, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols);
  /// <summary>
  /// Called by GetRelatedGuidsPairsListForObject; whatever it returns is de-duplicated there.
  /// </summary>
  public delegate IResult ObjectRelatedGuidsPairsDelegate(IIdentifiable master, IIdentifiable local, out IList<RelatedGuidPairs> guids);
  public delegate IResult GuidsRewriteDelegate(Type objectType, Guid newGuid, Guid oldGuid);
  public delegate IResult GetObjectDelegate(IIdentifier id, out IIdentifiable obj);

  /// <summary>
  /// Called on demand whenever registered fields are requested, including by CheckCriteria to see
  /// whether the object exposes Id.GuidId.
  /// </summary>
  public delegate IResult CriterionConditionFieldsDelegate(out ICollection<CriterionConditionField> fields);

  /// <summary>
  /// Called by CheckCriteria with conditions already filled from the checked instance, only when
  /// those conditions fail in memory and one is flagged AnyExisting; the id variant serves idOnly
  /// checks.
  /// </summary>
  public delegate IResult SimilarObjectsEventHandler(IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects);
  public delegate IResult SimilarObjectsIdEventHandler(IEnumerable<CriterionCondition> conditions, out IList<IIdentifier> similarObjects);
}
