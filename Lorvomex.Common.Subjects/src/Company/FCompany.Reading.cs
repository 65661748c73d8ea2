/*
 * Reads the company record that is valid today, in full or only its names and tax numbers, and
 * notifies subscribers when the company list changes. Subscriptions go through the event accessors
 * into a locked handler list. OnCompaniesListChange is a separate step that hands each handler
 * listed in SessionData to FCommonServer.BeginInvoke, and it does nothing while replication runs.
 * _GetCompanyReader builds a distinct SELECT over the company dataset's joined tables, and
 * _GetCompany and the public GetCompany use it to load one company. The name readers instead query
 * only the company data table with the same "valid today" date conditions, and they leave their
 * outputs empty when that table is not installed.
 */
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using Lorvomex.Common.Application;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Collections;

namespace Lorvomex.Common.Subjects.Company
{
	public static partial class FCompany
	{
		#region Informacje o zmianie listy firm

		/// <summary>
		/// Zdarzenie
		/// </summary>
		public static event EventHandler<CompaniesListChangedEventArgs>
			CompaniesListChanged
		{
			// A null handler is ignored. Registering a handler that is already in the list throws
			// CompanyHandlerAlreadyRegisteredException, so each handler can appear at most once.
			// The lock serializes concurrent subscriptions on the shared list.
			add
			{
				if (value != null)
				{
					lock (m_CompaniesListChangedHandlers)
					{
						if (m_CompaniesListChangedHandlers.Contains(value))
						{
							throw new CompanyHandlerAlreadyRegisteredException();
						}
						m_CompaniesListChangedHandlers.Add(value);
					}
				}
			}
			// A null handler is ignored. Removing a handler that was never registered throws
			// CompanyHandlerNotRegisteredWarning instead of silently doing nothing.
			remove
			{
				if (value != null)
				{
					lock (m_CompaniesListChangedHandlers)
					{
						if (!m_CompaniesListChangedHandlers.Contains(value))
						{
							throw new CompanyHandlerNotRegisteredWarning();
						}
						m_CompaniesListChangedHandlers.Remove(value);
					}
				}
			}
		}

		/// <summary>
		/// Metoda wywoływana przez moduł firmy przy wszystkich modyfikacjach 
		/// (nowa*, edit*, delete*) danych firmy.
		/// W przypadku braku rejestracji jakiejkolwiek obsługi zdarzenia 
		/// metoda jest bezczynna.
		/// </summary>
		private static IResult OnCompaniesListChange(
				CompaniesListChangeType changeType
			)
		{
			// If parameter validation fails, its result is returned at once and no handler is
			// invoked.
			CResult lcResult = EVRIVIKParamsValidator.Validate("OnCompaniesListChange");
			if (!lcResult)
			{
				return lcResult;
			}

			try
			{
				// While ReplicationScope reports replication in progress, no subscriber is invoked
				// and the validation result is returned unchanged.
				if (!ReplicationScope.ReplicationInProgress)
				{
					// invoke all subscribers
					//-----------------------
					foreach (EventHandler<CompaniesListChangedEventArgs> lcHandler
						in SessionData.CompaniesListChangedHandlers)
					{
						// Each handler has its own try block, so an exception raised while
						// dispatching one handler is collected in lcResult and the loop still goes
						// on to the remaining handlers.
						try
						{
							// Fired object handler can operate 
							// on whole database metadata; it runs in a PermissionScope
							// inheriting the caller's rights.
							// 
							using (PermissionScope
								lcPermissionScope = new PermissionScope(
										PermissionScopeOption.UseInherited
									)
								)
							{
								// Each handler gets a new CompaniesListChangedEventArgs carrying
								// changeType. The call is made while the inherited-rights
								// PermissionScope is open, and that scope is disposed right after
								// the call returns.
								FCommonServer.BeginInvoke(
									null, 
									lcHandler, 
									new CompaniesListChangedEventArgs(changeType), 
									null, 
									null
								);
							}
						}
						catch (Exception exc)
						{
							lcResult.Add(exc);
						}
					}
				}
			}
			catch (Exception exc)
			{
				// This outer catch collects exceptions that happen outside the per-handler block,
				// such as while reading the handler list from SessionData.
				lcResult.Add(exc);
			}
			return lcResult;
		}
		#endregion Informacje o zmianie listy firm

		#region Client side


