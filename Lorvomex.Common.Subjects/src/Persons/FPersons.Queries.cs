#region Usings
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Transactions;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.StructTree.Struct;

using Lorvomex.Common.Users;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Employees;

using Lorvomex.Common.Resources;
#endregion

namespace Lorvomex.Common.Subjects.Persons
{
	/// <summary>
	/// Katalog funkcji globalnych do obsługi modułu Osoby
	/// </summary>
	/// <remarks>
	/// ostatnia zmiana: 2008-07-21; 21.1.0.0; Visual Studio 2008 3.5<br/>
	/// Typ statyczny opakowujący funkcje dostarczane przez moduł Osoby        
	/// Słownik Osoby służy do przechowywania danych związanych z Osobami. 
	/// Ze względu na dużą ogólność tej informacji oraz różnorodność oczekiwań, 
	/// Słownik został zrealizowany jako otwarta struktura drzewiasta oparta 
	/// na elementach. 
	/// Wymagane dane to:
	///         nazwisko - zmienne pole lańcuchowe max 60 znaków
	///         imię     - zmienne pole lańcuchowe max 40 znaków
	/// Dodatkowe informacje wprowadzane w formie elementów drzewa to:
	///         adres kontaktowy (formularz kontaktowy)
	///         konta bankowe (formularz bankingowy)
	/// Najważniejszymi informacjami przekazywanymi na zewnątrz modułu będą:
	///  elementy ogólne:
	///         nazwisko i imię 
	///  elementy należące do gałęzi adres kontaktowy:
	///         dane adresowe jednego wybranego adresu kontaktowego, o ile wśród 
	///         wprowadzonych adresów zdefiniowano główny adres kontaktowy
	///  elementy należące do gałęzi konta bankowe:
	///         dane jednego wybranego rachunku bankowego, o ile zdefiniowano 
	///         jako wiążący go z operacjami z Kontrahentem
	///         
	///  Należy również pamiętać, że występowanie kontrahenta nie jest jedyną 
	///  przesłanką występowania podmiotu gospodarczego, Istnieją m.in:
	///         Pracownicy
	///         Interesariusze
	///         Wspólnicy, Wyposarzyciele, Założyciele, Likwidatorzy firm
	///         Spółnicy wyborczy
	///         Lokatorzy
	///         Itp.
	///         
	///  Klienci modułu Osób powinni zwracać uwagę na "Typ" konkretnej osoby, 
	///  aby decydować czy powinno zostać uruchomione jej przetwarzanie
	///  
	///  Realizacyjnie nie przewidziano przechowywania Osób i pozostałych 
	///  plików modułu Osoby w oddzielnych katalogach.
	///  Moduł Płace musi w pewnym momencie ostatecznie zakwalifikować Osoby 
	///  tego słownika jako Pracowników. Będzie służyć do tego dedykowana funkcja 
	///  dającbiążący efekt. Do tego czasu wszystkie przetwarzane Osoby będą 
	///  analizowane pod wszelkimi względami.
	///  
	///  Wszystkie wywołania funkcji modulu osob musza odbywać się wewnątrz transakcji.
	/// </remarks>
	public static partial class FPersons
	{
		/// <summary>
		/// Notifies all external subscribers about any changes in person
		/// </summary>
		/// <remarks>
		/// Last changed:2008-08-29, 21.1.0.0; Visual Studio 2008 3.5.<br/>
		/// </remarks>
		public static event EventHandler<CancelPersonChangingEventArgs> PersonChanging
		{
			add
			{
				// Null handlers are ignored silently. A duplicate registration raises an
				// exception, but Verify catches and reports it, so the event accessor itself never
				// throws.
				if (value == null)
					return;
				try
				{
					// The handler list is shared across the session, so Contains and Add are done
					// under one lock to keep a handler from being added twice by two threads at
					// once.
					lock (SessionData.PersonChangingHandlers)
					{
						if (SessionData.PersonChangingHandlers.Contains(value))
						{
							// only add once event is enough:)
							throw new PersonHandlerAlreadyRegisteredException();
						}
						SessionData.PersonChangingHandlers.Add(value);
					}
				}
				catch (Exception e)
				{
					EVRIVIKUtility.Verify(new CResult("RegisterForPersonChanging", e));
				}
			}
			remove
			{
				if (value == null)
					return;
				try
				{
					lock (SessionData.PersonChangingHandlers)
					{
						if (SessionData.PersonChangingHandlers.Contains(value))
							SessionData.PersonChangingHandlers.Remove(value);
						else
						{
							// Removing a handler that is not registered is reported as a warning
							// through Verify, not thrown to the caller.
							throw new PersonHandlerNotRegisteredWarning();
						}
					}
				}
				catch (Exception e)
				{
					EVRIVIKUtility.Verify(new CResult("UnregisterForPersonChanging", e));
				}
			}
		}

