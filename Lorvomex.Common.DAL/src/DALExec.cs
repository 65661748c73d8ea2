using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Transactions;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Extensions;
using Lorvomex.Common.Application;
using System.Data.SqlClient;

namespace Lorvomex.Common.DAL
{
	/// <summary>
	/// Realna implementacja wykonywania poleceń - punkt wejścia na logikę DAL - wykorzystywany również przez DALCommandHandler zadelegowany jako wywołanie komend
	/// </summary>
	internal static class DALExec
	{
		private class CSessionData
		{
			public SortedDictionary<string,string> TableNamingResultsCache = new SortedDictionary<string, string>();
			public SortedDictionary<string,string> ColumnNamingResultsCache = new SortedDictionary<string, string>();
		}

		/// <summary>
		/// The caches live in the current session under the class name, so each session has its own
		/// naming results. They are created on first access, and the property never returns null.
		/// </summary>
		private static CSessionData SessionData
		{
			get
			{
				var sKey = typeof (DALExec).Name;
				var sd = FCommonServer.CurrentSession.GetData<CSessionData>(sKey);
				if (sd == null)
				{
					sd = new CSessionData();
					FCommonServer.CurrentSession[sKey] = sd;
				}
				return sd;
			}
		}

		public static void ClearCache()
		{
			// Czyśc cache w sesjach
			if (SessionData != null)
			{
				// Both caches are emptied. A later TableNaming or ColumnNaming call builds names
				// again from the table's current attributes.
				SessionData.ColumnNamingResultsCache.Clear();
				SessionData.TableNamingResultsCache.Clear();
			}
		}

		/// <summary>
		/// Wywołanie polecenia (IDALCommandHandler.ExecuteCommand) w ramach tranzakcji rzecz ujmując - w ramach zdalnego wywołania z innego węzła WCF
		/// </summary>
		/// <param name="cmdName">Nazwa polecenia na proxy serwera</param>
		public static DALCommandHandler GetCmdHandler(string cmdName)
		{
			// cmdName is not used. Every command name gets the same handler.
			return ExecuteWithDependentTransaction;
		}

		public static IDALResult ExecuteWithDependentTransaction(IDALInternalRequest req, IDALPlugin plugin, DependentTransaction trans)
		{
			IDALResult res;
			try
			{
				// With a dependent transaction, the work is completed in the local scope before
				// the dependent clone is completed. Any exception skips both Complete calls, so
				// the parent transaction cannot commit this work.
				if (trans != null)
				{
					using (var dbctrans = new TransScope(trans))
					{
						res = Execute(req, plugin);
						dbctrans.Complete();
					}
					trans.Complete();
				}
				else
				{
					res = Execute(req, plugin);
				}
			}
			catch (Exception ex)
			{
				var cres = CDALResult.New(DALResource.DALCommandProcessing, new object[] {req.Command});
				cres.Add(ex);
				res = cres;
			}
			return res;
		}

		/// <summary>
		/// Wykonanie polecenia zbliżanego bezpośrednio do warstwy DAL - bez tranzakcji, bez autoryzacji
		/// </summary>
		/// <param name="req">Żądanie dla polecenia</param>
		/// <param name="plugin">Plugin</param>
		/// <returns>IDALResult</returns>
		public static IDALResult Execute(IDALInternalRequest req, IDALPlugin plugin)
		{
			CDALResult res = null;
			try
			{
				// Pętla - do 10 prób ponownego wykonania polecenia
				const int retry = 10;
				int i;
				for (i = 0; i < retry; i++)
				{
					// Each attempt builds a fresh result, so errors from an earlier attempt are
					// dropped once a retry starts. ManageExceptions either clears the errors, and
					// the loop retries, or leaves some, and the loop stops at once. Only ten
					// handled-but-failing attempts in a row reach the limit check below.
					res = new CDALResult(ExecProxyCmd(req, plugin));

					if (!res.HasErrors(true))
					{
						return res;
					}
					ManageExceptions(req, plugin, res);
					if (res.HasErrors(true))
					{
						break;
					}
				}
				// 10 zła próba - więc przekaż błąd dalej
				if (i == retry)
				{
					res.Add(new DALExecuteAttemptLimitException());
				}
			}
			catch (Exception ex)
			{
				// res is null only when the first ExecProxyCmd call threw before any result
				// existed. Otherwise the exception is added to the last attempt's result so its
				// earlier errors stay visible.
				if (res == null)
				{
					res = CDALResult.New(DALResource.DALCommandProcessing, new object[] { req.Command });
				}
				res.Add(ex);
			}
			return res;
		}

		#region Exception managment (ManageException, ManageExceptions, UpdateDALSaveException)