		/// <summary>
		/// Probuje otworzyc dataReader tylu firm jakiego sobie zarzyczysz, 
		/// okreslony ewentualnymi dodatkowymi klauzulami DAL-a.
		/// </summary>
		/// <param name="maxRowsCount">liczba firm, które nalezy pobrac</param>
		/// <param name="xtraResultColumns">
		/// Zestaw kolumn, które nalezy własczyc do wyniku w pierwszej kolejnosci - 
		/// dodatkowe wzgledem kolumn okreslonych domyslnie. Kolumny musza nalezec do
		/// CompanyDataTable, wzgl. CompanyDataDataTable, wzgl. CompanyDataTablePackage, 
		/// wzgl. CompanyViewDataTable (w celu okreslenia ktorych kolumn uzytkownik chce 
		/// uzyskac w wyniku.
		/// </param>
		/// <param name="xtraJoins">
		/// Zestaw dodatkowo uzywanych warunków łączenia tabel (Join-ów),
		/// które dodane byc mają w pierwszej kolejnosci do 
		/// domyslnych warunkow sql.
		/// </param>
		/// <param name="xtraConditions">
		/// Zestaw dodatkowo uzywanych warunków select'a,
		/// które dodane byc mają w pierwszej kolejnosci do 
		/// domyslnych warunkow sql.
		/// </param>
		/// <param name="xtraOrderedCols">
		/// Zestaw dodatkowo uzywanych sortowań (posortowane kolumny),
		/// które dodane byc mają w pierwszej kolejnosci do 
		/// domyslnych warunkow sortowania sql.
		/// Jesli nie okresli sie ich, firmy sortowane sa po kolumnie CompanyDataTable."BEGIN_DATE"
		/// </param>
		/// <param name="dataReader">wyliczony dataReader firm</param>
		/// <returns>
		/// Rezultat metody. Jesli odczyt sie nie udal, zwrocona metoda referencja wskazuje na null.
		/// </returns>
		static IResult _GetCompanyReader(
			out DALDataReader dataReader, int maxRowsCount,
			IEnumerable<IResultColumn> xtraResultColumns,
			IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions,
			IEnumerable<IOrderedCol> xtraOrderedCols
		)
		{
			// contrakt init.
			//---------------
			dataReader = null;
			// dataReader stays null unless the DAL command succeeds, so callers can rely on a null
			// reader whenever the result is not successful.
			CResult lcResult = new CResult(FCompanyResource._GetCompanyReader);

			// metoda lokalna
			//---------------
			DSCompany lcDSCompany = new DSCompany();

			// 1. Przygotuj wymagane kolumny
			//------------------------------
			List<IResultColumn> lcResultColumns = new List<IResultColumn>();
			// Joins and conditions start empty and are filled below: first the fixed joins, then
			// any caller-supplied joins and conditions.
			List<IJoinCriteria> lcJoins = new List<IJoinCriteria>();
			List<ICondition> lcConditions = new List<ICondition>();

			// Company columns keep their bare names as aliases. Every other table's columns are
			// prefixed with that table's name and "_", so that a CompanyData column X becomes
			// "<CompanyData table name>_X". This keeps same-named columns such as the Guid columns
			// distinct in one result set.
			foreach (DataColumn lcDC in lcDSCompany.Company.Columns)
			{
				lcResultColumns.Add(new CResultColumn(lcDC, lcDC.ColumnName));
			}
			foreach (DataColumn lcDC in lcDSCompany.CompanyData.Columns)
			{
				lcResultColumns.Add(new CResultColumn(lcDC, lcDSCompany.CompanyData.TableName + "_" + lcDC.ColumnName));
			}
			foreach (DataColumn lcDC in lcDSCompany.BankingInfos.Columns)
			{
				lcResultColumns.Add(new CResultColumn(lcDC, lcDSCompany.BankingInfos.TableName + "_" + lcDC.ColumnName));
			}
			foreach (DataColumn lcDC in lcDSCompany.Contacts.Columns)
			{
				lcResultColumns.Add(new CResultColumn(lcDC, lcDSCompany.Contacts.TableName + "_" + lcDC.ColumnName));
			}
			// Tele-IT contact columns come from GetTeleItContactColumns, which may drop the
			// Facebook column. They reach the query through the contact's main tele-IT contact, so
			// their alias carries both the Contacts and the TeleItContacts table names.
			foreach (var item in GetTeleItContactColumns(lcDSCompany.TeleItContacts))
			{
				item.Alias = lcDSCompany.Contacts.TableName + "_" + lcDSCompany.TeleItContacts.TableName + "_" + item.Column.ColumnName ;
				lcResultColumns.Add(item);
			}
			foreach (DataColumn lcDC in lcDSCompany.PostOfficeAddresses.Columns)
			{
				// Post office address columns are also reached through the contact, so they get
				// the double "Contacts_PostOfficeAddresses_" style prefix.
				lcResultColumns.Add(new CResultColumn(lcDC, lcDSCompany.Contacts.TableName + "_" + lcDSCompany.PostOfficeAddresses.TableName + "_" + lcDC.ColumnName));
			}

			// Extra result columns are first mapped onto this DSCompany instance by
			// ReferResultColumns and then appended after all default columns.
			if (xtraResultColumns != null)
			{
				IResultColumn[] lcCols;
				DALMaker.ReferResultColumns(lcDSCompany, xtraResultColumns, out lcCols);

				lcResultColumns.AddRange(lcCols);
			}

			// co jest zawarte zaiwszse w DS
			//------------------------------
			lcJoins.Add(new CJoinCriteria(
				new DataColumn[] { lcDSCompany.Company.GuidColumn },
				new DataColumn[] { lcDSCompany.CompanyData.CompanyGuidColumn },
				SSJoinType.LeftInner));

			//2. Przygotuj dodatkowe join-y
			//------------------------------
			lcJoins.Add(new CJoinCriteria(
				new DataColumn[] { lcDSCompany.CompanyData.BankingInfoGuidColumn },
				new DataColumn[] { lcDSCompany.BankingInfos.GuidColumn },
				SSJoinType.LeftOuter));
			// The contact join is a left outer join, so a company without a contact is still
			// returned, with nulls in its contact columns.
			lcJoins.Add(new CJoinCriteria(
				new DataColumn[] { lcDSCompany.CompanyData.ContactGuidColumn },
				new DataColumn[] { lcDSCompany.Contacts.GuidColumn },
				SSJoinType.LeftOuter));
			// This join starts from the Contacts main post office address column, so it only
			// yields data when the contact join above matched a row.
			lcJoins.Add(new CJoinCriteria(
				new DataColumn[] {lcDSCompany.Contacts.MainPostOfficeAddressColumn },
				new DataColumn[] {lcDSCompany.PostOfficeAddresses.GuidColumn },
				SSJoinType.LeftOuter));
			// The main tele-IT contact is joined through Contacts in the same way, left outer, so
			// a missing contact leaves these columns null.
			lcJoins.Add(new CJoinCriteria(
				new DataColumn[] { lcDSCompany.Contacts.MainTeleITContactColumn },
				new DataColumn[] { lcDSCompany.TeleItContacts.GuidColumn },
				SSJoinType.LeftOuter));

			// 2b. Przygotuj kolumnę sortującą
			//------------------------------
			IOrderedCol[] lcOrderedColumns = null;
			// When no sort columns are given, rows are ordered by CompanyData BeginDate. When the
			// caller does give sort columns, only the mapped caller columns are used and the
			// BeginDate default is dropped.
			if (xtraOrderedCols == null)
			{
				lcOrderedColumns = new IOrderedCol[]
				{
					new COrderedCol(lcDSCompany.CompanyData, lcDSCompany.CompanyData.BeginDateColumn)
				};
			}
			else
			{
				DALMaker.ReferOrderColumns(lcDSCompany, xtraOrderedCols, out lcOrderedColumns);
			}

			// Caller joins are mapped onto this dataset and appended after the five built-in
			// joins, so they can refer to any of the already joined tables.
			if (xtraJoins != null)
			{
				// 3. Jeli našo xtraJoins, skopiuj je do WAŻNEJ kolekcji (4.2), wcześniej
				// upewnij się, że używają prawdziwych tabel.
				//---------------------------------------------------------------------
				IJoinCriteria[] lcJoinCriteriaArray;
				DALMaker.ReferJoins(lcDSCompany, xtraJoins, out lcJoinCriteriaArray);

				lcJoins.AddRange(lcJoinCriteriaArray);
			}

			// 4. Jeli našo xtraConditions, skopiuj je do WAŻNEJ kolekcji (4.2), wcześniej
			// upewnij się, że używają prawdziwych kolumn.
			//---------------------------------------------------------------------
			if (xtraConditions != null)
			{
				ICondition[] lcCondArray;
				// Caller conditions are mapped onto this dataset's columns. Without them,
				// lcConditions stays empty and this method adds no WHERE filter at all.
				DALMaker.ReferConditionsColumns(lcDSCompany, xtraConditions, out lcCondArray);

				lcConditions.AddRange(lcCondArray);
			}

			// 5. Tyle wystarczy dla przygotowania polecenia SELECT
			CDALRequest lcDALRequest = new CDALRequest(null, null, lcResultColumns, lcJoins, lcConditions, lcOrderedColumns, null, null, ResultSetModifiers.Distinct);

			// A maxRowsCount of zero or less leaves RowsToRetrieve unset, so this method places no
			// row limit. For example, _GetCompany passes 1 and gets at most one row.
			if (maxRowsCount > 0)
			{
				lcDALRequest.RowsToRetrieve = maxRowsCount;
			}

			// 6. execute cmd
			//---------------
			IDALResult lcDALResult = DALFExec.ExecuteCmd(lcDALRequest);
			// Check merges the DAL outcome into lcResult. The reader is handed out only on
			// success, and the caller then owns it and must close it, as _GetCompany does in its
			// finally block.
			if (lcResult.Check(lcDALResult))
			{
				dataReader = lcDALResult.DataReader;
			}
			return lcResult;
		}