		/// <summary>
		/// Invokes all PersonChanged events, and then SessionData.PersonChangedHandlers
		/// </summary>
		/// <history>
		///             2008.07.02, 21.1.0; Visual Studio 2008 3.5
		/// </history>
		private static IResult InvokePersonChanged(PersonChangedEventArgs args)
		{
			CResult result = EVRIVIKParamsValidator.Validate("InvokePersonChanged", new IParamValidator[]
			{
				new CParamValidator("args",args)
			});
			if (!result)
				return result;
			try
			{
				// PersonChanged subscribers are started first. The remote service is notified only
				// when args.RemoteNotification is null, so a change that itself came from a remote
				// notification is not sent back.
				result.Check(HandlersInvoker.BeginInvoke(SessionData.PersonChangedHandlers, null, args));

				if (args.RemoteNotification == null)
				{
					result.Check(HandlersInvoker.BeginInvoke(new NotifyRemoteServiceOnChangedPersonDelegate[] { NotifyRemoteServiceOnChangedPerson }, args));
				}

				// After the general event, one type-specific event is raised. A ChangeType other
				// than added, modified or removed raises only the general events.
				switch (args.ChangeType)
				{
					case DataChangeType.Add:
						result.Check(HandlersInvoker.BeginInvoke(SessionData.AddedPersonHandlers, null, new AddedPersonEventArgs(args.PersonId)));
						break;
					case DataChangeType.Modify:
						result.Check(HandlersInvoker.BeginInvoke(SessionData.ModifiedPersonHandlers, null, new ModifiedPersonEventArgs(args.PersonId)));
						break;
					case DataChangeType.Delete:
						result.Check(HandlersInvoker.BeginInvoke(SessionData.RemovedPersonHandlers, null, new RemovedPersonEventArgs(args.PersonId)));
						break;
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		#region Access Personal Data Operations
		/// <summary>
		/// PermissionRequest for access to personal data operation
		/// </summary>
		public static PermissionRequest AccessPermissionRequest
		{
			get
			{
				return new PermissionRequest(SessionData.AccessOperationId, Resource.AccessOperation);
			}
		}
		/// <summary>
		/// PermissionRequest for anonymization to personal data operation
		/// </summary>
		public static PermissionRequest AnonymizationPresonalRequest
		{
			get
			{
				return new PermissionRequest(SessionData.AnonymizationPresonalId, Resource.AnonymizationPresonal);
			}
		}

		#endregion

		#region Postition operations

		/// <summary>
		/// Sprawdza czy sa dostepne i poprawne Operacje oraz Nazwy tych operacji
		/// </summary>
		private static IResult CheckPersonsOperations()
		{
			CResult result = new CResult("CheckPersonsOperations");
			// Lookup is skipped in the common-data session or when CD is set. In that case the operation
			// ids may stay empty, and the permission requests below are built from those empty
			// ids.
			if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData || FCommonServer.CurrentSession.CD)
				return result; // poza centrala nie sprawdzam

			IIdentifier personsEkIDocument = null;
			if (!result.Check(FEmployees._GetEmployeesEK(out personsEkIDocument)).Success)
				return result;
			List<IOperation> ll = null;
			if (!result.Check(FEKOperations.GetAllOperationsForElementKind(personsEkIDocument, out ll)).Success)
				return result;
			// Ids are matched by operation GUID. If a GUID appears on several operations, the last
			// one in the list wins.
			foreach (IOperation op in ll)
			{
				if (op.Id.GuidId == OperationsGuids.Access)
					SessionData.AccessOperationId = op.Id;
				if (op.Id.GuidId == OperationsGuids.Anonymization)
					SessionData.AnonymizationPresonalId = op.Id;
			}
			// Access is checked first and returns early, so a missing Anonymization operation is
			// reported only once Access has been found.
			if (CIdentifier.IsNullOrEmpty(SessionData.AccessOperationId))
			{
				result.Add(new ObjectNotFoundException(EVRIVIKUtility.FormatString("Nie znaleziono operacji o skrócie {0}", OperationsGuids.Access.ToString())));
				result.AddInfo(EVRIVIKUtility.FormatString("Nie znaleziono operacji o skrócie {0}", OperationsGuids.Access.ToString()));
				return result;
			}
			if (CIdentifier.IsNullOrEmpty(SessionData.AnonymizationPresonalId))
			{
				result.Add(new ObjectNotFoundException(EVRIVIKUtility.FormatString("Nie znaleziono operacji o skrócie {0}", OperationsGuids.Anonymization.ToString())));
				result.AddInfo(EVRIVIKUtility.FormatString("Nie znaleziono operacji o skrócie {0}", OperationsGuids.Anonymization.ToString()));
				return result;
			}
			return result;
		}

		#endregion

		#region - / Walidacja klasy CPerson / -
		/// <summary>
		/// Waliduje obiekt person pod kątem obecnosci skladnikow bezwzglednie wymaganych do poprawnego dzialania
		/// systemu.
		/// </summary>
		/// <param name="iperson">
		///		Osoba, ktora ma zostac przekazana do weryfikacji
		///	</param>
		/// <param name="correct">
		///		Zwraca true, gdy dane w person spelniaja minimalny wymiar konieczny.
		///	</param>
		public static IResult ValidatePerson(IPerson iperson, out bool correct)
		{
			// This starts true and flips to false only when ObjectValidationException errors are
			// found. Those errors are then removed from the result, so the caller learns about
			// them only through correct. Other errors and warnings stay in the result.
			correct = true;
			CResult result = new CResult(ValidatePerson(iperson));
			Exception[] ee = result.GetErrors(true, typeof(ObjectValidationException));
			if (ee.Length > 0)
			{
				correct = false;
			}
			result.RemoveError(ee);
			return result;
		}
		/// <summary>
		/// Waliduje obiekt person pod kątem obecnosci skladnikow bezwzglednie wymaganych do poprawnego dzialania
		/// systemu.
		/// </summary>
		/// <param name="iperson">
		///		Osoba, ktora ma zostac przekazana do weryfikacji
		///	</param>
		public static IResult ValidatePerson(IPerson iperson)
		{
			// The field limits come from the MaxLength of the typed PersonsDataTable columns, so
			// widening a database column also needs the dataset schema changed.
			CResult result = new CResult(Resource.FPersons_ValidatePerson);
			result.Check(Initialize());
			if (!result.Success)
				return result;

			if (iperson == null)
			{
				result.Add(new ObjectValidationException("Obiekt nie został zainstancjonowany, ma wartość null", "IPerson"));
				return result;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DSSubjects.PersonsDataTable personsTable = new DSSubjects.PersonsDataTable();
					if (string.IsNullOrEmpty(iperson.Surname))
					{
						result.Add(new ObjectValidationException("Nazwisko osoby nie może być puste", "Surname"));
					}
					else
					{
						if (iperson.Surname.Length > personsTable.SurnameColumn.MaxLength)
							result.Add(new ObjectValidationException(string.Format("Długość nazwiska osoby nie może przekraczać {0} znaków", personsTable.SurnameColumn.MaxLength), "Surname"));
					}
					// Firstname is trimmed before the emptiness check, but Surname is not, so a
					// surname made only of spaces passes. Length limits are measured on the
					// untrimmed strings.
					if (iperson.Firstname == null || string.IsNullOrEmpty(iperson.Firstname.Trim()))
					{
						result.Add(new ObjectValidationException("Imię osoby nie może być puste", "Firstname"));
					}
					else
					{
						if (iperson.Firstname.Length > personsTable.FirstnameColumn.MaxLength)
							result.Add(new ObjectValidationException(string.Format("Długość imienia osoby nie może przekraczać {0} znaków", personsTable.FirstnameColumn.MaxLength), "Firstname"));
					}
					if (!string.IsNullOrEmpty(iperson.SecondName))
					{
						if (iperson.SecondName.Length > personsTable.SecondNameColumn.MaxLength)
							result.Add(new ObjectValidationException(string.Format("Długość drugiego imienia osoby nie może przekraczać {0} znaków", personsTable.SecondNameColumn.MaxLength), "SecondName"));
					}

					// Walidacja UniqueCode (unikalny krodów OSOBY)
					if (iperson.UniqueCode == null || string.IsNullOrEmpty(iperson.UniqueCode.Trim()))
					{
						result.Add(new ObjectValidationException("Kod osoby nie może być pusty", "UniqueCode"));
					}
					else
					{
						if (iperson.UniqueCode.Length > personsTable.StringIdentColumn.MaxLength)
							result.Add(new ObjectValidationException(string.Format("Długość kodu osoby nie może przekraczać {0} znaków", personsTable.StringIdentColumn.MaxLength), "UniqueCode"));
					}
					// The uniqueness query runs even after UniqueCode failed validation, so a null
					// or blank code is still used as the search value.
					List<ICondition> cc = new List<ICondition>();

					// znajdź wiersz o podanym Kodzie
					cc.Add(new CCondition(personsTable.StringIdentColumn, iperson.UniqueCode));

					// When the person already has an Id, that row is excluded through
					// NotEqual, so re-validating an existing person does not collide with
					// itself.
					if (!CIdentifier.IsNullOrEmpty(iperson.Id))
					{
						cc.Add(DALMaker.MakeIdentifierCondition(iperson.Id, personsTable.IdColumn, personsTable.GuidColumn, SSOperationType.NotEqual));
					}

					// pobierz listę osób
					result.Check(DALFExec.ExecuteCmd(
						DALMaker.MakeReadRequest(personsTable, cc.ToArray())
						));

					// jeszcze można sprawdzić, czy osoba o takim UniqueCode istnieje
					// uwaga, nie sprawdzam, czy referencja do Dict Main ma odpowiednią wartość
					if (personsTable.Count > 0)
					{
						// This is an error, not a warning, so a duplicate code blocks saving,
						// unlike a bad NIP or PESEL.
						result.Add(new ObjectValidationException("Kod osoby musi być unikalny. Istnieje już osoba, która ma ten sam kod", "UniqueCode"));
					}

					// Walidacja NIP
					if (!string.IsNullOrEmpty(iperson.Nip))
					{
						// NIP and PESEL failures are only warnings, so the form can still be
						// saved. ValidationScope can switch these checks off entirely.
						bool nipValid = true;

						// weryfikacja NIP
						if (!ValidationScope.SkipNipValidation)
						{
							result.Check(CheckNIP(iperson.Nip, out nipValid));
							if (!nipValid)
							{
								// zwracanie ostrzezenia (by mozliwe bylo zatwierdzenie formularza:))
								result.Add(new ObjectValidationWarning("Niepoprawny numer NIP", "Nip"));
							}
						}
					}

					// Walidacja Pesel
					if (!string.IsNullOrEmpty(iperson.Pesel))
					{
						bool peselValid = true;
						// weryfikacja PESEL
						if (!ValidationScope.SkipPeselValidation)
						{
							result.Check(CheckPESEL(iperson.Pesel, out peselValid));
							if (!peselValid)
							{
								// zwracanie ostrzezenia (by mozliwe bylo zatwierdzenie formularza:))
								result.Add(new ObjectValidationWarning("Niepoprawny numer PESEL", "Pesel"));
							}
						}
					}

					// Walidacja podrzędnych wobec Osoby informacji
					if (iperson.Contact != null)
					{
						CResult subResult = new CResult(FContacts.ValidateContact(iperson.Contact));
						result.Add(subResult);
						// Contact errors are copied into this result and also summarised as a
						// warning. The copied ObjectValidationException errors still make the
						// overload with out correct report false.
						if (subResult.GetErrors(true, typeof(ObjectValidationException)).Length > 0)
						{
							result.Add(new ObjectValidationWarning("Niepoprawne dane w kontaktach osoby", "Contact"));
						}
					}

					// Walidacja podrzędnych wobec Osoby informacji bankowych
					if (!CBankingInfo.IsNullOrEmpty(iperson.BankingInfo))
					{
						// false is passed through to FBankingInfos.ValidateBankingInfo. Its
						// meaning depends on that method.
						CResult subResult = new CResult(FBankingInfos.ValidateBankingInfo(iperson.BankingInfo, false));
						result.Add(subResult);
						if (subResult.GetErrors(true, typeof(ObjectValidationException)).Length > 0)
						{
							result.Add(new ObjectValidationWarning("Niepoprawne rachunki bankowe osoby", "BankingInfo"));
						}
					}

				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}
		#endregion

		#region - / Tworzenie obiektu klasy CPerson / -
		/// <summary>
		/// Tworzy instancję klasy CPerson. Obiekt bezstanowy.
		/// </summary>
		/// <param name="ip">Obiekt osoby. Nie zaincjowany.</param>
		/// <returns>Operacja udała się: tak/nie</returns>
		public static IResult NewPerson(out IPerson ip)
		{
			// CPerson is created under the state lock only after Initialize succeeds. ip stays
			// null on any failure.
			ip = null;
			CResult result = EVRIVIKParamsValidator.Validate(Resource.NewPerson);
			result.Check(Initialize());
			if (!result.Success)
				return result;
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					ip = new CPerson();
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}
		#endregion



		#region - / Pobieranie słownika osób / -

		/// <summary>
		/// Tworzenie słownika osób
		/// </summary>
		/// <param name="pd">Obiekt słownika osób</param>
		private static IResult _InstallPersonsDictionary(out IDict pd)
		{
			CResult result = new CResult("Instalowanie słownika osób");
			pd = null;
			try
			{
				DSSubjects ds = new DSSubjects();
				DSSubjects.PersonsDataTable pt = ds.Persons;
				DSSubjects.PersonElementsDataTable pet = ds.PersonElements;
				// "CMN" and PersonsDictionaryGuid fix the dictionary identity.
				// _GetPersonsDictionary looks it up again by that same GUID.
				pd = new CDict(PersonsDictionaryGuid, @"Osoby", @"Osoby", "CMN");

                pd.BaseTableName = pt.TableName;
                pd.RelationTableName = pet.TableName;
				result.Add(FDicts.SaveDict(pd));
			}
			catch (Exception e)
			{
				result.Add(e);
				result.Add(new CannotCreateException());
				result.AddInfo(Resource.CannotCreatePersonDictionary);
			}
			return result;
		}
		/// <summary>
		/// Pobranie słownika osób
		/// </summary>
		/// <param name="personDict">Obiekt słownika osób</param>
		private static IResult _GetPersonsDictionary(out IDict personDict)
		{
			// inicjalizacja wartosci
			personDict = null;

			// standardowy rezultat operacji
			CResult result = new CResult(Resource.FPersons_GetPersonDictionary);
			// When a session copy exists, the database is not read. Either way a fresh CDict copy
			// is returned, so callers cannot change the cached instance.
			if (SessionData.DictPersons != null)
			{
				personDict = new CDict(SessionData.DictPersons);
				return result;
			}

			// pobranie informacji ze slownika osób
			IDict localPersonDict;
			if (!result.Check(FDicts.GetDictByGuid(PersonsDictionaryGuid, out localPersonDict)))
				return result;

			// sprawdzenie czy slownik instnieje
			if (localPersonDict == null)
			{
				result.Add(new DictNotFoundException(new CIdentifier(PersonsDictionaryGuid)));
				result.AddInfo("Nie odnaleziono słownika osób.");
				return result;
			}

			personDict = new CDict(localPersonDict);
			return result;

		}// _GetPersonsDictionary

		/// <summary>
		/// Pobranie słownika osób
		/// </summary>
		/// <param name="personDict">Obiekt słownika osób</param>
		public static IResult GetPersonDictionary(out IDict personDict)
		{
			personDict = null;
			CResult result = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetPersonDictionary);
			if (!result.Success)
				return result;
			result.Check(Initialize());
			if (!result.Success)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Append(_GetPersonsDictionary(out personDict));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}
		/// <summary>
		/// Pobranie identyfikatora słownika osób
		/// </summary>
		/// <param name="id">Identyfikator</param>
		private static IResult _GetPersonsDictId(out IIdentifier id)
		{
			// inicjalizacja
			id = null;

			// standardowy rezultat operacji
			CResult result = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetPersonsDictId);
			// This relies on SessionData.DictPersons being already filled by Initialize. If it is
			// null, the NullReferenceException is caught by the public wrapper and reported.
			id = SessionData.DictPersons.Id;

			return result;
		}

		/// <summary>
		/// Pobranie identyfikatora słownika osób
		/// </summary>
		/// <param name="id">Identyfikator</param>
		public static IResult GetPersonsDictId(out IIdentifier id)
		{
			// inicjalizacja
			id = null;

			// standardowy rezultat operacji
			CResult result = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetPersonsDictId);
			if (!result.Success)
				return result;
			result.Check(Initialize());
			if (!result.Success)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Append(_GetPersonsDictId(out id));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}
		/// <summary>
		/// Reads the whole Persons table with no conditions, so every row is loaded into memory.
		/// </summary>
		private static IResult _GetAllPersons(out DSSubjects.PersonsDataTable dataTable)
		{
			dataTable = new DSSubjects.PersonsDataTable();
			CResult result = new CResult(Resource.FPersons_GetAllPersons);
			result.Add(DALFExec.ExecuteCmd(
				DALMaker.MakeReadRequest(dataTable)
				));

			return result;
		}