		private static void UpdateDALSaveException(ref DALSaveException dsex)
		{
			// wykrycie że blad nie posiada nazwy table lub records i uzupełnienie go zamiast finalowej obsługi na poziomie GUI
			if (dsex is DALSaveFKConstraintException)
			{
				var fkdse = dsex as DALSaveFKConstraintException;
				DataSet totalDS;
				// The whole DataSet is looked up for every FK error. The relation is used only
				// when its child key constraint has the same name as the database constraint.
				FDALInstaller.GetTotalDataSet(out totalDS);
				// napew ta linita nie jest super efektywna
				if (totalDS != null && totalDS.Relations.Contains(fkdse.FKConstraintName))
				{
					var cRel = totalDS.Relations[fkdse.FKConstraintName];
					ForeignKeyConstraint fkc = null;
					if (cRel.ChildKeyConstraint != null && cRel.ChildKeyConstraint.ConstraintName == fkdse.FKConstraintName)
						fkc = cRel.ChildKeyConstraint;

					if (fkc != null)
					{
						var cols = new List<string>();
						foreach (DataColumn dc in fkc.Columns)
							cols.Add(dc.ColumnName);

						var relCols = new List<string>();
						foreach (DataColumn dc in fkc.RelatedColumns)
							relCols.Add(dc.ColumnName);

						fkdse.tableName = fkc.Table.TableName;
						fkdse.relatedTableName = fkc.RelatedTable.TableName;
						fkdse.columnsNames = cols.ToArray();
						fkdse.relatedColumnsNames = relCols.ToArray();
					}
				}
			}

			if (dsex is DALSaveUQConstraintException)
			{
				var uqdse = dsex as DALSaveUQConstraintException;
				// Only registered entities are looked up. An unknown table leaves the exception
				// without column names.
				if (DALRegistry.RegisteredEntities.ContainsKey(uqdse.TableName))
				{
					DataTable et;
					FDALInstaller.GetTableFromTotalDataSet(uqdse.TableName, out et);

					if (et != null && et.Constraints.Contains(uqdse.UQConstraintName) && et.Constraints[uqdse.UQConstraintName] is UniqueConstraint)
					{
						var cols = new List<string>();
						var uc = et.Constraints[uqdse.UQConstraintName] as UniqueConstraint;
						foreach (DataColumn dc in uc.Columns)
							cols.Add(dc.ColumnName);

						uqdse.tableName = uc.Table.TableName;
						uqdse.columnsNames = cols.ToArray();
					}
				}
			}
		}

		/// <summary>
		/// Obsługa wyjątków zwróconych przez IDALResult - przez procedury klienckie wykonywane w YEA - wyjątki DALExceptions są przekazywane do zarządzania do YEA tak aby znalazły obsługę w ManageException
		/// </summary>
		/// <param name="req">Żądanie</param>
		/// <param name="plugin">Plugin na którym się wywołało</param>
		/// <param name="cres">IResult z DALException</param>
		internal static void ManageExceptions(IDALInternalRequest req, IDALPlugin plugin, CResult cres)
		{
			// The loop runs at most two passes and stops as soon as cres has no errors.
			// AnalyzeResult runs only after the first pass, so errors it adds or rewrites get one
			// more round of handling.
			for (var i = 0; i < 2 && cres.Error; i++)
			{
				var errs = cres.GetErrors(true);
				// A single DALException marked as not managed stops handling for the whole result,
				// including errors that came before it in the list.
				foreach (var err in errs)
				{
					// NIE ZARZĄDZAJ WYJĄTKAMI - jeżeli oznaczone
					if (err is DALException && !((DALException)err).ManageExceptionInDAL)
					{
						return;
					}
				}
				foreach (var err in errs)
				{
					// The plugin gets the first look at each error. Only DALExceptions it returns
					// that are still marked as managed are passed to ManageException below.
					var mres = new CResult(plugin.ManageException(req, err));
					// (*) Mamy więc DALException a ManageException zwróciła coś co jest DALExceptionem. Gotowe. Obsługa wyjątków - zapis do res - co zwróciła obsługa wyjątków
					var dalexs = mres.GetErrors<DALException>(true);
					foreach (var dalex in dalexs)
					{
						// NIE ZARZĄDZAJ WYJĄTKAMI - jeżeli oznaczone
						if (!dalex.ManageExceptionInDAL)
						{
							// This break also skips the managed DALExceptions that come after the
							// unmanaged one, and those stay in mres as they are.
							break;
						}
						// zarządzaj wyjątkiem i dodaj iResults z przetworzonego DALException
						IResult ures;
						if (dalex is DALSaveException)
						{
							var dsex = dalex as DALSaveException;
							// Table and column names are filled into the save exception before
							// ManageException sees it. The fields are changed on the object
							// itself, so the error kept in the result carries them too.
							UpdateDALSaveException(ref dsex);
						}

						ures = ManageException(req, dalex, plugin);
						mres.RemoveError(dalex);
						if (ures.Error)
						{
							mres.Append(ures);
						}
					}
					// to samo na pierwszy wyjątek wskazuje (*)
					if (mres.Error)
					{
						var mreserr = mres.GetErrors(true);
						// If handling gave back only the original error, that error stays in cres
						// unchanged. It is not removed and added back.
						if (mreserr.Length == 1 && mreserr[0].Equals(err))
							continue;
					}
					cres.RemoveError(err);
					if (mres.Error)
					{
						cres.Append(mres);
					}
				}
				// PrepareState is called after the error list has been edited, so Error and
				// HasErrors reflect the removals before the next pass or the retry check.
				cres.PrepareState();
				if (i == 0)
					DALExceptionUtility.AnalyzeResult(ref cres);
			}
		}