		internal static IResult _GetCompany(out ICompany company)
		{
			company = null;
			DALDataReader lcDataReader = null;

			CResult lcResult = new CResult(FCompanyResource.GetCompany1);
			try
			{
				// DANE FIRMY
				//-------------------------------
				DSCompany.CompanyDataDataTable lcCompanyDataDT = new DSCompany.CompanyDataDataTable();

				bool lcBool;
				// This checks whether the company data table is installed. If the check itself
				// fails, the method returns with company still null.
				lcResult.Add(FDALInstaller.IsTableInstalled(lcCompanyDataDT, null, out lcBool));

				if (!lcResult.Success)
					return lcResult;

				// When the table is not installed, an empty CCompany is returned with a successful
				// result, so callers get a non-null object instead of an error.
				if (!lcBool)
				{
					company = new CCompany();
					return lcResult;
				}

				// The conditions keep only records where BeginDate is on or before today and
				// EndDate is on or after today. At most one row is read, and because no sort is
				// passed, the default BeginDate ordering decides which one.
				lcResult.Add(_GetCompanyReader(out lcDataReader, 1, null, null,
					new ICondition[]
				{
					new CCondition(lcCompanyDataDT.BeginDateColumn, SSOperationType.LessOrEqual, EVRIVIKDateTime.Now.Date),
					new CCondition(lcCompanyDataDT.EndDateColumn, SSOperationType.GreaterOrEqual, EVRIVIKDateTime.Now.Date)
				}, null));

				if (!lcResult.Success)
				{
					return lcResult;
				}

				// Only the first row is turned into a CCompany. If the query returns no rows,
				// company stays null even though the result is successful.
				using (DREnumerable<CCompany> lcCompanyDRE =
					new DREnumerable<CCompany>(lcDataReader))
				{
					foreach (CCompany lcCompanyTmp in lcCompanyDRE)
					{
						company = lcCompanyTmp;
						break;
					}
				}
			}
			catch (Exception exc)
			{
				lcResult.Add(exc);
			}
			finally
			{
				// The reader is closed on every exit after it was opened, including when an
				// exception was caught above.
				if (lcDataReader != null)
				{
					lcDataReader.Close();
				}
			}
			return lcResult;
		}

