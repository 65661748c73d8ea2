using System;
using System.Text;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.UI;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Application;
using System.Collections.Generic;
using Lorvomex.Common.Criteria;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using TRes = Lorvomex.Common.Subjects.Employees.FEmployeesResource;
using System.Data.Common;

namespace Lorvomex.Common.Subjects.Employees
{
	/// <summary>
	/// Statyczna fasada obsługi pracowników. Umożliwia dodawanie i modyfikowanie pracowników w bazie danych, pobieranie
	/// ich listy, a także informowanie o fakcie dodania, modyfikacji i usunięcia pracowników przez inne sesje. Dostarcza także definicje metadanych dla pracowników,
	/// np. STL dla pracownika oraz słowniki kolumn. Każda operacja w tej fasadzie jest wykonywana w kontekście użytkownika, z poziomu którego
	/// nastąpiło wywołanie, a także z przypisaniem jej do bieżącej transakcji.
	/// </summary>
	public static partial class FEmployees
	{
		#region Zmiany z poziomu innych sesji

		/// <summary>
		/// Wywołuje event zewnętrznej sesji EmployeeChangedRemotely po odebraniu powiadomienia o zmianie pracownika w innej sesji.
		/// </summary>
		/// <param name="sender">null.</param>
		/// <param name="args"> Powiadomienie zawierające struky <c>NotificationValue -> DataChangedEventArgs</c></param>
		private static void _EmployeeChangedRemotelyEventHandler( object sender, ContextEventArgs args )
		{
			NotificationValue lobjNotificationValue = args.Value as NotificationValue;
			#region Check: informacja była wygenerowana w bieżącej sesji,

			if ( lobjNotificationValue != null )
			{
				// The notification is also delivered to the session that raised it, so events
				// raised here are dropped to avoid handling the same change twice; only
				// notifications from other sessions go on to local handlers.
				if ( lobjNotificationValue.GeneratedInThisSession )
				{
					// informacja została wygenerowana w bieżącej sesji
					return;
				}

				#endregion

				#region Check: w powiadomieniu był DataChangedEventArgs,

				// Notification payloads of any other type are ignored without an error, so a
				// sender must put a DataChangedEventArgs into the value for listeners to react.
				DataChangedEventArgs lobjEventArgs = lobjNotificationValue.Value as DataChangedEventArgs;
				if ( lobjEventArgs != null )
				{
					EmployeeChangedEventArgs lobjArgs2 = new EmployeeChangedEventArgs( lobjEventArgs );
					// Attaching the remote details lets handlers of EmployeeChanged tell a change
					// from another session apart from a local one.
					lobjArgs2.RemoteNotification = RemoteNotificationInformation.FromNotificationValue( lobjNotificationValue );

					// Verify turns a failed handler result into an exception, which propagates
					// back into the notification dispatch that called this handler.
					CResult.Verify( FEmployees.InvokeEmployeeChanged( lobjArgs2 ) );
				}

				#endregion
			}
		}

		#endregion

		#region Zdarzenia z poziomu zewnętrznego

		#region Informowanie innych sesji o zmianach

		/// <summary>
		/// Wywołuje event EmployeeChangedRemotely - powiadomienie o zdarzeniu w bieżącej sesji
		/// informuje nasłuchujące sesje o tym że dany event wystąpił w innej sesji.
		/// </summary>
		/// <param name="args"><c>DataChangedEventArgs</c> - Struktura argumentów przesyłanych do handlera event'a.</param>
		private static void NotifyRemoteServiceOnChangedEmployee( DataChangedEventArgs args )
		{
			// raportowanie o zdarzeniu do poziomu usługi zbiorczej
			IResult lresult = FContext.SetValue( GE_CHANGED_EMPLOYEE_KEY, args, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}" );

			// A failed publish is not returned as a result; Verify raises it, so callers that save
			// employees see a failed notification as an exception.
			CResult.Verify( lresult );
		}

		#endregion

		#region Zdarzenia dzięki którym wiadomo, co jest wykonywane z poziomu fasady pracownika

		#region RemovingEmployee Event