		/// <summary>
		/// -1 for maxRowsCount means no row limit at the call sites shown. persons stays null when
		/// the reader cannot be opened. The DREnumerable wraps the open DALDataReader, so the
		/// caller must dispose it to release the reader.
		/// </summary>
		private static IResult _GetPersons(out DREnumerable<CPerson> persons, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
		{
			persons = null;
			DALDataReader idr = null;
			IResult res = _GetPersonsReader(out idr, maxRowsCount, xtraResultColumns, xtraJoins, xtraConditions, xtraOrderedCols);
			if (res.Success)
				persons = new DREnumerable<CPerson>(idr);
			return res;
		}

		/// <summary>
		/// Wyszukanie Persona spełniających określone kryteria
		/// </summary>
		/// <param name="persons">Połączony interfejs IEnumerable i IDisposable</param>
		/// <param name="conditions">Warunki wyszukiwania</param>
		public static IResult GetPersons(out DREnumerable<CPerson> persons, IEnumerable<ICondition> conditions)
		{
			persons = null;
			CResult result = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetAllPersons);
			if (!result.Success)
				return result;
			result.Check(Initialize());
			if (!result.Success)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Append(_GetPersons(out persons, -1, null, null, conditions, null));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}
		/// <param name="xtraOrderedCols">OrderCols nie moga pochodzic z getOrderedCol ponievaz tam brakuje par(Customer.***)</param>
		public static IResult GetPersons(out DREnumerable<CPerson> persons, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols, FilterItems searchFilterItems)
		{

			persons = null;
			CResult result = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetAllPersons);
			if (!result.Success)
				return result;
			result.Check(Initialize());
			if (!result.Success)
				return result;

