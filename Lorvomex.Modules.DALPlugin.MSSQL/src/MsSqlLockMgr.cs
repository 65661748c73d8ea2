using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Transactions;
using System.Data.Common;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
	//CLASA LockInfo
	/// <summary>
	/// Klasa LockInfo
	/// </summary>
	internal class LockInfo
	{
		/// <summary>
		/// Shared Lock - shared locks should be used for reading operations that do not change or 
		/// update intermediate data, such as a SELECT statement. 
		/// </summary>
		private int Shared;

		/// <summary>
		/// Update Lock - update locks should be used for reading operations that will be 
		/// followed by an update immediately afterwards. They prevent deadlocks that may result 
		/// from using shared locks on updatable data resources. 
		/// </summary>
		private int Update;

		/// <summary>
		/// Exclusive Lock - exclusive locks cannot be shared. Exclusive locks should be used for 
		/// reading operations that are followed by immediate data updates, such as in an UPDATE statement. 
		/// If the transaction modifies a page, the exclusive lock is escalated to an intent-exclusive lock and 
		/// escalated to a full exclusive lock after the transaction is committed. 
		/// </summary>
		private int Exclusive;

		/// <summary>
		/// Intent-exclusive Lock - intent-exclusive locks are used to inform other transactions that a 
		/// transaction has modified a page with an exclusive lock acquired by the transaction. 
		/// </summary>
		private int IntentExclusive;

		/// <summary>
		/// Intent Shared Locks - Intent shared locks are used to inform other transactions that a 
		/// transaction has placed a shared lock on the resource. 
		/// </summary>
		private int IntentShared;

		/// <summary>
		/// Liczba zamknięć na poziomie sql-owym
		/// </summary>
		public int SqlLockCount;

		//CONSTRUCTOR
		/// <summary>
		/// Konstruktor klasy LockInfo
		/// </summary>
		public LockInfo()
		{
			Shared = 0;
			Update = 0;
			Exclusive = 0;
			IntentExclusive = 0;
			IntentShared = 0;
			SqlLockCount = 0;
		}

		//METHODS

		/// <summary>
		/// Metoda zwraca liczbę zamknięć indywidualnych
		/// </summary>
		/// <returns></returns>
		public int LockCount()
		{
			// This is the sum of local per-kind counts, which is independent of SqlLockCount.
			return (Shared + Update + Exclusive + IntentExclusive + IntentShared);
		}

		/// <summary>
		/// Metoda zwraca informacje o statusie zamknięcia w bazie danych
		/// </summary>
		/// <param name="LockType">Typ blokady</param>
		/// <param name="lista">Lista zawierająca typy blokad</param>
		/// <returns></returns>
		public int GetUnLockTypeName(DALFLockTypeEnum LockType, out System.Collections.Generic.List<string> lista)
		{
			// This returns SqlLockCount only when the call releases the last lock of the strongest
			// kind still held. The list gets the weaker kinds that are still counted, so the
			// server can keep them. Intent-shared returns 1 only when it is the only kind held,
			// with a count of exactly 1. An unknown type returns 255.
			int result = 0;
			lista = new System.Collections.Generic.List<string>();
			switch(LockType)
			{
				case DALFLockTypeEnum.IntentShared:
					if(Shared == 0 && Update ==0 && Exclusive ==0 && IntentExclusive ==0)
					{
						if(IntentShared == 1) result = 1;
					}
					break;
				case DALFLockTypeEnum.Shared:
					if( Update ==0 && Exclusive ==0 )
					{
						if(Shared == 1) 
						{
							result = SqlLockCount;
							if(IntentShared>0 && IntentExclusive ==0)
							{
								lista.Add(LockTypeToString(DALFLockTypeEnum.IntentShared));
							}
							if(IntentExclusive >0)
							{
								lista.Add(LockTypeToString(DALFLockTypeEnum.IntentExclusive));
							}
						}
					}
					break;
				case DALFLockTypeEnum.Update:
					if(Exclusive == 0)
					{
						if(Update ==1) 
						{
							result = SqlLockCount;

							if(IntentShared>0 && IntentExclusive ==0 && Shared==0)
							{
								lista.Add(LockTypeToString(DALFLockTypeEnum.IntentShared));
							}
							if(Shared >0)
							{
								lista.Add(LockTypeToString(DALFLockTypeEnum.Shared));
							}
							if(IntentExclusive >0)
							{
								lista.Add(LockTypeToString(DALFLockTypeEnum.IntentExclusive));
							}

						}
					}
					break;
				case DALFLockTypeEnum.Exclusive:
					if(Exclusive == 1) 
					{
						result = SqlLockCount;
						if(IntentShared>0 && IntentExclusive ==0 && Shared == 0 && Update ==0)
						{
							lista.Add(LockTypeToString(DALFLockTypeEnum.IntentShared));
						}
						if(Shared>0 && Update ==0)
						{
							lista.Add(LockTypeToString(DALFLockTypeEnum.Shared));
						}
						if(Update >0)
						{
							lista.Add(LockTypeToString(DALFLockTypeEnum.Update));
						}
						if(IntentExclusive >0)
						{
							lista.Add(LockTypeToString(DALFLockTypeEnum.IntentExclusive));
						}

					}
					break;
				case DALFLockTypeEnum.IntentExclusive:
						if(Shared == 0 && Update == 0 && Exclusive == 0)
						{
							if(IntentExclusive == 1)
							{
								result = SqlLockCount;
								if(IntentShared>0)
								{
									lista.Add(LockTypeToString(DALFLockTypeEnum.IntentShared));
								}
							}
						}
					break;
				default:
					result = 255;
					break;
			}
		
			return result;
		}

		/// <summary>
		/// Zmniejsza liczbę założonych zammknięć
		/// </summary>
		/// <param name="LockType">The lock type.</param>
		/// <returns></returns>
		public bool DoUnlock(DALFLockTypeEnum LockType)
		{
			// Counters are not guarded against going below zero. An unknown type returns false
			// because lockCount is 255.
			int lockCount;
		
			switch(LockType)
			{
				case DALFLockTypeEnum.Shared:
					Shared--;
					lockCount = Shared;
					break;
				case DALFLockTypeEnum.Update:
					Update--;
					lockCount = Update;
					break;
				case DALFLockTypeEnum.Exclusive:
					Exclusive--;
					lockCount = Exclusive;
					break;
				case DALFLockTypeEnum.IntentExclusive:
					IntentExclusive--;
					lockCount = IntentExclusive;
					break;
				case DALFLockTypeEnum.IntentShared:
					IntentShared--;
					lockCount = IntentShared;
					break;
				default:
					lockCount = 255;
					break;
			}

			return (lockCount <255);
		}

		/// <summary>
		/// Zwiększa liczbę założonych zamknięć
		/// </summary>
		/// <param name="LockType">The lock type.</param>
		/// <returns></returns>
		public bool DoLock(DALFLockTypeEnum LockType)
		{
			// The result is false once a counter reaches 240 or for an unknown type, but the
			// counter has already been incremented.
			int lockCount;
		
			switch(LockType)
			{
				case DALFLockTypeEnum.Shared:
					Shared++;
					lockCount = Shared;
					break;
				case DALFLockTypeEnum.Update:
					Update++;
					lockCount = Update;
					break;
				case DALFLockTypeEnum.Exclusive:
					Exclusive++;
					lockCount = Exclusive;
					break;
				case DALFLockTypeEnum.IntentExclusive:
					IntentExclusive++;
					lockCount = IntentExclusive;
					break;
				case DALFLockTypeEnum.IntentShared:
					IntentShared++;
					lockCount = IntentShared;
					break;
				default:
					lockCount = 255;
					break;
			}

			return (lockCount <240);
		}

		/// <summary>
		/// Zwraca ciąg informujący o typie blokady jeżeli istnieje na niższym poziomie zasobu.
		/// </summary>
		/// <param name="LockType">Typ blokady.</param>
		/// <returns></returns>
		public string GetLockTypeName(DALFLockTypeEnum LockType)
		{
			// This returns the lock type name only when no lock of the same or a stronger kind is
			// counted. For example, Shared is suppressed by Shared, Update or Exclusive. An empty
			// result tells LockResource to skip the server call.
			string str = LockTypeToString(LockType);
			
			switch(LockType)
			{
				case DALFLockTypeEnum.IntentShared:
					if(Shared !=0 || IntentShared !=0 || Update !=0 || Exclusive !=0 || IntentExclusive !=0)
					{
						str = "";
					}
					break;
				case DALFLockTypeEnum.Shared:
					if(Shared !=0 || Update !=0 || Exclusive !=0)
					{
						str = "";
					}
					break;
				case DALFLockTypeEnum.Update:
					if(Update !=0 || Exclusive !=0)
					{
						str = "";
					}
					break;
				case DALFLockTypeEnum.Exclusive:
					if(Exclusive !=0)
					{
						str = "";
					}
					break;
				case DALFLockTypeEnum.IntentExclusive:
					if(Exclusive !=0)
					{
						str = "";
					}
					break;
				default:
					str = "";
					break;
			}

			return str;
		}

		/// <summary>
		/// Convert LockType to String.
		/// </summary>
		/// <param name="LockType">The lock type.</param>
		/// <returns></returns>
		private string LockTypeToString(DALFLockTypeEnum LockType)
		{
			string str;

			switch(LockType)
			{
				case DALFLockTypeEnum.Shared:
					str = "Shared";
					break;
				case DALFLockTypeEnum.Update:
					str = "Update";
					break;
				case DALFLockTypeEnum.Exclusive:
					str = "Exclusive";
					break;
				case DALFLockTypeEnum.IntentExclusive:
					str = "IntentExclusive";
					break;
				case DALFLockTypeEnum.IntentShared:
					str = "IntentShared";
					break;
				default:
					str = "Unknown";
					break;
			}

			return str;
		}
	}
	//CLASA LockInfo

	//CLASA MsSqlLockMgr
	/// <summary>
	/// Klasa MsSqlLockMgr
	/// </summary>
	internal class MsSqlLockMgr : IDisposable
	{
		private Dictionary<string,LockInfo> m_LockList;
		private SqlConnection LockConnection;

		/// <summary>
		/// Dictionary of exclusive limited locks names and recordsets.
		/// </summary>
        private Dictionary<string, int> m_ExclusiveLimitedLocks;

		/// <summary>
		/// True if member LockConnection is not null and is open.
		/// </summary>
		public bool ConnectionOpen
		{
			get { return (LockConnection != null && LockConnection.State == ConnectionState.Open); }
		}

		//CONSTRUCTOR
		/// <summary>
		/// Inicjuje nowe instancje klasy MsSqlLockMgr
		/// </summary>
		/// <param name="connection">Otwarte połączenie z DB</param>
		public MsSqlLockMgr(SqlConnection connection)
		{
			// The passed connection is closed and reopened, which gives this manager a fresh
			// session. The dictionaries are created only in this branch, so they stay null when a
			// closed connection is passed.
			LockConnection=connection;

			if(LockConnection.State!=ConnectionState.Closed)
			{
				LockConnection.Close();
				LockConnection.Open();
				m_LockList=new Dictionary<string,LockInfo>();
				m_ExclusiveLimitedLocks=new Dictionary<string,int>();		// dictionary of exclusive limited locks
			}
		}

		/// <summary>
		/// Przydziela żądany typ blokady zasobowi bazy danych
		/// </summary>
		/// <param name="ResourceName">The resource name.</param>
		/// <param name="LockType">Type of the lock.</param>
		/// <param name="LockOwner">The lock owner.</param>
		/// <param name="LockResult">Prezentuje status zamknięcia zasobu.</param>
		/// <returns>Zwraca informacje o poprawności lub nie wykonania danej operacji.<br/>
		/// Jeżeli przy wykonywaniu metody zostanie przechwycony wyjątek to zostanie on zwrócony w klasie rezultatu operacji</returns>
		public CResult LockResource( string ResourceName, DALFLockTypeEnum LockType, DALFLockOwnerEnum LockOwner, out int LockResult)
		{
			// A lock of the same or a stronger kind already held by this manager is only counted
			// locally; a new sp_getapplock call is made only when none is held. LockResult is 0
			// when nothing was taken, 1 when the server granted a new lock, and 2 when only the
			// local count grew.
			CResult result=CResult.New("MsSqlLockMgr.LockResource");
			LockResult=0;
			LockInfo lockObj=null;
			string lockTypeName=null;
			bool newResource=false;

			//Sprawdź czy mamy to zamknięcie na tym poziomie programu			
			if(!m_LockList.TryGetValue(ResourceName,out lockObj))
			{
				lockObj=new LockInfo();
				m_LockList.Add(ResourceName,lockObj);
				newResource=true;
			}
			//Sprawdź czy nie mamy blokady na wyższym poziomie
			lockTypeName=lockObj.GetLockTypeName(LockType);

			if(lockTypeName!="")
			{//jezeli nie mamy to zamknij (globalnie w SQL)
				try
				{
					StringBuilder SQLGetLock=new StringBuilder();
					SQLGetLock.AppendLine("DECLARE @result int");
					SQLGetLock.AppendLine(GetLockResourceSQL(ResourceName,lockTypeName,false));
					int sqlres = 0;
					// The call runs outside any ambient transaction. The lock is session-owned, so
					// it lasts until it is released, not until a transaction ends.
					using (new TransScope(TransactionScopeOption.Suppress))
					{
						DbCommand cmd = new SqlCommand(SQLGetLock.ToString(), LockConnection);
						cmd.Transaction = null;
						sqlres = Convert.ToInt32(cmd.ExecuteScalar());
					}

					// The batch selects 1 when sp_getapplock returned a non-negative code and 0
					// otherwise. With a zero wait time, a conflicting lock gives 0 at once instead
					// of blocking.
					if(sqlres > 0)
					{
						lockObj.DoLock(LockType);
						// SqlLockCount counts the sp_getapplock grants still open on the server
						// for this name. UnLockResource releases exactly that many.
						lockObj.SqlLockCount+=1;
						LockResult=1;
					}
					else if(newResource)
					{
						// An entry created only for this request is dropped when the server
						// refuses the lock, so no entry with all counts at zero remains.
						m_LockList.Remove(ResourceName);
					}
				}
				catch(Exception e)
				{
					result.Add(e);
				}
			}else
			{//jezeli sami załozyliśmy to zamkniecie wystarczy drobna zmiana 
				lockObj.DoLock(LockType);
				LockResult=2;
			}

			return result;
		}

		/// <summary>
		/// Zdejmuje założone wcześniej blokady zasobów bazy danych na danym poziomie
		/// </summary>
		/// <param name="ResourceName">The resource name.</param>
		/// <param name="LockType">Type of the lock.</param>
		/// <param name="LockResult">0 - błąd, 1 - zdjęto, 2 - w poprzednim właściciel jest nadal</param>
		/// <returns></returns>
		public CResult UnLockResource(string ResourceName, DALFLockTypeEnum LockType,out int LockResult)
		{
			// A server release happens only when the last local lock of the strongest held kind
			// goes. Example: Shared=1, IntentShared=2 and SqlLockCount=2. Releasing Shared issues
			// 2 sp_releaseapplock calls, then takes IntentShared again, which leaves
			// SqlLockCount=1.
			CResult result = CResult.New("MsSqlLockMgr.UnLockResource");
			LockInfo lockObj=null;
			List<string> LockTypeList;
			int UnlockResult;// ilość potrzebnych odblokowań -1	
			bool NewResource=false;

			LockResult=0;
			//Sprawdź czy mamy to zamknięcie
			
			if(!m_LockList.TryGetValue(ResourceName,out lockObj))
			{
				result.Add(new Exception("Nie znalezniono takiego zasobu do odlokowania"));
				return result;
			}
			
			// UnlockResult is the number of server releases needed, and 0 means none. LockTypeList
			// holds the weaker kinds to take again afterwards.
			UnlockResult=lockObj.GetUnLockTypeName(LockType,out LockTypeList);

			if(UnlockResult>0)
			{
				//MODYFIKACJA REALNEJ BAZY SQL
				try
				{
					// When no server-side grant will remain after this batch, the entry is removed
					// in the finally block, even if the batch fails.
					if(lockObj.SqlLockCount+LockTypeList.Count-UnlockResult==0) NewResource=true;
					StringBuilder SQLRelLock=new StringBuilder();
					SQLRelLock.AppendLine("DECLARE @result int");
					//Najpierw odblokuj
					for(int x=0;x<UnlockResult;x++)
					{
						SQLRelLock.AppendLine(GetUnLockResourceSQL(ResourceName));
					}
					//A potem ewentualnie zablokuj kolejnym wyżym rodzaj blokady
					foreach(string lockTypeName in LockTypeList)
					{
						SQLRelLock.AppendLine(GetLockResourceSQL(ResourceName, lockTypeName, true));
					}
					using (new TransScope(TransactionScopeOption.Suppress))
					{
						DbCommand cmd = new SqlCommand(SQLRelLock.ToString(), LockConnection);
						cmd.Transaction = null;
						cmd.ExecuteNonQuery();
					}
					lockObj.DoUnlock(LockType);
					// The new count is the number of reacquired kinds, because every earlier grant
					// was released above.
					lockObj.SqlLockCount+=LockTypeList.Count-UnlockResult;
					LockResult=1;
				}
				catch(Exception e)
				{
					result.Add(e);
				}
				finally
				{
					if(NewResource)
					{
						m_LockList.Remove(ResourceName);
					}
				}
			}else
			{//NIE ZAMYKAMY FIZYCZNIE ALE USTALAMY INFORMACJE W PODRĘCZNIKU
				// A stronger lock still covers the resource or other counts remain, so only the
				// local counter drops and the server is not touched.
				lockObj.DoUnlock(LockType);
				LockResult=2;
			}

			return result;
		}

		/// <summary>
		/// Zamienia apostrofy w wartości wstawianej do literału SQL.
		/// </summary>
		/// <param name="value">Wartość.</param>
		/// <returns></returns>
		private static string EscapeSqlLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		///Metoda przygotowuje polecenie SQL dla funkcji systemowej sp_getapplock
		///Bardziej szczegółowe informacje na ten temat
		///można znaleźć w dokumentacji SQL pod podanymi niżej nagłówkami
		///SQL Server Profiler

		///Lock:Failed Event
		///There can be more than one granted lock on a resource, for example, when a shared lock has been granted on a resource and a second process also requests a shared lock. However, there can be only one granted update lock or one granted exclusive lock on a resource at any given time. An update lock can be requested (but not granted) on a resource when a shared lock has been granted. An exclusive lock cannot be requested (or granted) when another process has a shared lock on the resource. 

		///When a lock is in the convert state, it indicates that the owner of a granted lock is waiting to convert the lock to a more restrictive mode. A lock is in the convert state if an update lock already has been granted on a resource and the owner requests an exclusive lock. A lock is in the convert state if a shared lock has been granted on a resource and the owner requests an update lock. 

		///Locks in the convert state can be incompatible with some other lock modes. For example, a process with a Shared lock can request an Exclusive lock. However, the process cannot receive the Exclusive lock until all other Shared and Update locks on the resource are released. There is a danger of deadlock if a process with an existing Shared lock on a resource makes a request for an Exclusive lock on the same resource, when using prevention, this process will wait. 


		///Lock	Indicates that a lock was requested but could not be acquired. 

		///Resource:Timeout Event
		///Indicates that someone attempted to acquire a lock on a resource, but did not succeed within LockTimeout duration. 
		private string GetLockResourceSQL(string ResName,string LckType,bool braiserror)
		{
			StringBuilder SQLResult=new StringBuilder();
			string sqlResName = "";
			string sqlDbPrincipal = "";
			string sqlLockTime = "";

			// Doubling quotes keeps a resource name that contains an apostrophe inside the SQL
			// literal.
			sqlResName = EscapeSqlLiteral(ResName);
			sqlDbPrincipal = "public";			

			// With a wait time of zero, sp_getapplock returns at once instead of waiting for an
			// incompatible lock.
			sqlLockTime = "0";
			
			SQLResult.Append("EXEC @result = sp_getapplock ");
			SQLResult.Append("'" + sqlResName + "',");	// nazwa blokady
			SQLResult.Append("'" + LckType + "',");	// poszczególne typy blokad
			SQLResult.Append("'Session',");	// zasięg blokady
			SQLResult.Append("'" + sqlLockTime + "'");//MaxWaitTime (*) - u nas zero
			// The first two characters of ServerVersion give the major version, for example "08"
			// gives 8 and "10" gives 10. Only servers above 8 get the database principal argument.
			if (Convert.ToInt32( LockConnection.ServerVersion.Substring(0, 2)) > 8.0)
			{
				SQLResult.AppendLine(",'" + sqlDbPrincipal + "'"); // nazwa właściciela - pusty string to zmiana na public
			}else
			{
				SQLResult.AppendLine(""); //Ine !!! wersje SQL dopisują dodatkowy parametr [,'']
			}
			// braiserror is used inside release batches so that a failure aborts the batch.
			// Otherwise the result is selected as 0 or 1 for ExecuteScalar.
			if(braiserror)
			{
				SQLResult.Append("IF @result<0 BEGIN RAISERROR('Unable to Lock Resource :" + sqlResName + "',16,1) RETURN END");
			}else
			{
				SQLResult.Append("SELECT CASE WHEN @result<0 THEN 0 ELSE 1 END ");
			}
			
			return SQLResult.ToString();
		}
		
		
		/// Metoda przygotowuje polecenie SQL dla funkcji systemowej sp_releaseapplock
		private string GetUnLockResourceSQL(string ResName)
		{
			StringBuilder SQLResult=new StringBuilder();
			string sqlDbPrincipal = "";

			sqlDbPrincipal = "public";
			
			SQLResult.Append("EXEC @result = sp_releaseapplock  ");
			SQLResult.Append("'" + EscapeSqlLiteral(ResName) + "',");	// nazwa blokady
			SQLResult.Append("'Session'"); // zasięg 
			// The same major-version rule as GetLockResourceSQL decides whether the principal
			// argument is passed.
			if (Convert.ToInt32(LockConnection.ServerVersion.Substring(0, 2)) > 8)
			{
				SQLResult.AppendLine(",'" + sqlDbPrincipal+"'");	// nazwa właściciela - pusty string to zmiana na public
			}else
			{
				SQLResult.AppendLine("");// właściciel nie występuje !!!!
			}
			
			return SQLResult.ToString();
		}

		/// <summary>
		/// Uzyskuje ilośc blokad na wskazanym zasobie
		/// </summary>
		/// <param name="resourceName">Nazwa zasobu</param>
		/// <param name="lockType">Rodzaj zasobu</param>
		/// <param name="locksCount"></param>
		/// <returns></returns>
		public CResult GetResourceLocksCount(string resourceName, DALFLockTypeEnum lockType, out int locksCount)
		{
			var result =
				CResult.New("MsSqlLockMgr.GetResourceLocksCount");
			locksCount =
				0;
			try
			{
				using (new TransScope(TransactionScopeOption.Suppress))
				{
					DbCommand cmd =
						new SqlCommand(GetResourceLocksCountSQL(resourceName, lockType), LockConnection);
					cmd.Transaction =
						null;
					locksCount =
						Convert.ToInt32(cmd.ExecuteScalar());
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}

			return result;
		}

		/// <summary>
		/// Generuje zapytanie SQL zwracające liczbę blokad założonych na zasobie
		/// </summary>
		/// <param name="resourceName"></param>
		/// <param name="lockType"></param>
		/// <returns></returns>
		private string GetResourceLocksCountSQL(string resourceName, DALFLockTypeEnum lockType)
		{
			// LIKE with wildcards on both sides also counts application locks whose description
			// merely contains the name. When no row matches, GROUP BY yields no row, ExecuteScalar
			// returns null, and Convert.ToInt32 turns that into 0.
			return
				"SELECT SUM(l.request_reference_count) FROM sys.dm_tran_locks l " +
				"where " +
				"l.resource_description like '%" + EscapeSqlLiteral(resourceName) + "%' " +
				"AND l.resource_database_id=DB_ID() " +
				"AND l.resource_type = 'APPLICATION' " +
				"AND l.request_type = 'LOCK' " +
				"AND l.request_owner_type = 'SESSION' " +
				"AND l.request_status = 'GRANT' " +
				"GROUP BY l.request_type";
		}

		/// <summary>
		/// Clear exclusive limited locks stored in object cache
		/// </summary>
		public void ClearExclusiveLimitedLocks()
		{
				// The lock on the type object is shared by every MsSqlLockMgr instance, so cache
				// changes are serialised process-wide. The connection is reopened together with
				// clearing the cache.
				lock(typeof(MsSqlLockMgr))
				{				
				if(LockConnection!=null && LockConnection.State==ConnectionState.Open)
				{
					LockConnection.Close();
					LockConnection.Open();
				}
				if(m_ExclusiveLimitedLocks!=null)
					m_ExclusiveLimitedLocks.Clear();
				}
		}

		/// <summary>
		/// Założenie ekskluzywnej blokady na podany zasób
		/// </summary>
		/// <param name="dp"></param>
		/// <returns></returns>
		public CResult GetExclusiveResourceLockWithLimit(DALParameterCollection dp)
		{
			CResult result = CResult.New("MsSqlLockMgr.GetExclusiveResourceLockWithLimit");
			try
			{
				string resName=(string)MSSQLServerDALPluginDefault.GetParamValue(dp, "ResourceName", null);
				lock(typeof(MsSqlLockMgr))
				{
					// A name already in the cache is refused before any server call is made, so
					// the same name can't be added twice.
					if(m_ExclusiveLimitedLocks.ContainsKey(resName))
					{
						result.Add(new DALException("Blokada zasobu '{0}' została już założona!", resName));
						return result;
					}

					using (new TransScope(TransactionScopeOption.Suppress))
					{
						SqlCommand cmd = new SqlCommand(SpecialCommands.GetExclusiveAppLockWithLimit, LockConnection);
						cmd.Transaction= null;

						if (!result.Check(DALParameterCollection.CreateParameters(dp, cmd)))
						{
							return result;
						}
						
						cmd.ExecuteNonQuery();

						if (!result.Check(DALParameterCollection.CopyParametersValues(cmd.Parameters, dp)))
						{
							return result;
						}

						// -1 is the default when a parameter is absent. Only a non-negative
						// LockResult records the lock, together with the LockNumber the procedure
						// returned.
						int lock_result=(int)MSSQLServerDALPluginDefault.GetParamValue(dp, "LockResult", -1);
						int lock_number=(int)MSSQLServerDALPluginDefault.GetParamValue(dp, "LockNumber", -1);

						if(lock_result>=0)
						{
							m_ExclusiveLimitedLocks.Add(resName, lock_number);
						}
					}
				}
			}
			catch(Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Zdjęcie ekskluzywnej blokady założonej na zasób
		/// </summary>
		/// <param name="dp"></param>
		/// <returns></returns>
		public CResult ReleaseExclusiveResourceLockWithLimit(DALParameterCollection dp)
		{
			CResult result = CResult.New("MsSqlLockMgr.ReleaseExclusiveResourceLockWithLimit");
			try
			{
				string resName = (string)MSSQLServerDALPluginDefault.GetParamValue(dp, "ResourceName", null);
				lock(typeof(MsSqlLockMgr))
				{
					int lock_number;

					if(!m_ExclusiveLimitedLocks.TryGetValue(resName, out lock_number))
					{
						result.Add(new DALLockNotExistedException("Nie można zdjąć blokady zasobu '{0}'. Blokada nie istnieje!", resName));
						return result;
					}

					// The stored LockNumber must be written into the parameters before they are
					// copied into the command.
					MSSQLServerDALPluginDefault.SetParamValue(dp, "LockNumber", lock_number);
					
					using (new TransScope(TransactionScopeOption.Suppress))
					{
						SqlCommand cmd = new SqlCommand(SpecialCommands.ReleaseExclusiveAppLockWithLimit, LockConnection);
						cmd.Transaction = null;
					
						if (!result.Check(DALParameterCollection.CreateParameters(dp, cmd)))
						{
							return result;
						}
					
						cmd.ExecuteNonQuery();
					
						result.Check(DALParameterCollection.CopyParametersValues(cmd.Parameters, dp));

						int lock_result=(int)MSSQLServerDALPluginDefault.GetParamValue(dp, "LockResult", -1);

						// The name stays cached when the procedure reports a negative result, so
						// the release can be retried.
						if(lock_result>=0)
						{
							m_ExclusiveLimitedLocks.Remove(resName);
						}
					}
				}
			}
			catch(Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Dispose the lock manager
		/// </summary>
		public void Dispose()
		{
			// Setting the field to null makes ConnectionOpen report false after disposal.
			if(LockConnection!=null)
			{
				LockConnection.Close();
				LockConnection=null;
			}
		}
	}
	//CLASA MsSqlLockMgr
}