		/// <summary>
		/// Zdarzenie zachodzące przed usunięciem pracownika. Handler zdarzenia otrzymuje obiekt klasy
		/// <c>CancelRemovingEmployeeEventArgs</c>, dzięki czemu może on przerwać operację usuwania, jeżeli to konieczne.
		/// </summary>
		/// <remarks>W przypadku gdy jakiekolwiek zastrzeżenia zgłosi jeden z handlerów, na części danych jest wykonana procedura usunięcia,
		/// na pozostałych nie. Następnie zwracany jest wynik operacji, przy czym jeżeli zestaw danych, którego dotyczy to zdarzenie zawierał
		/// więcej niż jeden rekord, UWAGA ! Nie zostanie wygenerowany wyjątek.</remarks>
		[Obsolete( "Używaj event'u EmployeeChanging" )]
		[ObsoleteFrom( "15.0.506.0" )]
		public static event EventHandler<CancelRemovingEmployeeEventArgs> RemovingEmployee
		{
			add
			{
				// Each handler list is also its own lock object, so add and remove on the same
				// event are serialized, while different events do not block each other.
				lock ( SessionData.RemovingEmployeeHandlers )
				{
					// A handler already in the list is not added a second time, so subscribing
					// twice still means one call per event and one remove fully unsubscribes it.
					if ( !SessionData.RemovingEmployeeHandlers.Contains( value ) )
					{
						SessionData.RemovingEmployeeHandlers.Add( value );
					}
				}
			}
			remove
			{
				lock ( SessionData.RemovingEmployeeHandlers )
				{
					// Removing a handler that was never added is a silent no-op.
					if ( SessionData.RemovingEmployeeHandlers.Contains( value ) )
					{
						SessionData.RemovingEmployeeHandlers.Remove( value );
					}
				}
			}
		}

		#endregion

		#region RemovedEmployee Event

		/// <summary>
		/// Zdarzenie zachodzące po usunięciu pracownika. Handler tego zdarzenia informowany jest o nazwie usuniętego pracownika,
		/// a także o liczbie usuniętych pracowników.
		/// </summary>
		[Obsolete( "Używaj event'u EmployeeChanged" )]
		[ObsoleteFrom( "15.0.506.0" )]
		public static event EventHandler<RemovedEmployeeEventArgs> RemovedEmployee
		{
			add
			{
				lock ( SessionData.RemovedEmployeeHandlers )
				{
					if ( !SessionData.RemovedEmployeeHandlers.Contains( value ) )
					{
						SessionData.RemovedEmployeeHandlers.Add( value );
					}
				}
			}
			remove
			{
				lock ( SessionData.RemovedEmployeeHandlers )
				{
					if ( SessionData.RemovedEmployeeHandlers.Contains( value ) )
					{
						SessionData.RemovedEmployeeHandlers.Remove( value );
					}
				}
			}
		}

		#endregion

		#region AddedEmployee Event

		/// <summary>
		/// Zdarzenie zachodzące po dodaniu pracownika. Handler tego zdarzenia otrzymuje zaladowane dane na temat dodanego
		/// pracownika.
		/// </summary>
		[Obsolete( "Używaj event'u EmployeeChanged" )]
		[ObsoleteFrom( "15.0.506.0" )]
		public static event EventHandler<AddedEmployeeEventArgs> AddedEmployee
		{
			add
			{
				lock ( SessionData.AddedEmployeeHandlers )
				{
					if ( !SessionData.AddedEmployeeHandlers.Contains( value ) )
					{
						SessionData.AddedEmployeeHandlers.Add( value );
					}
				}
			}
			remove
			{
				lock ( SessionData.AddedEmployeeHandlers )
				{
					if ( SessionData.AddedEmployeeHandlers.Contains( value ) )
					{
						SessionData.AddedEmployeeHandlers.Remove( value );
					}
				}
			}
		}

		#endregion

		#region ModifiedEmployee Event

		/// <summary>
		/// Zdarzenie zachodzące po modyfikacji pracownika. Handler tego zdarzenia otrzymuje załadowane dane na temat modyfikowanego
		/// pracownika.
		/// </summary>
		[Obsolete( "Używaj event'u EmployeeChanged" )]
		[ObsoleteFrom( "15.0.506.0" )]
		public static event EventHandler<ModifiedEmployeeEventArgs> ModifiedEmployee
		{
			add
			{
				lock ( SessionData.ModifiedEmployeeHandlers )
				{
					if ( !SessionData.ModifiedEmployeeHandlers.Contains( value ) )
					{
						SessionData.ModifiedEmployeeHandlers.Add( value );
					}
				}
			}
			remove
			{
				lock ( SessionData.ModifiedEmployeeHandlers )
				{
					if ( SessionData.ModifiedEmployeeHandlers.Contains( value ) )
					{
						SessionData.ModifiedEmployeeHandlers.Remove( value );
					}
				}
			}
		}

		#endregion

		#endregion

		/// <summary>
		/// Implementacja zadania wygenerowania nowego, pustego rekordu w tabeli <c>DSSubjects.EmployeesDataTable</c>.
		/// </summary>
		/// <param name="table">Wygenerowany pusty rekord.</param>
		/// <returns>Sukces: Wygenerowano nowy pusty rekord w danej tabeli.
		/// <br/>
		/// Błąd: Nie wygenerowano nowego rekordu.</returns>
		private static IResult NewTable( out DSSubjects.EmployeesDataTable table )
		{
			//Tworzę nowy czysty obiekt DataTable
			table = new DSSubjects.EmployeesDataTable();
			return new CResult( string.Empty );
		}