		private static bool IsTeleItContactTableActual()
		{
			// When the application state is Loaded, the tele-IT contact table is taken as up to
			// date without asking the database.
			bool lcIsTableActual = Application.FApplication.State.Equals(ApplicationState.Loaded);

			if (!lcIsTableActual)
			{
				// In any other state, FDALInstaller decides, and the output flag it sets becomes
				// the return value.
				IResult lcIsActualResult = FDALInstaller.IsTableActual(new DSCompany.TeleItContactsDataTable(), out lcIsTableActual);

				if (lcIsActualResult.Error)
				{
					// Errors of type DALDumyDBException are removed from the result first, so only
					// the remaining errors are passed on to CResult.Verify.
					Exception[] lcDBExcArray = lcIsActualResult.GetErrors(true, typeof(DALDumyDBException));

					if (lcDBExcArray != null && lcDBExcArray.Length > 0)
					{
						lcIsActualResult.RemoveError(lcDBExcArray);
					}

					CResult.Verify(lcIsActualResult);
				}
			}

			return lcIsTableActual;
		}

		private static List<IResultColumn> GetTeleItContactColumns(DataTable dt)
		{
			var lcResult = new List<IResultColumn>();

			// Only a TeleItContactsDataTable is accepted; any other table type, or null, throws
			// ArgumentException.
			DSCompany.TeleItContactsDataTable lcTeleItContactsDataTable = dt as DSCompany.TeleItContactsDataTable;
			if (lcTeleItContactsDataTable == null)
			{
				throw new ArgumentException("Niepoprawny typ obiektu przekazany w parametrze");
			}

			// When the table counts as up to date, every column is selected. Otherwise every
			// column except the Facebook column is selected. The columns get no alias here, and
			// _GetCompanyReader assigns one.
			if (IsTeleItContactTableActual())
			{
				foreach (DataColumn lcDC in dt.Columns)
				{

					lcResult.Add(new CResultColumn(lcDC));
				}
			}
			else
			{
				foreach (DataColumn lcDC in dt.Columns)
				{
					if (!lcDC.ColumnName.Equals(lcTeleItContactsDataTable.FacebookColumn.ColumnName))
					{
						lcResult.Add(new CResultColumn(lcDC));
					}
				}
			}

			return lcResult;
		}