		/// <summary>
		/// Obsługa pojedyczego wyjątku - każdorazowo podejmowana jest próba ponownego wykonania polecenia - ale niektórych przypadkach nie ma sensu - inicjalizacja danego pluginu - jeżeli nie udało się wczytać to z pewnością ponowienie nic nie zmieni - w DALFRegistration zarejestrowane są dwa tryby AutoRegisterMode i AutoInstallTableMode - przy pierwszym przypadku wymagane jest to at any costs przerywa logikę procedury, jeżeli źle podana nazwa tabeli, wtedy wyszukiwanie definicji tabeli w totalDS nie uda się - ale i tak wywoła się CommandHandler
		/// </summary>
		/// <param name="req">Żądanie</param>
		/// <param name="ex">Wyjątek DALException</param>
		/// <param name="plugin"></param>
		internal static IResult ManageException(IDALRequest req, DALException ex, IDALPlugin plugin)
		{
			// niezainicjalizowany plugin nastepuje automatycznie
			if (ex is DALPluginNotInitializedException && DALFRegistration.PluginAutoInitializeMode && plugin != null)
			{
				IDALPluginRegistration prov;
				var res = DALFRegistration.GetPluginRegistration(plugin, out prov);
				if (res.Error)
				{
					return res;
				}
				if (prov != null)
				{
					// The plugin is initialized again by its runtime registration. The resulting
					// IResult decides whether Execute retries the command.
					return DALFInitialization.InitializeDALPlugin(prov.RuntimeRegUId, null);
				}
			}

			// Parameter errors are changed into a NotConfigured error with the original exception
			// kept alongside it. A NotConfigured exception is never handled here and drops through
			// to the final return.
			if (!(ex is DALPluginNotConfiguredException))
			{
				if (ex is DALPluginParameterIncorrectException)
				{
					var o = new CDALResult(DALResource.ManageException);
					o.Add(new DALPluginNotConfiguredException(DALResource.IncorrectDatabaseConnectionParameters, plugin));
					o.Add(ex);
					return o;
				}
				else if (ex is DALCreateDBException)
				{
					return DALFInitialization.InitializeDALPluginsWithUI(null);
				}
				else if (ex is DALEntityNotRegisteredException)
				{
					if (DALFRegistration.AutoRegisterMode)
						return DALFRegistration.RegisterEntitiesDefault(req.DataSet);
				}
				else if (ex is DALEntityAlreadyInstalledException)
				{
					if (DALFRegistration.AutoUpgradeMode)
					{
					}
				}
				else if (ex is DALEntityNotInstalledException)
				{
					if (plugin != null)
					{
						var tve = (DALEntityNotInstalledException)ex;
						// Prosty mechanizm automatycznego instalowania stablic - można odzyskać konstrukcje tabeli (ale nie relacje) w ChildDS
						if (DALFRegistration.AutoInstallMode)
						{
							// The request DataSet is cloned so the table can be changed to owner
							// without touching the caller's schema. The clone holds no data and no
							// registration attributes, so they are copied in next.
							var fds = req.DataSet.Clone();
							var dt = fds.Tables[tve.Dt.TableName];
							// ustawianie ext.prop. z wcześniej zarejestrownego w totalds jako ze dt został sklonowany wiec nie ma danych nt. rejestracji tabeli i mechanizmów pomocniczych
							DALMaker.MoveAttrs2ExtendedProp(dt);
							// i trzeba zmienic sobie na wlasciciela
							var dalextprop = DALMaker.GetDALExtendedPropAttribute(dt);
							dalextprop.Owner = true;
							var cmd = new CDALIntRequest("EVRIVIKReservedCommandInstallTable", dt);
							// Install goes through Execute, so it gets its own retries and
							// exception handling. Relations are installed only after the table
							// install succeeds.
							var cres = Execute(cmd, plugin);
							if (cres.Success)
							{
								cmd = new CDALIntRequest("EVRIVIKReservedCommandInstallRelations", dt);
								cres = Execute(cmd, plugin);
							}
							return cres;
						}
					}
				}
			}
			// This is the fallback for every unhandled case, including disabled auto modes.
			// Returning the original exception as an error stops the retry loop in Execute.
			return CResult.New(DALResource.ManageException).Add(ex);
		}

		#endregion

		#region ExecProxyCmd

