using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Subjects;

namespace Lorvomex.Common.ObjectModel
{
	#region Klasa Persons

	/// <summary>
	/// Klasa Persons
	/// </summary>
	[ProgId("LorvomexCOM.Persons.20.0")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class Persons : SCOMPublicObject, IPersons
	{
		private string sessionId;
		
		/// <summary>
		/// Each instance is bound to one session; every call switches to it and restores the
		/// previous session in its finally block.
		/// </summary>
		internal Persons(string sessionId)
		{
			this.sessionId = sessionId;
		}

		#region IPersons Members

		/// <summary>
		/// Metoda NewPerson
		/// </summary>
		/// <param name="person">person</param>
		/// <returns></returns>
		public HResult NewPerson(out CPerson person)
		{
			IResult result = null;
			string oldSid = ""; // z tego sessionId powraca
			person = null;

			try
			{
				// Zmiana na sesję tego obiektu
				oldSid = FCommonServer.SwitchSession(sessionId);
				if ((oldSid == null) || (oldSid == string.Empty))
				{
					return HResult.S_SESSION_CHANGE;
				}

				// Wywołanie bezparametrowej metody
				IPerson tObj;
				// This call's result is not checked here; a failure leaves person null and becomes
				// S_ERROR after the finally block has run.
				result = FPersons.NewPerson(out tObj);

				// Sprawdzenie czy udało sie utworzyć nowy obiekt
				if (result.Success && (tObj != null))
				{
					person = new CPerson(tObj);
				}
			}
			catch (Exception e)
			{
				// Wyjątki
				result = new CResult("NewPerson", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ( (result != null) && result.Error )
					LastError = result;

                // Powrót do poprzedniej sesji (jeśli była
                // jakaś inna niz tego obiektu)
                if (oldSid != null && oldSid != string.Empty)
                {
                    oldSid = FCommonServer.SwitchSession(oldSid);
                }
			}

			// Sprawdzenie rezultatu wywołania
			if (!result.Success) return HResult.S_ERROR;
			
			// Zwrócenie rezultatu
			return HResult.S_OK;			
		}		

		/// <summary>
		/// Metoda GetAllPersonsIds
		/// </summary>
		/// <param name="personsIds">personsIds</param>
		/// <returns></returns>
		public HResult GetAllPersonsIds(out CIdentifier[] personsIds)
		{
			// Wartości domyślne parametrów out
			personsIds = new CIdentifier[0];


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
				DREnumerable<CPerson> tmpEmployees;
				// Passing null reads all persons with no filter.
				result = FPersons.GetPersons(out tmpEmployees, null);
												// bez warunku

				// Sprawdzenie rezultatu wywołania
				if (result.Error)
				{
					return HResult.S_ERROR;
				}
				
				// Inicjalizacja wartości parametru.

				List<CIdentifier> ids = new List<CIdentifier>();
				using(tmpEmployees)
				{
					foreach(CPerson person in tmpEmployees)
					{
						// enumeracja, popolu CIdentifier
						ids.Add(new CIdentifier(person.Id));
					}
				}

				personsIds = ids.ToArray();
		}
				catch(Exception e)
				{
					// Wyjątki
					result = new CResult("GetAllPersonsIds", e);
					return HResult.S_ERROR_INTERNAL;
				}
				finally
				{
					// Zapisanie wewnętrznego błędu
					if ( (result != null) && result.Error )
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
		/// Metoda GetAllPersonsInstances
		/// </summary>
		/// <param name="persons">persons</param>
		/// <returns></returns>
		public HResult GetAllPersonsInstances(out CPerson[] persons)
		{
			// Wartości domyślne parametrów out
			persons = new CPerson[0];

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
				DREnumerable<CPerson> tmpPersons;
				result = FPersons.GetPersons(out tmpPersons, null);
											// bez warunku

				// Sprawdzenie rezultatu wywołania
				if (result.Error)
				{
					return HResult.S_ERROR;
				}
				
				// Inicjalizacja wartości parametru.
				List<CPerson> pers = new List<CPerson>();
				using(tmpPersons)
				{
					foreach(CPerson person in tmpPersons)
					{
						// enumeracja. po całości
						pers.Add(person);
					}
				}
				persons = pers.ToArray();
		}
				catch(Exception e)
				{
					// Wyjątki
					result = new CResult("GetAllPersons", e);
					return HResult.S_ERROR_INTERNAL;
				}
				finally
				{
					// Zapisanie wewnętrznego błędu
					if ( (result != null) && result.Error )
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
		/// Metoda GetAllPersonsCollection
		/// </summary>
		/// <param name="persons">persons</param>
		/// <returns></returns>
		public HResult GetAllPersonsCollection(out IEnumerable persons)
		{
			// Wartości domyślne parametrów out
			persons = null;

			// Delegates to GetAllPersonsInstances; the array is exposed through IEnumerable only
			// when that call returns S_OK.
			CPerson[] coll;
			HResult hRes = GetAllPersonsInstances(out coll);
			if(hRes == HResult.S_OK)
			{
				persons = coll;
			}
			return hRes;
		}		

		/// <summary>
		/// Metoda GetPerson
		/// </summary>
		/// <param name="personId">personId</param>
		/// <param name="person">person</param>
		/// <returns></returns>
		public HResult GetPerson(CIdentifier personId, out CPerson person)
		{
			// Wartości domyślne parametrów out
			person = null;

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
				IPerson tmpPerson;
				// Only a hard error stops this call; unlike GetEmployee, it does not check for a
				// not-found warning, and person stays null when nothing comes back.
				result = FPersons.GetPerson(personId, out tmpPerson);

				// Sprawdzenie rezultatu wywołania
				if (result.Error)
				{
					return HResult.S_ERROR;
				}
		
				// Inicjalizacja wartości parametru.
				if (tmpPerson != null)
				{
					person = new CPerson(tmpPerson);
				}
		}
				catch(Exception e)
				{
					// Wyjątki
					result = new CResult("GetPerson", e);
					return HResult.S_ERROR_INTERNAL;
				}
				finally
				{
					// Zapisanie wewnętrznego błędu
					if ( (result != null) && result.Error )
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
				result = FPersons.GetPersonsDictId(out tDictId);

				// Sprawdzenie rezultatu wywołania
				if (result.Error)
				{
					return HResult.S_ERROR;
				}
		
				// Inicjalizacja wartości parametru
				if (tDictId != null)
				{
					id  = new CIdentifier(tDictId);
				}
			}
			catch(Exception e)
			{
				// Wyjątki
				result = new CResult("GetDictonaryId", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ( (result != null) && result.Error )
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

		#region IPersons Members

		/// <summary>
		/// Overwrites every listed field on an existing person, so callers must pass current values
		/// for fields they do not want changed.
		/// </summary>
		public HResult ModifyPerson(CIdentifier personId, string firstname, string secondName, 
			string surname, string uniqueCode, string pesel, string nip, 
			string note)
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
				IPerson person = null;
				result = FPersons.GetPerson(personId, out person);

				// Sprawdzenie rezultatu wywołania
				if (result.Error)
				{
					return HResult.S_ERROR;
				}

				// Ustawianie parametrów
				person.Firstname = firstname;
				person.SecondName = secondName;
				person.Surname = surname;
				person.UniqueCode = uniqueCode;
				person.Nip = nip;
				person.Pesel = pesel;
				person.Note = note;

				// Zapis obiektu Person
				result = FPersons.SavePerson(person);
				if (result.Error) return HResult.S_ERROR;


			}
			catch(Exception e)
			{
				// Wyjątki
				result = new CResult("ModifyPerson", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ( (result != null) && result.Error )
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
		/// The parameter order here is surname before secondName, unlike AddPersonByInstance;
		/// callers must match this order.
		/// </summary>
		public HResult AddPersonById(string firstname, string surname, string secondName, 
			string uniqueCode, string pesel, 
			string nip, string note, 
			out CIdentifier personId)
		{
			personId = CIdentifier.Empty;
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

				// Tworzenie Person
				IPerson person;
				result = FPersons.NewPerson(out person);
				if (result.Error) return HResult.S_ERROR;
				
				// Ustawianie parametrów
				person.Firstname = firstname;
				person.SecondName = secondName;
				person.Surname = surname;
				person.UniqueCode = uniqueCode;
				person.Nip = nip;
				person.Pesel = pesel;
				person.Note = note;
				// New persons are always saved as active; this method takes no parameter to change
				// that.
				person.Element.Active = true;

				// Zapis obiektu Person
				result = FPersons.SavePerson(person);
				if (result.Error) return HResult.S_ERROR;

				// The identifier is read after the save, from the saved object.
				personId = new CIdentifier(person.Id);
			}
			catch(Exception e)
			{
				// Wyjątki
				result = new CResult("AddPersonById", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ( (result != null) && result.Error )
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
		
		public HResult AddPersonByInstance(string firstname, string secondName, 
			string surname, string uniqueCode, string pesel, 
			string nip, string note, out CPerson person)
		{
			person = null;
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

				// Tworzenie Person
				IPerson per = null;
				result = FPersons.NewPerson(out per);
				if (result.Error) return HResult.S_ERROR;
				
				// Ustawianie parametrów
				per.Firstname = firstname;
				per.SecondName = secondName;
				per.Surname = surname;
				per.UniqueCode = uniqueCode;
				per.Nip = nip;
				per.Pesel = pesel;
				per.Note = note;
				// New persons are always saved as active, just as in AddPersonById.
				per.Element.Active = true;

				// Zapis obiektu Person
				result = FPersons.SavePerson(per);
				if (result.Error) return HResult.S_ERROR;

				person = new CPerson(per);
			}
			catch(Exception e)
			{
				// Wyjątki
				result = new CResult("AddPersonByInstance", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Zapisanie wewnętrznego błędu
				if ( (result != null) && result.Error )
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
		
		public HResult RemovePersonById(CIdentifier personId)
		{
			// Does nothing except record the error in LastError. It does not switch sessions.
			LastError = new CResult("RemovePersonById", 
									new EVRIVIKNotImplementedException()); 
			return HResult.S_UNIMPLEMENTED;
		}

		#endregion
	}
	#endregion
}
