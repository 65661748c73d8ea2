/*
 * Supplies the element side of replication plus element data helpers. ReplicateEx registers a
 * history fill procedure and outer-join settings for the Elements table under both the master and
 * slave sessions. It then packs this class's factory, compare, save-gate and filter delegates into
 * a replication step, with Initialize queued before each side. The history fill procedure, the
 * history graph pruning and the join conditions all exclude element kinds named by hard-coded
 * GUIDs. Other helpers compare two elements field by field, fetch an element's extended info
 * through its kind's handlers, and read or delete extended attribute rows through the DAL.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using System.Data;
using Lorvomex.Common.Criteria;
using System.Linq;

namespace Lorvomex.Common.StructTree.Struct
{
	public static partial class FElements
	{
		/// <summary>
		/// Porównuje dwa elementy.
		/// </summary>
		/// <param name="element1">Pierwszy element.</param>
		/// <param name="element2">Drugi element.</param>
		/// <param name="compareAttributes"><b>true</b> aby porównać atrybuty rozszerzone lub
		/// <b>false</b> aby nie porównywać atrybutów.</param>
		/// <param name="result"><b>true</b> - elementy jednakowe lub <b>false</b> w przeciwnym wypadku.</param>
		/// <returns><see cref="IResult"/></returns>
		public static IResult CompareElements(IElement element1, IElement element2, Boolean compareAttributes,
			out Boolean result)
		{
			// result starts false, so a validation failure or an exception reports the elements as
			// different.
			result = false;

			// Sprawdzanie poprawności parametrów
			CResult resultAcum = EVRIVIKParamsValidator.Validate(Resources.FElements_CompareElements,
				new CParamValidator("element1", element1), new CParamValidator("element2", element2));

			// A null element is rejected here, so the field comparison below can dereference both
			// elements without checks.
			if (resultAcum.Error) return resultAcum;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// The same reference counts as equal at once, and the attribute loop is
					// skipped even when compareAttributes is true. Otherwise, string fields use
					// SafeCompare and nullable fields are equal when both are null or Equals
					// holds. ExtendedInfo is compared item by item with SequenceEqual. Extended
					// attribute arrays are compared here only by length.
					if (Object.ReferenceEquals(element1, element2))
						result = true;
					else if (EVRIVIKUtility.SafeCompare(element1.AccountNo, element2.AccountNo) == 0 &&
							 element1.Active == element2.Active &&
							 EVRIVIKUtility.SafeCompare(element1.Description, element2.Description) == 0 &&
							 ((element1.ElementKind == null && element2.ElementKind == null) ||
							 (element1.ElementKind != null && element2.ElementKind != null &&
							 element1.ElementKind.Equals(element2.ElementKind))) &&

							 ((element1.ExtendedInfo == null && element2.ExtendedInfo == null) ||
							 (element1.ExtendedInfo != null && element2.ExtendedInfo != null &&
							 element1.ExtendedInfo.ItemArray.SequenceEqual(element2.ExtendedInfo.ItemArray))) &&

							 ((element1.Id == null && element2.Id == null) ||
							 (element1.Id != null && element2.Id != null && element1.Id.Equals(element2.Id))) &&
							 EVRIVIKUtility.SafeCompare(element1.Shortcut, element2.Shortcut) == 0 &&
							 EVRIVIKUtility.SafeCompare(element1.Title, element2.Title) == 0 &&

							 (( element1.ExtendedAttributes == null && element2.ExtendedAttributes == null) ||
							 ( element1.ExtendedAttributes != null && element2.ExtendedAttributes != null && 
							 element1.ExtendedAttributes.Length == element2.ExtendedAttributes.Length ) )
							 )
					{
						// This is a provisional true; the attribute loop below can only turn it
						// back to false.
						result = true;

						// Attribute content is checked only on request and only when both arrays
						// exist. Their lengths already matched above, so with compareAttributes
						// false, same-count arrays with different values still compare equal.
						if (compareAttributes && element1.ExtendedAttributes != null && element2.ExtendedAttributes != null)
						{
							// Porównanie zawartości elementów w tablicy.
							for (int i = 0; i < element1.ExtendedAttributes.Length; ++i)
							{
								// Each non-null attribute of element1 is looked up by
								// ExAttributeGuid in element2. Extras that exist only in element2
								// are caught only by the length test: arrays {A, null} and {A, B}
								// have the same length, and they pass.
								IExAttribute ext1 = element1.ExtendedAttributes[i];

								if (ext1 == null) continue;

								//Indeks elementu tablicy z GUIDem atrybutu właściwym.
								int findIdx = -1;

								for (int j = 0; j < element2.ExtendedAttributes.Length; ++j)
								{
									IExAttribute ext2 = element2.ExtendedAttributes[j];

									// If element2 holds several attributes with this GUID, each of
									// them is compared, and findIdx ends at the last match.
									if (ext2 != null && ext1.ExAttributeGuid == ext2.ExAttributeGuid)
									{
										findIdx = j;

										// Values are compared through ToString, so a numeric 5 and
										// the string "5" count as equal; a null value equals only
										// another null.
										if (ext1.AccessFlag != ext2.AccessFlag ||
											EVRIVIKUtility.SafeCompare(ext1.Name, ext2.Name) != 0 ||
											EVRIVIKUtility.SafeCompare(ext1.Title, ext2.Title) != 0 ||
											(ext1.Value != null && ext2.Value == null) || (ext1.Value == null && ext2.Value != null) ||
											(ext1.Value != null && ext2.Value != null && ext1.Value.ToString() != ext2.Value.ToString())
											)
										{
											result = false;
											// This break leaves only the inner loop; the check
											// below then stops the outer loop.
											break;
										}
									}
								}

								if (!result)
									break;

								//Nie znaleziono takiego atrybutu.
								if (findIdx < 0)
								{
									// An attribute of element1 with no GUID match in element2
									// makes the elements different.
									result = false;
									break;
								}

							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				// After an exception, result keeps whatever value it held at the moment of the
				// throw.
				resultAcum.Add(exc);
			}

			return resultAcum;
		}

		/// <summary>
		/// This is the row factory given to ReplicationStep. The cast has no try around it, so a
		/// row that is not an ElementsRow throws to the caller. It returns a new result with
		/// nothing added.
		/// </summary>
		private static IResult MakeFromRow(DataRow row, out IElement e)
		{
			e = InstanceFromRow((DataSetStruct.ElementsRow)row);

			// Reading ExtendedInfo only runs its getter; the value is thrown away, so only the
			// getter's side effect matters.
			if (e != null)
			{
				// Tutaj trzeba wczytać ExtendedInfo.
				var tmp = e.ExtendedInfo;
			}
			return new CResult(String.Empty);
		}

		/// <summary>
		/// Sprawdza czy można zapisywać replikowany element, czy jest dla niego jeszcze odpowiedni rodzic w bazie d.
		/// </summary>
		/// <param name="obj">Struktura wewnętrzna wdrożonego okresu obrachunkowego.</param>
		/// <param name="targetFor">Element, dla którego następuje replikowanie.</param>
		/// <param name="rowState">Stan wiersza danych, od którego uzyskano reprezentację <c><paramref name="obj"/></c>.</param>
		/// <param name="shouldSaveReplicated"><b>true</b> - jeśli można zapisywać replikowany element,<br/>
		/// <b>false</b> - w przeciwnym przypadku.</param>
		/// <returns> <see cref="IResult"/> </returns>
		public static IResult ShouldSaveReplicated(IElement obj, ReplicationTarget targetFor, DataRowState rowState, out Boolean shouldSaveReplicated)
		{
			shouldSaveReplicated = false;
			CResult resultAcum = new CResult(String.Empty);

			try
			{
				// Inside the lock the flag is set to true without looking at obj, targetFor or
				// rowState. Every replicated element is therefore accepted, and false is reported
				// only if taking the lock throws.
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// brak weryfikacji iż istnieje dla elementu rodzic
					//Ewentualne niespójności zabezpieczy TransValidator
					shouldSaveReplicated = true;
				}
			}
			catch (Exception exc)
			{
				resultAcum.Add(exc);
			}

			return resultAcum;
		}

		/// <summary>
		/// This is the replication equality delegate. A null on either side gives equal false with
		/// no error. Otherwise equality is CompareTo == 0, so it follows IElement's ordering rather
		/// than CompareElements.
		/// </summary>
		private static IResult CompareForReplication(IElement objMaster, IElement objSlave, out Boolean equal)
		{
			equal = false;
			CResult resultAcum = new CResult("FElements.CompareForReplication");

			if (objMaster == null || objSlave == null)
				return resultAcum;

			equal = objMaster.CompareTo(objSlave) == 0;

			return resultAcum;
		}

		/// <summary>
		/// Builds a log text for the replication step and returns an empty string for non-elements.
		/// For example, shortcut "K1" with exception message "timeout" gives "Element (Skrót: K1;
		/// &lt;id&gt;) nie został zapisany z powodu wyjątku: timeout".
		/// </summary>
		public static String DescribeElement(Object obj, Exception exc)
		{
			IElement element = obj as IElement;
			if (element == null) return String.Empty;
			return exc != null
					? String.Format("Element (Skrót: {0}; {1}) nie został zapisany z powodu wyjątku: {2}",
									element.Shortcut, element.Id, exc.Message)
					: String.Format("Element (Skrót: {0}; {1})", element.Shortcut, element.Id);
		}

        /// <summary>
        /// Builds the history-fill stored-procedure descriptor that ReplicateEx registers for both
        /// sessions. Its single parameter, ForbiddenDictGuids, carries the skipped kind GUIDs as
        /// one text list.
        /// </summary>
        public static FillHistoryProcedure GetFillHistoryProcedure()
        {
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
                FillHistoryProcedure fhpFill = new FillHistoryProcedure();

                fhpFill.ProcedureName = "sp_FillElementsHistoryForReplication";

                StringBuilder sb = new StringBuilder();

                List<IIdentifier> elementKindIdsToSkip = null;

                _GetRepForbiddenElementKindIds(out elementKindIdsToSkip);

                if (elementKindIdsToSkip != null)
                {
                    // Each GUID is single-quoted and joined by ", ". For example, two ids give
                    // 'g1', 'g2', with no surrounding parentheses.
                    for (int i = 0; i < elementKindIdsToSkip.Count; ++i)
                    {
                        if (i > 0)
                        {
                            sb.Append(", ");
                        }

                        sb.Append("'");
                        sb.Append(elementKindIdsToSkip[i].GuidId.ToString());
                        sb.Append("'");
                    }
                }

                string str = sb.ToString();          
                    
                // Any braces in the GUID text are removed, so the parameter holds bare quoted GUID
                // strings.
                str = str.Replace("{", "");
                str = str.Replace("}", "");

                fhpFill.ParamsAndValues.Add("ForbiddenDictGuids", str);

                return fhpFill;
            }
        }

		/// <summary>
		/// Metoda realizuje operację replikacji dla elementów.
		/// Więcej informacji w funkcji: <c>Lorvomex.Common.BusinessConflicts.ReplicationExecuted</c>.
		/// </summary>
		/// <param name="execInfo">Wynik operacji</param>
		/// <returns>Wynik operacji: true jeżeli powiodła się, w przeciwnym przypadku false</returns>
		public static IResult ReplicateEx(out IReplicationExecuteInfo execInfo)
		{
			// execInfo stays null if anything below throws, so callers must check the result
			// before using it.
			execInfo = null;

			// Podsumowanie wyników:
			CResult resultAcum = new CResult(Resources.FElements_ReplicateEx);

			// One table instance serves as the registration key for both sessions and supplies the
			// Guid column for the step.
			DataSetStruct.ElementsDataTable ElementsTable = new DataSetStruct.ElementsDataTable();

			try
			{
				// Kod, który musi być zsynchronizowany z blokadą modyfikacji i nadpisaniami:
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// Registrations are held per session scope, so the same settings are applied
					// once under the master session and once under the slave. Leaving one out
					// would leave that side without the join settings and fill procedure.
					using (new SessionScope(ReplicationScope.MasterSessionId))
					{
                        FDataHistory.RegisterLeftOuterJoinSettingsForTable(ElementsTable, LeftOuterJoinSettings);
                        FDataHistory.RegisterFillHistoryProcForTable(ElementsTable, GetFillHistoryProcedure());
					}

					using (new SessionScope(ReplicationScope.SlaveSessionId))
					{
                        FDataHistory.RegisterLeftOuterJoinSettingsForTable(ElementsTable, LeftOuterJoinSettings);
                        FDataHistory.RegisterFillHistoryProcForTable(ElementsTable, GetFillHistoryProcedure());
					}

					// GuidColumn is the column whose values must be unique, and it pairs master
					// rows with slave rows. The remaining arguments are this class's delegates,
					// which the step calls while it replicates.
					ReplicationExecuteInfo rInfo = new ReplicationExecuteInfo(
						new ReplicationStep<IElement, DataSetStruct.ElementsDataTable>(
						//Kolumna w tabeli d, której zawartość ma być unikalna.
						ElementsTable.GuidColumn,
						NewElement,
						MakeFromRow,
						GetElement,
						SaveElement,
						RemoveElement,
						CompareForReplication,
						ShouldSaveReplicated,
                        PrepareHistoryDataGraph,
                        LeftOuterJoinSettings,
                        LeftOuterJoinSettingsWithoutHistory,
						DescribeElement)
					);

					// Wykonaj funkcję Initialize dla każdego slotu replikowania:
					rInfo.AddToExecute(ReplicationPhase.Before, ReplicationTarget.Master, Initialize);
					// Initialize is queued in the Before phase for both targets, so each side is
					// set up before any rows are processed.
					rInfo.AddToExecute(ReplicationPhase.Before, ReplicationTarget.Slave, Initialize);

					execInfo = rInfo;
				}
			}
			catch (Exception exc)
			{
				resultAcum.Add(exc);
			}

			return resultAcum;
		}

        /// <summary>
        /// Builds a new list on each call, so a caller may change it freely. Each identifier is
        /// built from a Guid alone. GetFillHistoryProcedure reads the Guid text of these entries,
        /// while PrepareHistoryDataGraph reads their IntId.
        /// </summary>
        static void _GetRepForbiddenElementKindIds(out List<IIdentifier> elementKindIds)
        {
            elementKindIds = new List<IIdentifier>();

            elementKindIds.Add(
                new CIdentifier(
                    new Guid("BC090993-0768-4487-BE6F-E44E9501734C")
                    )
                );

            elementKindIds.Add(
                new CIdentifier(
                    new Guid("4DA734E4-D54A-4C64-997D-1AFF117E828E")
                    )
                );

            elementKindIds.Add(
                new CIdentifier(
                    new Guid("93780A28-EF98-46F6-83CC-566189C6155A")
                    )
                );

            elementKindIds.Add(
                new CIdentifier(
                    new Guid("B4E60203-71D2-42A4-9F11-1C3FE86CAD40")
                    )
                );

            elementKindIds.Add(
                new CIdentifier(
                    new Guid("6E1BCB14-46D3-4D59-87F3-D102800F5294")
                    )
                );
        }

		/// <summary>
		/// Returns join criteria for the Elements history table: the history ElementKindId joins to
		/// ElementKinds, whose Guid joins to Dictionaries, plus a NotIn condition on the kind Guid.
		/// Both outputs stay null if initialisation fails, the history schema is missing, or an
		/// exception occurs.
		/// </summary>
		public static IResult LeftOuterJoinSettings(out List<CJoinCriteria> LeftOuterJoinCriteria, out List<CCondition> LeftOuterJoinCriteriaConditions)
		{
			// Podsumowanie wyników:
			CResult resultAcum = new CResult(Resources.LeftOuterJoinSettings);

			LeftOuterJoinCriteria = null;
			LeftOuterJoinCriteriaConditions = null;

			// Initialize must succeed first; on failure both outputs stay null and an info message
			// names the step that failed.
			resultAcum.Check(Initialize());
			if (resultAcum.Error)
			{
				resultAcum.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.LeftOuterJoinSettings, Resources.FELEMENTS_INITIALIZE));
				return resultAcum;
			}

			try
			{
				// Kod, który musi być zsynchronizowany z blokadą modyfikacji i nadpisaniami:
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetStruct.ElementsDataTable ElementsTable = new DataSetStruct.ElementsDataTable();
					DataTable ElementsHistoryTable = null;

					DataSetStruct.ElementKindsDataTable eKindTable = new DataSetStruct.ElementKindsDataTable();
					DataTable eKindHistoryTable = null;

					// Both history schemas are fetched, but only the Elements one is checked. If
					// it is null, the method returns with null outputs, even when no error was
					// recorded.
					resultAcum.Check(FDataHistory.GetHistoryTableSchema(ElementsTable, out ElementsHistoryTable));
					resultAcum.Check(FDataHistory.GetHistoryTableSchema(eKindTable, out eKindHistoryTable));

					if (resultAcum.Error || ElementsHistoryTable == null) return resultAcum;

					DataSetStruct.ElementKindsDataTable ElementKinds = new DataSetStruct.ElementKindsDataTable();
					DataSetStruct.DictionariesDataTable Dictionaries = new DataSetStruct.DictionariesDataTable();

					// The join key is looked up by name in the history table, because that table's
					// columns are different objects from ElementsTable's columns.
					LeftOuterJoinCriteria = new List<CJoinCriteria>
						{
							new CJoinCriteria(
								ElementsHistoryTable.Columns[ElementsTable.ElementKindIdColumn.ColumnName],
								ElementKinds.ElementKindIdColumn
								),

							new CJoinCriteria(
								ElementKinds.GuidColumn,
								Dictionaries.GuidColumn
								)
						};

					LeftOuterJoinCriteriaConditions = new List<CCondition>();

					// Rows whose element kind has this single Guid are excluded from the join
					// results.
					LeftOuterJoinCriteriaConditions.Add(new CCondition(ElementKinds.GuidColumn, 
						SSOperationType.NotIn, 
						new Guid("93780A28-EF98-46F6-83CC-566189C6155A")))
						;

				}
			}
			catch (Exception exc)
			{
				resultAcum.Add(exc);
				resultAcum.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.LeftOuterJoinSettings));
			}

			return resultAcum;
		}

        /// <summary>
        /// Builds the same join chain and condition as LeftOuterJoinSettings, but on the live
        /// Elements table columns. No history schema is needed, so a missing history table cannot
        /// stop it.
        /// </summary>
        public static IResult LeftOuterJoinSettingsWithoutHistory(out List<CJoinCriteria> LeftOuterJoinCriteria, out List<CCondition> LeftOuterJoinCriteriaConditions)
        {
            // Podsumowanie wyników:
            CResult resultAcum = new CResult(Resources.LeftOuterJoinSettings);

            LeftOuterJoinCriteria = null;
            LeftOuterJoinCriteriaConditions = null;

            resultAcum.Check(Initialize());
            if (resultAcum.Error)
            {
                resultAcum.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.LeftOuterJoinSettings, Resources.FELEMENTS_INITIALIZE));
                return resultAcum;
            }

            try
            {
                // Kod, który musi być zsynchronizowany z blokadą modyfikacji i nadpisaniami:
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    List<IIdentifier> elementKindIdsToSkip = null;

                    _GetRepForbiddenElementKindIds(out elementKindIdsToSkip);

                    LeftOuterJoinCriteria = new List<CJoinCriteria>();
                    LeftOuterJoinCriteriaConditions = new List<CCondition>();

                    DataSetStruct.ElementsDataTable ElementsTable = new DataSetStruct.ElementsDataTable();
                    DataSetStruct.ElementKindsDataTable eKindTable = new DataSetStruct.ElementKindsDataTable();
                    DataSetStruct.DictionariesDataTable Dictionaries = new DataSetStruct.DictionariesDataTable();

                    LeftOuterJoinCriteria.Add(
                        new CJoinCriteria( ElementsTable.ElementKindIdColumn, eKindTable.ElementKindIdColumn )
                        );

                    LeftOuterJoinCriteria.Add(
                        new CJoinCriteria( eKindTable.GuidColumn, Dictionaries.GuidColumn )
                        );

                    LeftOuterJoinCriteriaConditions.Add(
                        new CCondition( eKindTable.GuidColumn, SSOperationType.NotIn, new Guid("93780A28-EF98-46F6-83CC-566189C6155A") )
                        );

                    if (LeftOuterJoinCriteria.Count == 0)
                    {
                        LeftOuterJoinCriteria = null;
                        LeftOuterJoinCriteriaConditions = null;
                    }
                }
            }
            catch (Exception exc)
            {
                resultAcum.Add(exc);
                resultAcum.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.LeftOuterJoinSettings));
            }

            return resultAcum;
        }

		/// <summary>
		/// Fills a history graph for Elements and ElementExAttributes into a reduced dataset. It
		/// then takes the history table named after graphEntry and drops rows whose ElementKindId
		/// is in the skip list.
		/// </summary>
		static IResult PrepareHistoryDataGraph(ProgressInfo progressInfo, DataTable graphEntry, ReplicationDirection direction, DateTime dataOd, out DataTable graphEntryHistory)
		{
			CResult resultAcum = EVRIVIKParamsValidator.Validate("FDataHistory.PrepareHistoryDataGraph", new CParamValidator("graphEntry", graphEntry));

			// The output starts as an empty table, so it is not null when a later step fails
			// before the real table is assigned.
			graphEntryHistory = new DataTable();

			try
			{
				DataSetStruct mainDataSet = new DataSetStruct();
				// Only these two tables are copied into the reduced dataset that the history fill
				// works on.
				DataSet newDataSetForGraphs = DALMaker.PrepareSimplifiedDataSetForTables(mainDataSet, new DataTable [] { mainDataSet.Elements, mainDataSet.ElementExAttributes } );

				// The fill's error is already in resultAcum; the throw only leaves the try block,
				// and the catch adds the exception as well.
				if (resultAcum.Add(FDataHistory.Replication.FillHistoryGraph(newDataSetForGraphs, direction, dataOd, mainDataSet.Elements, progressInfo)).Error)
					throw new ElementException( CIdentifier.Empty , "Problem z przeglądaniem grafu historii" );

				String historyTableName;
				if (resultAcum.Add(FDataHistory.GetHistoryTableName(graphEntry, out historyTableName)).Error)
					throw new ElementException(CIdentifier.Empty, "Problem z pobraniem informacji o tabeli historii");

				graphEntryHistory = newDataSetForGraphs.Tables[historyTableName];

                List<IIdentifier> elementKindIdsToSkip = null;

                _GetRepForbiddenElementKindIds(out elementKindIdsToSkip);

                if (elementKindIdsToSkip.Count > 0 && graphEntryHistory.Rows.Count > 0 )
                {
                    StringBuilder sb = new StringBuilder();

                    sb.Append("(");

                    // Builds a DataTable.Select filter from the IntId values, for example
                    // "<ElementKindId column> in (3, 7)" for two ids.
                    for (int i = 0; i < elementKindIdsToSkip.Count; ++i)
                    {
                        if (i > 0)
                        {
                            sb.Append(", ");
                        }

                        sb.Append(
                            elementKindIdsToSkip[i].IntId.ToString()
                            );
                    }

                    sb.Append(")");

                    String queryClause = String.Format( "{0} in {1}",
                        mainDataSet.Elements.ElementKindIdColumn.ColumnName,
                        sb.ToString()
                        );

                    // Matching rows are marked Deleted, and AcceptChanges then removes them from
                    // the table. The returned table therefore neither holds them nor reports them
                    // as pending deletions.
                    DataRow[] foundRows = graphEntryHistory.Select(queryClause);

                    foreach (DataRow dr in foundRows)
                    {
                        dr.Delete();
                    }

                    graphEntryHistory.AcceptChanges();
                }
			}
			catch (BadResultException badResultExc)
			{
				// A BadResultException carries its own result, which is merged in instead of the
				// exception object.
				resultAcum.Add(badResultExc.Result);
			}
			catch (Exception exc)
			{
				resultAcum.Add(exc);
			}

			return resultAcum;
		}

		/// <summary>
		/// Inicjuje obiekt struktury wewnętrznej wdrożonego okresu
		/// obrachunkowego na podstawie wiersza tabeli 'a'.
		/// </summary>
		/// <param name="r">Wiersz tabeli struktury wewnętrznej
		/// wdrożonego okresu obrachunkowego</param>
		/// <returns>Obiekt struktury wewnętrznej wdrożonego okresu
		/// obrachunkowego na podstawie wiersza tabeli d</returns>
		static CElement InstanceFromRow(DataSetStruct.ElementsRow r)
		{
			// A DB-null Shortcut becomes null instead of reaching the typed accessor, which would
			// throw on DBNull. The element kind identifier holds only the int id with Guid.Empty.
			// Position and ObjVer are set after construction.
			return r == null
				? null
				: new CElement(r.ElementId, r.Guid,
							   r.IsNull(Structs.Elem.Shortcut.ColumnName) ? null : r.Shortcut,
							   r.Title, r.Active, r.AccountNo, r.Description, null, new CIdentifier(r.ElementKindId, Guid.Empty))
					{
						Position = r.Position,
				                        ObjVer = r.ObjVer
					  // Nie wczytujemy tutaj dodatkowych atrybutów
					};
		}

		/// <summary>
		/// Resolves the element's kind, then asks one of that kind's handlers for the extended info
		/// row.
		/// </summary>
		public static IResult GetElementExtendedInfo(IElement iElem, out DataRow extInfo)
		{
			extInfo = null;

			CResult resultAcum = EVRIVIKParamsValidator.Validate(Resources.GetElementExtendedInfo,
				new CParamValidator("iElem", iElem));

			resultAcum.Check(Initialize());
			if (resultAcum.Error)
			{
				resultAcum.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GetElementExtendedInfo, Resources.FELEMENTS_INITIALIZE));
				return resultAcum;
			}

			IElementKind ik = null;

			try
			{
				// sprawdzamy najpierw, czy Rodzaj Elementu tego elementu istnieje...

				if ((bool) resultAcum.Add(FElementKind.GetElementKind(iElem.ElementKind, out ik)))
				{
					// The lookup succeeded but found no kind, which is reported as
					// ElementKindNotFoundException; extInfo stays null.
					if (ik == null)
					{
						resultAcum.Add(new ElementKindNotFoundException(iElem.ElementKind));
						return resultAcum;
					}

					CElementKind cik = (CElementKind) ik;

					// The per-element handler is tried first. Otherwise the bulk handler runs with
					// a one-element array. If the kind has neither handler, extInfo stays null and
					// no error is recorded.
					if (cik.InfoHandler != null)
						resultAcum.Add(cik.InfoHandler(iElem, out extInfo));
					else
						if (cik.BulkInfoHandler != null)
						{
							SortedDictionary<IElement, DataRow> info;
							resultAcum.Add(cik.BulkInfoHandler(new IElement[] {iElem}, out info));
							// SortedDictionary finds keys through IElement's ordering, so the
							// matching entry is the one that compares equal to iElem.
							extInfo = info.ContainsKey(iElem) ? info[iElem] : null;
						}
				}
			}
			catch (Exception exc)
			{
				resultAcum.Add(exc);
			}

			return resultAcum;
		}

		/// <summary>
		/// Odczytuje z bazy listę atrybutów rozszerzonych dla konkretnego elementu.
		/// </summary>
		/// <param name="elementId">Id elementu dla którego będą odczytane atrybuty.</param>
		/// <param name="eadt">Tabela do której będą zapisane dane.</param>
		/// <returns><see cref="IResult"/></returns>
		static IResult GetExAttributesOfElement(IIdentifier elementId, out DataSetStruct.ElementExAttributesDataTable eadt)
		{
			CResult resultAcum = EVRIVIKParamsValidator.Validate(Resources.GetExAttributesOfElement,
				new CParamValidator("elementId", elementId, null, CIdentifier.Empty));

			// eadt is null when validation fails and an empty-or-filled table otherwise.
			eadt = null;
			if (!resultAcum)
				return resultAcum;

			try
			{
				eadt = new DataSetStruct.ElementExAttributesDataTable();

				DataSetStruct.ElementsDataTable ElementsTable = new DataSetStruct.ElementsDataTable();

				// A single DAL command joins Elements to ElementExAttributes on ElementId. The
				// condition built from elementId over Elements' ElementId and Guid columns picks
				// out the element.
				IDALResult DAL_ElementAttrs_LastJoinRead = DALFExec.ExecuteCmd(new CDALRequest(
					eadt,
					null,
					CDALRequest.GetResCols(eadt),
					new[]
						{
							new CJoinCriteria(
								ElementsTable,
								eadt,
								new[] { ElementsTable.ElementIdColumn },
								new[] { eadt.ElementIdColumn },
								SSJoinType.LeftInner,
								DALMaker.MakeIdentifierCondition(elementId, ElementsTable.ElementIdColumn, ElementsTable.GuidColumn))
						}));

				// On error eadt stays an empty table. On success the "LastJoinRead" table is
				// merged with preserveChanges false and MissingSchemaAction.Error, so a result
				// column that eadt lacks throws and ends in the catch.
				if (DAL_ElementAttrs_LastJoinRead.Error)
				{
					resultAcum.Add(new EVRIVIKUserInfo(Resources.AttributesReadError, new ElementException(elementId, Resources.AttributesReadError)));
					resultAcum.Append(DAL_ElementAttrs_LastJoinRead);
				}
				else
					eadt.Merge(DAL_ElementAttrs_LastJoinRead.ResultDataSet.Tables["LastJoinRead"],
								false, MissingSchemaAction.Error);

			}
			catch (Exception exc)
			{
				resultAcum.Add(exc);
			}

			return resultAcum;
		}

		/// <summary>
		/// Zwraca listę atrybutów rozszerzonych dla konkretnego elementu.
		/// </summary>
		/// <param name="elementId">Id elementu dla którego będą odczytane atrybuty.</param>
		/// <param name="list">Tabela do której będą zapisane dane.</param>
		/// <returns><see cref="IResult"/></returns>
		internal static IResult GetExAttributesOfElement(IIdentifier elementId, out List<CExAttribute> list)
		{
			// list stays null when validation or the read fails; an element with no attributes
			// gives an empty list.
			list = null;
			CResult resultAcum = EVRIVIKParamsValidator.Validate(Resources.GetExAttributesOfElement,
						new CParamValidator("elementId", elementId, null, CIdentifier.Empty));
			if (!resultAcum) return resultAcum;
			try
			{
				DataSetStruct.ElementExAttributesDataTable eadt;
				// Each attribute row is wrapped in a CExAttribute, keeping the table's row order.
				if (resultAcum.Check(GetExAttributesOfElement(elementId, out eadt)))
				{
					list = new List<CExAttribute>();
					foreach (DataSetStruct.ElementExAttributesRow eear in eadt.Rows)
						list.Add(new CExAttribute(eear));
				}
			}
			catch (Exception exc)
			{
				resultAcum.Add(exc);
			}
			return resultAcum;
		}

		/// <summary>
		/// Usuwa atrybuty rozszerzone dla elementu.
		/// </summary>
		/// <param name="id">Id elementu dla którego będą usunięte atrybuty.</param>
		/// <returns><see cref="IResult"/></returns>
		static IResult DeleteExAttributesFromElement(IIdentifier id)
		{
			// Reads the element's attribute rows by its int id, marks each one Deleted, and saves
			// the table through the reserved save command so the deletions reach the database.
			// With no rows, an unchanged table is saved.
			CResult resultAcum = new CResult(Resources.DeletingExAttributes);
			DataSetStruct.ElementExAttributesDataTable eadt = new DataSetStruct.ElementExAttributesDataTable();
			resultAcum.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(eadt, new CCondition(eadt.ElementIdColumn, id.IntId))));
			if (resultAcum.Success)
			{
				foreach (DataSetStruct.ElementExAttributesRow eear in eadt.Rows)
					eear.Delete();
				resultAcum.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", eadt)));
			}
			return resultAcum;
		}

		/// <summary>
		/// Usuwa wskazany atrybut rozszerzony elementu.
		/// </summary>
		/// <param name="id">Id elementu dla którego będzie usunięty atrybut.</param>
		/// <param name="exAttributeToDelete">Atrybut rozszerzony do usunięcia.</param>
		/// <returns><see cref="IResult"/></returns>
		static IResult DeleteExAttributeFromElement(IIdentifier id, IExAttribute exAttributeToDelete)
		{
			// Works like DeleteExAttributesFromElement but is narrowed by attribute Name, so every
			// row of this element with that name is deleted, whatever its ExAttributeGuid.
			CResult resultAcum = new CResult(Resources.DeletingExAttributes);
			DataSetStruct.ElementExAttributesDataTable eadt = new DataSetStruct.ElementExAttributesDataTable();
			resultAcum.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(eadt,
				new CCondition(eadt.ElementIdColumn, id.IntId),
				new CCondition(eadt.NameColumn, exAttributeToDelete.Name))));

			if (resultAcum.Success)
			{
				foreach (DataSetStruct.ElementExAttributesRow eear in eadt.Rows)
					eear.Delete();
				resultAcum.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", eadt)));
			}
			return resultAcum;
		}
	}
}