		/// <summary>
		/// Implementacja zadania pobrania rekordu z tabeli <c>DSSubjects.EmployeesDataTable</c>.
		/// </summary>
		/// <param name="row">Wiersz tabeli <c>DSSubjects.EmployeesDataTable</c>, zawierający dane pracownika.</param>
		/// <param name="employee">Obiekt z danymi persona, pobrany z tabeli.</param>
		/// <returns>Sukces: Poprawnie pobrano dane pracownika.
		/// <br/>
		/// Błąd: Wystąpił wyjątek podczas operacji pobierania danych.</returns>
		private static IResult MakeFromRow( DataRow row, out IEmployee employee )
		{
			employee = null;
			CResult lobjResult = new CResult( TRes.FEmployee_MakeFromRow );

			try
			{
				// The direct cast throws for a row of any other table type; that exception is
				// caught below and only its message goes into the result. A null row passes the
				// cast and reaches the else branch.
				DSSubjects.EmployeesRow lrow = ( DSSubjects.EmployeesRow )row;

				if ( lrow != null )
				{
					// The employee is reloaded by its Id and Guid rather than built from the row's
					// columns, so the returned object reflects what GetEmployee reads, not the
					// values held in this row.
					lobjResult.Add( FEmployees.GetEmployee( new CIdentifier( lrow.Id, lrow.Guid ), out employee ) );
				}
				else
				{
					lobjResult.Add ( new Exception( TRes.RowIsNotEmployeesRow ) );
				}
			}
			catch ( Exception lexc )
			{
				lobjResult.Add( lexc.Message );
			}

			return lobjResult;
		}

		#region Realizacja FHistory

		/// <summary>
		/// Funkcja sprawdzająca czy bieżący pracownik powinien zostać zreplikowany.
		/// </summary>
		/// <remarks>
		/// Zawsze zwraca true, <c>FHistory.Replication</c> zajmie sie szczegółami.
		/// </remarks>
		/// <param name="obj">Bieżący pracownik.</param>
		/// <param name="targetFor">Kierunek i kat replikacji.</param>
		/// <param name="rowState">Stan rekordu dla którego sprawdzamy replikacje.</param>
		/// <param name="shouldReplicate">Wynik wywołania funkcji. true tak, false nie.</param>
		/// <returns>Rezultat wywołania funkcji.</returns>
		private static IResult DoSaveInReplication( IEmployee obj, ReplicationTarget targetFor, DataRowState rowState, out bool shouldReplicate )
		{
			// Always true: every employee is offered for replication regardless of direction or
			// row state, and the replication step decides what is actually written.
			shouldReplicate = true;
			return new CResult( string.Empty );
		}

		/// <summary>
		/// Funkcja zwracająca informację czy dwa obiekty pracowników są takie same pod względem zawartych danych.
		/// Funkcja wykorzystywana do analizowania przed replikowaniem, czy pracownik zawarty w bazie wzorcowej
		/// oraz bazie danych aktualnie otwartej są takie same.
		/// </summary>
		/// <param name="objMaster">Pracownik z bazy danych wzorcowej.</param>
		/// <param name="objSlave">Pracownik z aktualnie otwartej bazy danych.</param>
		/// <param name="equal">Informacja o tym czy dwaj przekazani pracownicy są tacy sami.</param>
		/// <returns>Obiekt CResult, przekazujący informacje o ewentualnychj błędach funkcji.</returns>
		private static IResult CompareForReplication( IEmployee objMaster, IEmployee objSlave, out bool equal )
		{
			equal = false;

			CResult lresult = new CResult( "FEmployees.CompareForReplication" );

			// With either side missing the pair counts as different and the result still succeeds,
			// so a missing object leads to a save rather than an error.
			if ( objMaster == null || objSlave == null )
			{
				return lresult;
			}

			//W celu porównania obiektów należy skorzystać z mechanizmu przeciążonego CompareTo dostarczonego w plikach klas
			equal = (objMaster.CompareTo( objSlave ) == 0 );

			return lresult;
		}

		/// <summary>
		/// Funkcja tekstowego opisu informacji o obiekcie.
		/// </summary>
		/// <param name="obj">Obiekt dla którego generujemy tekstowy opis.</param>
		/// <param name="exc">Wszelkie wyjątki jakie wystąpiły podczas wykonywania operacji w obrębie bierzącego typu.</param>
		/// <returns>Tekstowy opis obiektu.</returns>
		public static string DescribeEmployee( object obj, Exception exc )
		{
			IEmployee lobjEmployee = obj as IEmployee;

			// Anything that is not an employee, including null, gets an empty description rather
			// than an error.
			if ( lobjEmployee == null )
			{
				return string.Empty;
			}

			StringBuilder lsb = new StringBuilder();

			if ( lobjEmployee.Person != null )
			{
				// A null SecondName also differs from string.Empty, so it takes this branch and is
				// formatted as empty text between the two names.
				if ( lobjEmployee.Person.SecondName != string.Empty )
				{
					lsb.Append( string.Format( "Pracownik ({0} {1} {2}; ", lobjEmployee.Person.Firstname, lobjEmployee.Person.SecondName, lobjEmployee.Person.Surname ) );
				}
				else
				{
					lsb.Append( string.Format( "Pracownik ({0} {1}; ", lobjEmployee.Person.Firstname, lobjEmployee.Person.Surname ) );
				}
			}
			else
			{
				lsb.Append( "Pracownik (" );
			}

			if ( lobjEmployee.Id != null )
			{
				// Without an Id the description ends right after the names, e.g. "Pracownik (Jan
				// Kowalski; ".
				lsb.Append( string.Format( "{0}; )", lobjEmployee.Id ) );
			}

			if ( exc != null )
			{
				lsb.Append( string.Format( " nie został zapisany z powodu wyjątku: {0}", exc.Message ) );
			}

			return lsb.ToString();
			
		#endregion
		}

