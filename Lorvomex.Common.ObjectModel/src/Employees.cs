using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Employees;
using Lorvomex.Common.StructTree.Struct;


namespace Lorvomex.Common.ObjectModel
{
	#region Klasa Employees

	/// <summary>
	/// Klasa Employees
	/// </summary>
	[ProgId("LorvomexCOM.Employees.20.0")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class Employees : SCOMPublicObject, IEmployees
	{

		/// <summary>
		/// Session this object acts in; fixed at construction and never changed afterwards.
		/// </summary>
		private string sessionId;
		
		/// <summary>
		/// Each instance is bound to one session; every public call below switches to it for the
		/// duration of the call and then switches back to whatever session was current before.
		/// </summary>
		internal Employees(string sessionId)
		{
			this.sessionId = sessionId;
		}

		#region IEmployees Members

		/// <summary>
		/// Metoda NewEmployee
		/// </summary>
		/// <param name="employee">employee</param>
		/// <returns></returns>
		public HResult NewEmployee(out CEmployee employee)
		{
			IResult result = null;
			// Starts empty so the finally block skips the switch-back when the first switch never
			// returned a session.
			string oldSid = ""; // z tego sessionId powraca
			employee = null;

			try
			{
				// Zmiana na sesję tego obiektu
				oldSid = FCommonServer.SwitchSession(sessionId);
				// A null or empty previous session means the switch did not take place, so nothing
				// is called and the finally block has no session to restore.
				if ((oldSid == null) || (oldSid == string.Empty))
				{
					return HResult.S_SESSION_CHANGE;
				}

				// Wywołanie bezparametrowej metody
				IEmployee tObj;
				// This call's result is not checked here; a failed result leaves employee null and
				// is turned into S_ERROR after the finally block has run.
				result = FEmployees.NewEmployee(out tObj);

				// Sprawdzenie czy udało sie utworzyć nowy obiekt
				if (result.Success && (tObj != null))
				{
					employee = new CEmployee(tObj);
				}
			}
			catch (Exception e)
			{
				// Wyjątki
				result = new CResult("NewEmployee", e);
				// The exception is stored in result only so the finally block can copy it into
				// LastError before this status is returned.
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ((result != null) && result.Error)
					LastError = result;

				// Powrót do poprzedniej sesji (jeśli była
				// jakaś inna niz tego obiektu)
				if (oldSid != null && oldSid != string.Empty)
				{
					// Restores the caller's session on every exit path, including early returns
					// and caught exceptions.
					oldSid = FCommonServer.SwitchSession(oldSid);
				}
			}

			// Sprawdzenie rezultatu wywołania
			if (!result.Success) return HResult.S_ERROR;

			// Zwrócenie rezultatu
			return HResult.S_OK;
		}
		
		/// <summary>
		/// Creates, fills and saves a new employee and hands back only its identifier; on any
		/// failure employeeId stays CIdentifier.Empty.
		/// </summary>
		public HResult AddEmployeeById(bool active, string employeeNote,
			DateTime birthDate, string evidenceNo, string employeeStringIdent,
			string personFirstname, string personSecondName, string personSurname, string personUniqueCode, 
			string personPesel, string personNip, string note,
			out CIdentifier employeeId)
		{
			employeeId = CIdentifier.Empty;
			IResult result = null;
			string oldSid = ""; // z tego sessionId powraca

			try
			{
				// Zmiana na sesję tego obiektu
				oldSid = FCommonServer.SwitchSession(sessionId);
				if ((oldSid == null) || (oldSid == string.Empty))
				{
					return HResult.S_SESSION_CHANGE;
				}

				// Tworzenie Employee
				IEmployee emp = null;
				result = FEmployees.NewEmployee(out emp);
				// Returns before any field is set, so a failed creation never reaches the save.
				if (result.Error) return HResult.S_ERROR;
				
				// Ustawianie parametrów
				emp.Person.Firstname = personFirstname;
				emp.Person.SecondName = personSecondName;
				emp.Person.Surname = personSurname;
				emp.Person.UniqueCode = personUniqueCode;
				emp.Person.BirthDate = birthDate;
				emp.Person.Pesel = personPesel;
				emp.Person.Nip = personNip;
				emp.Person.Note = note;
				emp.Element.Active = active;
				emp.Note = employeeNote;
				emp.StringIdent = employeeStringIdent;
				emp.EvidenceNo = evidenceNo;

                result = FEmployees.SaveEmployee(emp);
                if (result.Error) return HResult.S_ERROR;

				// The identifier is read after the save because the saved object is the one
				// carrying it.
				employeeId = new CIdentifier(emp.Id);
			}
			catch (Exception e)
			{
				// Wyjątki
				result = new CResult("AddEmployeeById", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ((result != null) && result.Error)
					LastError = result;

				// Powrót do poprzedniej sesji (jeśli była
				// jakaś inna niz tego obiektu)
				if (oldSid != null && oldSid != string.Empty)
				{
					oldSid = FCommonServer.SwitchSession(oldSid);
				}
			}

			// Zwrócenie rezultatu
			return HResult.S_OK;
		}

		/// <summary>
		/// Same steps as AddEmployeeById, but returns a wrapper around the saved object instead of
		/// its identifier; employee stays null on failure.
		/// </summary>
		public HResult AddEmployeeByInstance(bool active, string employeeNote,
			DateTime birthDate, string evidenceNo, string employeeStringIdent,
			string personFirstname, string personSecondName, string personSurname, string personUniqueCode, 
			string personPesel, string personNip, string note,
			out CEmployee employee)
		{
			employee = null;
			IResult result = null;
			string oldSid = ""; // z tego sessionId powraca

			try
			{
				// Zmiana na sesję tego obiektu
				oldSid = FCommonServer.SwitchSession(sessionId);
				if ((oldSid == null) || (oldSid == string.Empty))
				{
					return HResult.S_SESSION_CHANGE;
				}

				// Tworzenie Employee
				IEmployee emp = null;
				result = FEmployees.NewEmployee(out emp);
				if (result.Error) return HResult.S_ERROR;
				
				// Ustawianie parametrów
				emp.Person.Firstname = personFirstname;
				emp.Person.SecondName = personSecondName;
				emp.Person.Surname = personSurname;
				emp.Person.UniqueCode = personUniqueCode;
				emp.Person.BirthDate = birthDate;
				emp.Person.Pesel = personPesel;
				emp.Person.Nip = personNip;
				emp.Person.Note = note;
				emp.Element.Active = active;
				emp.Note = employeeNote;
				emp.StringIdent = employeeStringIdent;
				emp.EvidenceNo = evidenceNo;

                result = FEmployees.SaveEmployee(emp);
                if (result.Error) return HResult.S_ERROR;

				employee = new CEmployee(emp);
			}
			catch (Exception e)
			{
				// Wyjątki
				result = new CResult("AddEmployeeByInstance", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ((result != null) && result.Error)
					LastError = result;

				// Powrót do poprzedniej sesji (jeśli była
				// jakaś inna niz tego obiektu)
				if (oldSid != null && oldSid != string.Empty)
				{
					oldSid = FCommonServer.SwitchSession(oldSid);
				}
			}

			// Zwrócenie rezultatu
			return HResult.S_OK;
		}

		/// <summary>
		/// Metoda GetEmployee
		/// </summary>
		/// <param name="employeeId">employeeId</param>
		/// <param name="employee">employee</param>
		/// <returns></returns>
		public HResult GetEmployee(CIdentifier employeeId, out CEmployee employee)
		{
			// Wartości domyślne parametrów out
			employee = null;

			IResult result = null;
			string oldSid = ""; // z tego sessionId powraca

			try
			{
				// Zmiana na sesję tego obiektu
				oldSid = FCommonServer.SwitchSession(sessionId);
				if ((oldSid == null) || (oldSid == string.Empty))
				{
					return HResult.S_SESSION_CHANGE;
				}

				// Wywołanie metody
				IEmployee tmpEmp;
				// A missing record is reported by a warning rather than an error, so both have to
				// be checked to turn "not found" into S_ERROR.
				result = FEmployees.GetEmployee(employeeId, out tmpEmp);

				// Sprawdzenie rezultatu wywołania
				if (result.Error ||
                    result.HasWarnings(
                        true, typeof(ObjectNotFoundWarning)))
                {
                    return HResult.S_ERROR;
				}

				// Inicjalizacja wartości parametru.
				if (tmpEmp != null)
				{
					employee = new CEmployee(tmpEmp);
				}
			}
			catch (Exception e)
			{
				// Wyjątki
				result = new CResult("GetEmployee", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ((result != null) && result.Error)
					LastError = result;

				// Powrót do poprzedniej sesji (jeśli była
				// jakaś inna niz tego obiektu)
				if (oldSid != null && oldSid != string.Empty)
				{
					oldSid = FCommonServer.SwitchSession(oldSid);
				}
			}

			// Zwrócenie rezultatu
			return HResult.S_OK;
		}

		/// <summary>
		/// Metoda GetAllEmployeesIds
		/// </summary>
		/// <param name="employeesIds">employeesIds</param>
		/// <returns></returns>
		public HResult GetAllEmployeesIds(out CIdentifier[] employeesIds)
		{
			// Wartości domyślne parametrów out
			employeesIds = new CIdentifier[0];

			IResult result = null;
			string oldSid = ""; // z tego sessionId powraca

			try
			{
				// Zmiana na sesję tego obiektu
				oldSid = FCommonServer.SwitchSession(sessionId);
				if ((oldSid == null) || (oldSid == string.Empty))
				{
					return HResult.S_SESSION_CHANGE;
				}

				// Wywołanie metody
				DREnumerable<CEmployee> tmpEmployees;
				// Passing -1 and three nulls reads every employee with no filter and no sort
				// order.
				result = FEmployees.GetEmployees(
					out tmpEmployees,
					-1, // bez limitu
					null, null, null); // bez warunku i sortowania

				// Sprawdzenie rezultatu wywołania
				if (result.Error ||
                    result.HasWarnings(
                        true, typeof(ObjectNotFoundWarning)))
                {
                    return HResult.S_ERROR;
				}

				// Inicjalizacja wartości parametru.
				List<CIdentifier> ids = new List<CIdentifier>();
				// The enumerable is disposed even if the loop throws, before the identifiers are
				// copied into the array.
				using(tmpEmployees)
				{
					foreach (CEmployee emp in tmpEmployees)
					{
						// enumeracja, popolu CIdentifier
						ids.Add(new CIdentifier(emp.Id));
					}
				}
				employeesIds = ids.ToArray();
			}
			catch (Exception e)
			{
				// Wyjątki
				result = new CResult("GetAllEmployeesIds", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ((result != null) && result.Error)
					LastError = result;

				// Powrót do poprzedniej sesji (jeśli była
				// jakaś inna niz tego obiektu)
				if (oldSid != null && oldSid != string.Empty)
				{
					oldSid = FCommonServer.SwitchSession(oldSid);
				}
			}

			// Zwrócenie rezultatu
			return HResult.S_OK;
		}

		/// <summary>
		/// Metoda GetAllEmployeesInstances
		/// </summary>
		/// <param name="employees">employees</param>
		/// <returns></returns>
		public HResult GetAllEmployeesInstances(out CEmployee[] employees)
		{
			// Wartości domyślne parametrów out
			employees = null;

			IResult result = null;
			string oldSid = ""; // z tego sessionId powraca

			try
			{
				// Zmiana na sesję tego obiektu
				oldSid = FCommonServer.SwitchSession(sessionId);
				if ((oldSid == null) || (oldSid == string.Empty))
				{
					return HResult.S_SESSION_CHANGE;
				}

				// Wywołanie metody
				DREnumerable<CEmployee> tmpEmployees;
				result = FEmployees.GetEmployees(
					out tmpEmployees,
					-1, // bez limitu
					null, null, null); // bez warunku i sortowania

				// Sprawdzenie rezultatu wywołania
				if (result.Error)
				{
					return HResult.S_ERROR;
				}

				// Inicjalizacja wartości parametru.
				List<CEmployee> emps = new List<CEmployee>();
				using(tmpEmployees)
				{
					foreach (CEmployee emp in tmpEmployees)
					{
						// enumeracja. po całości
						emps.Add(emp);
					}
				}
				employees = emps.ToArray();
			}
			catch (Exception e)
			{
				// Wyjątki
				result = new CResult("GetAllEmployees", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ((result != null) && result.Error)
					LastError = result;

				// Powrót do poprzedniej sesji (jeśli była
				// jakaś inna niz tego obiektu)
				if (oldSid != null && oldSid != string.Empty)
				{
					oldSid = FCommonServer.SwitchSession(oldSid);
				}
			}

			// Zwrócenie rezultatu
			return HResult.S_OK;
		}

		/// <summary>
		/// Metoda GetAllEmployeesCollection
		/// </summary>
		/// <param name="employees">employees</param>
		/// <returns></returns>
		public HResult GetAllEmployeesCollection(out IEnumerable employees)
		{
			// Wartości domyślne parametrów out
			employees = null;

			// Delegates to GetAllEmployeesInstances; the array is exposed through IEnumerable only
			// when that call returns S_OK.
			CEmployee[] coll;
			HResult hRes = GetAllEmployeesInstances(out coll);
			if (hRes == HResult.S_OK)
			{
				employees = coll;
			}
			return hRes;
		}

		/// <summary>
		/// Metoda ModifyEmployee
		/// </summary>
		/// <param name="employeeId">employeeId</param>
		/// <returns></returns>
		public HResult ModifyEmployee(CIdentifier employeeId, bool active, string employeeNote,
			DateTime birthDate, string evidenceNo, string personFirstname, string personSecondName, string personSurname, string personUniqueCode, 
			string personPesel, string personNip, string note)
		{
			IResult result = null;
			string oldSid = ""; // z tego sessionId powraca

			try
			{
				// Zmiana na sesję tego obiektu
				oldSid = FCommonServer.SwitchSession(sessionId);
				if ((oldSid == null) || (oldSid == string.Empty))
				{
					return HResult.S_SESSION_CHANGE;
				}

				// Pobranie obiektu Employee
				IEmployee emp = null;
				result = FEmployees.GetEmployee(employeeId, out emp);
				// A not-found warning stops the call here, before any field is assigned.
				if (result.Error ||
                    result.HasWarnings(
                        true, typeof(ObjectNotFoundWarning)))
                {
					return HResult.S_ERROR;
				}

				// Ustawianie parametrów
				emp.Note = employeeNote;
				emp.EvidenceNo = evidenceNo;
				emp.Person.Firstname = personFirstname;
				emp.Person.SecondName = personSecondName;
				emp.Person.Surname = personSurname;
				emp.Person.UniqueCode = personUniqueCode;
				emp.Person.BirthDate = birthDate;
				emp.Person.Pesel = personPesel;
				emp.Person.Nip = personNip;
				emp.Person.Note = note;
				emp.Element.Active = active;

                result = FEmployees.SaveEmployee(emp);
                if (result.Error) return HResult.S_ERROR;
			}
			catch (Exception e)
			{
				// Wyjątki
				result = new CResult("ModifyUserById", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ((result != null) && result.Error)
					LastError = result;

				// Powrót do poprzedniej sesji (jeśli była
				// jakaś inna niz tego obiektu)
				if (oldSid != null && oldSid != string.Empty)
				{
					oldSid = FCommonServer.SwitchSession(oldSid);
				}
			}

			// Zwrócenie rezultatu
			return HResult.S_OK;
		}

		/// <summary>
		/// Metoda RemoveEmployee
		/// </summary>
		/// <param name="employeeId">employeeId</param>
		/// <returns></returns>
		public HResult RemoveEmployee(CIdentifier employeeId)
		{
			IResult result = null;
			string oldSid = ""; // z tego sessionId powraca

			try
			{
				// Zmiana na sesję tego obiektu
				oldSid = FCommonServer.SwitchSession(sessionId);
				if ((oldSid == null) || (oldSid == string.Empty))
				{
					return HResult.S_SESSION_CHANGE;
				}

				// Wywołanie metody
				result = FEmployees.RemoveEmployee(employeeId);

				// Sprawdzenie rezultatu wywołania
				if (result.Error)
				{
					return HResult.S_ERROR;
				}

			}
			catch (Exception e)
			{
				// Wyjątki
				result = new CResult("RemoveEmployee", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ((result != null) && result.Error)
					LastError = result;

				// Powrót do poprzedniej sesji (jeśli była
				// jakaś inna niz tego obiektu)
				if (oldSid != null && oldSid != string.Empty)
				{
					oldSid = FCommonServer.SwitchSession(oldSid);
				}
			}

			// Zwrócenie rezultatu
			return HResult.S_OK;
		}

		/// <summary>
		/// Metoda GetDictionaryId
		/// </summary>
		/// <param name="id">id</param>
		/// <returns></returns>
		public HResult GetDictionaryId(out CIdentifier id)
		{
			// Stays null when the call fails or when no dictionary identifier comes back.
			id = null;

			IResult result = null;
			string oldSid = ""; // z tego sessionId powraca

			try
			{
				// Zmiana na sesję tego obiektu
				oldSid = FCommonServer.SwitchSession(sessionId);
				if ((oldSid == null) || (oldSid == string.Empty))
				{
					return HResult.S_SESSION_CHANGE;
				}

				// Wywołanie bezparametrowej metody
				IIdentifier tDictId;
				// Reads the identifier of the employees dictionary; a not-found warning is
				// reported as S_ERROR.
				result = FEmployees.GetEmployeesDictId(out tDictId);

				// Sprawdzenie rezultatu wywołania
				if (result.Error ||
                    result.HasWarnings(
                        true, typeof(ObjectNotFoundWarning)))
                {
                    return HResult.S_ERROR;
				}

				// Inicjalizacja wartości parametru
				if (tDictId != null)
				{
					id = new CIdentifier(tDictId);
				}
			}
			catch (Exception e)
			{
				// Wyjątki
				result = new CResult("GetDictonaryId", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ((result != null) && result.Error)
					LastError = result;

				// Powrót do poprzedniej sesji (jeśli była
				// jakaś inna niz tego obiektu)
				if (oldSid != null && oldSid != string.Empty)
				{
					oldSid = FCommonServer.SwitchSession(oldSid);
				}
			}

			// Zwrócenie rezultatu
			return HResult.S_OK;
		}
		#endregion
	}

	#endregion
}