		private static IDALResult ExecProxyCmd(IDALInternalRequest req, IDALPlugin plugin)
		{
			switch (req.Command)
			{
				case "EVRIVIKReservedMultiEntityRead":
					return ExecRead(req, plugin);
				case "EVRIVIKReservedCommandRead":
					return ExecRead(req, plugin);
				case "EVRIVIKReservedCommandSave":
					return ExecSave(req, plugin);
				case "EVRIVIKReservedCommandDelete":
					return ExecDelete(req, plugin);
				default:
					return ExecCommand(req, plugin);
			}
		}

		private static IDALResult ExecRead(IDALInternalRequest req, IDALPlugin plugin)
		{
			var res = new CDALResult(DALResource.ExecRead, req);
			DbDataAdapter dda;
			res.Check(plugin.GetDataAdapter(req, out dda));
			if (!res)
			{
				return res;
			}

			try
			{
				// In an accumulation scope, a failed read service returns early, and the finally
				// block still closes the connections.
				if (DALCommandAccumulationScope.Accumulating && !res.Check(DALCommandAccumulationScope.CurrentScope.ServiceReadCommand(req, plugin)))
				{
					return res;
				}
				// sparametryzowanie komendy
				if (!res.Check(DALParameterCollection.CreateParameters(req.Parameters, dda.SelectCommand)))
				{
					return res;
				}
				// sparametryzowanie komendy

				// pobranie danych poprzez reader lub datatable
				if ((req.ResultModifier & ResultSetModifiers.DataReader) > 0)
				{
					// The reader keeps its connection. CloseConnection skips the select connection
					// while DataReader is set, so whoever owns the DALDataReader must release it.
					var dbdr = dda.SelectCommand.ExecuteReader();
					if (dbdr != null)
					{
						res.DataReader = new DALDataReader(dbdr, dda.SelectCommand.Connection);
					}
				}
				else
				{
					// zamapowanie nazw
					dda.TableMappings.Clear();
					dda.TableMappings.AddRange(MakeDataMapping(req));
					dda.MissingMappingAction = MissingMappingAction.Passthrough;
					dda.MissingSchemaAction = MissingSchemaAction.Add;
					DataSet totalDs;
					DataTable dt;
					// modyfikacja procedury read - placeholder jest podany jako nazwa tabeli
					if (req.ActReference == null)
					{
						totalDs = new DataSet("LastJoinRead");
						dt = totalDs.Tables.Add("LastJoinRead");

						foreach (var jitem in req.SelectItem)
						{
							foreach (var icol in jitem.Value)
							{
								if (icol.SelectVisible)
								{
									// Dodajemy do wynikowego DataSetu niezbędne kolumny z zapytania
									var col = new DataColumn();
									col.DataType = icol.Column.DataType;
									col.Caption = icol.Column.Caption;
									col.ColumnMapping = icol.Column.ColumnMapping;
									col.DateTimeMode = icol.Column.DateTimeMode;
									col.DefaultValue = icol.Column.DefaultValue;
									col.Expression = icol.Column.Expression;
									col.MaxLength = icol.Column.MaxLength;
									col.Namespace = icol.Column.Namespace;
									col.Prefix = icol.Column.Prefix;
									col.Site = icol.Column.Site;
									// Nazwa kolumny musi być dostawiona tak jak w zapytaniu (SELECT [tabela].[kolumna] AS [Alias]).
									if (!string.IsNullOrEmpty(icol.Alias))
										col.ColumnName = icol.Alias;
									else
									{
										col.ColumnName = icol.Column.ColumnName;
										// Dla kolumn Aggregate należy obliczyć nowe nazwy i ustawić nazwę kolumny
										SortedDictionary<string, IAggregate> ia;
										// Aggregated columns use the generated name from
										// GetAggregateColumnName. This must match the alias the
										// plugin puts in the SQL, or Fill adds an extra column.
										// For example, SUM over Orders.Amount becomes
										// SUM_Orders_Amount.
										if (req.Aggregate.TryGetValue(req.GetTableAliasName(icol.Table), out ia))
										{
											IAggregate iAg;
											if (ia.TryGetValue(icol.Column.ColumnName.ToUpper(), out iAg))
											{
												col.ColumnName = GetAggregateColumnName(iAg);
											}
										}
									}
									// Może wystąpić kilak takich kolumn w joinie, na szczęście kolumny z takimi samymi nazwami mają te same definicje
									if (!dt.Columns.Contains(col.ColumnName))
										dt.Columns.Add(col);
								}
							}
						}
					}
					else
					{
						totalDs = req.DataSet;
						dt = req.ActReference;
					}
					// Constraints are turned off during Fill so rows can load in any order. They
					// are turned back on only if they were on before and no conflicts-table scope
					// is active.
					var constr = totalDs.EnforceConstraints;
					totalDs.EnforceConstraints = false;
					try
					{
						if (dt != null)
						{
							dda.Fill(dt);
						}
						else
						{
							throw new DALException(EVRIVIKUtility.FormatString(DALResource.NoResultTableForCommand, req.Command));
						}
						// Oddaj DataSet w Result
						res.ResultDataSet = totalDs;
					}
					finally
					{
						if (constr && !ConflictsTablesScope.InScope)
							totalDs.EnforceConstraints = true;
					}

					// oddanie parametrów
					if (dda.SelectCommand.CommandType == CommandType.StoredProcedure)
						res.Check(DALParameterCollection.CopyParametersValues(dda.SelectCommand.Parameters, req.Parameters));
					else
						res.Check(DALParameterCollection.CopyParametersValues(dt, req.Parameters));
					// oddanie parametrów

					// zarządzanie danymi historycznymi
					if (req.ActReference != null)
					{
						res.Check(FDataShadow.ProcessRead(req));
					}
					// zarządzanie danymi historycznymi
				}
				// pobranie danych poprzez reader lub datatable
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			finally
			{
				CloseConnection(dda, res, plugin);
			}
			return res;
		}

		#region Save (ExecSave - lub)

		private static IDALResult ExecSave(IDALInternalRequest req, IDALPlugin plugin)
		{
			var res = new CDALResult(DALResource.ExecSave, req);
			// przygotowanie paczki danych historycznych
			FDataHistory.DefferedWritePackage packHistory = null;
			if(req.ActReference != null)
			{
				res.Add(FDataHistory.ProcessSave(req, out packHistory));
				if (!res.Success)
					return res;
				res.Check(FDataShadow.ProcessSave(req));
				if (!res.Success)
					return res;
			}

			if (req.ActReference != null)
			{
				// ---------
				DataSet dsRes = req.DataSet;
				DbDataAdapter dda;
				res.Check(plugin.GetDataAdapter(req, out dda));
				if (!res)
				{
					return res;
				}

				try
				{
					if (dda.InsertCommand != null)
						res.Check(DALParameterCollection.CreateParameters(req.Parameters, dda.InsertCommand));
					if (dda.DeleteCommand != null)
						res.Check(DALParameterCollection.CreateParameters(req.Parameters, dda.DeleteCommand));
					if (dda.UpdateCommand != null)
						res.Check(DALParameterCollection.CreateParameters(req.Parameters, dda.UpdateCommand));
					if (!res)
					{
						return res;
					}
					if (DALCommandAccumulationScope.Accumulating)
					{
						res.Check(DALCommandAccumulationScope.CurrentScope.AccumulateAdapterCommands(dda, req.ActReference, plugin));
					}
					else
					{
						// przemapowanie danych według nazw z tranzakcji <tableName,tableText>; w trakcie update tj Fill nazwa tabeli
						// w DataSet przyjmnie przemapowaną wartość 
						dda.TableMappings.Clear();
						dda.TableMappings.AddRange(MakeDataMapping(req));
						// Save uses Error mapping actions, unlike the Passthrough and Add used by
						// read. Any table or column missing from the mapping fails the Update
						// instead of changing the schema.
						dda.MissingMappingAction = MissingMappingAction.Error;
						dda.MissingSchemaAction = MissingSchemaAction.Error;

						// wylaczenie ograniczeń dla operacji 
						bool constr = dsRes.EnforceConstraints;
						dsRes.EnforceConstraints = false;
						try
						{
							// The mapped name from TableNaming is the source table name that
							// Update uses to find the DataTable through the table mapping.
							dda.Update(dsRes, TableNaming(req.ActReference));
							if (dda.InsertCommand != null && dda.InsertCommand.CommandType == CommandType.StoredProcedure)
								res.Check(DALParameterCollection.CopyParametersValues(dda.InsertCommand.Parameters, req.Parameters));
							else if (dda.UpdateCommand != null && dda.UpdateCommand.CommandType == CommandType.StoredProcedure)
								res.Check(DALParameterCollection.CopyParametersValues(dda.UpdateCommand.Parameters, req.Parameters));
							else
								res.Check(DALParameterCollection.CopyParametersValues(req.ActReference, req.Parameters));
						}
						finally
						{
							// przywrócenie ograniczeń po operacji
							if (constr)
								dsRes.EnforceConstraints = true;

							if ((dda.InsertCommand != null && dda.InsertCommand.CommandType == CommandType.StoredProcedure)
								|| (dda.UpdateCommand != null && dda.UpdateCommand.CommandType == CommandType.StoredProcedure)
								|| (dda.DeleteCommand != null && dda.DeleteCommand.CommandType == CommandType.StoredProcedure))
							{
								// Stored procedure commands make the accumulated connections be
								// dropped from the accumulation scope after the save, whether or
								// not it succeeded.
								DALCommandAccumulationScope.RemoveConnections();
							}
						}
					}

					// History is marked ready only after a successful save, so a failed save never
					// writes its deferred history package.
					if (res.Success && packHistory != null)
					{
						packHistory.Ready2Save = true;
					}

					// Opóźnione shadow i history po udanym Save.
					if(res.Success)
					{
						res.Check(FDataHistory.ProcessLazySave(req.ActReference));
						if(res.Success)
							res.Check(FDataShadow.ProcessLazySave(req.ActReference));
					}
				}
				catch (Exception ex)
				{
					res.Add(ex);
				}
				finally
				{
					CloseConnection(dda, res, plugin);
				}
				// ---------
			}
			else
			{
				DbCommand dcm;
				res.Check(plugin.GetUpdateCommand(req, out dcm));
				if (!res || dcm == null)
				{
					return res;
				}

				try
				{
					if (!res.Check(DALParameterCollection.CreateParameters(req.Parameters, dcm)))
					{
						return res;
					}

					res.Add(dcm.ExecuteNonQuery());

					res.Check(DALParameterCollection.CopyParametersValues(dcm.Parameters, req.Parameters));
				}
				catch (Exception ex)
				{
					res.Add(ex);
				}
				finally
				{
					// dcm is not null here because a null command returned earlier, so the finally
					// block can read its Connection.
					CloseConnection(dcm.Connection, res);
				}
			}

			return res;
		}

		#endregion

		#region Delete

		private static IDALResult ExecDelete(IDALInternalRequest req, IDALPlugin plugin)
		{
			var res = new CDALResult(DALResource.ExecDelete, req);
			try
			{
				res.Check(ExecCommand(req, plugin));
				if (!res)
				{
					return res;
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		#endregion

		private static void _ClearConnectionFromPoolWhenOnTransactionAndDispose(SqlConnection cc)
		{
			// Only with a distributed-mode ambient transaction is the pool cleared and the
			// connection disposed. The caller does this only after an error.
			if (cc != null && Transaction.Current != null && TransScope.Mode == DTCMode.Native)
			{
				SqlConnection.ClearPool(cc);
				cc.Dispose();
			}
		}

		private static bool CloseConnection(DbConnection dbConn, IResult res)
		{
			if (dbConn != null && dbConn.State != ConnectionState.Closed)
			{
				TransactionHelper.CloseConnection(dbConn);
				if (res.Error && dbConn is SqlConnection)
					_ClearConnectionFromPoolWhenOnTransactionAndDispose(dbConn as SqlConnection);
				return true;
			}
			return false;
		}

		private static void CloseConnection(DbDataAdapter adapter, IDALResult dalres, IDALPlugin plugin)
		{
			// An accumulated connection is closed only on error. Otherwise it stays open for the
			// rest of the accumulation scope, and every command sharing it is skipped below.
			var hasAccumulatedConnection = DALCommandAccumulationScope.GetConnection(plugin);
			if ((hasAccumulatedConnection != null) && dalres.Error)
			{
				CloseConnection(hasAccumulatedConnection, dalres);
			}

			if (dalres.DataReader == null && adapter.SelectCommand != null && !ConnectionEquals(adapter.SelectCommand, hasAccumulatedConnection))
			{
				CloseConnection(adapter.SelectCommand.Connection, dalres);
			}

			// Commands that share the select command's connection are skipped because that
			// connection was already handled above.
			if (adapter.InsertCommand != null && !ConnectionEquals(adapter.InsertCommand, adapter.SelectCommand) && !ConnectionEquals(adapter.InsertCommand, hasAccumulatedConnection))
			{
				CloseConnection(adapter.InsertCommand.Connection, dalres);
			}

			if (adapter.DeleteCommand != null && !ConnectionEquals(adapter.DeleteCommand, adapter.SelectCommand) && !ConnectionEquals(adapter.DeleteCommand, hasAccumulatedConnection))
			{
				CloseConnection(adapter.DeleteCommand.Connection, dalres);
			}

			if (adapter.UpdateCommand != null && !ConnectionEquals(adapter.UpdateCommand, adapter.SelectCommand) && !ConnectionEquals(adapter.UpdateCommand, hasAccumulatedConnection))
			{
				CloseConnection(adapter.UpdateCommand.Connection, dalres);
			}
		}

		/// <summary>
		/// Polecenie ogólne - później jeszcze do poprawy, dodawanie Parametrów wejściowych i wyjściowych, NULLowalność itp.
		/// </summary>
		private static IDALResult ExecCommand(IDALInternalRequest req, IDALPlugin plugin)
		{
			var res = new CDALResult(DALResource.ExecCommand, req);
			DbCommand dcm = null;
			CommandExecution ce;
			bool closeConnection = true;

			try
			{
				FDataHistory.DefferedWritePackage packHistory = null;
				switch (req.Command)
				{
					case "EVRIVIKReservedCommandInstallTable":
						if (req.ActReference != null)
						{
							res.Check(FDataHistory.OnInstallingClientTable(req.ActReference));
							if (res.Success)
							{
								res.Check(FDataShadow.OnInstallingClientTable(req.ActReference));
								if (res.Error)
								{
									return res;
								}
							}
						}
						break;
					case "EVRIVIKReservedCommandUpgradeTable":
						if (req.ActReference != null)
							{
							res.Check(FDataHistory.InjectLastModifiedColumn(req.ActReference));
							res.Check(FDataShadow.InjectShadowColumn(req.ActReference));
							res.Check(FDataHistory.OnUpgradingClientTable(req.ActReference));
							if (!res)
							{
								return res;
							}
						}
						break;
					case "EVRIVIKReservedCommandUninstallTable":
						if (req.ActReference != null && !FDALUpgrader.UpgradingCommon)
						{

						}
						break;
					case "EVRIVIKReservedCommandInsert":
					case "EVRIVIKReservedCommandUpdate":
					case "EVRIVIKReservedCommandDelete":
						// HISTORIA
						res.Add(FDataHistory.ProcessSave(req, out packHistory));
						if (res.Error)
						{
							return res;
						}
						break;
				}
				// pobranie polecenie
				res.Accept(plugin.GetCommand(req, out dcm, out ce, out closeConnection));
				// zmiana sposobu wykonania
				if (!res)
				{
					return res;
				}
				// Fill and the save executions move to ExecRead or ExecSave, which get their own
				// adapter. The command's connection is closed first so it is not left open.
				if (ce == CommandExecution.Fill)
				{
					if (closeConnection && dcm != null)
					{
						CloseConnection(dcm.Connection, res);
					}
					return ExecRead(req, plugin);
				}
				if (ce == CommandExecution.Update || ce == CommandExecution.Insert || ce == CommandExecution.Delete)
				{
					if (closeConnection && dcm != null)
					{
						CloseConnection(dcm.Connection, res);
					}
					return ExecSave(req, plugin);
				}
				//----------------
				if (dcm == null)
				{
					return res;
				}
				//---------------- 
				// parametry
				if (!res.Check(DALParameterCollection.CreateParameters(req.Parameters, dcm)))
				{
					return res;
				}

				switch (ce)
				{
					case CommandExecution.NonQuery:
						res.Add(dcm.ExecuteNonQuery());
						break;
					case CommandExecution.Scalar:
						res.Add(dcm.ExecuteScalar());
						break;
					case CommandExecution.Reader:
						var dbdr = dcm.ExecuteReader();
						if (dbdr != null)
						{
							res.DataReader = new DALDataReader(dbdr, dcm.Connection);
						}
						res.Add(res.DataReader);
						break;
				}

				if (!res)
				{
					return res;
				}

				// The connection is closed here before the install hooks run. The finally block
				// may call CloseConnection again, which does nothing on a closed connection.
				if (closeConnection)
				{
					CloseConnection(dcm.Connection, res);

				}

				switch (req.Command)
				{
					case "EVRIVIKReservedCommandInstallTable":
						if (req.ActReference != null)
						{
							if (!res.Check(FDataHistory.OnInstalledClientTable(req.ActReference)))
							{
								return res;
							}
							if (!res.Check(FDataShadow.OnInstalledClientTable(req.ActReference)))
							{
								return res;
							}

							bool tidConfigExist;
							bool isTableIOD;
							res.Check(FDALPlugin.IsTriggerIODConfigurationRegistered(req.ActReference.TableName, out tidConfigExist, out isTableIOD));
							// MayDelete functions are installed through a nested Execute only when
							// a trigger configuration exists and the table is not IOD.
							if (tidConfigExist && !isTableIOD)
							{
								res.Check(
									Execute(new CDALIntRequest("EVRIVIKReservedCommandUseMayDeleteFunctions", req.ActReference),
											plugin));
								if (!res.Success)
								{
									return res;
								}
							}
						}
						break;
					case "EVRIVIKReservedCommandUpgradeTable":
						if (req.ActReference != null && !FDataHistory.UpgradingTableScope.Upgrading(req.ActReference.TableName))
						{
							if (!res.Check(FDataHistory.OnUpgradedClientTable(req.ActReference)))
							{
								return res;
							}

						}
						break;
					case "EVRIVIKReservedCommandUninstallTable":
						if (req.ActReference != null)
						{
							if (!res.Check(FDataHistory.OnUninstalledClientTable(req.ActReference)))
							{
								return res;
							}
						}
						break;
					case "EVRIVIKReservedCommandInsert":
					case "EVRIVIKReservedCommandUpdate":
					case "EVRIVIKReservedCommandDelete":
						// zapis danych o historii w pamięci
						if (res.Success)
						{
							if (packHistory != null)
							{
								packHistory.Ready2Save = true;
							}
							res.Check(FDataHistory.ProcessLazySave(req.ActReference));
						}
						break;
				}

				res.Check(DALParameterCollection.CopyParametersValues(dcm.Parameters, req.Parameters));
				// parametry wyjściowe
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			finally
			{
				if (closeConnection && dcm != null)
				{
					CloseConnection(dcm.Connection, res);
				}
			}
			return res;
		}

		#endregion

		#region Pomocnicze algorytmy

		/// <summary>
		/// Zwraca unikalną pomocniczą nazwę kolumny dla funkcji agregujących zgodnie z konwencją
		/// </summary>
		/// <param name="ia">Interfejs opisu funkcji agregujących</param>
		public static string GetAggregateColumnName(IAggregate ia)
		{
			return $"{ia.AgType.ToString().ToUpper()}_{ia.AggregatedColumn.Table.TableName}_{ia.AggregatedColumn.ColumnName}";
		}

		public static string ColumnNaming(string inv)
		{
			var toret = "";
			if (SessionData.ColumnNamingResultsCache.TryGetValue(inv, out toret))
			{
				return toret;
			}
			// Column names are wrapped in square brackets. For example, Name becomes [Name]. The
			// cache is not locked, unlike the table cache.
			toret = DBICoder.ci("[" + inv + "]");
			SessionData.ColumnNamingResultsCache.Add(inv, toret);
			return toret;
		}

		public static string TableNaming(DataTable entity)
		{
			var toret = "";
			// The lookup and the suffix check happen under the same lock, so the conflicts scope
			// is read in step with the cached name.
			lock (SessionData.TableNamingResultsCache)
			{
				if (SessionData.TableNamingResultsCache.TryGetValue(entity.TableName, out toret))
				{
					// Uwaga: to trze być w lock - do niedawna był poza
					// i jeżeli replikacja robiła InRepackScope to było
					// za pierwszym razem nieOK, bo na potrzeby Repack
					// się używa ConflictsTablesScope.Scope - a bez lock
					// w statement:
					// return toret + ConflictsTablesScope.TableNameSuffix;
					// Repack bierze całkiem nową wartość (żądaną z
					// InRepackScope =false)
					if (ConflictsTablesScope.ContainsTable(entity.TableName))
						return toret + ConflictsTablesScope.TableNameSuffix;
					return toret;
				}

				// atrybuty bo mamy do czynienia z prefiksami i crypt
				var attr = entity.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
				// Without the attribute, a table counts as managed and prefixed with no custom
				// prefix. For example, Orders becomes STOrders.
				bool managed = attr == null || attr.DalManaged;
				bool tabprefixed = attr == null || attr.TablePrefixed;
				string tabprefix = attr == null ? string.Empty : attr.TabPrefix;
				bool schcrypt = attr != null && attr.SchemaCrypt;

				// schema crypt może mieć miejsce tylko dla managed, wszystko inne contra natura
				toret = DBICoder.ci(entity.TableName, schcrypt && managed);

				// prefiksy tylko dla managed
				if (tabprefixed)
				{
					if (managed)
					{
						if (string.IsNullOrEmpty(tabprefix))
							toret = "ST" + toret;
						else
						{
							tabprefix = DBICoder.ci(tabprefix);
							toret = tabprefix + toret;
						}
					}
				}
				SessionData.TableNamingResultsCache.Add(entity.TableName, toret);

				if (ConflictsTablesScope.ContainsTable(entity.TableName))
					return toret + ConflictsTablesScope.TableNameSuffix;

			}
			return toret;
		}

		public static DataTableMapping[] MakeDataMapping(IDALInternalRequest data)
		{
			var toret = new List<DataTableMapping>();
			if (data.ActReference != null)
			{
				var map = new DataTableMapping(TableNaming(data.ActReference), data.ActReference.TableName);
				toret.Add(map);
				foreach (DataColumn col in data.ActReference.Columns)
				{
					map.ColumnMappings.Add(col.ColumnName, col.ColumnName);
				}
			}
			return toret.ToArray();
		}

		/// <summary>
		/// Oba nie są null i wskazują na tą samą instancję połączenia
		/// </summary>
		private static bool ConnectionEquals(DbCommand cmd1, DbCommand cmd2)
		{
			// Connections are compared by reference. Two commands on different but equal
			// connection objects count as different, so both get closed.
			return cmd1 != null && cmd2 != null && cmd1.Connection == cmd2.Connection;
		}

		/// <summary>
		/// Oba nie są null i wskazują na tą samą instancję połączenia
		/// </summary>
		private static bool ConnectionEquals(DbCommand cmd, DbConnection conn)
		{
			return cmd != null && cmd.Connection != null && conn != null && cmd.Connection == conn;
		}

		#endregion

		public class DBICoder {
			// cryptTab - tab crypt nie stosujemy i prawdopodobnie nie będziemy stosowali niniejszy
			// parametr jest zawsze false. Usuwając go usuwamy również weryfikację dopasowania tebeli 
			// która też jest pomijana.
			public static string ci(string s2c, bool hash)
			{
				// Both overloads return the input as it is. The hash flag has no effect.
				return s2c;
			}
			public static string ci(string s2c)
			{
				return ci(s2c, false);
			}
		}
	}
}
