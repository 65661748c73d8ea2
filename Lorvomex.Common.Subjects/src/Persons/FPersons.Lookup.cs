/*
 * Looks up persons and returns them as typed tables, IPerson objects, identifiers or a login-keyed
 * dictionary, and turns failed person saves into conflict results. Most public methods follow one
 * pattern: validate the parameters, call FPersons.Initialize, hold the disposable returned by
 * FApplication.AcquireStateLockIf for the FirmLoggedOn state, call the matching underscore method,
 * and add any thrown exception to the returned CResult rather than let it propagate. The private
 * methods build CDALRequest objects over a fresh DSSubjects dataset and run them through
 * DALFExec.ExecuteCmd. _GetPersonsReader is the shared wide query that GetPersonsByUserLogins
 * extends with its own columns, joins and conditions. DalSaveExceptionsInterpreter uses
 * _GetPersons to find the persons a failed save clashed with.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Transactions;
using Lorvomex.Common.Application;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Essets;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Users;
namespace Lorvomex.Common.Subjects.Persons
{
	public static partial class FPersons
	{
		/// <summary>
		/// Builds one distinct query over persons with their element, banking info, contact, main
		/// postal address, main tele contact and person-kind classification, plus any caller
		/// extras. personsReader is set only when the command succeeds, and the caller then owns it
		/// and must dispose it. A maxRowsCount of zero or less leaves the row limit unset.
		/// </summary>
		private static IResult _GetPersonsReader(out DALDataReader personsReader, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
		{
			personsReader = null;
			CResult cResult = new CResult(Resource.FPersons_GetPersonsReader);
			DSSubjects dSSubjects = new DSSubjects();
			DataTable clasificationTable = FClasifications.GetClasificationTable(PersonKindClasificationId);
			List<IResultColumn> list = new List<IResultColumn>(DALMaker.MakeSelectItems(new DataTable[]
			{
				dSSubjects.Persons,
				dSSubjects.Elements,
				dSSubjects.BankingInfos,
				dSSubjects.Contacts,
				dSSubjects.PostOfficeAddresses,
				dSSubjects.TeleItContacts,
				clasificationTable
			}, new DataColumn[0]));
			// Aliases keep same-named columns from different tables apart. Persons columns keep
			// their plain column name. Address and tele-contact columns are prefixed with the
			// Contacts table name as well as their own. All other columns become table_column, so
			// column C of table T is aliased "T_C".
			foreach (IResultColumn resultColumn in list)
			{
				if (resultColumn.Table.TableName == dSSubjects.Persons.TableName)
				{
					resultColumn.Alias = resultColumn.Column.ColumnName;
				}
				else if (resultColumn.Table.TableName == dSSubjects.PostOfficeAddresses.TableName || resultColumn.Table.TableName == dSSubjects.TeleItContacts.TableName)
				{
					resultColumn.Alias = dSSubjects.Contacts.TableName + "_" + resultColumn.Table.TableName + "_" + resultColumn.Column.ColumnName;
				}
				else
				{
					resultColumn.Alias = resultColumn.Table.TableName + "_" + resultColumn.Column.ColumnName;
				}
			}
			if (xtraResultColumns != null)
			{
				foreach (IResultColumn resultColumn2 in xtraResultColumns)
				{
					// Only extra columns whose alias equals string.Empty get the table_column
					// alias. A caller-supplied alias such as "loginResCol" is kept.
					if (resultColumn2.Alias == string.Empty)
					{
						resultColumn2.Alias = resultColumn2.Table.TableName + "_" + resultColumn2.Column.ColumnName;
					}
				}
				IResultColumn[] collection;
				// The caller's columns are referred to this request's dSSubjects instance, and the
				// columns returned in collection, rather than the caller's objects, are appended
				// to the select list.
				DALMaker.ReferResultColumns(dSSubjects, xtraResultColumns, out collection);
				list.AddRange(collection);
			}
			// The classification table comes from FClasifications and is only added to dSSubjects
			// here, before the caller's conditions, joins and order columns are referred to that
			// dataset.
			dSSubjects.Tables.Add(clasificationTable);
			ICondition[] referredConditions = null;
			if (xtraConditions != null)
			{
				DALMaker.ReferConditionsColumns(dSSubjects, xtraConditions, out referredConditions);
			}
			IJoinCriteria[] referredJoins = null;
			if (xtraJoins != null)
			{
				DALMaker.ReferJoins(dSSubjects, xtraJoins, out referredJoins);
			}
			IOrderedCol[] referredOrderedCols = null;
			if (xtraOrderedCols != null)
			{
				DALMaker.ReferOrderColumns(dSSubjects, xtraOrderedCols, out referredOrderedCols);
			}
			// The Elements and classification joins use the two-column constructor, and the other
			// four pass SSJoinType.LeftInner explicitly. The address and tele-contact joins start
			// from Contacts columns, so they follow the Contacts join. Caller joins are appended
			// after all the built-in ones.
			List<IJoinCriteria> list2 = new List<IJoinCriteria>();
			list2.Add(new CJoinCriteria(dSSubjects.Persons.MainElementColumn, dSSubjects.Elements.GuidColumn));
			list2.Add(new CJoinCriteria(dSSubjects.Persons.BankingInfoGuidColumn, dSSubjects.BankingInfos.GuidColumn, SSJoinType.LeftInner, new ICondition[0]));
			list2.Add(new CJoinCriteria(dSSubjects.Persons.ContactGuidColumn, dSSubjects.Contacts.GuidColumn, SSJoinType.LeftInner, new ICondition[0]));
			list2.Add(new CJoinCriteria(dSSubjects.Contacts.MainPostOfficeAddressColumn, dSSubjects.PostOfficeAddresses.GuidColumn, SSJoinType.LeftInner, new ICondition[0]));
			list2.Add(new CJoinCriteria(dSSubjects.Contacts.MainTeleITContactColumn, dSSubjects.TeleItContacts.GuidColumn, SSJoinType.LeftInner, new ICondition[0]));
			list2.Add(new CJoinCriteria(dSSubjects.Persons.GuidColumn, clasificationTable.Columns["ElementId"]));
			if (referredJoins != null)
			{
				list2.AddRange(referredJoins);
			}
			// The Distinct modifier collapses rows that the joins may repeat. Callers here pass -1
			// for maxRowsCount, so RowsToRetrieve keeps its default.
			CDALRequest cDALRequest = new CDALRequest(dSSubjects.Persons, dSSubjects, list, list2.ToArray(), referredConditions, referredOrderedCols, null, null, ResultSetModifiers.Distinct);
			if (maxRowsCount > 0)
			{
				cDALRequest.RowsToRetrieve = maxRowsCount;
			}
			IDALResult iDALResult = DALFExec.ExecuteCmd(cDALRequest);
			cResult.Check(iDALResult);
			// On failure personsReader stays null, and the errors travel in cResult.
			if (cResult.Success)
			{
				personsReader = iDALResult.DataReader;
			}
			return cResult;
		}

		/// <summary>
		/// Reads matching rows straight into a new typed PersonsDataTable, matching id on either
		/// its Id or its Guid column. The table is created even when the read fails, and the DAL
		/// result is merged with Add rather than Check.
		/// </summary>
		private static IResult _GetPerson(IIdentifier id, out DSSubjects.PersonsDataTable dataTable)
		{
			dataTable = new DSSubjects.PersonsDataTable();
			CResult cResult = new CResult(Resource.FPersons_GetPerson);
			cResult.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dataTable, new ICondition[]
			{
				DALMaker.MakeIdentifierCondition(id, dataTable.IdColumn, dataTable.GuidColumn)
			})));
			return cResult;
		}

		public static IResult GetPerson(IIdentifier id, out DSSubjects.PersonsDataTable dataTable)
		{
			dataTable = null;
			// A null id and CIdentifier.Empty are both rejected before anything is initialized or
			// queried. In those cases dataTable stays null.
			CResult cResult = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetPerson, new IParamValidator[]
			{
				new CParamValidator("personId", id, new object[]
				{
					null,
					CIdentifier.Empty
				})
			});
			if (!cResult.Success)
			{
				return cResult;
			}
			cResult.Check(FPersons.Initialize());
			if (!cResult.Success)
			{
				return cResult;
			}
			IResult result;
			try
			{
				using (FApplication.AcquireStateLockIf(new ApplicationState[]
				{
					ApplicationState.FirmLoggedOn
				}))
				{
					cResult.Append(FPersons._GetPerson(id, out dataTable));
				}
				result = cResult;
			}
			catch (Exception e)
			{
				cResult.Add(e);
				result = cResult;
			}
			return result;
		}

		/// <summary>
		/// Loads a full IPerson through the same query the generic person reader uses, filtered on
		/// the identifier. If several rows come back, the last one enumerated becomes the result.
		/// </summary>
		private static IResult _GetPerson(IIdentifier id, out IPerson person)
		{
			person = null;
			CResult cResult = new CResult(Resource.FPersons_GetPerson);
			DSSubjects.PersonsDataTable personsDataTable = new DSSubjects.PersonsDataTable();
			List<ICondition> list = new List<ICondition>();
			list.Add(DALMaker.MakeIdentifierCondition(id, personsDataTable.IdColumn, personsDataTable.GuidColumn));
			DREnumerable<CPerson> dREnumerable = null;
			try
			{
				cResult.Check(FPersons._GetPersons(out dREnumerable, -1, null, null, list, null));
				if (cResult.Success)
				{
					int matchCount = 0;
					using (dREnumerable)
					{
						foreach (CPerson cPerson in dREnumerable)
						{
							person = cPerson;
							matchCount++;
						}
					}
				}
			}
			finally
			{
				// The finally block also disposes the enumerable when _GetPersons produced one but
				// the check failed, so the using block was never reached.
				if (dREnumerable != null)
				{
					dREnumerable.Dispose();
				}
			}
			// A missing person is reported as a PersonNotFoundWarning plus an informational
			// message, not as an error, and person stays null.
			if (person == null)
			{
				cResult.Add(new PersonNotFoundWarning(id));
				cResult.AddInfo("Nie odnalaziono osoby o podanym identyfikatorze", new object[0]);
			}
			return cResult;
		}

		public static IResult GetPerson(IIdentifier id, out IPerson person)
		{
			person = null;
			CResult cResult = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetPerson, new IParamValidator[]
			{
				new CParamValidator("personId", id, new object[]
				{
					null,
					CIdentifier.Empty
				})
			});
			if (!cResult.Success)
			{
				return cResult;
			}
			cResult.Check(FPersons.Initialize());
			if (!cResult.Success)
			{
				return cResult;
			}
			IResult result;
			try
			{
				using (FApplication.AcquireStateLockIf(new ApplicationState[]
				{
					ApplicationState.FirmLoggedOn
				}))
				{
					cResult.Append(FPersons._GetPerson(id, out person));
				}
				result = cResult;
			}
			catch (Exception e)
			{
				cResult.Add(e);
				result = cResult;
			}
			return result;
		}

		/// <summary>
		/// Overload for callers that need only IIdentifiable. It loads an IPerson through the same
		/// private path and assigns it through a local variable, because an out IPerson argument
		/// cannot be passed directly to an out IIdentifiable parameter.
		/// </summary>
		public static IResult GetPerson(IIdentifier id, out IIdentifiable person)
		{
			person = null;
			CResult cResult = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetPerson, new IParamValidator[]
			{
				new CParamValidator("personId", id, new object[]
				{
					null,
					CIdentifier.Empty
				})
			});
			if (!cResult.Success)
			{
				return cResult;
			}
			cResult.Check(FPersons.Initialize());
			if (!cResult.Success)
			{
				return cResult;
			}
			IResult result;
			try
			{
				using (FApplication.AcquireStateLockIf(new ApplicationState[]
				{
					ApplicationState.FirmLoggedOn
				}))
				{
					IPerson person2;
					cResult.Append(FPersons._GetPerson(id, out person2));
					person = person2;
				}
				result = cResult;
			}
			catch (Exception e)
			{
				cResult.Add(e);
				result = cResult;
			}
			return result;
		}

		/// <summary>
		/// Resolves a person and then its contact through FContacts.GetContact using
		/// person.ContactId. When the person is not found, c stays null and only the not-found
		/// warning is returned.
		/// </summary>
		private static IResult _GetPersonsContact(IIdentifier id, out IContact c)
		{
			c = null;
			CResult cResult = new CResult(Resource.FPersons_GetPersonsContact);
			IPerson person;
			cResult.Add(FPersons._GetPerson(id, out person));
			if (cResult.Success && person != null)
			{
				cResult.Add(FContacts.GetContact(person.ContactId, out c));
			}
			return cResult;
		}

		/// <summary>
		/// Finds the person whose main element matches elementId, matching the element on either
		/// its ElementId or its Guid column. At most one row is requested. personId stays null when
		/// nothing matches.
		/// </summary>
		private static IResult _GetPersonIdByElementId(IIdentifier elementId, out IIdentifier personId)
		{
			personId = null;
			CResult cResult = new CResult(Resource.FPersons_GetPersonIdByElementId);
			DSSubjects dSSubjects = new DSSubjects();
			CDALRequest request = new CDALRequest(dSSubjects.Persons, dSSubjects, new IResultColumn[]
			{
				new CResultColumn(dSSubjects.Persons.IdColumn),
				new CResultColumn(dSSubjects.Persons.GuidColumn)
			}, new IJoinCriteria[]
			{
				new CJoinCriteria(dSSubjects.Persons.MainElementColumn, dSSubjects.Elements.GuidColumn)
			}, new ICondition[]
			{
				DALMaker.MakeIdentifierCondition(elementId, dSSubjects.Elements.ElementIdColumn, dSSubjects.Elements.GuidColumn)
			}, null, null, null, ResultSetModifiers.Distinct)
			{
				RowsToRetrieve = 1
			};
			IDALResult iDALResult = DALFExec.ExecuteCmd(request);
			if (cResult.Check(iDALResult).Error)
			{
				return cResult;
			}
			DALDataReader dataReader = iDALResult.DataReader;
			// A successful command without a reader is turned into a PersonsException, because
			// there is nothing to read the identifier from.
			if (dataReader == null)
			{
				cResult.Add(new PersonsException("DALDataReader ma wartość NULL. Nie można określić identyfikatora osoby."));
				return cResult;
			}
			using (dataReader)
			{
				if (dataReader.Read())
				{
					// Ordinal 0 is Persons.Id and ordinal 1 is Persons.Guid, in the order the
					// result columns were declared above.
					personId = new CIdentifier(dataReader.GetInt32(0), dataReader.GetGuid(1));
				}
			}
			return cResult;
		}

		public static IResult GetPersonIdByElementId(IIdentifier elementId, out IIdentifier personId)
		{
			personId = null;
			CResult cResult = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetPersonIdByElementId, new IParamValidator[]
			{
				new CParamValidator("elementId", elementId, new object[]
				{
					null,
					CIdentifier.Empty
				})
			});
			if (!cResult.Success)
			{
				return cResult;
			}
			cResult.Check(FPersons.Initialize());
			if (!cResult.Success)
			{
				return cResult;
			}
			IResult result;
			try
			{
				using (FApplication.AcquireStateLockIf(new ApplicationState[]
				{
					ApplicationState.FirmLoggedOn
				}))
				{
					cResult.Append(FPersons._GetPersonIdByElementId(elementId, out personId));
				}
				result = cResult;
			}
			catch (Exception e)
			{
				cResult.Add(e);
				result = cResult;
			}
			return result;
		}

		/// <summary>
		/// SupplyUserId may replace userId through the ref parameter before the query runs. The
		/// filter uses only userId.GuidId against PersonUsers.UserGuidColumn, and persons are
		/// linked to users through PersonUsers.PersonId.
		/// </summary>
		private static IResult _GetPersonByUserId(IIdentifier userId, out DSSubjects.PersonsDataTable dataTable)
		{
			dataTable = null;
			CResult cResult = new CResult(Resource.FPersons_GetPersonByUserId);
			cResult.Check(FPersons.SupplyUserId(ref userId));
			if (!cResult.Success)
			{
				return cResult;
			}
			DSSubjects dSSubjects = new DSSubjects();
			IDALResult iDALResult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(dSSubjects.Persons, DALMaker.MakeSelectItems(new DataTable[]
			{
				dSSubjects.Persons
			}, new DataTable[0]), new IJoinCriteria[]
			{
				new CJoinCriteria(new DataColumn[]
				{
					dSSubjects.Persons.IdColumn
				}, new DataColumn[]
				{
					dSSubjects.PersonUsers.PersonIdColumn
				})
			}, new ICondition[]
			{
				new CCondition(dSSubjects.PersonUsers.UserGuidColumn, userId.GuidId)
			}, null, null));
			cResult.Add(iDALResult);
			if (!cResult.Success)
			{
				return cResult;
			}
			// The join read returns its rows in a table named "LastJoinRead". These rows are
			// merged into a fresh typed PersonsDataTable so that callers get typed rows.
			DataTable dataTable2 = iDALResult.ResultDataSet.Tables["LastJoinRead"];
			dataTable = new DSSubjects.PersonsDataTable();
			dataTable.Merge(dataTable2);
			return cResult;
		}

		/// <summary>
		/// Returns persons keyed by login for the given logins, using the shared persons reader
		/// with an extra Users.LoginName column and a join chain Persons, PersonUsers, Users.
		/// usersPersons is never null. It stays empty on failure, and also when the reader is null.
		/// This method does not take the application state lock that the other public methods take.
		/// </summary>
		public static IResult GetPersonsByUserLogins(IEnumerable<string> logins, out Dictionary<string, IPerson> usersPersons)
		{
			usersPersons = new Dictionary<string, IPerson>();
			CResult cResult = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetPersonByUserId, new IParamValidator[]
			{
				new CParamValidator("logins", logins, null)
			});
			if (!cResult.Success)
			{
				return cResult;
			}
			cResult.Check(FPersons.Initialize());
			if (!cResult.Success)
			{
				return cResult;
			}
			DSSubjects dSSubjects;
			DALDataReader dALDataReader = null;
			IResult result;
			try
			{
				dSSubjects = new DSSubjects();
				CResultColumn cResultColumn = new CResultColumn(dSSubjects.Users.LoginNameColumn, "loginResCol");
				if (cResult.Check(FPersons._GetPersonsReader(out dALDataReader, -1, new IResultColumn[]
				{
					cResultColumn
				}, new IJoinCriteria[]
				{
					new CJoinCriteria(dSSubjects.Persons.IdColumn, dSSubjects.PersonUsers.PersonIdColumn),
					new CJoinCriteria(dSSubjects.PersonUsers.UserGuidColumn, dSSubjects.Users.GuidColumn)
				}, new ICondition[]
				{
					new CCondition(dSSubjects.Users.LoginNameColumn, SSOperationType.In, logins.ToArray<string>())
				}, null)).Error)
				{
					result = cResult;
				}
				else
				{
					if (dALDataReader == null)
					{
						result = cResult;
					}
					else
					{
						while (dALDataReader.Read())
						{
							CPerson cPerson = new CPerson();
							cPerson.Read(dALDataReader, new Dictionary<string, string>());
							// The login is read back through the name that
							// cResultColumn.ToString() returns for the extra column.
							string @string = dALDataReader.GetString(cResultColumn.ToString());
							// If a login maps to several persons, or appears in several joined
							// rows, only the first person read for it is kept.
							if (!usersPersons.ContainsKey(@string))
							{
								usersPersons.Add(@string, cPerson);
							}
						}
						result = cResult;
					}
				}
			}
			catch (Exception e)
			{
				cResult.Add(e);
				result = cResult;
			}
			finally
			{
				// The reader is disposed here on every path, including the error and exception
				// paths.
				if (dALDataReader != null)
				{
					dALDataReader.Dispose();
				}
			}
			return result;
		}

		public static IResult GetPersonByUserId(IIdentifier userId, out DSSubjects.PersonsDataTable dataTable)
		{
			dataTable = null;
			// This DataTable overload rejects both a null userId and CIdentifier.Empty. The
			// IPerson overload below only passes null as the list of forbidden values.
			CResult cResult = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetPersonByUserId, new IParamValidator[]
			{
				new CParamValidator("userId", userId, new object[]
				{
					null,
					CIdentifier.Empty
				})
			});
			if (!cResult.Success)
			{
				return cResult;
			}
			cResult.Check(FPersons.Initialize());
			if (!cResult.Success)
			{
				return cResult;
			}
			IResult result;
			try
			{
				using (FApplication.AcquireStateLockIf(new ApplicationState[]
				{
					ApplicationState.FirmLoggedOn
				}))
				{
					cResult.Append(FPersons._GetPersonByUserId(userId, out dataTable));
				}
				result = cResult;
			}
			catch (Exception e)
			{
				cResult.Add(e);
				result = cResult;
			}
			return result;
		}

		/// <summary>
		/// Uses the typed-table lookup to find the person row for the user, then loads the full
		/// IPerson by that row's Id and Guid. Only the first row is used, and person stays null
		/// when there are no rows.
		/// </summary>
		private static IResult _GetPersonByUserId(IIdentifier userId, out IPerson person)
		{
			person = null;
			CResult cResult = new CResult(Resource.FPersons_GetPersonByUserId);
			DSSubjects.PersonsDataTable personsDataTable;
			cResult.Add(FPersons._GetPersonByUserId(userId, out personsDataTable));
			if (!cResult.Success)
			{
				return cResult;
			}
			if (personsDataTable.Rows.Count > 0)
			{
				DSSubjects.PersonsRow personsRow = personsDataTable[0];
				cResult.Check(FPersons._GetPerson(new CIdentifier(personsRow.Id, personsRow.Guid), out person));
			}
			return cResult;
		}

		public static IResult GetPersonByUserId(IIdentifier userId, out IPerson person)
		{
			person = null;
			CResult cResult = EVRIVIKParamsValidator.Validate(Resource.FPersons_GetPersonByUserId, new IParamValidator[]
			{
				new CParamValidator("userId", userId, null)
			});
			if (!cResult.Success)
			{
				return cResult;
			}
			cResult.Check(FPersons.Initialize());
			if (!cResult.Success)
			{
				return cResult;
			}
			IResult result;
			try
			{
				using (FApplication.AcquireStateLockIf(new ApplicationState[]
				{
					ApplicationState.FirmLoggedOn
				}))
				{
					cResult.Append(FPersons._GetPersonByUserId(userId, out person));
				}
				result = cResult;
			}
			catch (Exception e)
			{
				cResult.Add(e);
				result = cResult;
			}
			return result;
		}

		/// <summary>
		/// Runs only when res already failed. It rewrites the save errors into a single
		/// ObjectConflictException that lists the ids of existing persons the given person clashes
		/// with. The lookups run inside a TransScope created with
		/// TransactionScopeOption.RequiresNew. Any lookup failure is added to res and returned at
		/// once, leaving conflictedIds partly filled.
		/// </summary>
		private static CResult DalSaveExceptionsInterpreter(CResult res, IPerson person, out IList<IIdentifier> conflictedIds)
		{
			conflictedIds = new List<IIdentifier>();
			if (!res.Success)
			{
				using (new TransScope(TransactionScopeOption.RequiresNew))
				{
					DSSubjects dSSubjects = new DSSubjects();
					List<string> list = new List<string>();
					Exception[] errors = res.GetErrors(false, new Type[]
					{
						typeof(DALSaveUQConstraintException)
					});
					List<Exception> list2 = new List<Exception>();
					// Every unique-constraint error on the Persons table is queued for removal,
					// whether or not it concerns the Guid column. Only a Guid clash produces a
					// message, a field path and conflicting ids.
					foreach (DALSaveUQConstraintException ex in errors)
					{
						if (ex.TableName == "Persons")
						{
							foreach (string columnName in ex.ColumnsNames)
							{
								if (columnName == "Guid")
								{
									string fmt = "Istnieje już osoba o globalnym identyfikatorze {0}";
									res.AddInfo(EVRIVIKUtility.FormatString(fmt, new object[]
									{
										person.Id.GuidId.ToString()
									}), new object[0]);
									// "Id.GuidId" is the only conflicted field path that is ever
									// recorded in list. The element conflicts below add ids but no
									// field paths.
									list.Add("Id.GuidId");
									List<ICondition> list3 = new List<ICondition>();
									list3.Add(new CCondition(dSSubjects.Persons.GuidColumn, person.Id.GuidId));
									DREnumerable<CPerson> dREnumerable;
									IResult result = FPersons._GetPersons(out dREnumerable, -1, null, null, list3, null);
									if (result.Error)
									{
										res.Add(result);
										return res;
									}
									using (dREnumerable)
									{
										foreach (CPerson cPerson in dREnumerable)
										{
											conflictedIds.Add(cPerson.Id);
										}
										// After the Guid clash is handled, the loop stops checking
										// the other column names of this exception.
										break;
									}
								}
							}
							list2.Add(ex);
						}
					}
					if (list2.Count > 0)
					{
						res.RemoveError(list2.ToArray());
					}
					Exception[] errors2 = res.GetErrors(true, new Type[]
					{
						typeof(ObjectConflictException)
					});
					foreach (ObjectConflictException ex2 in errors2)
					{
						if (ex2.ObjectType == typeof(CElement))
						{
							new DSSubjects.PersonsDataTable();
							// Only the first conflicted field is inspected. With no fields it is
							// empty, so neither the Shortcut branch nor the AccountNo branch runs.
							string conflictedField = (ex2.ConflictedFields.Count > 0) ? ex2.ConflictedFields[0] : string.Empty;
							if (conflictedField == "Shortcut")
							{
								string fmt2 = "Istnieje już osoba o kodzie \"{0}\"";
								res.AddInfo(EVRIVIKUtility.FormatString(fmt2, new object[]
								{
									person.UniqueCode
								}), new object[0]);
								List<ICondition> list4 = new List<ICondition>();
								// Conflicting persons are found by matching the element shortcut
								// of the person being saved.
								list4.Add(new CCondition(dSSubjects.Elements.ShortcutColumn, person.Element.Shortcut));
								DREnumerable<CPerson> dREnumerable2;
								IResult result2 = FPersons._GetPersons(out dREnumerable2, -1, null, null, list4, null);
								if (result2.Error)
								{
									res.Add(result2);
									return res;
								}
								using (dREnumerable2)
								{
									foreach (CPerson cPerson2 in dREnumerable2)
									{
										conflictedIds.Add(cPerson2.Id);
									}
								}
							}
							else if (conflictedField == "AccountNo")
							{
								string fmt3 = "Istnieje już osoba, której numer konta Elementu (AccountNo) ma wartość \"{0}\"";
								res.AddInfo(EVRIVIKUtility.FormatString(fmt3, new object[]
								{
									person.Element.AccountNo
								}), new object[0]);
								List<ICondition> list5 = new List<ICondition>();
								// Conflicting persons are found by matching the element account
								// number of the person being saved.
								list5.Add(new CCondition(dSSubjects.Elements.AccountNoColumn, person.Element.AccountNo));
								DREnumerable<CPerson> dREnumerable3;
								IResult result3 = FPersons._GetPersons(out dREnumerable3, -1, null, null, list5, null);
								if (result3.Error)
								{
									res.Add(result3);
									return res;
								}
								using (dREnumerable3)
								{
									foreach (CPerson cPerson3 in dREnumerable3)
									{
										conflictedIds.Add(cPerson3.Id);
									}
								}
							}
						}
					}
					// The combined conflict is added even when no ids were found, as long as at
					// least one ObjectConflictException was present. Its status is left as
					// ConflictStatus.UnDecided.
					if (conflictedIds.Count > 0 || (errors2 != null && errors2.Length != 0))
					{
						ObjectConflictException data = new ObjectConflictException(person, conflictedIds, list, ConflictStatus.UnDecided);
						res.Add(data);
					}
				}
			}
			return res;
		}
	}
}