		internal static IResult GetCompanyName(
			out string name
		)
		{
			CResult lcResult = CResult.New(
				"Pobranie informacji o nazwie, NIPie i REGONie firmy"
			);
			DALDataReader lcReader = null;

			// name starts empty, so every failure path, a missing table and an empty result all
			// give back an empty string.
			name = string.Empty;

			try
			{
				DSCompany.CompanyDataDataTable lcCompanyDataDT =
					new DSCompany.CompanyDataDataTable();

				bool isCompanyTableExists;

				lcResult.AddAndVerify(FDALInstaller.IsTableInstalled(
					lcCompanyDataDT, null, out isCompanyTableExists
				));

				// A missing company data table is not an error: the result stays successful and
				// name stays empty.
				if (isCompanyTableExists)
				{
					List<IResultColumn> lcResultColumns = new List<IResultColumn>
					{
						new CResultColumn(
							lcCompanyDataDT.NameColumn,
							lcCompanyDataDT.NameColumn.ColumnName
						)
					};
					List<ICondition> lcConditions = new List<ICondition>
					{
						new CCondition(
							lcCompanyDataDT.BeginDateColumn,
							SSOperationType.LessOrEqual,
							EVRIVIKDateTime.Now.Date
						),
						new CCondition(
							lcCompanyDataDT.EndDateColumn,
							SSOperationType.GreaterOrEqual,
							EVRIVIKDateTime.Now.Date
						),
					};

					// This is a single-table distinct request on the company data table with the
					// same "valid today" date conditions, limited to one row.
					IDALResult lcSelectCompanyNameResult =
						DALFExec.ExecuteCmd(
							new CDALRequest(
								lcCompanyDataDT,
								lcResultColumns,
								lcConditions,
								null,
								null,
								null,
								ResultSetModifiers.Distinct
							)
							{ RowsToRetrieve = 1 }
					);

					if (lcResult.Check(lcSelectCompanyNameResult))
					{
						lcReader = lcSelectCompanyNameResult.DataReader;
						// If no record is valid today, Read returns false and name stays empty
						// while the result is still successful.
						if (lcReader.Read())
						{
							name = lcReader.GetString(
								lcCompanyDataDT.NameColumn.ColumnName
							);
						}
					}
				}
			}
			catch (Exception exc)
			{
				lcResult.Add(exc);
			}
			finally
			{
				if (lcReader != null)
				{
					lcReader.Close();
				}
			}
			return lcResult;
		}