			try
			{
				if (searchFilterItems != null)
				{
					// These constructors throw on null input, so a non-null searchFilterItems also
					// requires non-null xtraResultColumns and xtraConditions. The throw is caught
					// below and reported in the result.
					ICollection<IResultColumn> modifiedXtraResultColumns = new List<IResultColumn>(xtraResultColumns);
					ICollection<ICondition> modifiedXtraConditions = new List<ICondition>(xtraConditions);

					// tworzenie warunków dla wyszukiwania po ZVIN
					DALMaker.AppendTextSearchParameters(searchFilterItems,
						new DALMaker.ColumnNameFromTextSearchFieldDelegate(GetColumnNameForTextSearchField),
						modifiedXtraResultColumns, modifiedXtraConditions);

					// Only the conditions are replaced. modifiedXtraResultColumns is filled by the
					// text-search helper but is not passed on; the original xtraResultColumns go
					// to _GetPersons.
					xtraConditions = modifiedXtraConditions;
				}
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// This builds the reader under the state lock, but the caller enumerates it
					// after the lock is released.
					result.Append(_GetPersons(out persons, maxRowsCount, xtraResultColumns, xtraJoins, xtraConditions, xtraOrderedCols));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		public static IResult GetPersons(out DREnumerable<CPerson> persons, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
		{
			persons = null;
			CResult result = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetAllPersons);
			if (!result.Success)
				return result;
			result.Check(Initialize());
			if (!result.Success)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Append(_GetPersons(out persons, maxRowsCount, xtraResultColumns, xtraJoins, xtraConditions, xtraOrderedCols));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		///  * Nieużywane *
		///  ------------------------
		/// 	Utworzenie readera na podstawie zestawu danych
		///  ------------------------
		/// </summary>
		/// <param name="dataReader">Połączony interfejs IEnumerable i IDisposable</param>
		[ObsoleteFrom("10.2.4.0")]
		[Obsolete("Używać metody GetPersonsReader(out DALDataReader dataReader, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions)", false)]
		public static IResult GetPersonsReader(out DALDataReader dataReader, IEnumerable<IJoinCriteria> xtraJoins, params ICondition[] xtraConditions)
		{
			dataReader = null;
			CResult result = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetAllPersons);
			result.Check(Initialize());
			// This checks result.Error rather than Success, so a result with only warnings or info
			// from Initialize still goes on to build the reader.
			if (result.Error)
				return result;
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Check(_GetPersonsReader(out dataReader, -1, null, xtraJoins, xtraConditions, null));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}
		public static IResult GetPersonsReader(out DALDataReader dataReader, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions)
		{
			dataReader = null;
			CResult result = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetAllPersons);
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Check(_GetPersonsReader(out dataReader, -1, null, xtraJoins, xtraConditions, null));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		[ObsoleteFrom("10.2.4.0")]
		[Obsolete("GetPersonsReader(out DALDataReader personsReader, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)", false)]
		public static IResult GetPersonsReader(out DALDataReader personsReader, int maxRowsCount, IOrderedCol[] orderedCols, IEnumerable<IJoinCriteria> xtraJoins, params ICondition[] xtraConditions)
		{
			personsReader = null;
			CResult result = new CResult(Resource.FPersons_GetPersonsReader);
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				// Unlike the other public reader overloads, this one does not take the application
				// state lock and skips EVRIVIKParamsValidator.
				result.Check(_GetPersonsReader(out personsReader, maxRowsCount, null, xtraJoins, xtraConditions, orderedCols));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		public static IResult GetPersonsReader(out DALDataReader personsReader, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
		{
			personsReader = null;
			CResult result = new CResult(Resource.FPersons_GetPersonsReader);
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				// The caller owns personsReader and must dispose it. On failure it stays null.
				result.Check(_GetPersonsReader(out personsReader, maxRowsCount, xtraResultColumns, xtraJoins, xtraConditions, xtraOrderedCols));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		#endregion - / Pobieranie słownika osób / -
	}
}
