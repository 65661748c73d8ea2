using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Licencing;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Subjects.Employees
{
	/// <summary>
	/// Obsługa statycznych definicji klasyfkiacji pracowników.
	/// </summary>
	public static partial class FEmployees
	{
		#region Stałe dotyczące klasyfkiacji pracowników.

		// Poniższe pola statyczne zdefiniowane zostały na potrzeby powtarzającego się użyciu w wielu różnych klasach GUI.

		/// <summary>
		/// Identyfikator definicji klasyfikacji pracowników.
		/// </summary>
		public static readonly Guid EmployeesClasificationDefGuid = new Guid("ECF75480-7903-4C37-94DC-A125B2472DA4");

		/// <summary>
		/// Identyfikator klasyfikacji pracowników.
		/// </summary>
		public static readonly Guid EmployeesClasificationGuid = new Guid("ECF75480-7903-4C37-94DC-A125B2472DA4");

		/// <summary>
		/// Nazwa definicji klasyfikacji pracowników.
		/// </summary>
		public static readonly string EmployeesClasificationDefName = "Pracownicy";

		/// <summary>
		/// Nazwa klasyfikacji pracowników.
		/// </summary>
        public static readonly string EmployeesClasificationName = FEmployeesResource.EmployeeClassificationName;

		/// <summary>
		/// Nazwa definicji encji klasyfikacji pracowników.
		/// </summary>
		public static readonly string EmployeesClasificationEntityName = "EmployeesClasification";

		/// <summary>
		/// Opis definicji klasyfikacji pracowników.
		/// </summary>
		public static readonly string EmployeesClasificationDefDescr = "Pracownicy";

		/// <summary>
		/// Opis klasyfikacji pracowników.
		/// </summary>
		public static readonly string EmployeesClasificationDescr = "Pracownicy";

		/// <summary>
		/// Skrót typu klasyfikacji pracowników.
		/// </summary>
		public static readonly string EmployeesClasificationType = "PR";

		/// <summary>
		/// Skrót słownika wymiaru znacznika pracownika.
		/// </summary>
		public static readonly string Dict_ZnacznikPr_Shortcut = "dim_ZnacznikPr";

		/// <summary>
		/// Identyfikator slownika wymiaru znacznika pracownika.
		/// </summary>
		public static readonly Guid Dict_ZnacznikPr_Guid = new Guid("8A0C1AED-2AC8-4a39-AF46-C9B966F28F47");

		/// <summary>
		/// Nazwa slownika wymiaru znacznika pracownika.
		/// </summary>
		public static readonly string Dict_ZnacznikPr_Name = null;

		/// <summary>
		/// Skrót słownika wymiaru rodzaju pracownika.
		/// </summary>
		public static readonly string Dict_RodzajPr_Shortcut = "dim_RodzajPr";

		/// <summary>
		/// Identyfikator slownika wymiaru rodzaju pracownika.
		/// </summary>
		public static readonly Guid Dict_RodzajPr_Guid = new Guid("FD5B79A4-DFA5-4d54-9651-56363630C420");

		/// <summary>
		/// Nazwa slownika wymiaru rodzaju pracownika.
		/// </summary>
		public static readonly string Dict_RodzajPr_Name = null;

		/// <summary>
		/// Skrót słownika wymiaru katalogu pracownika.
		/// </summary>
		public static readonly string Dict_KatalogPr_Shortcut = "dim_KatalogPr";

		/// <summary>
		/// Identyfikator slownika wymiaru katalogu pracownika.
		/// </summary>
		public static readonly Guid Dict_KatalogPr_Guid = new Guid("B3975185-E61C-4c0c-97A1-FFE9D5508458");

		/// <summary>
		/// Nazwa slownika wymiaru katalogu pracownika.
		/// </summary>
		public static readonly string Dict_KatalogPr_Name = null;

		#endregion Stałe dotyczące klasyfkiacji pracowników.

		/// <summary>
		/// Obiekt z ustawieniami sesyjnymi
		/// </summary>
		private static CClasifSessionData ClasifSessionData
		{
			get
			{
				// The key is the class name plus a fixed suffix, so it resolves to
				// "FEmployeesClasification". All shortcut caches for this class live under that
				// one entry in the current session.
				string key = typeof(FEmployees).Name + "Clasification";

				// Each session gets its own cached data, so shortcut-to-id lookups cached here are
				// never shared between sessions.
				CClasifSessionData sdo = FCommonServer.CurrentSession.GetData<CClasifSessionData>(key);
				if (sdo == null)
				{
					// jednorazowa inicjalizacja i pobranie niezbednych wartosci
					sdo = new CClasifSessionData();
					// The new object is stored before it is returned. Later reads in the same
					// session therefore get the same instance, and their caches keep what earlier
					// calls added.
					FCommonServer.CurrentSession[key] = sdo;
				}
				return sdo;
			}
		}

		/// <summary>
		/// Wymiar znacznik pracownika
		/// </summary>
		public static Guid dim_ZnacznikPr_Guid { get { return new Guid("8A0C1AED-2AC8-4a39-AF46-C9B966F28F47"); } }

		/// <summary>
		/// Wymiar rodzaj pracownika
		/// </summary>
		public static Guid dim_RodzajPr_Guid { get { return new Guid("FD5B79A4-DFA5-4d54-9651-56363630C420"); } }

		/// <summary>
		/// Wymiar katalog pracownika
		/// </summary>
		public static Guid dim_KatalogPr_Guid { get { return new Guid("B3975185-E61C-4c0c-97A1-FFE9D5508458"); } }

		/// <summary>
		/// Nazwa tabeli klasyfikacji pracowników.
		/// </summary>
		public static string EmployeesClasificationTableName { get { return "SSCommon." + FEmployees.EmployeesClasificationEntityName; } }

		//==============================================================================================================================================================================
		/// <summary>
		/// Procedura obsługi zdarzenia CancelElementChanging obiektów StructElementKind znaczników
		/// kasuje wewnętrzny cache zawierający identyfikatory elementów znaczników pracowników
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private static void DimZnacznikElementsChangeEventHandler(object sender, Lorvomex.Common.StructTree.Struct.CancelElementChangingEventArgs args)
		{
			// This clears every cached tag shortcut, not just the one that changed, so the next
			// lookup by shortcut asks FElements again. Without it, a renamed or removed element
			// could still resolve from the cache.
			ClasifSessionData.CashedZnacznikElemIds.Clear();
		}

		/// <summary>
		/// Procedura obsługi zdarzenia CancelElementChanging obiektów StructElementKind rodzajów
		/// kasuje wewnętrzny cache zawierający identyfikatory elementów rodzajów pracowników
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private static void DimRodzajElementsChangeEventHandler(object sender, Lorvomex.Common.StructTree.Struct.CancelElementChangingEventArgs args)
		{
			// This clears every cached kind shortcut, so the next lookup by shortcut rereads the
			// element instead of using an id that may no longer match.
			ClasifSessionData.CashedRodzajElemIds.Clear();
		}

		/// <summary>
		/// Procedura obsługi zdarzenia CancelElementChanging obiektów StructElementKind katalogu
		/// kasuje wewnętrzny cache zawierający identyfikatory elementów katalogów pracowników
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private static void DimKatalogElementsChangeEventHandler(object sender, Lorvomex.Common.StructTree.Struct.CancelElementChangingEventArgs args)
		{
			// This clears every cached folder shortcut, so the next lookup by shortcut rereads the
			// element instead of using an id that may no longer match.
			ClasifSessionData.CashedKatalogElemIds.Clear();
		}
		//==============================================================================================================================================================================

		// ============================================================================
		// ============================================================================
		/// <summary>
		/// Uprawnienie wewnetrzne
		/// </summary>
		private const int PERMISSION_INTERNAL = 0x0AFE0AFE;

		// ============================================================================
		/// <summary>
		/// Nazwa (Guid) definicji sloników pracownika
		/// </summary>
		private static readonly string dictName = "FEmployees";

		/// <summary>
		/// Identyfikator definicji slownika pracownika
		/// </summary>
		public static readonly Guid EmployeesDictGuid
			= new Guid("00000001-48A7-4EF1-A007-E3955287466B");

		/// <summary>
		/// Identyfikator uprawnienia Dostep
		/// </summary>
		[Obsolete("Używać statycznej klasy FEmployees.OperationsGuids.Access")]
		[ObsoleteFromAttribute("12.0.40.0")]
		public static readonly Guid AccessOperationGuid = new Guid("00000002-48A7-4EF1-A007-E3955287466B");

		/// <summary>
		/// Identyfikator uprawnienia Kadry
		/// </summary>
		[Obsolete("Używać statycznej klasy FEmployees.OperationsGuids.Activity")]
		[ObsoleteFromAttribute("12.0.40.0")]
		public static readonly Guid ActivityOperationGuid = new Guid("00000005-48A7-4EF1-A007-E3955287466B");

		/// <summary>
		/// Identyfikator uprawnienia Dostep do poufnych danych osobowych
		/// </summary>
		[Obsolete("Używać statycznej klasy FEmployees.OperationsGuids.SecurePD")]
		[ObsoleteFromAttribute("12.0.40.0")]
		public static readonly Guid SecurePDOperationGuid = new Guid("00000543-CBC5-4A9F-BAE5-8A50E253A7F0");

		/// <summary>
		/// Definicja karta pracownika: fuid2pracownik = "Pracownik" (pliki TypesSet.txt, TypesSetFUIDMaps.txt)
		/// Identyfikator obiektu
		/// </summary>
		public static readonly Guid KartGuid = new Guid("00001122-8E48-4040-876F-40163C533B3E");

		/// <summary>
		/// Uprawnienia granularne: przeglądanie?
		/// </summary>
		[ThreadStatic]
		private static bool m_InternalCall = false;

		// ============================================================================
		/// <summary>
		/// Identyfikator operacji czytania pracowników
		/// </summary>
		[Obsolete("Nie używane przez serwis")]
		[ObsoleteFromAttribute("12.0.34.0")]
		public static readonly Guid OperationGuid_ReadEmployee
			= new Guid("04814DBA-63AC-42ab-83BE-F36279964DFD");

		/// <summary>
		/// Identyfikator operacji dodania pracownika
		/// </summary>
		[Obsolete("Nie używane przez serwis")]
		[ObsoleteFromAttribute("12.0.34.0")]
		public static readonly Guid OperationGuid_AddEmployee
			= new Guid("3DD5940F-00FB-4f60-B9B2-7D9AEA7BCAC9");

		/// <summary>
		/// Identyfikator operacji modyfikacji pracownika
		/// </summary>
		[Obsolete("Nie używane przez serwis")]
		[ObsoleteFromAttribute("12.0.34.0")]
		public static readonly Guid OperationGuid_ModifyEmployee
			= new Guid("4E04DA54-4EBC-4650-8B74-3E01BE3E7521");

		/// <summary>
		/// Identyfikator operacji usunięcia pracownika
		/// </summary>
		[Obsolete("Nie używane przez serwis")]
		[ObsoleteFromAttribute("12.0.34.0")]
		public static readonly Guid OperationGuid_RemoveEmployee
			= new Guid("EBA17C9D-7DB3-4d44-A9CB-0F2D3101E926");

		/// <summary>
		/// Nazwa operacji
		/// </summary>
		[Obsolete("Nie używane przez serwis")]
		[ObsoleteFromAttribute("12.0.34.0")]
		public static readonly string OperationName_ReadEmployee = "SymSecOp:FEmployees.ReadEmployee";

		// ============================================================================
		/// <summary>
		/// Nazwa operacji
		/// </summary>
		[Obsolete("Nie używane przez serwis")]
		[ObsoleteFromAttribute("12.0.34.0")]
		public static readonly string OperationName_AddEmployee = "SymSecOp:FEmployees.AddEmployee";

		// ============================================================================
		/// <summary>
		/// Nazwa operacji
		/// </summary>
		[Obsolete("Nie używane przez serwis")]
		[ObsoleteFromAttribute("12.0.34.0")]
		public static readonly string OperationName_ModifyEmployee = "SymSecOp:FEmployees.ModifyEmployee";

		// ============================================================================
		/// <summary>
		/// Nazwa operacji
		/// </summary>
		[Obsolete("Nie używane przez serwis")]
		[ObsoleteFromAttribute("12.0.34.0")]
		public static readonly string OperationName_RemoveEmployee = "SymSecOp:FEmployees.RemoveEmployee";

		#region Global Event keys
        /// <summary>
        /// The key ends with the same Guid text as EmployeesClasificationGuid. Any listener must
        /// match this string exactly.
        /// </summary>
        private const string GE_CHANGED_EMPLOYEE_KEY = "GlobalEvent_FEmployee.ChangedEmployee_{ECF75480-7903-4C37-94DC-A125B2472DA4}";
        #endregion

        #region AsyncResults Keys
        /// <summary>
        /// These are public constants, so their text is compiled into callers. Changing a value
        /// means rebuilding every assembly that uses it.
        /// </summary>
        public const string AsyncResult_AddedEmployee = "FEmployees.AddedEmployee";
        public const string AsyncResult_ModifiedEmployee = "FEmployees.ModifiedEmployee";
		public const string AsyncResult_RemovedEmployee = "FEmployees.RemovedEmployee";
        #endregion AsyncResults Keys

		//==============================================================================================================================================================================
		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		public static IResult SetZnacznikPr(IEmployee employee, string znacznikShortcut)
		{
			CResult res = new CResult("Ustawienie znacznika pracownika");

			// Initialize runs before the state lock is taken. If it fails, the method returns at
			// once, so the lock is never acquired and the classification is never read.
			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				// The state lock is taken only for the classification work and is released by the
				// using block, even when an exception is thrown.
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					res.Check(_SetZnacznikPr(employee, null, znacznikShortcut));
				}
			}
			catch (Exception ex)
			{
				// Exceptions are collected into the result rather than rethrown, so callers must
				// check the returned IResult.
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="employeeId"></param>
		/// <param name="znacznikId"></param>
		/// <param name="rodzajId"></param>
		/// <param name="katalogId"></param>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		public static IResult SetZnacznikPr(IEmployee employee, IIdentifier znacznikId)
		{
			CResult res = new CResult("Ustawienie znacznika pracownika");

			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					res.Check(_SetZnacznikPr(employee, znacznikId, null));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="employeeId"></param>
		/// <param name="znacznikId"></param>
		/// <param name="rodzajId"></param>
		/// <param name="katalogId"></param>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		public static IResult SetZnacznikPr(IIdentifier employeeId, string znacznikShortcut)
		{
			CResult res = new CResult("Ustawienie znacznika pracownika");

			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IEmployee employee;
					// The identifier is turned into an employee first. If that fails, the tag is
					// not set, and the result carries the failure from GetEmployee.
					res.Check(GetEmployee(employeeId, out employee));
					if (res.Success)
						res.Check(_SetZnacznikPr(employee, null, znacznikShortcut));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="employeeId"></param>
		/// <param name="znacznikId"></param>
		/// <param name="rodzajId"></param>
		/// <param name="katalogId"></param>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		public static IResult SetZnacznikPr(IIdentifier employeeId, IIdentifier znacznikId)
		{
			CResult res = new CResult("Ustawienie znacznika pracownika");

			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IEmployee employee;
					res.Check(GetEmployee(employeeId, out employee));
					if (res.Success)
						res.Check(_SetZnacznikPr(employee, znacznikId, null));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="employee"></param>
		/// <param name="znacznikId"></param>
		/// <param name="znacznikShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		private static IResult _SetZnacznikPr(IEmployee employee, IIdentifier znacznikId, string znacznikShortcut)
		{
			CResult res = new CResult("Ustawienie znacznika pracownika");

			try
			{
				// A null or empty shortcut skips the lookup, and the id passed in is used as it
				// is. The id overloads always pass a null shortcut, so they never touch the cache.
				if (!string.IsNullOrEmpty(znacznikShortcut))
				{
					//pobranie elementu na podstawie podanego skrótu, o ile nie mamy już wartosci w buforze podręcznym
					if (ClasifSessionData.CashedZnacznikElemIds.ContainsKey(znacznikShortcut))
						znacznikId = ClasifSessionData.CashedZnacznikElemIds[znacznikShortcut];
					else
					{
						IElement znacznikElem = null;
						// The result of the lookup is checked into res, but the not-found branch
						// below depends only on whether the element came back null. A lookup error
						// also lands there, with the not-found message added.
						res.Check(FElements.GetElementByShortcut(znacznikShortcut, ClasifSessionData.ZnacznikEkId, false, out znacznikElem));
						if (znacznikElem == null)
						{
							//znacznik o podanym skrócie nie istnieje w klasyfikacji, 
							//zatem zwracamy błąd z tą informacją
							res.Add(new ObjectNotFoundException(
								string.Format("Nie znaleziono znacznika pracownika o skrócie \"{0}\"", znacznikShortcut))
							);
							// The not-found case records both an exception and an info line, and
							// returns before ClasifyRecord. The employee's classification is left
							// unchanged.
							res.AddInfo("Nie znaleziono znacznika pracownika o skrócie \"{0}\"", znacznikShortcut);

							return res;
						}

						znacznikId = znacznikElem.Id;
						// The id is cached under the exact shortcut text, so a lookup with
						// different letter case or spacing is a separate cache entry.
						ClasifSessionData.CashedZnacznikElemIds.Add(znacznikShortcut, znacznikId);
					}
				}

				Dictionary<IIdentifier, IIdentifier> descrIdByDimIdHash = new Dictionary<IIdentifier, IIdentifier>();
				// Only the tag dimension is put in the map. The kind and folder of the employee
				// are not passed to ClasifyRecord here.
				descrIdByDimIdHash.Add(ClasifSessionData.DimZnaczId, znacznikId);

				// The record is classified by employee.Id, so the employee must already be loaded.
				// The callers that take an id get it through GetEmployee first.
				res.Check(FClasifications.ClasifyRecord(ClasifSessionData.EmployeesClasificationId, employee.Id, descrIdByDimIdHash));
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="employeeId"></param>
		/// <param name="znacznikId"></param>
		/// <param name="rodzajId"></param>
		/// <param name="katalogId"></param>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		public static IResult SetRodzajPr(IEmployee employee, string rodzajShortcut)
		{
			CResult res = new CResult("Ustawienie rodzaju pracownika");

			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				// The kind is set inside the state lock. A shortcut lookup that fails returns a
				// not-found result and never throws.
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					res.Check(_SetRodzajPr(employee, null, rodzajShortcut));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="employeeId"></param>
		/// <param name="znacznikId"></param>
		/// <param name="rodzajId"></param>
		/// <param name="katalogId"></param>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		public static IResult SetRodzajPr(IEmployee employee, IIdentifier rodzajId)
		{
			CResult res = new CResult("Ustawienie rodzaju pracownika");

			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					res.Check(_SetRodzajPr(employee, rodzajId, null));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="employeeId"></param>
		/// <param name="znacznikId"></param>
		/// <param name="rodzajId"></param>
		/// <param name="katalogId"></param>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		public static IResult SetRodzajPr(IIdentifier employeeId, string rodzajShortcut)
		{
			CResult res = new CResult("Ustawienie rodzaju pracownika");

			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IEmployee employee;
					res.Check(GetEmployee(employeeId, out employee));
					if (res.Success)
						res.Check(_SetRodzajPr(employee, null, rodzajShortcut));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="employeeId"></param>
		/// <param name="znacznikId"></param>
		/// <param name="rodzajId"></param>
		/// <param name="katalogId"></param>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		public static IResult SetRodzajPr(IIdentifier employeeId, IIdentifier rodzajId)
		{
			CResult res = new CResult("Ustawienie rodzaju pracownika");

			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IEmployee employee;
					res.Check(GetEmployee(employeeId, out employee));
					if (res.Success)
						res.Check(_SetRodzajPr(employee, rodzajId, null));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="employee"></param>
		/// <param name="rodzajId"></param>
		/// <param name="rodzajShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		private static IResult _SetRodzajPr(IEmployee employee, IIdentifier rodzajId, string rodzajShortcut)
		{
			CResult res = new CResult("Ustawienie rodzaju pracownika");

			try
			{
				if (!string.IsNullOrEmpty(rodzajShortcut))
				{
					//pobranie elementu na podstawie podanego skrótu, o ile nie mamy już wartosci w buforze podręcznym
					if (ClasifSessionData.CashedRodzajElemIds.ContainsKey(rodzajShortcut))
						rodzajId = ClasifSessionData.CashedRodzajElemIds[rodzajShortcut];
					else
					{
						IElement rodzajElem = null;
						// The lookup is limited to the kind element kind held in the session data.
						// The same shortcut text under the tag or folder dimension is not found
						// here.
						res.Check(FElements.GetElementByShortcut(rodzajShortcut, ClasifSessionData.RodzajEkId, false, out rodzajElem));
						if (rodzajElem == null)
						{
							//rodzaj o podanym skrócie nie istnieje w klasyfikacji, 
							//zatem zwracamy błąd z tą informacją
							res.Add(new ObjectNotFoundException(
								string.Format("Nie znaleziono rodzaju pracownika o skrócie \"{0}\"", rodzajShortcut))
							);
							// When the kind is not found, both an exception and an info line are
							// recorded, and the method returns before ClasifyRecord.
							res.AddInfo("Nie znaleziono rodzaju pracownika o skrócie \"{0}\"", rodzajShortcut);

							return res;
						}

						rodzajId = rodzajElem.Id;
						// The resolved kind id is kept for the rest of the session, until
						// DimRodzajElementsChangeEventHandler clears the cache.
						ClasifSessionData.CashedRodzajElemIds.Add(rodzajShortcut, rodzajId);
					}
				}

				Dictionary<IIdentifier, IIdentifier> descrIdByDimIdHash = new Dictionary<IIdentifier, IIdentifier>();
				// Only the kind dimension is put in the map, so the tag and folder are not passed
				// to ClasifyRecord by this call.
				descrIdByDimIdHash.Add(ClasifSessionData.DimRodzId, rodzajId);

				res.Check(FClasifications.ClasifyRecord(ClasifSessionData.EmployeesClasificationId, employee.Id, descrIdByDimIdHash));
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="employeeId"></param>
		/// <param name="katalogId"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		public static IResult SetKatalogPr(IEmployee employee, string katalogShortcut)
		{
			CResult res = new CResult("Ustawienie katalogu pracownika");

			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				// The folder is set inside the state lock. A shortcut lookup that fails returns a
				// not-found result and never throws.
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					res.Check(_SetKatalogPr(employee, null, katalogShortcut));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="employeeId"></param>
		/// <param name="znacznikId"></param>
		/// <param name="rodzajId"></param>
		/// <param name="katalogId"></param>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		public static IResult SetKatalogPr(IEmployee employee, IIdentifier katalogId)
		{
			CResult res = new CResult("Ustawienie katalogu pracownika");

			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					res.Check(_SetKatalogPr(employee, katalogId, null));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="employeeId"></param>
		/// <param name="znacznikId"></param>
		/// <param name="rodzajId"></param>
		/// <param name="katalogId"></param>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		public static IResult SetKatalogPr(IIdentifier employeeId, string katalogShortcut)
		{
			CResult res = new CResult("Ustawienie katalogu pracownika");

			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IEmployee employee;
					res.Check(GetEmployee(employeeId, out employee));
					if (res.Success)
						res.Check(_SetKatalogPr(employee, null, katalogShortcut));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="employeeId"></param>
		/// <param name="znacznikId"></param>
		/// <param name="rodzajId"></param>
		/// <param name="katalogId"></param>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		public static IResult SetKatalogPr(IIdentifier employeeId, IIdentifier katalogId)
		{
			CResult res = new CResult("Ustawienie katalogu pracownika");

			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IEmployee employee;
					res.Check(GetEmployee(employeeId, out employee));
					if (res.Success)
						res.Check(_SetKatalogPr(employee, katalogId, null));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="employee"></param>
		/// <param name="katalogId"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		private static IResult _SetKatalogPr(IEmployee employee, IIdentifier katalogId, string katalogShortcut)
		{
			CResult res = new CResult("Ustawienie katalogu pracownika");

			try
			{
				if (!string.IsNullOrEmpty(katalogShortcut))
				{
					//pobranie elementu na podstawie podanego skrótu, o ile nie mamy już wartosci w buforze podręcznym
					if (ClasifSessionData.CashedKatalogElemIds.ContainsKey(katalogShortcut))
						katalogId = ClasifSessionData.CashedKatalogElemIds[katalogShortcut];
					else
					{
						IElement katalogElem = null;
						// The lookup is limited to the folder element kind held in the session
						// data.
						res.Check(FElements.GetElementByShortcut(katalogShortcut, ClasifSessionData.KatalogEkId, false, out katalogElem));
						if (katalogElem == null)
						{
							//katalog o podanym skrócie nie istnieje w klasyfikacji, 
							//zatem zwracamy błąd z tą informacją
							res.Add(new ObjectNotFoundException(
								string.Format("Nie znaleziono katalogu pracownika o skrócie \"{0}\"", katalogShortcut))
							);
							// When the folder is not found, both an exception and an info line are
							// recorded, and the method returns before ClasifyRecord.
							res.AddInfo("Nie znaleziono katalogu pracownika o skrócie \"{0}\"", katalogShortcut);

							return res;
						}

						katalogId = katalogElem.Id;
						// The resolved folder id is kept for the rest of the session, until
						// DimKatalogElementsChangeEventHandler clears the cache.
						ClasifSessionData.CashedKatalogElemIds.Add(katalogShortcut, katalogId);
					}
				}

				Dictionary<IIdentifier, IIdentifier> descrIdByDimIdHash = new Dictionary<IIdentifier, IIdentifier>();
				// Only the folder dimension is put in the map, so the tag and kind are not passed
				// to ClasifyRecord by this call.
				descrIdByDimIdHash.Add(ClasifSessionData.DimKatId, katalogId);

				res.Check(FClasifications.ClasifyRecord(ClasifSessionData.EmployeesClasificationId, employee.Id, descrIdByDimIdHash));
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Na postawie skrótów wymiarów zwraca ich identyfikatory. NIe potrzeba wtedy odczytywać klasyfikacji, a wcześniej zrobić Cashe-a znaczników
		/// </summary>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		private static IResult GetAttrsIdsByShortcuts(string znacznikShortcut, string rodzajShortcut, string katalogShortcut,
													  out IIdentifier znacznikId, out IIdentifier rodzajId, out IIdentifier katalogId)
		{
			CResult res = new CResult("Pobieranie identyfikatorów atrybutów na podstawie skrótów");

			// The out values start as null so that any dimension whose shortcut is null or empty
			// comes back as null. Callers read null as "not given".
			katalogId = null; rodzajId = null; znacznikId = null;

			// pobranie wartosci dla przeslanego katalogu
			if (katalogShortcut != null && katalogShortcut.Length > 0)
			{
				// Folder is resolved first, then kind, then tag. The first failure returns at
				// once, so later ids stay null and nothing later is cached.
				if (ClasifSessionData.CashedKatalogElemIds.ContainsKey(katalogShortcut))
					katalogId = ClasifSessionData.CashedKatalogElemIds[katalogShortcut];
				else
				{
					IElement katalogElement = null;
					res.Check(FElements.GetElementByShortcut(katalogShortcut, ClasifSessionData.KatalogEkId, false, out katalogElement));
					// An error from the lookup itself is returned as it is, and no not-found
					// exception is added on top of it.
					if (res.Error)
						return res;
					if (katalogElement != null)
					{
						katalogId = katalogElement.Id;
						// An id is cached only after a successful lookup. A shortcut that is not
						// found is never cached, so it is looked up again on the next call.
						ClasifSessionData.CashedKatalogElemIds.Add(katalogShortcut, katalogId);
					}
					else
					{
						// The exception carries both the missing shortcut and the dictionary
						// shortcut of the dimension. The caller can then tell which of the three
						// dimensions failed.
						var ex = new FEmployeesCLasificationElementNotFoundException(katalogShortcut, Dict_KatalogPr_Shortcut);
						res.Add(ex);
						res.AddInfo(ex.Message);
						return res;
					}
				}
			}

			// pobranie wartosci dla przeslanego rodzaju
			if (rodzajShortcut != null && rodzajShortcut.Length > 0)
			{
				// The kind dimension is checked only after the folder has resolved or was not
				// given.
				if (ClasifSessionData.CashedRodzajElemIds.ContainsKey(rodzajShortcut))
					rodzajId = ClasifSessionData.CashedRodzajElemIds[rodzajShortcut];
				else
				{
					IElement rodzajElement = null;
					res.Check(FElements.GetElementByShortcut(rodzajShortcut, ClasifSessionData.RodzajEkId, false, out rodzajElement));
					if (res.Error)
						return res;
					if (rodzajElement != null)
					{
						rodzajId = rodzajElement.Id;
						ClasifSessionData.CashedRodzajElemIds.Add(rodzajShortcut, rodzajId);
					}
					else
					{
						// The exception names the kind dictionary shortcut, so the message points
						// at the right dimension.
						var ex = new FEmployeesCLasificationElementNotFoundException(rodzajShortcut, Dict_RodzajPr_Shortcut);
						res.Add(ex);
						res.AddInfo(ex.Message);
						return res;
					}
				}

			}

			// pobranie wartosci dla przeslanego znacznika
			if (znacznikShortcut != null && znacznikShortcut.Length > 0)
			{
				// The tag is resolved last. It is reached only when the folder and kind have both
				// resolved or were not given.
				if (ClasifSessionData.CashedZnacznikElemIds.ContainsKey(znacznikShortcut))
					znacznikId = ClasifSessionData.CashedZnacznikElemIds[znacznikShortcut];
				else
				{
					IElement znacznikElement = null;
					res.Check(FElements.GetElementByShortcut(znacznikShortcut, ClasifSessionData.ZnacznikEkId, false, out znacznikElement));
					if (res.Error)
						return res;
					if (znacznikElement != null)
					{
						znacznikId = znacznikElement.Id;
						ClasifSessionData.CashedZnacznikElemIds.Add(znacznikShortcut, znacznikId);
					}
					else
					{
						// The exception names the tag dictionary shortcut, so the message points
						// at the right dimension.
						var ex = new FEmployeesCLasificationElementNotFoundException(znacznikShortcut, Dict_ZnacznikPr_Shortcut);
						res.Add(ex);
						res.AddInfo(ex.Message);
						return res;
					}
				}

			}

			// On success, every dimension with a non-empty shortcut has a non-null id, and every
			// other dimension is null.
			return res;
		}

		//==============================================================================================================================================================================
		// ustawienie wartości domyślnych, 
		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ProgrammerException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		public static IResult SetDefaultDimAttrs(string znacznikShortcut, string rodzajShortcut, string katalogShortcut)
		{
			CResult res = new CResult("Ustawienie domyślnego znacznika, rodzaju i katalogu pracownika");

			// Initialize runs before any lookup by shortcut. The lookups use element kind ids and
			// dimension ids held in the session data.
			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IIdentifier katalogId = null;
					IIdentifier rodzajId = null;
					IIdentifier znacznikId = null;
					// The lookup fills all three outs, and each one is null when its shortcut was
					// null or empty.
					res.Check(GetAttrsIdsByShortcuts(znacznikShortcut, rodzajShortcut, katalogShortcut, out znacznikId, out rodzajId, out katalogId));
					if (res.Error)
						return res;

					// The map holds only the dimensions that resolved to an id. Dimensions whose
					// shortcut was null or empty are left out of the call. The stored value is
					// GuidId, not the identifier object.
					Dictionary<IIdentifier, object> wartscHash = new Dictionary<IIdentifier, object>();
					if (znacznikId != null)
						wartscHash.Add(ClasifSessionData.DimZnaczId, znacznikId.GuidId);
					if (rodzajId != null)
						wartscHash.Add(ClasifSessionData.DimRodzId, rodzajId.GuidId);
					if (katalogId != null)
						wartscHash.Add(ClasifSessionData.DimKatId, katalogId.GuidId);

					// The defaults apply to the whole employee classification, not to one
					// employee.
					res.Check(FClasifications.SetDimensionsDefaultValues(ClasifSessionData.EmployeesClasificationId, wartscHash));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia domyślne wartości wymiarów (niewidocznych) klasyfikacji pracownika
		/// </summary>
		/// <param name="znacznikId"></param>
		/// <param name="rodzajId"></param>
		/// <param name="katalogId"></param>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="ObjectNotFoundException"></exception>
		/// <exception cref="BadParameterException"></exception>
		/// <exception cref="ProgrammerException"></exception>
		/// <exception cref="ObjectModifiedException"></exception>
		/// <exception cref="ObjectExistsException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidLicenceException"></exception>
		/// <exception cref="AccessDeniedException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		public static IResult SetDefaultDimAttrs(IIdentifier znacznikId, IIdentifier rodzajId, IIdentifier katalogId,
												 string znacznikShortcut, string rodzajShortcut, string katalogShortcut)
		{
			CResult res = new CResult("Ustawienie domyślnego znacznika, rodzaju i katalogu pracownika");

			// Initialize runs before the state lock is taken, as in the other public entry points.
			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// odczyt w przypadku gdy podany jest jakikolwiek skrót
					if (znacznikShortcut != null || rodzajShortcut != null || katalogShortcut != null)
					{
						// Any non-null shortcut, even an empty one, triggers the lookup. The "any
						// given" check below tests only for null.
						IIdentifier innyKatalogeId = null;
						IIdentifier innyRodzajId = null;
						IIdentifier innyZnacznikId = null;
						res.Check(GetAttrsIdsByShortcuts(znacznikShortcut, rodzajShortcut, katalogShortcut, out innyZnacznikId, out innyRodzajId, out innyKatalogeId));
						if (!res.Success)
							return res;

						// A non-null shortcut always overrides the matching id argument. For
						// example, a tag shortcut of "" resolves to null, which replaces the given
						// tag id, so the tag is then left out of the defaults map.
						if (znacznikShortcut != null) znacznikId = innyZnacznikId;
						if (rodzajShortcut != null) rodzajId = innyRodzajId;
						if (katalogShortcut != null) katalogId = innyKatalogeId;
					}

					// The map is built only from the final ids, whether they came from the
					// arguments or from the shortcuts. A null id leaves its dimension out of the
					// map.
					Dictionary<IIdentifier, object> wartscHash = new Dictionary<IIdentifier, object>();
					if (znacznikId != null)
						wartscHash.Add(ClasifSessionData.DimZnaczId, znacznikId.GuidId);
					if (rodzajId != null)
						wartscHash.Add(ClasifSessionData.DimRodzId, rodzajId.GuidId);
					if (katalogId != null)
						wartscHash.Add(ClasifSessionData.DimKatId, katalogId.GuidId);

					res.Check(FClasifications.SetDimensionsDefaultValues(ClasifSessionData.EmployeesClasificationId, wartscHash));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia wartości wymiarów (niewidocznych) klasyfikacji wskazanego pracownika
		/// </summary>
		/// <param name="employeeId"></param>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		public static IResult SetEmployeeDimAttrs(IIdentifier employeeId, string znacznikShortcut, string rodzajShortcut, string katalogShortcut)
		{
			CResult res = new CResult("Ustawienie znacznika, rodzaju i katalogu pracownika");

			// If Initialize fails, the method returns before any employee is loaded.
			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IEmployee employee;
					// The employee is loaded inside the state lock. If loading fails, the
					// classification is not touched.
					res.Check(GetEmployee(employeeId, out employee));
					if (res.Success)
						res.Check(_SetEmployeeDimAttrs(employee, null, null, null, znacznikShortcut, rodzajShortcut, katalogShortcut));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Ustawia wartości wymiarów (niewidocznych) klasyfikacji wskazanego pracownika
		/// </summary>
		/// <param name="employeeId"></param>
		/// <param name="znacznikId"></param>
		/// <param name="rodzajId"></param>
		/// <param name="katalogId"></param>
		/// <param name="znacznikShortcut"></param>
		/// <param name="rodzajShortcut"></param>
		/// <param name="katalogShortcut"></param>
		/// <returns></returns>
		public static IResult SetEmployeeDimAttrs(IIdentifier employeeId, IIdentifier znacznikId, IIdentifier rodzajId, IIdentifier katalogId,
												  string znacznikShortcut, string rodzajShortcut, string katalogShortcut)
		{
			CResult res = new CResult("Ustawienie znacznika, rodzaju i katalogu pracownika");

			res.Check(Initialize());
			if (!res.Success)
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IEmployee employee;
					res.Check(GetEmployee(employeeId, out employee));
					if (res.Success)
						res.Check(_SetEmployeeDimAttrs(employee, znacznikId, rodzajId, katalogId, znacznikShortcut, rodzajShortcut, katalogShortcut));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}
		//==============================================================================================================================================================================
		// ============================================================================

	}
	//--------------------------------------------------
}