		internal static IResult GetCompanyNameNipAndRegon(
			out string name,
			out string nip,
			out string regon
		)
		{
			CResult lcResult = CResult.New(
				"Pobranie informacji o nazwie, NIPie i REGONie firmy"
			);
			DALDataReader lcReader = null;

			// All three outputs start empty and are only overwritten when a row is read, so they
			// are never null.
			name = nip = regon = string.Empty;

			try
			{
				DSCompany.CompanyDataDataTable lcCompanyDataDT =
					new DSCompany.CompanyDataDataTable();

				bool isCompanyTableExists;

				lcResult.AddAndVerify(FDALInstaller.IsTableInstalled(
					lcCompanyDataDT, null, out isCompanyTableExists
				));

				// Without the table, the result is successful and all three values stay empty.
				if (isCompanyTableExists)
				{
					List<IResultColumn> lcResultColumns = new List<IResultColumn>
					{
						new CResultColumn(
							lcCompanyDataDT.NameColumn,
							lcCompanyDataDT.NameColumn.ColumnName
						),
						new CResultColumn(
							lcCompanyDataDT.NIPColumn,
							lcCompanyDataDT.NIPColumn.ColumnName
						),
						new CResultColumn(
							lcCompanyDataDT.REGONColumn,
							lcCompanyDataDT.REGONColumn.ColumnName
						)
					};
					List<ICondition> lcConditions = new List<ICondition>
					{
						new CCondition(
							lcCompanyDataDT.BeginDateColumn,
							SSOperationType.LessOrEqual,
							EVRIVIKDateTime.Now.Date
						),
						new CCondition(
							lcCompanyDataDT.EndDateColumn,
							SSOperationType.GreaterOrEqual,
							EVRIVIKDateTime.Now.Date
						),
					};

					IDALResult lcSelectCompanyNameResult =
						DALFExec.ExecuteCmd(
							new CDALRequest(
								lcCompanyDataDT,
								lcResultColumns,
								lcConditions,
								null,
								null,
								null,
								ResultSetModifiers.Distinct
							)
							{ RowsToRetrieve = 1 }
					);

					if (lcResult.Check(lcSelectCompanyNameResult))
					{
						lcReader = lcSelectCompanyNameResult.DataReader;
						// Name, NIP and REGON are all read from the same single row, so they
						// always describe the same record.
						if (lcReader.Read())
						{
							name = lcReader.GetString(
								lcCompanyDataDT.NameColumn.ColumnName
							);
							nip = lcReader.GetString(
								lcCompanyDataDT.NIPColumn.ColumnName
							);
							regon = lcReader.GetString(
								lcCompanyDataDT.REGONColumn.ColumnName
							);
						}
					}
				}
			}
			catch (Exception exc)
			{
				lcResult.Add(exc);
			}
			finally
			{
				if (lcReader != null)
				{
					lcReader.Close();
				}
			}
			return lcResult;
		}
		private static IResult IsArchCompanyIdColumnSupported(
			out bool supported
		)
		{

			// supported is false by default and stays false unless a matching module version is
			// found.
			supported = false;
			CResult lcResult = new CResult("IsArchCompanyIdColumnSupported");
			IList<IModuleDataBaseVersion> lcInstalledModules;

			lcResult.AddAndVerify(FModulesVersions.GetModulesVersions(out lcInstalledModules));

			// The null-conditional chain yields null when the module list is null, when no module
			// has code "CMN", or when that module has no version.
			Version lcCMNModuleVersion = lcInstalledModules?.FirstOrDefault(m => m.Code == "CMN")?.Version;
			supported = lcCMNModuleVersion != null && lcCMNModuleVersion >= new Version("22.20.0.0");

			return lcResult;
		}

		/// <summary>
		/// Pobiera dane na temat firmy :
		/// 1) pełna nazwa : pola ShortName i Name
		/// 2) NIP
		/// 3) data ostatniej modyfikacji i identyfikator firmy zarchiwizowanej
		/// </summary>
		/// <returns>
		/// Rezultat czynności. W przypadku, gdy zwrócony status wskazuje na błąd, 
		/// odpowiednie pola z parametrów wyjściowych pozostają wyzerowane.
		/// </returns>
		private static IResult GetCompanyNamesAndNIP(
			out string companyName,
			out string companyFullName,
			out string nip,
			out DateTime lastModified,
			out string archCompanyId
		)
		{
			CResult lcResult = CResult.New(
				"Pobranie NIP'u wraz z pełną i skróconą nazwą firmy"
			);

			// All string outputs start empty and lastModified starts at EVRIVIKDateTime.MinValue,
			// which are the values returned on error or when no row is found.
			companyName = companyFullName = nip = archCompanyId = string.Empty;
			lastModified = EVRIVIKDateTime.MinValue;
			DALDataReader lcReader = null;

			try
			{
				DSCompany.CompanyDataDataTable lcCompanyDataDT =
					new DSCompany.CompanyDataDataTable();

				bool isCompanyTableExists;

				lcResult.AddAndVerify(FDALInstaller.IsTableInstalled(
					lcCompanyDataDT, null, out isCompanyTableExists
				));

				if (isCompanyTableExists)
				{
					bool lcComArchIDCustuInstalled;
					// This asks whether the installed CMN module version supports the archive
					// company id column, which decides whether that column is selected below.
					lcResult.AddAndVerify(IsArchCompanyIdColumnSupported(out lcComArchIDCustuInstalled));

					// The typed table may lack the "st_last_modified" column, so it is injected
					// before being used as a result column. Otherwise Columns["st_last_modified"]
					// would be null.
					if (!lcCompanyDataDT.Columns.Contains("st_last_modified"))
					{

						FDataHistory.InjectLastModifiedColumn(lcCompanyDataDT);
					}

					List<IResultColumn> lcResultColumns = new List<IResultColumn>
					{
						new CResultColumn(
							lcCompanyDataDT.ShortNameColumn,
							lcCompanyDataDT.ShortNameColumn.ColumnName
						),
						new CResultColumn(
							lcCompanyDataDT.NameColumn,
							lcCompanyDataDT.NameColumn.ColumnName
						),
						new CResultColumn(
							lcCompanyDataDT.NIPColumn,
							lcCompanyDataDT.NIPColumn.ColumnName
						),
						new CResultColumn(
							lcCompanyDataDT.Columns["st_last_modified"],
							"st_last_modified"
						)
					};

					// The archive company id column is added to the SELECT only when supported, so
					// the query never names a column the installed schema may not have.
					if (lcComArchIDCustuInstalled)
					{
						lcResultColumns.Add(
							new CResultColumn(
								lcCompanyDataDT.ArchCompanyIdColumn,
								lcCompanyDataDT.ArchCompanyIdColumn.ColumnName
							)
						);
					}

					List<ICondition> lcConditions = new List<ICondition>
					{
						new CCondition(
							lcCompanyDataDT.BeginDateColumn,
							SSOperationType.LessOrEqual,
							EVRIVIKDateTime.Now.Date
						),
						new CCondition(
							lcCompanyDataDT.EndDateColumn,
							SSOperationType.GreaterOrEqual,
							EVRIVIKDateTime.Now.Date
						),
					};

					IDALResult lcSelectCompanyNameResult =
						DALFExec.ExecuteCmd(
							new CDALRequest(
								lcCompanyDataDT,
								lcResultColumns,
								lcConditions,
								null,
								null,
								null,
								ResultSetModifiers.Distinct
							)
							{ RowsToRetrieve = 1 }
					);

					if (lcResult.Check(lcSelectCompanyNameResult))
					{
						lcReader = lcSelectCompanyNameResult.DataReader;
						if (lcReader.Read())
						{
							companyName = lcReader.GetString(
								lcCompanyDataDT.ShortNameColumn.ColumnName
							);
							companyFullName = lcReader.GetString(
								lcCompanyDataDT.NameColumn.ColumnName
							);
							nip = lcReader.GetString(
								lcCompanyDataDT.NIPColumn.ColumnName
							);
							// A null last-modified value leaves lastModified at
							// EVRIVIKDateTime.MinValue.
							if (!lcReader.IsDBNull("st_last_modified"))
							{
								lastModified = lcReader.GetDateTime("st_last_modified");
							}

							// The && short-circuits, so the archive id column is only read when it
							// was actually selected. If it is unsupported or NULL, archCompanyId
							// is empty.
							archCompanyId = lcComArchIDCustuInstalled &&
								!lcReader.IsDBNull(lcCompanyDataDT.ArchCompanyIdColumn.ColumnName)
								? lcReader.GetString(
									lcCompanyDataDT.ArchCompanyIdColumn.ColumnName
								)
								: string.Empty;
						}
					}
				}
			}
			catch (Exception exc)
			{
				lcResult.Add(exc);
			}
			finally
			{
				if (lcReader != null)
				{
					lcReader.Close();
				}
			}
			return lcResult;
		}

