/*
 * Manages personal data disclosure records and gives the rest of the program one static entry
 * point for them. When a firm logs on, Initialize builds a shared catalog of disclosable fields by
 * reading PersonalDataDisclosureAttribute from the public properties of CPerson,
 * CPostOfficeAddress and CTeleITContact, then registers the disclosure type with the criteria,
 * conflict and GUID agreement modules. Reads go through one DAL request that joins disclosures to
 * persons. Saves let _GetCompliedCriteria pick write actions, which _AddPDDisclosure,
 * _ModifyPDDisclosure and _RemovePDDisclosure carry out in transaction scopes before notifying
 * session handlers. Per-session flags and handlers live in CSessionData, while the field catalog
 * is one static dictionary that is locked on every access.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Lorvomex.Common.Defs;
using System.Data;
using System.Data.Common;
using Lorvomex.Common.Users;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Application;
using System.Text;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Subjects.Contacts;

namespace Lorvomex.Common.Subjects.PersonalDataDisclosures
{
	#region namespace

	public static class FPersonalDataDisclosures
	{
		#region SessionData

		/// <summary>
		/// Per-session state for this module. One instance is kept in the current session, so both
		/// initialization flags and the handler list are separate for each session.
		/// </summary>
		class CSessionData
		{
			/// <summary>
			/// Informacja o trwającej inicjalizacji modułu
			/// </summary>
			public bool Initializing = false;

			/// <summary>
			/// Informacja o zainicjalizowaniu modułu
			/// </summary>
			public BoolLock Initialized = new BoolLock(false);

			/// <summary>
			/// list of handlers for personal data disclosure changed event
			/// </summary>
			public List<ResultEventHandler<PersonalDataDisclosureChangedEventArgs>>
				PersonalDataDisclosureChangedHandlers =
					new List<ResultEventHandler<PersonalDataDisclosureChangedEventArgs>>();

		}

		private static CSessionData SessionData
		{
			get
			{
				// The session key is the simple type name, so every access within one session
				// resolves to the same stored instance.
				string pdnPersonalDataDisclosureModule = typeof(FPersonalDataDisclosures).Name;
				CSessionData sessionData = FCommonServer.CurrentSession.GetData<CSessionData>(pdnPersonalDataDisclosureModule);
				// On the first access in a session nothing is stored yet, so a fresh instance with
				// both flags false and no handlers is created and stored under the key.
				if (sessionData == null)
				{
					sessionData = new CSessionData();
					FCommonServer.CurrentSession[pdnPersonalDataDisclosureModule] = sessionData;
				}

				return sessionData;
			}
		}

		#endregion

		#region pole prywatne

		/// <summary>
		/// Field catalog shared by all sessions, since it is static. It maps a type to its
		/// disclosable properties, sorted by the attribute's Sort value. Every method that reads or
		/// rebuilds it locks on the dictionary itself.
		/// </summary>
		private static readonly Dictionary<Type, SortedList<int, CFieldDisclosure>> DisclosureFieldNames2DataNames = new Dictionary<Type, SortedList<int, CFieldDisclosure>>();

		#endregion

		#region static constructors
		static FPersonalDataDisclosures()
		{

			// Runs once per application domain. Only the session-open hook is attached here, and
			// the other subscriptions are made from it for each opened session.
			FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);

		}
		#endregion

		#region RW 64350
		/// <summary>
		/// Rebuilds the catalog for the three supported types while holding the catalog lock.
		/// Readers therefore never see a half-built catalog, and Clear comes first so a repeat call
		/// from a later Initialize does not fail on Dictionary.Add with a key that is already
		/// present.
		/// </summary>
		private static void _ReadAllDisclosuresNames()
		{
			lock (DisclosureFieldNames2DataNames)
			{
			DisclosureFieldNames2DataNames.Clear();
			SortedList<int, CFieldDisclosure> sl = null;
			FPersonalDataDisclosures._ReadDisclosuresNames(typeof(CPerson), out sl);
			if(sl != null)
			DisclosureFieldNames2DataNames.Add(typeof(CPerson), sl);
			sl = null;
			FPersonalDataDisclosures._ReadDisclosuresNames(typeof(CPostOfficeAddress), out sl);
			if(sl != null)
			DisclosureFieldNames2DataNames.Add(typeof(CPostOfficeAddress), sl);
			sl = null;
			FPersonalDataDisclosures._ReadDisclosuresNames(typeof(CTeleITContact), out sl);
			if (sl != null)
			DisclosureFieldNames2DataNames.Add(typeof(CTeleITContact), sl);
			}
		}

		/// <summary>
		/// Type.GetProperties() with no flags returns public instance and static properties. A
		/// property is listed only when exactly one PersonalDataDisclosureAttribute is found,
		/// inherited ones included. The list is keyed by Sort, so attributes with Sort 3 and 1 come
		/// out in the order 1, 3. If two properties of one type share a Sort value, SortedList.Add
		/// throws, and the exception reaches the catch in Initialize.
		/// </summary>
		private static void _ReadDisclosuresNames(Type t, out SortedList<int, CFieldDisclosure> names)
		{
			List<PropertyInfo> pi = new List<PropertyInfo>();
			pi.AddRange(t.GetProperties());
			// names is assigned before the loop, so the caller always receives a list, which is
			// empty when no property carries the attribute.
			names = new SortedList<int, CFieldDisclosure>();
			foreach (PropertyInfo a in pi)
			{
				object[] attributeList = a.GetCustomAttributes(typeof(PersonalDataDisclosureAttribute), true);
				if (attributeList != null && attributeList.Length == 1)
				{
					PersonalDataDisclosureAttribute att = attributeList[0] as PersonalDataDisclosureAttribute;
					if (att != null)
					{
						names.Add(att.Sort, new CFieldDisclosure(a.Name, att.Name));
					}
				}
			}
		} 
		#endregion

		#region Event Handlers

		/// <summary>
		/// Each opened session attaches the entity registration handler and the firm logon and
		/// logoff handlers, which call Initialize and Deinitialize.
		/// </summary>
		private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
		{
			DALFRegistration.RegisterEntitiesEvent +=
				new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);
			FApplication.FirmLoggedOn += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOn);
			FApplication.FirmLoggedOff += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOff);
		}

		static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
		{
			// Registers the tables of a new DSPersonalDataDisclosures dataset with the DAL.
			return DALFRegistration.RegisterEntitiesDefault(new DSPersonalDataDisclosures(), true);
		}

		static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
		{
			// The result of Initialize is wrapped in a new CResult before it is handed back to the
			// logon event.
			IResult result = new CResult(Initialize());
			return result;
		}

		static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
		{
			IResult result = Deinitialize();
			return result;
		}

		#endregion

		#region public Initialize

		/// <summary>
		/// Initialize can be called many times, and every public operation calls it first. The lock
		/// is the session's Initialized object. Because Monitor locks are re-entrant, the
		/// Initializing flag is what stops a nested call on the same thread from running the setup
		/// twice. Both early returns give back a result with no errors. Initialized becomes true
		/// only when nothing throws, and a dependency error from FPersons returns before the
		/// catalog is built.
		/// </summary>
		public static IResult Initialize()
		{
			CResult result = CResult.New(FPersonalDataDisclosuresResource.Initialize_FPersonalDataDisclosures);

			lock (SessionData.Initialized)
			{
				if (SessionData.Initialized)
				{
					return result;
				}

				if (SessionData.Initializing)
				{
					return result;
				}

				try
				{
					SessionData.Initializing = true;

					// FPersons is set up first. On error the method returns at once, so neither
					// the catalog nor the registrations depend on a person module that failed to
					// initialize.
					result.Check(FPersons.Initialize());
					if (result.Error)
						return result;

					// The catalog has to exist before any validation runs, because
					// ValidatePDDisclosure checks DisclosedData against it.
					_ReadAllDisclosuresNames();

					// EVRIVIKUtility.Verify wraps each registration. A failed registration is recorded
					// in result but does not stop the method, so Initialized can still become
					// true.
					EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObject("Udostępnienie danych osobowych", typeof(CPersonalDataDisclosure),
						new FCriteria.CriterionConditionFieldsDelegate(GetCriterionConditionFields),
						new FCriteria.SimilarObjectsEventHandler(GetSimilarObjects),
						new FCriteria.SimilarObjectsIdEventHandler(GetSimilarObjectsId))));

					//konflikty
					EVRIVIKUtility.Verify(result.Check(FConflicts.RegisterObject("Udostępnienie danych osobowych",
						typeof(CPersonalDataDisclosure),
						new FConflicts.GetObjDelegate(_GetPDDisclosure),
						new FConflicts.SaveObjDelegate(_SavePDDisclosure),
						new FConflicts.RemoveObjDelegate(RemovePDDisclosure),
						new FConflicts.ObjectTableAndJoinCriteriaDelegate(GetTableAndJoinCriteria),
						new FConflicts.ObjectConflictColumnsDelegate(GetConflictColumns))));

					// uzgadnianie uuid
					EVRIVIKUtility.Verify(
						result.Check(FCriteria.RegisterObjectForGuidAgreement(3,
							"Udostępnienie danych osobowych", typeof(CPersonalDataDisclosure), null,
							typeof(DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable), null,
							new FCriteria.ObjectDataReaderDelegate(_GetPDDisclosuresReader),
							new FCriteria.GetObjectDelegate(_GetPDDisclosure))));


					// This is reached only when no exception was thrown above. An exception (for
					// example a duplicate Sort value) leaves the flag false, so the next call
					// tries the whole setup again.
					SessionData.Initialized.State = true;
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				finally
				{
					// The flag is reset even when setup fails, otherwise every later call would
					// take the early return and never retry.
					SessionData.Initializing = false;
				}
			}

			return result;
		} 
		#endregion

		#region public Deinitialize

		/// <summary>
		/// Only turns the session's Initialized flag off. The static catalog and the registrations
		/// made by Initialize are left alone, so the next Initialize reads the names again and
		/// registers again. Calls made while the module is not initialized, or while setup is
		/// running, return at once.
		/// </summary>
		public static IResult Deinitialize()
		{
			CResult result = EVRIVIKParamsValidator.Validate(FPersonalDataDisclosuresResource.Deinitialize_FPersonalDataDisclosures);

			lock (SessionData.Initialized)
			{
				if (!SessionData.Initialized)
				{
					return result;
				}

				if (SessionData.Initializing)
				{
					return result;
				}

				try
				{
					SessionData.Initializing = true;
					SessionData.Initialized.State = false;
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				finally
				{
					SessionData.Initializing = false;
				}
			}

			return result;
		}

		#endregion
		#region public void StaticConstruct()
		/// <summary>
		/// Empty body. Calling any static member makes sure the static constructor has run, which
		/// attaches the session-open hook.
		/// </summary>
		public static void StaticConstruct()
		{
		}
		#endregion

		#region public static event PersonalDataDisclosureChanged

		/// <summary>
		/// Queues every handler registered in the current session through
		/// FCommonServer.BeginInvoke, so the save path does not wait for them. Nothing is sent
		/// while replication is in progress. A failure to queue one handler is added to the result
		/// and the loop moves on to the next. The add, modify and remove paths ignore the returned
		/// result, so a notification problem never changes the outcome of a save.
		/// </summary>
		static IResult OnPersonalDataDisclosuresChanged(IIdentifier obj, DataChangeType changeType)
		{
			CResult cResult = EVRIVIKParamsValidator.Validate(FPersonalDataDisclosuresResource.OnPersonalDataDisclosure);
			if(!cResult)
			{
				return cResult;
			}
			try
			{
				if (!ReplicationScope.ReplicationInProgress)
				{
					foreach (ResultEventHandler<PersonalDataDisclosureChangedEventArgs> handler in SessionData.PersonalDataDisclosureChangedHandlers)
					{
						try
						{
							// Each handler is queued inside a PermissionScope that uses the
							// inherited option.
							using (new PermissionScope(PermissionScopeOption.UseInherited))
							{
								FCommonServer.BeginInvoke(null, handler, new PersonalDataDisclosureChangedEventArgs(obj, changeType), null, null);
							}
						}
						catch (Exception e)
						{
							cResult.Add(e);
						}
					}
				}
			}
			catch (Exception e)
			{
				cResult.Add(e);
			}
			return cResult;
		}

		/// <summary>
		/// The event stores handlers in the session's list instead of a static delegate, so
		/// subscriptions apply only to the session that made them. List.Contains and Remove use
		/// delegate equality (same target and method). Adding an equal handler twice throws
		/// PDDisclosuresHandlerAlreadyRegisteredException, and removing one that is not present
		/// throws PDDisclosuresHandlerNotRegisteredWarning.
		/// </summary>
		public static event ResultEventHandler<PersonalDataDisclosureChangedEventArgs> PersonalDataDisclosureChanged
		{
			add
			{
				lock (SessionData.PersonalDataDisclosureChangedHandlers)
				{
					if (!SessionData.PersonalDataDisclosureChangedHandlers.Contains(value))
					{
						SessionData.PersonalDataDisclosureChangedHandlers.Add(value);
					}
					else
					{
						throw new PDDisclosuresHandlerAlreadyRegisteredException();
					}
				}
			}
			remove
			{
				lock (SessionData.PersonalDataDisclosureChangedHandlers)
				{
					if (!SessionData.PersonalDataDisclosureChangedHandlers.Remove(value))
					{
						throw new PDDisclosuresHandlerNotRegisteredWarning();
					}
				}
			}
		}

		#endregion
		#region public IResult GetDisclosureFieldNames2DataNames(Type t, out SortedList<int, CFieldDisclosure> disclosureFieldNames2DataNames)

		/// <summary>
		/// Returns a copy of one type's catalog entry, so callers can change their list without
		/// touching the shared catalog. For a type that is not in the catalog the out value stays
		/// null and the result carries no error.
		/// </summary>
		public static IResult GetDisclosureFieldNames2DataNames(Type t, out SortedList<int, CFieldDisclosure> disclosureFieldNames2DataNames)
		{
			CResult cResult = CResult.New("GetDisclosureFieldNames2DataNames");
			disclosureFieldNames2DataNames = null;
			// The lock statement wraps the whole try block, so the catalog is read while the lock
			// is held.
			lock (FPersonalDataDisclosures.DisclosureFieldNames2DataNames)
			try
			{
				if (FPersonalDataDisclosures.DisclosureFieldNames2DataNames.ContainsKey(t))
				{
					disclosureFieldNames2DataNames = new SortedList<int, CFieldDisclosure>(FPersonalDataDisclosures.DisclosureFieldNames2DataNames[t]);
				}
			}
			catch (Exception e)
			{
				cResult.Add(e);	
			}
			return cResult;
		}

		#endregion


		#region public static IResult GetAllDisclosureFieldNames2DataNames(out SortedList<int, CFieldDisclosure> disclosureFieldNames2DataNames)
		/// <summary>
		/// Merges the entries of all three types into one list keyed by Sort, in the order person,
		/// address, contact. Each source is copied before it is iterated. When two types use the
		/// same Sort value, SortedList.Add throws; the exception is added to the result and the
		/// caller keeps the partly filled list. For example, if CPerson uses Sort 1 and an address
		/// property also uses Sort 1, the address entries stop at that key.
		/// </summary>
		public static IResult GetAllDisclosureFieldNames2DataNames(out SortedList<int, CFieldDisclosure> disclosureFieldNames2DataNames)
		{
			CResult cResult = CResult.New("GetDisclosureFieldNames2DataNames");
			disclosureFieldNames2DataNames = new SortedList<int, CFieldDisclosure>();
			lock (DisclosureFieldNames2DataNames)
			try
			{
				SortedList<int, CFieldDisclosure> sl = null;
				if (DisclosureFieldNames2DataNames.ContainsKey(typeof(CPerson)))
				{
					sl = new SortedList<int, CFieldDisclosure>(DisclosureFieldNames2DataNames[typeof(CPerson)]);
					foreach (int key in sl.Keys)
					{
						disclosureFieldNames2DataNames.Add(key, sl[key]);
					}
				}
				if (DisclosureFieldNames2DataNames.ContainsKey(typeof(CPostOfficeAddress)))
				{
					sl = new SortedList<int, CFieldDisclosure>(DisclosureFieldNames2DataNames[typeof(CPostOfficeAddress)]);
					foreach (int key in sl.Keys)
					{
						disclosureFieldNames2DataNames.Add(key, sl[key]);
					}
				}

				if (DisclosureFieldNames2DataNames.ContainsKey(typeof(CTeleITContact)))
				{
					sl = new SortedList<int, CFieldDisclosure>(DisclosureFieldNames2DataNames[typeof(CTeleITContact)]);
					foreach (int key in sl.Keys)
					{
						disclosureFieldNames2DataNames.Add(key, sl[key]);
					}
				}
			}
			catch (Exception e)
			{
				cResult.Add(e);
			}
			return cResult ;
		}
		#endregion
		#region public static IResult GetAllDisclosureFieldNames(out List<string> fieldNames)
		/// <summary>
		/// Produces a flat list of FieldName values: person entries first, then address, then
		/// contact, each in ascending Sort order. Unlike the keyed merge above, a List allows
		/// repeats, so equal Sort values across types cause no error here. ValidatePDDisclosure
		/// uses this list to check DisclosedData.
		/// </summary>
		public static IResult GetAllDisclosureFieldNames(out List<string> fieldNames)
		{
			CResult cResult = CResult.New("GetAllDisclosureFieldNames");
			fieldNames = new List<string>();
			lock (DisclosureFieldNames2DataNames)
			try
			{
				SortedList<int, CFieldDisclosure> sl = null;
				if (DisclosureFieldNames2DataNames.ContainsKey(typeof(CPerson)))
				{
					sl = new SortedList<int, CFieldDisclosure>(DisclosureFieldNames2DataNames[typeof(CPerson)]);
					foreach (int key in sl.Keys)
					{
						fieldNames.Add(sl[key].FieldName);
					}
				}
				if (DisclosureFieldNames2DataNames.ContainsKey(typeof(CPostOfficeAddress)))
				{
					sl = new SortedList<int, CFieldDisclosure>(DisclosureFieldNames2DataNames[typeof(CPostOfficeAddress)]);
					foreach (int key in sl.Keys)
					{
						fieldNames.Add(sl[key].FieldName);
					}
				}
				if (DisclosureFieldNames2DataNames.ContainsKey(typeof(CTeleITContact)))
				{
					sl = new SortedList<int, CFieldDisclosure>(DisclosureFieldNames2DataNames[typeof(CTeleITContact)]);
					foreach (int key in sl.Keys)
					{
						fieldNames.Add(sl[key].FieldName);
					}
				}
			}
			catch (Exception e)
			{
				cResult.Add(e);
			}
			return cResult;
		}
		#endregion

		#region public CPersonalDataDisclosure NewPDDisclosure()	- tworzenie nowego udostępnienia

		/// <summary>
		/// Creates an empty disclosure after making sure the module is initialized. UserId is
		/// filled only when the current login can be resolved. Otherwise it is left unset, the
		/// result still succeeds, and ValidatePDDisclosure later rejects the empty UserId.
		/// </summary>
		public static IResult NewPDDisclosure(out IPersonalDataDisclosure pdDisclosure)
		{
			pdDisclosure = null;
			CResult cResult = EVRIVIKParamsValidator.Validate(FPersonalDataDisclosuresResource.NewPersonalDataDisclosuresResource);

			cResult.Check(Initialize());
			if (!cResult.Success)
			{
				return cResult;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
					pdDisclosure = new CPersonalDataDisclosure();
					IIdentifier pId;
					if (FLoginService.GetCurrentUserId(out pId).Success)
					{
						pdDisclosure.UserId = new CIdentifier(pId);
					}
				}
			}
			catch (Exception e)
			{
				cResult.Add(e);
			}
			return cResult;
		} 

		#endregion

		#region public static IResult ValidatePDDisclosure(IPersonalDataDisclosure pdDisclosure)
		/// <summary>
		/// Waliduje obiekt
		/// </summary>
		public static IResult ValidatePDDisclosure(IPersonalDataDisclosure pdDisclosure)
		{
			// Collects every rule violation as an ObjectValidationException instead of stopping at
			// the first one, so a single call reports all invalid fields. A null object is the
			// only case that returns early, because each later check reads its properties.
			CResult cResult = new CResult(FPersonalDataDisclosuresResource.ValidatePersonalDataDisclosure);
			cResult.Check(Initialize());
			if (!cResult.Success)
			{
				return cResult;
			}

			if (pdDisclosure == null)
			{
				cResult.Add(new ObjectValidationException("Obiekt nie został zainstancjonowany, ma wartość null", typeof(IPersonalDataDisclosure).Name));
				return cResult;
			}
			
			try
			{

				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
					// The table is created only so the length checks can read the MaxLength of
					// each column.
					DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable t = new DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable();
					#region DataReceiverName		
					if (string.IsNullOrEmpty(pdDisclosure.DataReceiverName))
					{
						cResult.Add(new ObjectValidationException("Nazwa odbiorcy danych nie może być pusta", "DataReceiverName"));
					}
					else if (pdDisclosure.DataReceiverName.Length > t.DataReceiverNameColumn.MaxLength)
					{
						cResult.Add(new ObjectValidationException(string.Format("Długość nazwy odbiorcy danych nie może przekraczać {0} znaków", t.DataReceiverNameColumn.MaxLength), "DataReceiverName"));
					}
					#endregion

					#region DataReceiverAddress
					// The receiver address is optional, so only its length is checked, and only
					// when a value is present.
					if (!string.IsNullOrEmpty(pdDisclosure.DataReceiverAddress))
					{
						if (pdDisclosure.DataReceiverAddress.Length > t.DataReceiverAddressColumn.MaxLength)
						{
							cResult.Add(new ObjectValidationException(string.Format("Długość adresu odbiorcy danych nie może przekraczać {0} znaków", t.DataReceiverAddressColumn.MaxLength), "DataReceiverAddress"));
						}
					}
					#endregion

					#region DisclosureDate
					// The date must lie within EVRIVIKDateTime.MinValue and EVRIVIKDateTime.MaxValue.
					DateTime date = pdDisclosure.DisclosureDate;
					if (pdDisclosure.DisclosureDate > EVRIVIKDateTime.MaxValue)
					{
						cResult.Add(new ObjectValidationException(string.Format("Data udostępnienia danych nie może być późniejsza niż {0}", EVRIVIKDateTime.MaxValue.ToString()), "DisclosureDate"));
					}
					date = pdDisclosure.DisclosureDate;
					if (pdDisclosure.DisclosureDate < EVRIVIKDateTime.MinValue)
					{
						cResult.Add(new ObjectValidationException(string.Format("Data udostępnienia danych nie może być wcześniejsza niż {0}", EVRIVIKDateTime.MinValue.ToString()), "DisclosureDate"));
					}
					#endregion

					#region UserId
					// UserId and PersonId must both hold an identifier, as checked by
					// CIdentifier.IsNullOrEmpty.
					if (CIdentifier.IsNullOrEmpty(pdDisclosure.UserId))
					{
						cResult.Add(new ObjectValidationException("Identyfikator użytkownika wprowadzającego dane nie może być pusty", "UserId"));
					}
					#endregion

					#region PersonId
					if (CIdentifier.IsNullOrEmpty(pdDisclosure.PersonId))
					{
						cResult.Add(new ObjectValidationException("Identyfikator osoby, której dane są udostępniane nie może być pusty", "PersonId"));
					}
					#endregion
					#region Zakres DisclosedData
					if (string.IsNullOrEmpty(pdDisclosure.DisclosedData))
					{
						cResult.Add(new ObjectValidationException(string.Format("Zakres danych udostępnionych jest pusty", 0), "DisclosedData"));
					}
					else
					{
						// DisclosedData is a comma-separated list of catalog field names. The
						// pieces are not trimmed, and List.Contains compares them exactly. So for
						// two valid names written as "A, B", the piece " B" with its leading space
						// is rejected, and "A," gives an empty piece that is rejected too.
						string[] splitted = pdDisclosure.DisclosedData.Split(new char[] { ',' });						
						List<string> allFieldNames = new List<string>();
						// Any error from reading the catalog is added to the same result, next to
						// the validation errors.
						cResult.Add(GetAllDisclosureFieldNames(out allFieldNames));
						foreach (string s in splitted)
						{
							if (!allFieldNames.Contains(s))
							{
								cResult.Add(new ObjectValidationException(
												string.Format("Zakres danych udostępnionych zawiera nieprawidłową wartość: {0}", s) , 
												"DisclosedData"));
							}
						}
					}
					#endregion
				}
			}
			catch (Exception e)
			{
				cResult.Add(e);
			}

			return cResult;
		}

		/// <summary>
		/// Turns the validation outcome into a flag. correct is false when any
		/// ObjectValidationException was found, and those validation errors are then removed from
		/// the returned result, so it keeps only the other messages.
		/// </summary>
		public static IResult ValidatePDDisclosure(IPersonalDataDisclosure pdDisclosure, out bool correct)
		{
			correct = true;
			CResult result = new CResult(ValidatePDDisclosure(pdDisclosure));
			Exception[] exceptions = result.GetErrors(true, typeof(ObjectValidationException));
			if (exceptions.Length > 0)
			{
				correct = false;
			}
			result.RemoveError(exceptions);
			return result;
		}

		#endregion

		#region public static IResult GetPDDisclosure(IIdentifier id, out IPersonalDataDisclosure pdDisclosure)

		/// <summary>
		/// The id must be neither null nor CIdentifier.Empty. The row is looked up through an
		/// identifier condition built from the Id and Guid columns. If several rows come back, the
		/// last one read wins. When none is found, pdDisclosure stays null and a not-found warning
		/// and an info message are added.
		/// </summary>
		public static IResult GetPDDisclosure(IIdentifier id, out IPersonalDataDisclosure pdDisclosure)
		{
			pdDisclosure = null;
			CResult cResult = EVRIVIKParamsValidator.Validate(FPersonalDataDisclosuresResource.GetFPersonalDataDisclosure,
						new CParamValidator("pdDisclosure", id, null, CIdentifier.Empty));
			if (!cResult.Success)
			{
				return cResult;
			}

			cResult.Check(Initialize());
			if (!cResult.Success)
			{
				return cResult;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
					DREnumerable<CPersonalDataDisclosure> PersonalDataDisclosures = null;
					try
					{
						DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable dt = new DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable();
						List<ICondition> spc = new List<ICondition>();
						// The condition is built against a new table instance;
						// _GetPDDisclosuresReader later binds it to the columns of its own
						// dataset.
						spc.Add(DALMaker.MakeIdentifierCondition(id, dt.IdColumn, dt.GuidColumn));

						cResult.Check(GetPDDisclosures(out PersonalDataDisclosures, spc));
						if (cResult.Success)
						{
							int i = 0;
							using (PersonalDataDisclosures)
							{
								foreach (CPersonalDataDisclosure fpdDisclosure in PersonalDataDisclosures)
								{
									pdDisclosure = fpdDisclosure;
									i++;
								}
							}
						}
					}
					finally
					{
						if (PersonalDataDisclosures != null)
						{
							PersonalDataDisclosures.Dispose();
						}
					}

					// This runs after the reader has been disposed, and tells "no matching row"
					// apart from a failed query, which would already have put errors in the
					// result.
					if (pdDisclosure == null)
					{
						cResult.Add(new PersonalDataDisclosureNotFoundWarning(id));
						cResult.AddInfo(FPersonalDataDisclosuresResource.PersonalDataDisclosureNotFoundInfo);
					}
				}
			}
			catch (Exception e)
			{
				cResult.Add(e);
			}
			return cResult;
		} 

		#endregion
		#region GetPDDisclosures

		/// <summary>
		/// Returns all disclosures that match the extra conditions, with no row limit because -1 is
		/// passed. The caller owns the returned enumerable and must dispose it, which also releases
		/// the underlying data reader.
		/// </summary>
		public static IResult GetPDDisclosures(out DREnumerable<CPersonalDataDisclosure> pdDisclosures,
				ICollection<ICondition> xtraConditions)
		{
			pdDisclosures = null;
			CResult cResult = EVRIVIKParamsValidator.Validate(FPersonalDataDisclosuresResource.GetPersonalDataDisclosures);
			try
			{
				DALDataReader drPersonalDataDisclosures;
				cResult.Check(_GetPDDisclosuresReader(out drPersonalDataDisclosures, -1, null, null, xtraConditions, null));
				if (cResult.Success)
				{
					pdDisclosures = new DREnumerable<CPersonalDataDisclosure>(drPersonalDataDisclosures);
				}
			}
			catch (Exception e)
			{
				cResult.Add(e);
			}
			return cResult;
		}

		/// <summary>
		/// Builds and runs one DISTINCT query over disclosures joined to persons. Disclosure
		/// columns are aliased by their bare column name, and person columns by the persons table
		/// name, an underscore and the column name. Those are the names ReadPersonalDataDisclosure
		/// reads, plain for the disclosure and under the persons table prefix for the person. A
		/// maxRowsCount of zero or less means no row limit.
		/// </summary>
		private static IResult _GetPDDisclosuresReader(out DALDataReader pdDisclosuresReader, int maxRowsCount,
				IEnumerable<IResultColumn> xtraResultColumns,
				IEnumerable<IJoinCriteria> xtraJoins,
				IEnumerable<ICondition> xtraConditions,
				IEnumerable<IOrderedCol> xtraOrderedCols)
		{
			pdDisclosuresReader = null;
			CResult cResult = EVRIVIKParamsValidator.Validate("_GetPDDisclosuresReader");
			try
			{
				DSPersonalDataDisclosures ds = new DSPersonalDataDisclosures();

				List<IResultColumn> resCols = CDALRequest.GetResCols(new object[] 
																{ds.PersonalDataDisclosures,
																	ds.Persons});
				foreach (IResultColumn rc in resCols)
				{
					if (rc.Table.TableName == ds.PersonalDataDisclosures.TableName)
						rc.Alias = rc.Column.ColumnName;
					if (rc.Table.TableName == ds.Persons.TableName)
						rc.Alias = rc.Table.TableName + "_" + rc.Column.ColumnName;
				}

				List<IJoinCriteria> joins = new List<IJoinCriteria>();

				// An inner join (SSJoinType.LeftInner): a disclosure whose PersonGuid has no
				// matching person is not returned.
				joins.Add(new CJoinCriteria(ds.PersonalDataDisclosures.PersonGuidColumn, ds.Persons.GuidColumn, SSJoinType.LeftInner));

				ICondition[] extConds = null;
				if (xtraConditions != null)
				{
					// Caller conditions may refer to columns of another table instance. They are
					// bound to this dataset's columns so the request can resolve them.
					DALMaker.ReferConditionsColumns(ds, xtraConditions, out extConds);
				}


				CDALRequest request = new CDALRequest(null,
					null,
					resCols,
					joins,
					extConds,
					null,
					null,
					null,
					ResultSetModifiers.Distinct);

				if (maxRowsCount > 0)
				{
					request.RowsToRetrieve = maxRowsCount;
				}


				IDALResult dalResult = DALFExec.ExecuteCmd(request);

				cResult.Check(dalResult);

				if (cResult.Success)
				{
					// The reader is handed out only when the command succeeded. Otherwise the out
					// value stays null.
					pdDisclosuresReader = dalResult.DataReader;
				}
			}
			catch (Exception e)
			{
				cResult.Add(e);
			}
			return cResult;
		} 
		#endregion
		#region public static IResult SavePDDisclosure(IPersonalDataDisclosure pdDisclosure)

		/// <summary>
		/// Public save path: null check, full validation, then the criteria-driven write. Any
		/// validation error stops the save before a transaction is opened. CompleteRead is set on
		/// the object before it is written.
		/// </summary>
		public static IResult SavePDDisclosure(IPersonalDataDisclosure pdDisclosure)
		{
				CResult cResult = EVRIVIKParamsValidator.Validate(FPersonalDataDisclosuresResource.SavePersonalDataDisclosure,
						new CParamValidator("pdDisclosure", pdDisclosure, null));
			if (cResult.Error)
			{
				return cResult;
			}

			cResult.Add(ValidatePDDisclosure(pdDisclosure));
			if (!cResult.Success)
			{
				return cResult;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
                    pdDisclosure.CompleteRead = true;
					cResult.Check(_SavePDDisclosure(pdDisclosure));
				}
			}
			catch (Exception e)
			{
				cResult.Add(e);
			}
			return cResult;
		}

		/// <summary>
		/// Applies every complied criterion in turn. ObjectWriteScope.Action is set before each
		/// action, so nested writes and conflict registration see the current action. The conflict
		/// actions store the object as a new conflict row; they never overwrite the existing row.
		/// AddReference and unknown actions do nothing, so no row is written.
		/// </summary>
		private static IResult _SavePDDisclosure(IPersonalDataDisclosure pdDisclosure)
		{
			CResult cResult = new CResult(FPersonalDataDisclosuresResource.SavePersonalDataDisclosure);

			using (new ObjectWriteScope(pdDisclosure))
			{
				CompliedCriteria cmplCriteria = null;
				// When no write actions can be determined, nothing is written and the criteria
				// error is returned.
				cResult.Add(_GetCompliedCriteria(pdDisclosure, out cmplCriteria));
				if (cResult.Error)
				{
					return cResult;
				}

				if (cmplCriteria != null)
				{
					foreach (CompliedCriterion cmplCriterion in cmplCriteria)
					{
						ObjectWriteScope.Action = cmplCriterion.Action;
						switch (cmplCriterion.Action)
						{
							case WriteAction.New:
								cResult.Check(_AddPDDisclosure(pdDisclosure));
								break;
							case WriteAction.Update:
								cResult.Check(_ModifyPDDisclosure(pdDisclosure));
								break;
							case WriteAction.PendingDuplicate:
							case WriteAction.ApprovedDuplicate:

								// The ids that matched the criterion are recorded in the write
								// scope before the insert, so ObjectWriteScope.IsConflictAction is
								// true inside _AddPDDisclosure and the row goes to conflict
								// registration.
								ObjectWriteScope.SetConflicts(pdDisclosure, cmplCriterion, cmplCriterion.Ids);
								cResult.Check(_AddPDDisclosure(pdDisclosure));
								break;
							case WriteAction.Reject:
								cResult.Add(new ObjectSaveRejectedException());
								break;
							case WriteAction.NoChange:
								cResult.Add(new ObjectSaveIgnoredWarning());
								break;
							case WriteAction.AddReference:
							default:
								break;
						}
					}
				}
			}
			return cResult;
		}

		/// <summary>
		/// Chooses the write actions. A top-level save (ParentAction None) asks
		/// FCriteria.CheckCriteria. A save nested in a New or Update parent starts from an empty
		/// set. Any other parent action is simply copied as the only action. When no criteria
		/// apply, the fallback looks at the identifier: an empty Id gives New, an Id found in the
		/// table gives Update, and an Id not found gives New, which keeps the supplied Guid during
		/// the insert.
		/// </summary>
		private static IResult _GetCompliedCriteria(IPersonalDataDisclosure pdDisclosure, out CompliedCriteria compliedCriteria)
		{
			CResult result = new CResult(Resource.GetCompliedCriteria);

			bool useCriteria = (ObjectWriteScope.ParentAction == WriteAction.None || ObjectWriteScope.ParentAction == WriteAction.New ||
					ObjectWriteScope.ParentAction == WriteAction.Update);

			if (useCriteria)
			{
				if (ObjectWriteScope.ParentAction == WriteAction.None)
				{
					// With ParentAction None, a failed criteria check returns here, so the
					// fallback below never runs on an incomplete result.
					if (!result.Check(FCriteria.CheckCriteria(pdDisclosure, false, out compliedCriteria)))
					{
						return result;
					}
				}
				else
				{
					compliedCriteria = new CompliedCriteria();
				}
				// brak kryteriów lub kryterium nie zamieniło się w dane akcje zapisu
				if (compliedCriteria.DefinedCriteriaCount == 0 || compliedCriteria.Count == 0)
				{
					//// jesli nie podano Guid to dodajemy

					DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable dt = new DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable();
					if (pdDisclosure.Id.Equals(CIdentifier.Empty))
					{
						compliedCriteria.Add(new CompliedCriterion(WriteAction.New, null, null));
					}
					else
					{
						// The existing row is looked up through the same Id/Guid condition the
						// read methods use. For example, an object carrying the Guid of a stored
						// row becomes an Update of that row.
						result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dt,
								DALMaker.MakeIdentifierCondition(pdDisclosure.Id, dt.IdColumn, dt.GuidColumn))));

						if (!result.Success)
						{
							return result;
						}
						// jestli obiekt już istnieje to aktualizacja
						if (dt.Rows.Count > 0)
						{
							compliedCriteria.Add(new CompliedCriterion(WriteAction.Update,
								new IIdentifier[] { pdDisclosure.Id }, new IIdentifiable[] { pdDisclosure }));
						}
						else
						{
							compliedCriteria.Add(new CompliedCriterion(WriteAction.New, null, null));
						}
					}
				}
			}
			else
			{
				compliedCriteria = new CompliedCriteria();
				compliedCriteria.Add(new CompliedCriterion(ObjectWriteScope.ParentAction, null, null));
			}

			return result;
		}

		/// <summary>
		/// Inserts a single row. A supplied Guid is kept, so the identity carried by a replicated
		/// or agreed object is preserved, and a new Guid is generated only when the Guid is empty.
		/// For a conflict action the row is registered with FConflicts instead of being saved.
		/// Afterwards the object's Id is rebuilt from the row's Id and Guid. The Add notification
		/// is sent only after the transaction scope has ended, and only on success.
		/// </summary>
		private static IResult _AddPDDisclosure(IPersonalDataDisclosure pdDisclosure)
		{
			CResult cResult = new CResult(FPersonalDataDisclosuresResource.AddPersonalDataDisclosure);

			using (TransScope trans = new TransScope())
			{
				DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable t = new DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable();
				DSPersonalDataDisclosures.PersonalDataDisclosuresRow r = t.NewPersonalDataDisclosuresRow();
				if (pdDisclosure.Id.GuidId != Guid.Empty)
				{
					r.Guid = pdDisclosure.Id.GuidId;
				}
				else
				{
					r.Guid = Guid.NewGuid();
				}
				r.UserGuid = pdDisclosure.UserId.GuidId;
				r.PersonGuid = pdDisclosure.PersonId.GuidId;
				r.DisclosureDate = pdDisclosure.DisclosureDate;

				EVRIVIKUtility.SetDataRowValue(r, t.UserLoginNameColumn, pdDisclosure.UserLoginName);
				EVRIVIKUtility.SetDataRowValue(r, t.DataReceiverAddressColumn, pdDisclosure.DataReceiverAddress);
				EVRIVIKUtility.SetDataRowValue(r, t.DataReceiverNameColumn, pdDisclosure.DataReceiverName);
				EVRIVIKUtility.SetDataRowValue(r, t.DisclosedDataColumn, pdDisclosure.DisclosedData);

				t.AddPersonalDataDisclosuresRow(r);

				// IsConflictAction is true here for the conflict actions set by _SavePDDisclosure.
				if (ObjectWriteScope.IsConflictAction)
				{
					if (!cResult.Add(FConflicts.RegisterConflictInScope(r, t.IdColumn, t.GuidColumn)))
					{
						return cResult;
					}
				}
				else
				{
					if (!cResult.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", t)))
					{
						return cResult;
					}
				}

				pdDisclosure.Id = new CIdentifier(r.Id, r.Guid);

				if (cResult.Success)
				{
					// The transaction is completed only when every step succeeded. An early return
					// leaves the scope without calling Complete.
					trans.Complete();
				}
			}

			if (cResult.Success)
			{
				OnPersonalDataDisclosuresChanged(pdDisclosure.Id, DataChangeType.Add);
			}
			return cResult;
		}

		/// <summary>
		/// Reads the stored row first, outside the transaction. If the id matches no row,
		/// PDDisclosureNotFoundException is added and nothing is written. Every data column is
		/// overwritten from the object, while the row's Id and Guid are kept. The Modify
		/// notification is sent only after a successful commit.
		/// </summary>
		private static IResult _ModifyPDDisclosure(IPersonalDataDisclosure pdDisclosure)
		{
			CResult cResult = new CResult(FPersonalDataDisclosuresResource.ModifyPersonalDataDisclosure);
			DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable t = new DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable();

			cResult.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(t,
					DALMaker.MakeIdentifierCondition(pdDisclosure.Id, t.IdColumn, t.GuidColumn))));

			if (!cResult.Success)
			{
				return cResult;
			}

			if (t.Count == 0)
			{
				cResult.Add(new PDDisclosureNotFoundException());
				return cResult;
			}


			using (TransScope trans = new TransScope())
			{
				DSPersonalDataDisclosures.PersonalDataDisclosuresRow r = t.Rows[0] as DSPersonalDataDisclosures.PersonalDataDisclosuresRow;

				r.UserGuid = pdDisclosure.UserId.GuidId;
				r.PersonGuid = pdDisclosure.PersonId.GuidId;
				r.DisclosureDate = pdDisclosure.DisclosureDate;

				EVRIVIKUtility.SetDataRowValue(r, t.UserLoginNameColumn, pdDisclosure.UserLoginName);
				EVRIVIKUtility.SetDataRowValue(r, t.DataReceiverAddressColumn, pdDisclosure.DataReceiverAddress);
				EVRIVIKUtility.SetDataRowValue(r, t.DataReceiverNameColumn, pdDisclosure.DataReceiverName);
				EVRIVIKUtility.SetDataRowValue(r, t.DisclosedDataColumn, pdDisclosure.DisclosedData);

				cResult.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", t)));

				if (cResult.Success)
				{
					trans.Complete();
				}
			}

			if (cResult.Success)
			{
				OnPersonalDataDisclosuresChanged(pdDisclosure.Id, DataChangeType.Modify);
			}
			return cResult;
		}

		#endregion

		#region public static IResult RemovePDDisclosure(IPersonalDataDisclosure pdDisclosure)
		/// <summary>
		/// Usuwa obiekt z bazy danych
		/// </summary>
		/// <param name="id"></param>
		public static IResult RemovePDDisclosure(IIdentifier id)
		{
			// Rejects a null or empty id, then makes sure the module is initialized. Outside
			// replication, deletion is refused when the session works with common data
			// (WithCommonData or CommonData). During replication that check is skipped, so
			// replicated deletes go through.
			CResult cResult = EVRIVIKParamsValidator.Validate(FPersonalDataDisclosuresResource.RemovePersonalDataDisclosure,
							new CParamValidator("id", id, null, CIdentifier.Empty));
			if (!cResult.Success)
			{
				return cResult;
			}

			cResult.Check(Initialize());
			if (!cResult.Success)
			{
				return cResult;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
					if (!ReplicationScope.ReplicationInProgress)
					{
						if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.WithCommonData
							|| FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData)
						{
							cResult.Add(new CannotDeleteWithCommonDataException("udostępnienia danych osobowych"));// RM: 13719
							return cResult;
						}
					}

					cResult.Check(_RemovePDDisclosure(id));
				}
			}
			catch (Exception e)
			{
				cResult.Add(e);
			}
			return cResult;
		} 

		/// <summary>
		/// Usuwa udostępnienie danych osobowych z bazy danych
		/// </summary>
		/// <param name="iPDDisclosure"></param>
		[Obsolete("Używać RemovePDDisclosure(IIdentifier personId)")]
		public static IResult RemovePDDisclosure(IPersonalDataDisclosure iPDDisclosure)
		{
				// Kept for callers that still pass the object. The object and its Id must be
				// non-null, and the work is delegated to the id overload, whose result is
				// appended. Initialize runs again there, which does nothing once the module is set
				// up.
				CResult cResult = EVRIVIKParamsValidator.Validate(FPersonalDataDisclosuresResource.RemovePersonalDataDisclosure,
								new CParamValidator("iPDDisclosure", iPDDisclosure, null),
								new CParamValidator("iPDDisclosure", iPDDisclosure != null && iPDDisclosure.Id != null));
			if (!cResult.Success)
			{
				return cResult;
			}

			cResult.Check(Initialize());
			if (!cResult.Success)
			{
				return cResult;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
					cResult.Append(RemovePDDisclosure(iPDDisclosure.Id));
				}
			}
			catch (Exception e)
			{
				cResult.Add(e);
			}
			return cResult;
		}

		/// <summary>
		/// Reads the row by Id/Guid, marks it deleted and saves the table, all inside a
		/// transaction. A missing row gives PDDisclosureNotFoundException. The Delete notification
		/// carries the id passed in, not one read from the row.
		/// </summary>
		private static IResult _RemovePDDisclosure(IIdentifier id)
		{
			CResult cResult = new CResult(FPersonalDataDisclosuresResource.RemovePersonalDataDisclosure);

			DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable t = new DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable();

			cResult.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(t,
					DALMaker.MakeIdentifierCondition(id, t.IdColumn, t.GuidColumn))));

			if (!cResult.Success)
			{
				return cResult;
			}

			if (t.Count == 0)
			{
				cResult.Add(new PDDisclosureNotFoundException());
				return cResult;
			}

			using (TransScope trans = new TransScope())
			{
				// Delete only marks the row. The following save command is what removes it from
				// the database.
				t.Rows[0].Delete();
				cResult.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", t)));

				if (cResult.Success)
				{
					trans.Complete();
				}
			}
			if (cResult.Success)
			{
				OnPersonalDataDisclosuresChanged(id, DataChangeType.Delete);
			}
			return cResult;
		}
		#endregion
		#region public static IResult ComparePersonalDataDisclosures(IPersonalDataDisclosure iPDD1, IPersonalDataDisclosure iPDD2, out bool result)
		/// <summary>
		/// Two disclosures are equal when they are the same reference, or when their Ids match
		/// (both null or equal) and UserId, PersonId, DisclosureDate, DisclosedData,
		/// DataReceiverAddress and DataReceiverName all match. UserLoginName and Person are not
		/// compared, so two objects that differ only in UserLoginName compare equal.
		/// </summary>
		public static IResult ComparePersonalDataDisclosures(IPersonalDataDisclosure iPDD1, IPersonalDataDisclosure iPDD2, out bool result)
		{
				result = false;
				CResult cResult = EVRIVIKParamsValidator.Validate(FPersonalDataDisclosuresResource.ComparePDDisclosures,
							new CParamValidator("iPDD1", iPDD1, null),
							new CParamValidator("iPDD2", iPDD2, null));
			if (cResult.Error)
			{
				return cResult;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
					if (iPDD1 == iPDD2)
					{
						result = true;
					}
					else if (iPDD1.Id == null && iPDD2.Id == null ||
							iPDD1.Id != null && iPDD2.Id != null && iPDD1.Id.Equals(iPDD2.Id))
					{
						if ((iPDD1.UserId == null && iPDD2.UserId == null ||
							iPDD1.UserId != null && iPDD2.UserId != null && iPDD1.UserId.Equals(iPDD2.UserId)) &&
							(iPDD1.PersonId == null && iPDD2.PersonId == null ||
							iPDD1.PersonId != null && iPDD2.PersonId != null && iPDD1.PersonId.Equals(iPDD2.PersonId)) &&
							 EVRIVIKUtility.SafeCompare(iPDD1.DisclosureDate, iPDD2.DisclosureDate) == 0 &&
							 EVRIVIKUtility.SafeCompare(iPDD1.DisclosedData, iPDD2.DisclosedData) == 0 &&
							 EVRIVIKUtility.SafeCompare(iPDD1.DataReceiverAddress, iPDD2.DataReceiverAddress) == 0 &&
							 EVRIVIKUtility.SafeCompare(iPDD1.DataReceiverName, iPDD2.DataReceiverName) == 0
							)
						{
							result = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				cResult.Add(e);
			}
			return cResult;
		}

		#endregion

		#region internal static IResult ReadPersonalDataDisclosure(DALDataReader dr, Dictionary<string, string> columns, IPersonalDataDisclosure personalDataDisclosure)

		/// <summary>
		/// Fills an existing disclosure from the current reader row. Disclosure columns are read by
		/// their plain names. UserId is built from the stored Guid alone. The person is read under
		/// the persons table prefix, the same names _GetPDDisclosuresReader gives the joined
		/// columns.
		/// </summary>
		internal static IResult ReadPersonalDataDisclosure(DALDataReader dr, Dictionary<string, string> columns, IPersonalDataDisclosure personalDataDisclosure)
		{
			CResult result = new CResult("FPersonalDataDisclosure_ReadPersonalDataDisclosure");
			try
			{
				DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable dt = new DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable();
				int pdId = dr.GetInt32(dt.IdColumn.ColumnName);
				Guid pdGuid = dr.GetGuid(dt.GuidColumn.ColumnName);
				personalDataDisclosure.Id = new CIdentifier(pdId, pdGuid);
				pdGuid = dr.GetGuid(dt.UserGuidColumn.ColumnName);
				personalDataDisclosure.UserId = new CIdentifier(pdGuid);
				personalDataDisclosure.UserLoginName = dr.GetString(dt.UserLoginNameColumn.ColumnName);
				personalDataDisclosure.DataReceiverAddress = dr.GetString(dt.DataReceiverAddressColumn.ColumnName);
				personalDataDisclosure.DataReceiverName = dr.GetString(dt.DataReceiverNameColumn.ColumnName);			
				personalDataDisclosure.DisclosureDate = dr.GetDateTime(dt.DisclosureDateColumn.ColumnName);
				personalDataDisclosure.DisclosedData = dr.GetString(dt.DisclosedDataColumn.ColumnName);

				DSPersonalDataDisclosures.PersonsDataTable t = new DSPersonalDataDisclosures.PersonsDataTable();
				// Person always gets a blank CPerson, and it is replaced only when the person read
				// from the joined columns has a non-empty Id.
				personalDataDisclosure.Person = new CPerson();
				CPerson p = new CPerson();

				try
				{
					dr.PushPrefix(t.TableName);

					result.CheckAndVerify(FPersons.ReadPerson(dr, columns, p));

					if (!CIdentifier.IsNullOrEmpty(p.Id))
					{
						personalDataDisclosure.Person = p;
					}
				}
				finally
				{
					// The prefix is removed in finally, so the reader is left without the persons
					// prefix even when reading the person throws.
					dr.PopPrefix(t.TableName);
				}


			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}
		#endregion

		#region public static IResult Install(IModuleInstallParams installParams)
		public static IResult Install(IModuleInstallParams installParams)
		{
			// Install does nothing and returns a new result with no errors.
			CResult result = new CResult("Install");
			return result;
		}
		#endregion
		#region public static IResult Upgrade(IModuleUpgradeParams upgradeParams)
		public static IResult Upgrade(IModuleUpgradeParams upgradeParams)
		{
			// Upgrade does nothing and returns a new result with no errors.
			CResult result = new CResult("Upgrade");
			return result;
		}
		#endregion
		#region private static IResult NewTable(out DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable table)
		private static IResult NewTable(out DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable table)
		{
			table = new DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable();
			return new CResult("");
		}
		#endregion
		#region private static IResult MakeFromRow(DataRow row, out IPersonalDataDisclosure ipdDisclosure)
		/// <summary>
		/// Used by replication to turn a row into an object. The object is not built from the row's
		/// fields; it is read again from the database by the row's Id and Guid, so the returned
		/// object includes its person. A row of another type fails the cast, and only the exception
		/// message is added to the result.
		/// </summary>
		private static IResult MakeFromRow(DataRow row, out IPersonalDataDisclosure ipdDisclosure)
		{
			ipdDisclosure = null;
			CResult result = new CResult("FPersonalDataDisclosures.MakeFromRow");
			try
			{
				DSPersonalDataDisclosures.PersonalDataDisclosuresRow pdRow = (DSPersonalDataDisclosures.PersonalDataDisclosuresRow)row;
				if (pdRow != null)
				{
					result.Add(GetPDDisclosure(new CIdentifier(pdRow.Id, pdRow.Guid), out ipdDisclosure));
				}
				else
				{
					result.Add(new Exception("Nieprawidłowy typ danych"));
				}
			}
			catch (Exception e)
			{
				result.Add(e.Message);
			}
			return result;
		}
		#endregion

		#region static IResult DoSaveInReplication

		private static IResult DoSaveInReplication(IPersonalDataDisclosure obj, ReplicationTarget targetFor, DataRowState rowState, out bool shouldReplicate)
		{
			// Every disclosure is always replicated, whatever the target and row state.
			shouldReplicate = true;
			return new CResult("");
		}
		#endregion

		#region private static IResult CompareForReplication

		/// <summary>
		/// Replication equality uses the object's own CompareTo, not
		/// ComparePersonalDataDisclosures. A null on either side reports not equal and adds no
		/// error.
		/// </summary>
		private static IResult CompareForReplication(IPersonalDataDisclosure objMaster, IPersonalDataDisclosure objSlave, out bool equal)
		{
			equal = false;
			CResult result = new CResult("FPersonalDataDisclosures.CompareForReplication");
			if (objMaster == null || objSlave == null)
			{
				return result;
			}

			equal = objMaster.CompareTo(objSlave) == 0;

			return result;
		}

		#endregion

		/// <summary>
		/// Returns an empty string for anything that is not a disclosure. Otherwise the text names
		/// the object's Id and, when an exception is given, adds its message.
		/// </summary>
		public static string DescribePersonalDataDisclosure(object obj, Exception exc)
		{
			IPersonalDataDisclosure pdDisclosure = obj as IPersonalDataDisclosure;

			if (pdDisclosure == null)
			{
				return string.Empty;
			}

			StringBuilder description = new StringBuilder();

			// mamy obiekt udostępnienia danych osobowych
			description.Append($"Obiekt udostępnienia danych osobowych ({pdDisclosure.Id})");

			if (exc != null)
			{
				description.Append($" nie została zapisana z powodu wyjątku: {exc.Message}");
			}

			return description.ToString();
		}

		#region public static ReplicateEx(out IReplicationExecuteInfo execInfo)
		/// <summary>
		/// Describes replication for this module: one step keyed by the disclosure Guid column and
		/// wired to this class's create, read, save, remove, compare and describe methods.
		/// Initialize is queued for the Before phase on both master and slave, so the catalog and
		/// registrations exist on each side before any object is handled.
		/// </summary>
		public static IResult ReplicateEx(out IReplicationExecuteInfo execInfo)
		{
			execInfo = null;
			CResult result = new CResult("Replikacja obiektów udostępniania danych osobowych");


			try
			{

				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{

					ReplicationExecuteInfo repExecInfo =
						new ReplicationExecuteInfo(
								new IReplicationStep[]
						{
							new ReplicationStep<IPersonalDataDisclosure, DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable>
								(new DSPersonalDataDisclosures.PersonalDataDisclosuresDataTable().GuidColumn,
									NewPDDisclosure, 
									MakeFromRow,
									GetPDDisclosure, 
									SavePDDisclosure,
									RemovePDDisclosure, 
									CompareForReplication,
									DoSaveInReplication,
									null,
									null,
									null,
									DescribePersonalDataDisclosure),
							});

					repExecInfo.AddToExecute(ReplicationPhase.Before, ReplicationTarget.Master, Initialize);
					repExecInfo.AddToExecute(ReplicationPhase.Before, ReplicationTarget.Slave, Initialize);


					execInfo = repExecInfo;
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		#endregion

		#region public static IResult GetCriterionConditionFields(out ICollection<CriterionConditionField> fields)
		/// <summary>
		/// Zwraca listę pól, które mogą byćwarunkami do Kryteriów
		/// </summary>
		public static IResult GetCriterionConditionFields(out ICollection<CriterionConditionField> fields)
		{
			// Lists the six fields criteria may use as conditions. Identifier fields are written
			// as property paths such as "Id.GuidId", which GetDBColumnNameForField maps to
			// database columns.
			CResult result = CResult.New(Resource.GetCriterionConditionFields);
			fields = null;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
					fields = new CriterionConditionField[]
						{
							new CriterionConditionField("Id.GuidId", typeof(Guid), "Identyfikator globalny"),
							new CriterionConditionField("UserId.GuidId", typeof(Guid), "Identyfikator użytkownika, który udostępnił dane"),
							new CriterionConditionField( "UserLoginName", typeof(string), "Login użytkownika, który udostępnił dane"),
							new CriterionConditionField( "DisclosureDate", typeof(DateTime) , "Data udostępnienia danych"),
							new CriterionConditionField( "PersonId.GuidId", typeof(Guid) , "Id osoby, której dane były udostępnione"),
							new CriterionConditionField( "DisclosedData", typeof(string), "Zakres danych udostępnionych"),

							
						};
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Maps a criteria field path to its column name. Only the three Guid paths are renamed, so
		/// "UserId.GuidId" becomes "UserGuid", while "DisclosureDate" is returned unchanged.
		/// </summary>
		private static string GetDBColumnNameForField(string fieldName)
		{
			switch (fieldName)
			{
				case "Id.GuidId":
					return "Guid";
				case "UserId.GuidId":
					return "UserGuid";
				case "PersonId.GuidId":
					return "PersonGuid";
				default: return fieldName;
			}
		}
		#endregion
		#region public static IResult GetSimlarObjects(IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects)
		/// <summary>
		/// ejest wymagany dla kryteriów ale nie jest obsługiwane w Advancecie
		/// </summary>
		public static IResult GetSimilarObjects(IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects)
		{
			// Returns no similar objects (the out list is null) and a result with no errors.
			similarObjects = null;
			return CResult.New(Resource.GetSimilarObjects);
		}
		/// <summary>
		/// ejest wymagany dla kryteriów ale nie jest obsługiwane w Advancecie
		/// </summary>
		public static IResult GetSimilarObjectsId(IEnumerable<CriterionCondition> conditions, out IList<IIdentifier> similarObjects)
		{
			// Like GetSimilarObjects: the out list is null and the result carries no errors.
			similarObjects = null;
			return CResult.New(Resource.GetSimilarObjects);
		}
		#endregion
		#region OC Conflicts
		#region converts
		private static IResult _SavePDDisclosure(IIdentifiable pdDisclosure)
		{
			// Adapter for the conflict delegate. An object that is not a disclosure becomes null
			// and is rejected by the null check in SavePDDisclosure.
			return FPersonalDataDisclosures.SavePDDisclosure(pdDisclosure as IPersonalDataDisclosure);
		}


		private static IResult _GetPDDisclosure(IIdentifier id, out IIdentifiable pdDisclosure)
		{
			IPersonalDataDisclosure pddDisclosure;
			// Adapter that widens the typed disclosure to IIdentifiable for the conflict delegate.
			// A not-found result leaves the out value null.
			IResult result = FPersonalDataDisclosures.GetPDDisclosure(id, out pddDisclosure);
			pdDisclosure = pddDisclosure;
			return result;
		}



		#endregion
		/// <summary>
		/// Gives the conflict module the disclosures table of a new dataset, with no join criteria.
		/// </summary>
		private static IResult GetTableAndJoinCriteria(out DataTable dt, out IJoinCriteria[] joinCrit)
		{
			CResult result = CResult.New("GetTableAndJoinCriteria");
			dt = null;
			joinCrit = null;
			try
			{
				DSPersonalDataDisclosures dataset = new DSPersonalDataDisclosures();
				dt = dataset.PersonalDataDisclosures;
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		private static IResult GetConflictColumns(out Dictionary<string, string> columns)
		{
			CResult cResult = CResult.New("GetConflictColumns");
			// Returns an empty map, so no columns are named for conflict handling.
			columns = new Dictionary<string, string>();

			return cResult;
		}
		#endregion
	}

	#endregion

}