		/// <summary>
		/// Implementacja zadania przygotowawczego dla operacji replikacji.
		/// </summary>
		/// <param name="execInfo">Zadania przygotowawcze.</param>
		/// <returns>Sukces: Prawidłowo przygotowano wykonanie operacji replikacji.
		/// <br/>
		/// Błąd: Wystąpił wyjątek podczas przygotowania operacji replikacji.</returns>
		public static IResult ReplicateEx( out IReplicationExecuteInfo execInfo )
		{
			execInfo = null;

			CResult lresult = new CResult( TRes.FEmployees_CompareForReplication );

			try
			{
				// The state lock is taken only while logged on and is held until the replication
				// description has been built.
				using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
				{
					// One step covers the employee table keyed by its Guid column; the delegates
					// passed here supply create, load, save, delete, compare and describe for that
					// step.
					ReplicationExecuteInfo lrepInfo = new ReplicationExecuteInfo(
						new IReplicationStep[]
							{
								new ReplicationStep<IEmployee, DSSubjects.EmployeesDataTable>(

									new DSSubjects.EmployeesDataTable().GuidColumn,

									new ReplicationStep<IEmployee, DSSubjects.EmployeesDataTable>.NewTDelegate( NewEmployee ),
									new ReplicationStep<IEmployee, DSSubjects.EmployeesDataTable>.NewFromRowTDelegate( MakeFromRow ),

									new ReplicationStep<IEmployee, DSSubjects.EmployeesDataTable>.GetTDelegate( GetEmployee ),
									new ReplicationStep<IEmployee, DSSubjects.EmployeesDataTable>.SaveTDelegate( SaveEmployee ),
									new ReplicationStep<IEmployee, DSSubjects.EmployeesDataTable>.DeleteTDelegate( RemoveEmployee ),
									new ReplicationStep<IEmployee, DSSubjects.EmployeesDataTable>.CompareTDelegate( CompareForReplication ),
									new ReplicationStep<IEmployee, DSSubjects.EmployeesDataTable>.ShouldSaveReplicatedTDelegate( DoSaveInReplication ),

									new FDataHistory.PrepareHistoryDataGraphDelegate( PrepareHistoryDataGraph ), null, null,

									new DescribeTDelegate( DescribeEmployee )
								)
							}
						);

					// Initialize is registered for both the slave and the master database after
					// the integrity check, so each side refreshes its employee state once
					// replication data is consistent.
					lrepInfo.AddToExecute(
						ReplicationPhase.After,
						ReplicationTarget.Slave,
						new ResultDelegate( FEmployees.Initialize )
						);

					lrepInfo.AddToExecute(
						ReplicationPhase.After,
						ReplicationTarget.Master,
						new ResultDelegate( FEmployees.Initialize )
						);

					// execInfo is assigned only after every step has been registered; if anything
					// above throws it stays null and the exception is in the result.
					execInfo = lrepInfo;
				}
			}
			catch ( Exception lexc )
			{
				lresult.Add( lexc );
			}

			return lresult;
		}

		/// <summary>
		/// Implementacja zadania pobrania z bazy danych tabeli zawierającej historyczne wersje obiektów.
		/// </summary>
		/// <param name="progressInfo">Obiekt dzięki któremu można śledzić postęp prac.</param>
		/// <param name="graphEntry">Graf schematu bazy danych.</param>
		/// <param name="direction">Kierunek replikacji.</param>
		/// <param name="dataOd">Data od kiedy pobrać zmiany.</param>
		/// <param name="graphEntryHistory">Graf historyczny.</param>
		/// <returns>Sukces: Pomyślnie wygenerowano historyczny graf dla wielotabeli.
		/// <br/>
		/// Błąd: Nie wygenerowano historycznego grafu danych.</returns>
		private static IResult PrepareHistoryDataGraph( ProgressInfo progressInfo, DataTable graphEntry, ReplicationDirection direction, DateTime dataOd, out DataTable graphEntryHistory )
		{
			// The method continues even when graphEntry fails validation; the validation error
			// stays in the returned result.
			CResult lobjResult = EVRIVIKParamsValidator.Validate( "FDataHistory.PrepareHistoryDataGraph",
															new CParamValidator( "graphEntry", graphEntry )
														);			

			// Callers get an empty table, never null, when the work below fails before the history
			// table is found.
			graphEntryHistory = new DataTable();

			try
			{
				DSSubjects loSubjects = new DSSubjects();

				// The simplified set holds only Employees and Persons, so history is gathered for
				// those two tables only.
				DataSet graphEntrySet = DALMaker.PrepareSimplifiedDataSetForTables( loSubjects,
					loSubjects.Employees,
					loSubjects.Persons );

				lobjResult.Add( FDataHistory.Replication.FillHistoryGraph( graphEntrySet, direction, dataOd, loSubjects.Employees, progressInfo ) );

				string lstr = string.Empty;
				// The history table name comes from graphEntry, not from the set built here; if
				// that name is absent from the set, the indexer returns null.
				lobjResult.Add( FDataHistory.GetHistoryTableName( graphEntry, out lstr ) );

				graphEntryHistory = graphEntrySet.Tables[lstr];
			}
			catch ( BadResultException lbre )
			{
				lobjResult.Add( lbre.Result );
			}
			catch ( Exception lexc )
			{
				lobjResult.Add( lexc );
			}

			return lobjResult;
		}