		/// <summary>
		/// Metoda pobiera nazwę i skrót firmy. Istnieje sposób skrócony - 
		/// metoda sprowadzająca się do wywołania wersji 'full'.
		/// </summary>
		/// <param name="companyName">
		/// nazwa firmy, pole DS_COMPANY_DATA."NAME"
		/// </param>
		/// <param name="companyShortcut">
		/// skrót firmy, pole DS_COMPANY_DATA."SHORT NAME"
		/// </param>
		/// <returns>
		/// Rezultat czynności. W przypadku, gdy zwrócony status wskazuje na błąd, 
		/// odpowiednie pola z parametrów wyjściowych pozostają wyzerowane.
		/// </returns>
		public static IResult GetCompanyNameAndShortcut(
			out string companyName,
			out string companyShortcut
		)
		{
			companyName = string.Empty;
			companyShortcut = string.Empty;

			DateTime lcDummy = EVRIVIKDateTime.MinValue;

			// This overload delegates to the three-output version and discards the last-modified
			// date.
			return GetCompanyNameAndShortcut(out companyName, out companyShortcut, out lcDummy);
		}

		/// <summary>
		/// Metoda pobiera nazwę i skrót firmy
		/// </summary>
		/// <param name="companyName">
		/// nazwa firmy, pole DS_COMPANY_DATA."NAME"
		/// </param>
		/// <param name="companyShortcut">
		/// skrót firmy, pole DS_COMPANY_DATA."SHORT NAME"
		/// </param>
		/// <returns>
		/// Rezultat czynności. W przypadku, gdy zwrócony status wskazuje na błąd, 
		/// odpowiednie pola z parametrów wyjściowych pozostają wyzerowane.
		/// </returns>
		public static IResult GetCompanyNameAndShortcut(
			out string companyName,
			out string companyShortcut,
			out DateTime lastModified
		)
		{
			companyName = string.Empty;
			companyShortcut = string.Empty;
			// Defaults are set before any query, so early returns and errors leave empty names and
			// EVRIVIKDateTime.MinValue.
			lastModified = EVRIVIKDateTime.MinValue;

			CResult lcResult = new CResult("Odczyt nazwy firmy");
			DALDataReader lcReader = null;
			try
			{
				DSCompany.CompanyDataDataTable lcCompanyDataDT = new DSCompany.CompanyDataDataTable();

				bool lcCompanyTableExists;
				lcResult.Add(
					FDALInstaller.IsTableInstalled(
						lcCompanyDataDT, null, out lcCompanyTableExists
					)
				);

				// A failed installation check returns the error at once, before any query is
				// built.
				if (!lcResult.Success)
				{
					return lcResult;
				}

				// A missing table returns a successful result with the empty defaults.
				if (!lcCompanyTableExists)
				{
					return lcResult;
				}

				List<IResultColumn> lcResultColumns = new List<IResultColumn>();
				List<ICondition> lcConditions = new List<ICondition>();

				lcResultColumns.Add(
					new CResultColumn(
						lcCompanyDataDT.NameColumn,
						lcCompanyDataDT.NameColumn.ColumnName
					)
				);
				lcResultColumns.Add(
					new CResultColumn(
						lcCompanyDataDT.ShortNameColumn,
						lcCompanyDataDT.ShortNameColumn.ColumnName
					)
				);
				// "st_last_modified" is injected into the typed table when absent, so that
				// Columns["st_last_modified"] below finds it.
				if (!lcCompanyDataDT.Columns.Contains("st_last_modified"))
				{
					FDataHistory.InjectLastModifiedColumn(lcCompanyDataDT);
				}
				lcResultColumns.Add(
					new CResultColumn(
						lcCompanyDataDT.Columns["st_last_modified"],
						"st_last_modified"
					)
				);

				// Unlike the other name readers, this request gives an explicit sort on BeginDate,
				// so when several records are valid today, the one returned follows that ordering.
				IDALResult lcSelectCompanyNameResult = DALFExec.ExecuteCmd(
					new CDALRequest(
						null,
						null,
						lcResultColumns,
						null,
						new ICondition[]
						{
							new CCondition(lcCompanyDataDT.BeginDateColumn,SSOperationType.LessOrEqual,EVRIVIKDateTime.Now.Date),
							new CCondition(lcCompanyDataDT.EndDateColumn,SSOperationType.GreaterOrEqual,EVRIVIKDateTime.Now.Date)
						},
						new IOrderedCol[]
						{
							new COrderedCol(lcCompanyDataDT,lcCompanyDataDT.BeginDateColumn)
						},
						null,
						null,
						ResultSetModifiers.Distinct
					) { RowsToRetrieve = 1 }
				);

				if (lcResult.Check(lcSelectCompanyNameResult))
				{
					lcReader = lcSelectCompanyNameResult.DataReader;
					if (lcReader.Read())
					{
						companyName = lcReader.GetString(lcCompanyDataDT.NameColumn.ColumnName);
						companyShortcut = lcReader.GetString(lcCompanyDataDT.ShortNameColumn.ColumnName);
						// A NULL last-modified value leaves lastModified at
						// EVRIVIKDateTime.MinValue.
						if (!lcReader.IsDBNull("st_last_modified"))
						{
							lastModified = lcReader.GetDateTime("st_last_modified");
						}
					}
				}
			}
			catch (Exception exc)
			{
				lcResult.Add(exc);
			}
			finally
			{
				if (lcReader != null)
				{
					lcReader.Close();
				}
			}
			return lcResult;
		}

		#endregion // Client side

		#region Server Side

		/// <summary>
		/// Metoda pobiera firmę.
		/// Jeśli nie została znaleziona firma w tabeli lub wystąpił 
		/// wyjątek, zwracany jest rezultat z tym błędem.
		/// </summary>
		public static IResult GetCompany(out ICompany company)
		{
			company = null;
			CResult lcResult = new CResult(FCompanyResource.GetCompany1);
			// Initialize runs before any query. If it reports an error, the method returns at once
			// with company null.
			lcResult.Add(Initialize());
			if (lcResult.Error)
			{
				return lcResult;
			}
			try
			{
				// The disposable returned by AcquireStateLockIf for the Loaded state is held only
				// while _GetCompany runs and is released when the using block ends.
				using (FApplication.AcquireStateLockIf(
					ApplicationState.Loaded
				))
				{
					lcResult.Add(_GetCompany(out company));
				}
			}
			catch (Exception exc)
			{
				// Exceptions raised while taking the lock or loading the company are collected
				// into the result instead of being thrown to the caller.
				lcResult.Add(exc);
			}
			return lcResult;
		}

		#endregion // Server Side
	}
}