		#region Zapisywanie pracownika

		/// <summary>
		/// Implementacja operacji IEmployee{}.SaveEmployee(), jednak przy użyciu ogólnego interfejsu.
		/// </summary>
		/// <param name="obj">Instancja zapisywanego pracownika.</param>
		/// <returns>Rezultat operacji SetValue.</returns>
		private static IResult _SaveEmployee( IIdentifiable obj )
		{
			// The object must be an IEmployee as well as non-null; any other identifiable fails
			// validation and SaveEmployee is not called.
			CResult lobjResult = EVRIVIKParamsValidator.Validate( TRes.SaveEmployee,
															new CParamValidator( "obj", obj, obj is IEmployee )
														);
			if ( lobjResult.Success )
			{
				lobjResult.Check( SaveEmployee( obj as IEmployee ) );
			}

			return lobjResult;
		}

		#endregion

		#region Search - informacje o wyszukiwaniu

		/// <summary>
		/// Funkcja zwraca tabelę oraz wszytkie złączenia niezbędne do przeszukania jej.
		/// </summary>
		/// <param name="dt">EmployeesDataTable.</param>
		/// <param name="joinCrit">Tablica joinów EmployeesDataTable i wszytskich zależnych tabel.</param>
		/// <returns>Infomracje zwrotna z funkcji POWODZENIE i BŁĄD</returns>
		private static IResult GetTableAndJoinCriteria( out DataTable dt, out IJoinCriteria[] joinCrit )
		{
			CResult lobjResult = CResult.New( "GetTableAndJoinCriteria" );
			dt = null;
			joinCrit = null;
			try
			{
				DSSubjects ds = new DSSubjects();

				dt = ds.Employees;
				// Elements and Persons are joined with the default join type, so an employee
				// without a matching element or person row drops out of the search; only the
				// contact join is left, so a person without a contact still matches.
				joinCrit = new CJoinCriteria[]	{
													new CJoinCriteria(ds.Employees.MainElementColumn, ds.Elements.GuidColumn),
													new CJoinCriteria(ds.Employees.PersonGuidColumn, ds.Persons.GuidColumn),
													new CJoinCriteria(ds.Persons.ContactGuidColumn, ds.Contacts.GuidColumn, SSJoinType.LeftOuter)
												};
			}
			catch ( Exception e )
			{
				lobjResult.Add( e );
			}

			return lobjResult;
		}

		/// <summary>
		/// Funkcja zwraca informacje o nazwach kolumn (tzw. DisplayName) odpowiadających polom przeszukanym podczas wyszukiwania
		/// konfliktów typu partial conflict.
		/// </summary>
		/// <param name="columns">Słownik DisplayMember - FieldName</param>
		/// <returns>Infomracje zwrotna z funkcji POWODZENIE i BŁĄD</returns>
		private static IResult GetConflictColumns( out Dictionary<string, string> columns )
		{
			CResult lobjResult = CResult.New( "GetConflictColumns" );
			// The dictionary is created before the lock, so a failure part-way leaves callers with
			// the keys added so far rather than null.
			columns = new Dictionary<string, string>();
			try
			{
				using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
				{
					// Keys are the field names used in the conflict search and values are display
					// captions; Add throws on a duplicate key, so each field may be listed once.
					columns.Add( "EvidenceNo", "Numer ewidencyjny pracownika" );
					columns.Add( "BirthDate", "Data urodzenia pracownika" );
					columns.Add( "StringIdent", "Identyfikator unikalny pracownika" );
					columns.Add( "ElementsCon_Active", "Aktywność elementu pracownika" );
					columns.Add( "ElementsCon_AccountNo", "Numer konta elementu pracownika" );
					columns.Add( "ElementsCon_Shortcut", "Skrót elementu pracownika" );
					columns.Add( "ElementsCon_Title", "Tytuł elementu pracownika" );
					columns.Add( "PersonsCon_Firstname", "Imię pracownika" );
					columns.Add( "PersonsCon_Surname", "Nazwisko pracownika" );
					columns.Add( "PersonsCon_SecondName", "Drugie imię osoby" );
				}
			}
			catch ( Exception e )
			{
				lobjResult.Add( e );
			}

			return lobjResult;
		}

		/// <summary>
		/// Funkcja zwraca informację o cechach kwalifikujących dwa obiekty (master i local) jako kandydatów do powiązania. Ta funkcja
		/// to pierwszy etap wyszukiwania katalogów powiązanych.
		/// </summary>
		/// <param name="master">Obiekt z bazy danych wzorowej.</param>
		/// <param name="local">Obiekt z bieżącej bazy danych.</param>
		/// <param name="guids">Pary powiązanych ze sobą GUID'ów typu master.GUID - local.GUID z opisem.</param>
		/// <returns>Informacja zwrotna typu success/error/fatal.</returns>
		public static IResult GetRelatedGuids( IIdentifiable master, IIdentifiable local, out IList<RelatedGuidPairs> guids )
		{
			CResult lobjResult = EVRIVIKParamsValidator.Validate( "FEmployees.GetRelatedGuids",
															new CParamValidator( "master", master, master is IEmployee ),
															new CParamValidator( "local", local, local is IEmployee )
														);
			// The list is created before the validation check, so callers receive an empty list,
			// never null, even on error.
			guids = new List<RelatedGuidPairs>();
			if ( lobjResult.Error )
			{
				return lobjResult;
			}

			IEmployee lobjMost = master as IEmployee;
			IEmployee lobjLocal = local as IEmployee;

			//Kandydaci wyznaczeni są na podstawie Firstname i Surname osoby
			if ( lobjMost.Person != null && lobjLocal.Person != null &&
				string.Equals( lobjMost.Person.Firstname, lobjLocal.Person.Firstname ) &&
				string.Equals( lobjMost.Person.Surname, lobjLocal.Person.Surname ) )
			{
				//Dodaję guidy osób
				guids.Add( new RelatedGuidPairs( new Pair<Guid, Guid>( lobjMost.Person.Id.GuidId, lobjLocal.Person.Id.GuidId ), "Osoba" ) );
				//Dodaję guidy elementów osób
				if ( lobjMost.Person.Element != null && lobjLocal.Person.Element != null )
				{
					// The person's element pair is added only when both names match and both
					// persons have an element.
					guids.Add( new RelatedGuidPairs( new Pair<Guid, Guid>( lobjMost.Person.Element.Id.GuidId, lobjLocal.Person.Element.Id.GuidId ), "Element" ) );
				}
			}

			// The employee's own element pair is added independently of the name match, so two
			// employees with different names can still return an element pair.
			if ( lobjMost.Element != null && lobjLocal.Element != null )
			{
				//Dodaję guidy elementów katalogów
				guids.Add( new RelatedGuidPairs( new Pair<Guid, Guid>( lobjMost.Element.Id.GuidId, lobjLocal.Element.Id.GuidId ), "Element" ) );
			}

			return lobjResult;
		}

		#region Informacja o dostępnych polach wyszukiwania

		/// <summary>
		/// Funkcja zwraca informacje o nazwach pól jakie mogą pojawić się podczas wyszukiwania katalogów. Funkcja zwraca 
		/// nazwy pól dla relacyjnej bazy danych.
		/// </summary>
		/// <param name="fields">Informacje o dostępnych nazwach pól.</param>
		/// <returns>Informacja o wynikowa.</returns>
		public static IResult GetCriterionConditionFields( out ICollection<CriterionConditionField> fields )
		{
			// Callers get an empty array if building the list below throws.
			fields = new CriterionConditionField[0];

			CResult lobjResult = CResult.New( TRes.FEmployees_GetCriterionConditionFields );

			try
			{
				using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
				{
					// Each entry is a property path on the employee object, its value type and a
					// display caption; the AddressName path appears twice with two captions.
					fields = new CriterionConditionField[ ]{
															//from Employees
															new CriterionConditionField( "Id.GuidId", typeof (string), "Identyfikator globalny" ),
															new CriterionConditionField( "EvidenceNo", typeof (string), "Numer ewidencyjny" ),
															new CriterionConditionField( "BirthDate", typeof (DateTime), "Data urodzenia" ),
															new CriterionConditionField( "StringIdent", typeof (string), "Identyfikator unikalny" ),
															//from Elements - dziedziczone
															new CriterionConditionField( "Element.Id.GuidId", typeof (Guid), "Guid elementu" ),
															new CriterionConditionField( "Element.Active", typeof (bool), "Aktywność elementu" ),
															new CriterionConditionField( "Element.AccountNo", typeof (string), "Numer konta elementu" ),
															new CriterionConditionField( "Element.Shortcut", typeof (string), "Skrót elementu" ),
															new CriterionConditionField( "Element.Title", typeof (string), "Tytuł elementu" ),
															//from Person - dziedziczony
															new CriterionConditionField( "Person.Firstname", typeof (string), "Imię" ),
															new CriterionConditionField( "Person.Surname", typeof (string), "Nazwisko" ),
															new CriterionConditionField( "Person.SecondName", typeof (string), "Drugie imię osoby" ),
															new CriterionConditionField( "Person.UniqueCode", typeof (string), "Unikalny kod osoby" ),
															new CriterionConditionField( "Person.Contact.Name", typeof (string), "Nazwa kontaktu osoby" ),
															new CriterionConditionField( "Person.Pesel", typeof (string), "PESEL" ),
															new CriterionConditionField( "Person.Nip", typeof (string), "NIP" ),
															new CriterionConditionField( "Person.Contact.MainPostOfficeAddress.AddressName", typeof (string), "Nazwa adresu pocztowego kontaktu osoby" ),
															new CriterionConditionField( "Person.Contact.MainPostOfficeAddress.AddressName", typeof (string), "Nazwa adresu osoby" ),
															new CriterionConditionField( "Person.Contact.MainPostOfficeAddress.ApartmentNo", typeof (int), "Numer mieszkania adresu osoby" ),
															new CriterionConditionField( "Person.Contact.MainPostOfficeAddress.Commune", typeof (string), "Gmina adresu osoby" ),
															new CriterionConditionField( "Person.Contact.MainPostOfficeAddress.Country", typeof (string), "Kraj adresu osoby" ),
															new CriterionConditionField( "Person.Contact.MainPostOfficeAddress.District", typeof (string), "Powiat osoby" ),
															new CriterionConditionField( "Person.Contact.MainPostOfficeAddress.HouseNo", typeof (int), "Numer domu adresu osoby" ),
															new CriterionConditionField( "Person.Contact.MainPostOfficeAddress.Place", typeof (string), "Miejscowość adresu osoby" ),
															new CriterionConditionField( "Person.Contact.MainPostOfficeAddress.PostCode", typeof (string), "Kod pocztowy adresu osoby" ),
															new CriterionConditionField( "Person.Contact.MainPostOfficeAddress.PostOffice", typeof (string), "Urząd pocztowy adresu osoby" ),
															new CriterionConditionField( "Person.Contact.MainPostOfficeAddress.Province", typeof (string), "Województwo adresu osoby" ),
															new CriterionConditionField( "Person.Contact.MainPostOfficeAddress.Street", typeof (string), "Ulica adresu osoby" ),
															new CriterionConditionField( "Person.Element.Guid", typeof (Guid), "Guid elementu osoby" ),
															new CriterionConditionField( "Person.Element.Active", typeof (bool), "Aktywność elementu osoby" ),
															new CriterionConditionField( "Person.Element.AccountNo", typeof (string), "Numer konta elementu osoby" ),
															new CriterionConditionField( "Person.Element.Shortcut", typeof (string), "Skrót elementu osoby" ),
															new CriterionConditionField( "Person.Element.Title", typeof (string), "Nazwa elementu osoby" )
														};
				}
			}
			catch ( Exception e )
			{
				lobjResult.Add( e );
			}

			return lobjResult;
		}

		#endregion

		#region GetSimilarObjects - znalezienie obieków podobnych do dostarczonych w parametrze funkcji

		/// <summary>
		/// Funkcja zwraca kolekcję pracowników uzyskanych na podstawie dostarczonej listy warunków.
		/// </summary>
		/// <param name="conditions">Lista warunków wyszukiwania.</param>
		/// <param name="similarObjects">Lista znalezionych obiektów.</param>
		/// <returns>POWODZENIE/ BŁĄD w postaci obiektu CResult</returns>
		public static IResult GetSimilarObjects( IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects )
		{
			CResult lobjResult = EVRIVIKParamsValidator.Validate( TRes.FEmployees_GetSimilarObjects,
															new CParamValidator( "conditions", new CEnumerableParam( conditions, conditions != null ) )
														);

			// similarObjects stays null on validation, initialization or translation failure, and
			// also when no condition referred to the employee table; an empty list means the query
			// ran and found nothing.
			similarObjects = null;

			// Initialize runs even when parameter validation failed; Check then keeps both
			// outcomes in one result.
			if ( !lobjResult.Check( FEmployees.Initialize() ) )
				return lobjResult;

			try
			{
				using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
				{
					List<ICondition> condList = new List<ICondition>();
					EmployeeDataTables ts = new EmployeeDataTables();

					foreach ( CriterionCondition cond in conditions )
					{
						CCondition lcond;
						// Translating a condition fills ts with the tables it touches; the first
						// condition that fails to translate ends the search with no results.
						if ( !lobjResult.Check( FEmployees.TranslateCondition( cond, out lcond, ts, true ) ) )
						{
							return lobjResult;
						}

						condList.Add( lcond );
					}

					//Czy mamy tabele - fizycznie? - stworzone
					if ( ts.Employees == null ) //Nie zadeklarowano tablicy których warunki chcemy przeszukać.
					{
						return lobjResult;
					}

					DREnumerable<CEmployee> lenumEmployees;
					lobjResult.Check( FEmployees._GetEmployees( out lenumEmployees, condList ) );

					if ( !lobjResult )
					{
						return lobjResult;
					}

					similarObjects = new List<IIdentifiable>();
					// The enumerable holds an open reader, so it is disposed after the loop; each
					// employee is copied into a new CEmployee as it is read.
					using ( lenumEmployees )
					{
						foreach ( CEmployee lemployee in lenumEmployees )
						{
							similarObjects.Add( new CEmployee( lemployee ) );
						}
					}
				}
			}
			catch ( Exception e )
			{
				lobjResult.Add( e );
			}

			return lobjResult;
		}
		#endregion

		#region GetSimilarObjectsIds - znalezienie Id-ków obieków podobnych do dostarczonych w parametrze funkcji

		/// <summary>
		/// Funkcja zwraca kolekcję Id-ków pracowników uzyskanych na podstawie dostarczonej listy warunków.
		/// </summary>
		/// <param name="conditions">Lista warunków wyszukiwania.</param>
		/// <param name="similarObjects">Lista znalezionych obiektów.</param>
		/// <returns>Informacja zwrotna typu success/error/fatal.</returns>
		public static IResult GetSimilarObjectsIds( IEnumerable<CriterionCondition> conditions, out IList<IIdentifier> similarObjects )
		{
			CResult lobjResult = EVRIVIKParamsValidator.Validate( TRes.FEmployees_GetSimilarObjects,
															new CParamValidator( "conditions", new CEnumerableParam( conditions, conditions != null ) )
														);

			// Same contract as GetSimilarObjects: null unless the query ran, empty when it ran and
			// found no rows.
			similarObjects = null;

			if ( !lobjResult.Check( FEmployees.Initialize() ) )
				return lobjResult;

			try
			{
				using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
				{
					List<ICondition> condList = new List<ICondition>();
					EmployeeDataTables ts = new EmployeeDataTables();

					foreach ( CriterionCondition cond in conditions )
					{
						CCondition lcond;
						if ( !lobjResult.Check( FEmployees.TranslateCondition( cond, out lcond, ts, true ) ) )
						{
							return lobjResult;
						}

						condList.Add( lcond );
					}

					//Czy mamy tabele - fizycznie? - stworzone
					if ( ts.Employees == null ) //Nie zadeklarowano tablicy których warunki chcemy przeszukać.
					{
						return lobjResult;
					}

					CDALRequest lRequest;

					//Wstawiamy Joiny niezbędne do przeprowadzenia zapytania
					List<IJoinCriteria> lcrit = ts.GetJoins();

					// Without joins the request reads the employee table alone; otherwise the
					// joins collected while translating conditions are applied. Both ask for
					// DISTINCT Id and Guid, so an employee matched through several joined rows is
					// listed once.
					if ( lcrit.Count == 0 )
					{
						lRequest = new CDALRequest( ts.Employees, CDALRequest.GetResCols( ts.Employees.IdColumn, ts.Employees.GuidColumn ), condList, null, null, null, ResultSetModifiers.Distinct );
					}
					else
					{
						lRequest = new CDALRequest( null, null, CDALRequest.GetResCols( ts.Employees.IdColumn, ts.Employees.GuidColumn ), lcrit, condList, null, null, null, ResultSetModifiers.Distinct );
					}

					IDALResult lIDALRes = DALFExec.ExecuteCmd( lRequest );

					if ( !lobjResult.Check( lIDALRes ) )
					{
						return lobjResult;
					}

					similarObjects = new List<IIdentifier>();

					DALDataReader loDr = lIDALRes.DataReader;
					try
					{
						while ( loDr.Read() )
						{
							//identyfikator ID
							int loId = loDr.GetInt32( loDr.GetOrdinal( ts.Employees.IdColumn.ColumnName ) );

							//identyfikator unikalny - GUID
							Guid loGuid = loDr.GetGuid( loDr.GetOrdinal( ts.Employees.GuidColumn.ColumnName ) );

							CIdentifier licor = new CIdentifier( loId, loGuid );
							similarObjects.Add( licor );
						}
					}
					finally
					{
						// The reader is closed even when reading a row throws; that exception is
						// then caught below and added to the result.
						loDr.Close();
					}
				}
			}
			catch ( Exception e )
			{
				lobjResult.Add( e );
			}

			return lobjResult;
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Funkcja zwraca nazwę kolumny dla odpowiednika w bazie danych.
		/// </summary>
		private static string GetColumnNameForCriteriaField( string fieldName )
		{
			//Nie ma konieczności tłumaczenia nazw kolumn
			return fieldName;
		}
		#endregion
		#endregion
		#endregion
    }
}
