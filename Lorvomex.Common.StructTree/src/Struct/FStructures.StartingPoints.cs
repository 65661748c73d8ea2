/*
 * Manages the starting points of a structure and translates criterion conditions into data-access
 * conditions over the structures table. Starting points are rows linking a structure guid to an
 * element guid under a name. Reads join those rows to element rows. Writes load or create rows in
 * a standalone StartingPointsDataTable, change or delete them, and pass the table to the reserved
 * save command. Every public entry point validates its parameters, calls Initialize, and for
 * writes calls CanChangeStruct with Modify before doing any data access under the application
 * state lock. Failures and caught exceptions are collected in the returned CResult instead of
 * being thrown. TranslateStructCondition is recursive, and both similarity lookups run their
 * conditions through it before querying.
 */
#region Using directives
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using System;
using System.Linq;


#endregion

namespace Lorvomex.Common.StructTree.Struct
{
	/// <summary>
	/// Struktura
	/// </summary>
	public static partial class FStructures
	{
		#region Functions for get elements
		/// <summary>
		/// Pobiera listę wszystkich punktów startowych znajdujących się w strukturze
		/// </summary>
		/// <param name="structureId">Identyfikator struktury, od której należy zacząć wyszukiwanie</param>
		/// <returns>wynik operacji</returns>
		public static IResult GetAllStartingPoints(IIdentifier structureId, out DataSetStruct.ElementsDataTable elements)
		{
			// The out table is cleared first, so every early return leaves it null; callers get a
			// table only when the joined read succeeds.
			elements = null;
			// Only structureId is validated here. The operation name passed to the validator is
			// the shared StructuresGetElements resource.
			CResult res = EVRIVIKParamsValidator.Validate(Resources.StructuresGetElements, new IParamValidator[]
			                                                                    {
			                                                                    		new CParamValidator("structureId", structureId)
			                                                                    });

			if (!res.Success)
			{
				res.AddInfo("Nie można odczytać punktów startowych należących do struktury gdyż nie określono identyfikatora struktury");
				return res;
			}

			// Initialization is attempted only after the parameters pass, so invalid input never
			// triggers it.
			res.Check(FStructures.Initialize());
			if (!res.Success)
			{
				res.AddInfo("Nie można odczytać punktów startowych należących do struktury gdyż serwis struktur nie jest zainicjowany");
				return res;
			}

			try
			{
				// The lock object is held for the whole read and is released when the using block
				// ends, including when an exception leaves it.
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// One DataSetStruct supplies the schema of both tables in the join,
					// StartingPoints and Elements.
					DataSetStruct dsStruct = new DataSetStruct();
					DataSetStruct.ElementsDataTable dtElements = dsStruct.Elements;

					// Kolumny wynikowe
					List<IResultColumn> resCols = new List<IResultColumn>();

					List<ICondition> conds = new List<ICondition>();

					// Restricts the starting point rows to the requested structure. Rows of other
					// structures never reach the join.
					conds.Add(new CCondition(dsStruct.StartingPoints.StructureGuidColumn, structureId.GuidId));

					List<IJoinCriteria> critCollection = new List<IJoinCriteria>();
					// Joins StartingPoints.ElementGuid to Elements.Guid, so each starting point
					// yields the element row it points at.
					critCollection.Add(new CJoinCriteria(new DataColumn[] { dsStruct.StartingPoints.ElementGuidColumn }, new DataColumn[] { dsStruct.Elements.GuidColumn }));

					// Every column of the Elements table is requested. The joined result then has
					// the Elements shape and can be merged into an ElementsDataTable.
					foreach (DataColumn dc in dtElements.Columns)
					{
						resCols.Add(new CResultColumn(dc));
					}

					IDALResult dalRes = DALFExec.ExecuteCmd(new CDALRequest(dtElements, dsStruct, resCols, critCollection, conds));
					res.Add(dalRes);

					if (res.Success)
					{
						elements = new DataSetStruct.ElementsDataTable();
						// The joined rows come back in the result table named LastJoinRead.
						// Merging them into a new ElementsDataTable makes the returned table
						// independent of dsStruct.
						elements.Merge(dalRes.ResultDataSet.Tables["LastJoinRead"]);
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is stored in the result instead of being rethrown, and elements
				// may still be null at this point.
				res.Add(ex);
				res.AddInfo("Nie można odczytać punktów startowych należących do struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}
		#endregion

		#region Functions for modifying
		/// <summary>
		/// Dodanie elementu startowego do struktury
		/// </summary>
		/// <param name="structureId">Identyfikator Struktury</param>
		/// <param name="elementId">Identyfikator elementu</param>
		/// <param name="name">Nazwa punktu startowego</param>
		/// <returns>wynik operacji</returns>
		public static IResult AddStartingPoint(IIdentifier structureId, IIdentifier elementId, string name)
		{
			// Generates a fresh Guid for the new starting point, so each call through this
			// overload creates a distinct row.
			return FStructures.AddStartingPoint(Guid.NewGuid(), structureId, elementId, name);
		}

		/// <summary>
		/// Dodanie elementu startowego do struktury
		/// </summary>
		/// <param name="startingPointGuid">Guid dodawanego punktu startowego</param>
		/// <param name="structureId">Identyfikator Struktury</param>
		/// <param name="elementId">Identyfikator elementu</param>
		/// <param name="name">Nazwa punktu startowego</param>
		/// <returns>wynik operacji</returns>
		public static IResult AddStartingPoint(Guid startingPointGuid, IIdentifier structureId, IIdentifier elementId, string name)
		{
			// startingPointGuid is checked against Guid.Empty and name against both null and
			// String.Empty. The two identifiers are checked with the validator's default rules
			// only.
			CResult res = EVRIVIKParamsValidator.Validate("AddStartingPoint",
			                                       new IParamValidator[]
			                                       {
			                                       	new CParamValidator("startingPointGuid", startingPointGuid, Guid.Empty),
			                                       	new CParamValidator("structureId", structureId), 
			                                       	new CParamValidator("elementId", elementId),
			                                       	new CParamValidator("name", name, null, String.Empty)
			                                       });
			if (!res.Success)
			{
				res.AddInfo("Nie można dodać punktu startowego do struktury z powodu niewłaściwych parametrów wejściowych");
				return res;
			}

			res.Check(FStructures.Initialize());
			if (!res.Success)
			{
				res.AddInfo("Nie można dodać punktu startowego do struktury gdyż serwis struktur nie jest zainicjowany");
				return res;
			}

			// The structure must allow modification before anything is written. No extra info is
			// added here, so the messages returned by CanChangeStruct explain the refusal.
			res.Add(FStructures.CanChangeStruct(structureId, DataChangeType.Modify));
			if (!res.Success)
			{
				return res;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// The table holds only the new row. The row is added through Rows.Add, so its
					// RowState is Added when the table reaches the save request.
					DataSetStruct.StartingPointsDataTable startingPointsTable = new DataSetStruct.StartingPointsDataTable();

					DataSetStruct.StartingPointsRow row = startingPointsTable.NewStartingPointsRow();
					row.Guid = startingPointGuid;
					row.StructureGuid = structureId.GuidId;
					row.ElementGuid = elementId.GuidId;
					row.Name = name;

					startingPointsTable.Rows.Add(row);

					// The single-row table goes to the reserved save command. The DAL outcome is
					// merged into res without a separate success check.
					IDALRequest req = DALMaker.MakeRequest("EVRIVIKReservedCommandSave", startingPointsTable);
					// just execute
					res.Add(DALFExec.ExecuteCmd(req));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
				res.AddInfo("Nie można dodać punktu startowego do struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}

		/// <summary>
		/// Usuwanie punktu startowego z struktury
		/// </summary>
		/// <param name="structureId">Identyfikator Struktury</param>
		/// <param name="elementId">Identyfikator elementu</param>
		/// <returns>wynik operacji</returns>
		public static IResult RemoveStartingPoint(IIdentifier structureId, IIdentifier elementId)
		{
			// Both identifiers must be present, because the row is located by the pair of
			// structure guid and element guid.
			CResult res = EVRIVIKParamsValidator.Validate("FStructures.RemoveStartingPoint", new IParamValidator[]
			                                                                      {
			                                                                      		new CParamValidator("structureId", structureId), 
			                                                                      		new CParamValidator("elementId", elementId)
			                                                                      });
			if (!res.Success)
			{
				res.AddInfo("Nie można usunąć punktu startowego ze struktury gdyż nie określono identyfikatora elementu lub struktury");
				return res;
			}

			res.Check(FStructures.Initialize());
			if (!res.Success)
			{
				res.AddInfo("Nie można usunąć punktu startowego ze struktury gdyż serwis struktur nie jest zainicjowany");
				return res;
			}

			// Permission is checked on the structure that was passed in, before the row is read.
			res.Add(FStructures.CanChangeStruct(structureId, DataChangeType.Modify));
			if (!res.Success)
			{
				return res;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetStruct.StartingPointsDataTable startingPointsTable = new DataSetStruct.StartingPointsDataTable();

					// Loads the rows matching both the structure guid and the element guid. The
					// read result is added but not checked; a failed read leaves the table empty,
					// and the count test below then skips the delete.
					res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(startingPointsTable, new CCondition(startingPointsTable.StructureGuidColumn, structureId.GuidId), new CCondition(startingPointsTable.ElementGuidColumn, elementId.GuidId))));

					// Removing a pair that has no row is not an error, and res keeps whatever the
					// read reported. When several rows match, only the first is deleted.
					if (startingPointsTable.Count != 0)
					{
						// Delete on a loaded row marks it Deleted instead of dropping it from the
						// table, so the save request still receives it.
						startingPointsTable[0].Delete();
						IDALRequest req = DALMaker.MakeRequest("EVRIVIKReservedCommandSave", startingPointsTable);
						res.Add(DALFExec.ExecuteCmd(req));
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
				res.AddInfo("Nie można usunąć punktu startowego ze struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}

		/// <summary>
		/// Usuwanie punktu startowego z struktury
		/// </summary>
		/// <param name="startingPointGuid">Guid punktu startowego</param>
		/// <returns>wynik operacji</returns>
		public static IResult RemoveStartingPointByGuid(Guid startingPointGuid)
		{
			// Only the starting point guid is known here, so the owning structure, and with it the
			// permission check, is found only after the read.
			CResult res = EVRIVIKParamsValidator.Validate("FStructures.RemoveStartingPointByGuid", new IParamValidator[]
			                                                                      {
			                                                                      		new CParamValidator("startingPointGuid", startingPointGuid, Guid.Empty)
			                                                                      });
			if (!res.Success)
			{
				res.AddInfo("Nie można usunąć punktu startowego ze struktury gdyż nie określono jego guid'a");
				return res;
			}

			res.Check(FStructures.Initialize());
			if (!res.Success)
			{
				res.AddInfo("Nie można usunąć punktu startowego ze struktury gdyż serwis struktur nie jest zainicjowany");
				return res;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetStruct.StartingPointsDataTable startingPointsTable = new DataSetStruct.StartingPointsDataTable();

					// Looks the row up by its own guid. At most the first row found is used.
					res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(startingPointsTable, new CCondition(startingPointsTable.GuidColumn, startingPointGuid))));

					if (startingPointsTable.Count != 0)
					{
						// Permission is checked on the structure stored in the row. Returning from
						// here leaves the using block and releases the lock.
						res.Add(FStructures.CanChangeStruct(new CIdentifier(startingPointsTable[0].StructureGuid), DataChangeType.Modify));
						if (!res.Success)
						{
							return res;
						}

						// Same delete-then-save sequence as RemoveStartingPoint. When no row is
						// found, nothing is deleted and no error is added.
						startingPointsTable[0].Delete();
						IDALRequest req = DALMaker.MakeRequest("EVRIVIKReservedCommandSave", startingPointsTable);
						res.Add(DALFExec.ExecuteCmd(req));
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
				res.AddInfo("Nie można usunąć punktu startowego ze struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}

		/// <summary>
		/// Modyfikacja istniejącego punktu startowego
		/// </summary>
		/// <param name="structureId">Identyfikator Struktury</param>
		/// <param name="elementId">Identyfikator elementu</param>
		/// <param name="name">Nazwa punktu startowego</param>
		/// <returns>wynik operacji</returns>
		public static IResult ModifyStartingPoint(IIdentifier structureId, IIdentifier elementId, string name)
		{
			// The identifiers are checked against null and CIdentifier.Empty, and name against
			// null and String.Empty. The operation name reuses the StructuresGetElements resource.
			CResult res = EVRIVIKParamsValidator.Validate(Resources.StructuresGetElements, new IParamValidator[]
			                                                                       	   {
			                                                                       	   		new CParamValidator("structureId", structureId, null, CIdentifier.Empty),
			                                                                       	   		new CParamValidator("elementId", elementId, null, CIdentifier.Empty),
			                                                                       	   		new CParamValidator("name", name, null, String.Empty)
			                                                                       	   });

			if (!res.Success)
			{
				res.AddInfo("Nie można zmienić właściwości punktu startowego struktury z powodu niewłaściwych parametrów wejściowych");
				return res;
			}

			res.Check(FStructures.Initialize());
			if (!res.Success)
			{
				res.AddInfo("Nie można zmienić właściwości punktu startowego struktury gdyż serwis struktur nie jest zainicjowany");
				return res;
			}

			res.Add(FStructures.CanChangeStruct(structureId, DataChangeType.Modify));
			if (!res.Success)
			{
				return res;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetStruct.StartingPointsDataTable startingPointsTable = new DataSetStruct.StartingPointsDataTable();

					// Reads the row for the structure and element pair. Only its name is changed
					// later; the structure and element guids stay as they are.
					res.Add(
						DALFExec.ExecuteCmd(
							DALMaker.MakeReadRequest(startingPointsTable, 
							new CCondition(startingPointsTable.StructureGuidColumn, structureId.GuidId), 
							new CCondition(startingPointsTable.ElementGuidColumn, elementId.GuidId))));

					// The row is modified only when the read succeeded, so a failed read never
					// produces a save.
					if (res.Success)
					{
						if (startingPointsTable.Rows.Count > 0)
						{
							// Only the first matching row is renamed. Rows loaded from storage
							// become Modified when a column is set.
							DataSetStruct.StartingPointsRow row = startingPointsTable.Rows[0] as DataSetStruct.StartingPointsRow;

							row.Name = name;

							// row.Table is startingPointsTable itself, so the save request carries
							// the renamed row.
							IDALRequest req = DALMaker.MakeRequest("EVRIVIKReservedCommandSave", row.Table);
							res.Check(DALFExec.ExecuteCmd(req));
						}
						else
						{
							// Unlike removal, a missing starting point counts as an error here. It
							// is reported as an exception added to the result.
							res.Add(new Exception("Nie odnaleziono elementu w strukturze"));
						}
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
				res.AddInfo("Nie można zmienić właściwości punktu startowego struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}

		/// <summary>
		/// Modyfikacja istniejącego punktu startowego
		/// </summary>
		/// <param name="startingPointGuid">Guid punktu startowego</param>
		/// <param name="structureId">Identyfikator Struktury</param>
		/// <param name="elementId">Identyfikator elementu</param>
		/// <param name="name">Nazwa punktu startowego</param>
		/// <returns>wynik operacji</returns>
		public static IResult ModifyStartingPointByGuid(Guid startingPointGuid, IIdentifier structureId, IIdentifier elementId, string name)
		{
			// The checks match ModifyStartingPoint, plus startingPointGuid checked against null
			// and Guid.Empty.
			CResult res = EVRIVIKParamsValidator.Validate(Resources.StructuresGetElements, new IParamValidator[]
			                                                                       	   {
			                                                                       	   		new CParamValidator("startingPointGuid", startingPointGuid, null, Guid.Empty),
			                                                                       	   		new CParamValidator("structureId", structureId, null, CIdentifier.Empty),
			                                                                       	   		new CParamValidator("elementId", elementId, null, CIdentifier.Empty),
			                                                                       	   		new CParamValidator("name", name, null, String.Empty)
			                                                                       	   });

			if (!res.Success)
			{
				res.AddInfo("Nie można zmienić właściwości punktu startowego struktury z powodu niewłaściwych parametrów wejściowych");
				return res;
			}

			res.Check(FStructures.Initialize());
			if (!res.Success)
			{
				res.AddInfo("Nie można zmienić właściwości punktu startowego struktury gdyż serwis struktur nie jest zainicjowany");
				return res;
			}

			// Permission is checked here for the target structure passed in; the structure the row
			// belonged to before the move is checked after the read.
			res.Add(FStructures.CanChangeStruct(structureId, DataChangeType.Modify));
			if (!res.Success)
			{
				return res;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetStruct.StartingPointsDataTable startingPointsTable = new DataSetStruct.StartingPointsDataTable();

					// The row is located by guid alone. The structure and element guids passed in
					// are the new values, not search keys.
					res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(startingPointsTable, new CCondition(startingPointsTable.GuidColumn, startingPointGuid))));

					if (res.Success)
					{
						if (startingPointsTable.Rows.Count > 0)
						{
							DataSetStruct.StartingPointsRow row = startingPointsTable.Rows[0] as DataSetStruct.StartingPointsRow;

							// The structure the row currently belongs to must also allow
							// modification. For example, moving a row from structure A to
							// structure B needs Modify on both A and B.
							res.Add(FStructures.CanChangeStruct(new CIdentifier(row.StructureGuid), DataChangeType.Modify));
							if (!res.Success)
							{
								return res;
							}

							// Overwrites name, element and structure together, so this call can
							// rename a starting point and move it to another element or structure
							// in one save.
							row.Name = name;
							row.ElementGuid = elementId.GuidId;
							row.StructureGuid = structureId.GuidId;

							IDALRequest req = DALMaker.MakeRequest("EVRIVIKReservedCommandSave", row.Table);
							res.Check(DALFExec.ExecuteCmd(req));
						}
						else
						{
							// A guid that matches no row is reported as an error, as in
							// ModifyStartingPoint.
							res.Add(new Exception("Nie odnaleziono elementu w strukturze"));
						}
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
				res.AddInfo("Nie można zmienić właściwości punktu startowego struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}
		#endregion


		#region Methods of Criterionable class junior
		/// <summary>
		/// Converts one CriterionCondition into a CCondition over the columns of tables.Structures.
		/// The field name is resolved to a column, and its logic, operator and value are copied
		/// over. With withNested, a condition that has no field is treated as a group and its
		/// children are translated recursively.
		/// </summary>
		public static IResult TranslateStructCondition(CriterionCondition critCondition, out CCondition dalCondition, StructuresDataTable tables, bool withNested)
		{
			// Cleared first, so a null out value together with an error in res marks a failed
			// translation.
			dalCondition = null;

			CResult res = EVRIVIKParamsValidator.Validate("TranslateStructConditions", new IParamValidator[]
			                                                               	{
			                                                               		new CParamValidator("critCondition", critCondition),
			                                                               		new CParamValidator("tables", tables)
			                                                               	});
			if (!res.Success)
			{
				return res;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// A null field name is treated as empty. Such a condition then goes to the
					// group branch, case 0, instead of failing at Split.
					string fieldName = String.Empty;
					if (critCondition.FieldName != null)
					{
						fieldName = critCondition.FieldName;
					}

					// The field name Id.GuidId, published by GetStructCriterionConditionFields, is
					// mapped onto the Guid column.
					if (fieldName == "Id.GuidId")
					{
						fieldName = "Guid";
					}

					// Splits into at most two parts at the first dot. For example, Name gives one
					// part (case 1), an empty name gives none (case 0), and A.B.C gives A and B.C
					// (case 2).
					string[] splittedName = fieldName.Split(new String[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries);

					switch (splittedName.Length)
					{
						case 0:
							{
								// A group is built only when nesting is allowed and it has
								// children. An empty group, or any group when withNested is false,
								// leaves dalCondition null and is reported below.
								if (withNested && critCondition.Conditions != null && critCondition.Conditions.Count > 0)
								{
									dalCondition = new CCondition(critCondition.Logic);
									foreach (CriterionCondition cc in critCondition.Conditions)
									{
										CCondition tmpDalCondition;

										// The first child that fails to translate stops the loop,
										// and res carries that child's error to the caller.
										if (!res.Check(TranslateStructCondition(cc, out tmpDalCondition, tables, true)))
										{
											return res;
										}

										dalCondition.Conditions.Add(tmpDalCondition);
									}
								}
								
							}
							break;

						case 1:
							{
								//
								// For local struct or field
								string subStrName = splittedName[0];

								// Only names that exist as columns of the Structures table
								// translate. Unknown names leave dalCondition null.
								if (tables.Structures.Columns.Contains(subStrName))
								{
									DataColumn dc = tables.Structures.Columns[subStrName];
									dalCondition = new CCondition(critCondition.Logic, dc, critCondition.DALOperator, critCondition.DALValue);
								}
							}
							break;

						// Two-part names are accepted by the split but never translated, so they
						// always end in the error below.
						case 2:
							break;
					}

					// A null condition at this point means no branch produced one, and the field
					// name is included in the error when there is one.
					if (dalCondition == null)
					{
						if (critCondition.FieldName != null)
						{
							res.Add(new DALException("Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName));
						}
						else
						{
							res.Add(new DALException("Nie udało się utworzyć warunku DAL"));
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are stored without an info message, unlike the starting point
				// methods.
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Pobiera listę podobnych obiektów
		/// </summary>
		/// <param name="conditions">Kolekcja warunków podobieństwa</param>
		/// <param name="similarObjects">Kolekcja obiektów podobnych</param>
		/// <returns>wynik operacji</returns>
		public static IResult GetStructSimilarObjects(IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects)
		{
			// similarObjects stays null on every failure path. A null conditions sequence throws
			// inside the try and ends up in res.
			similarObjects = null;

			CResult res = CResult.New("GetStructSimilarObjects");
			if (!res.Check(Initialize()))
			{
				return res;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// A fresh StructuresDataTable serves only as the column schema that
					// TranslateStructCondition resolves field names against.
					StructuresDataTable dtStructures = new StructuresDataTable();

					List<ICondition> dalConditions = new List<ICondition>();
					foreach (CriterionCondition cc in conditions)
					{
						CCondition dalCondition;

						// A single untranslatable condition aborts the whole lookup. Conditions
						// are never silently dropped.
						if (!res.Check(TranslateStructCondition(cc, out dalCondition, dtStructures, true)))
						{
							return res;
						}

						dalConditions.Add(dalCondition);
					}

					// When Structures is null, the method returns without querying, and
					// similarObjects stays null even though res may be successful.
					if (dtStructures.Structures == null)
					{
						return res;
					}

					DREnumerable<CStructure> reader;
					// The query runs through _GetStructures with the translated conditions, and
					// the rows come back as an enumerable reader of CStructure objects.
					res.Check(_GetStructures(out reader, -1, dalConditions));

					// Uses the implicit truth value of CResult. The list is created only after a
					// successful query.
					if (!res)
					{
						return res;
					}

					similarObjects = new List<IIdentifiable>();

					// The reader is disposed once every structure has been copied into the list,
					// even if enumeration throws.
					using (reader)
					{
						foreach (CStructure el in reader)
						{
							similarObjects.Add(el);
						}
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Pobiera identyfikatory obiektów podobnych ( spełnia warunki opisane w kolekcji conditions )
		/// </summary>
		/// <param name="conditions">Kolekcja warunków podobieństwa</param>
		/// <param name="similarObjects">Kolekcja identyfikatorów obiektów podobnych</param>
		/// <returns>wynik operacji</returns>
		public static IResult GetStructSimilarObjectsId(IEnumerable<CriterionCondition> conditions, out IList<IIdentifier> similarObjects)
		{
			similarObjects = null;

			CResult res = CResult.New("GetStructSimilarObjectsId");
			if (!res.Check(Initialize()))
			{
				return res;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// As in GetStructSimilarObjects, the table provides the column schema for
					// translation and also supplies any joins the query needs.
					StructuresDataTable dtStructures = new StructuresDataTable();

					List<ICondition> dalConditions = new List<ICondition>();
					foreach (CriterionCondition cc in conditions)
					{
						CCondition dalCondition;

						if (!res.Check(TranslateStructCondition(cc, out dalCondition, dtStructures, true)))
						{
							return res;
						}

						dalConditions.Add(dalCondition);
					}

					if (dtStructures.Structures == null)
					{
						return res;
					}

					List<IJoinCriteria> dalJoins = dtStructures.GetJoins();

					CDALRequest req;
					// With no joins, the request targets the Structures table directly. Otherwise
					// the tables are left null and the joins define the source. Both forms select
					// only the id and guid columns and use the DataReader modifier, so rows are
					// streamed instead of loaded into a table.
					if (dalJoins.Count == 0)
					{
						// Simple request without joins
						req = new CDALRequest(dtStructures.Structures,
											  CDALRequest.GetResCols(dtStructures.Structures.StructureIdColumn, dtStructures.Structures.GuidColumn),
											  dalConditions, null, null, null
											  , ResultSetModifiers.DataReader
							);
					}
					else
					{
						// Request with joins
						req = new CDALRequest(null, null,
											  CDALRequest.GetResCols(dtStructures.Structures.StructureIdColumn, dtStructures.Structures.GuidColumn),
											  dalJoins, dalConditions, null, null, null
											  , ResultSetModifiers.DataReader
							);
					}

					IDALResult dbRes = DALFExec.ExecuteCmd(req);
					// A failed query returns before the list is created, so similarObjects stays
					// null.
					if (!res.Check(dbRes))
					{
						return res;
					}

					similarObjects = new List<IIdentifier>();

					DALDataReader dr = dbRes.DataReader;
					try
					{
						while (dr.Read())
						{
							// Reader columns are looked up by the names Id and Guid, so the
							// selected StructureId column must arrive under the name Id.
							CIdentifier id = new CIdentifier(dr.GetInt32(dr.GetOrdinal("Id")), dr.GetGuid(dr.GetOrdinal("Guid")));
							similarObjects.Add(id);
						}
					}
					finally
					{
						// The reader is closed even when reading throws. That exception still
						// reaches the outer catch and is stored in res.
						dr.Close();
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}


		/// <summary>
		/// Pobiera pola, po których można filtrować dany rodzaj obiektów na potrzeby Kryteriów
		/// </summary>
		/// <param name="fields">Kolekcja pól, po których można filtrować</param>
		/// <returns>wynik operacji</returns>
		public static IResult GetStructCriterionConditionFields(out ICollection<CriterionConditionField> fields)
		{
			CResult res = CResult.New("GetStructCriterionConditionFields");

			fields = null;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// Publishes the three filterable fields. Id.GuidId relies on the mapping in
					// TranslateStructCondition. Name and Description translate only while the
					// Structures table has columns with those names. An array is returned, so the
					// collection has a fixed size.
					fields = new CriterionConditionField[]
							   {
							   	new CriterionConditionField("Id.GuidId", typeof(Guid), "Identyfikator globalny"),
							   	new CriterionConditionField("Name", typeof(string), "Nazwa"),
							   	new CriterionConditionField("Description", typeof(string), "Opis")
							   };
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Returns the Structures table of a new DataSetStruct. joinCrit is never assigned anything
		/// but null, and no state lock is taken.
		/// </summary>
		private static IResult GetStructTableAndJoinCriteria(out DataTable dt, out IJoinCriteria[] joinCrit)
		{
			CResult res = CResult.New("GetStructTableAndJoinCriteria");

			dt = null;
			joinCrit = null;

			try
			{
				DataSetStruct ds = new DataSetStruct();

				dt = ds.Structures;
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Maps structure column names to Polish display labels. The dictionary is created before
		/// the try, so the out value is never null.
		/// </summary>
		private static IResult GetStructConflictColumns(out Dictionary<string, string> columns)
		{
			CResult res = CResult.New("GetStructConflictColumns");

			columns = new Dictionary<string, string>();

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					columns.Add("Name", "Nazwa");
					columns.Add("Description", "Opis");
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Pobiera dodatkowo informacje patrzące na relacje
		/// </summary>
		/// <param name="master">Obiekt master</param>
		/// <param name="local">Obiekt podrzędny</param>
		/// <param name="guids">Kolekcja identyfikatorów relacji na podstawie których mogą zostać rozwiązane konflikty</param>
		public static IResult GetStructRelatedGuidsPairs(IIdentifiable master, IIdentifiable local, out IList<RelatedGuidPairs> guids)
		{
			// Both objects go through the validator together with a flag telling whether each is
			// an IStructure.
			CResult res = EVRIVIKParamsValidator.Validate("FStructures.GetStructRelatedGuidsPairs",
			                                       new CParamValidator("master", master, master is IStructure, null),
			                                       new CParamValidator("local", local, local is IStructure, null)
				);

			// Assigned before the error check, so callers receive an empty list, not null, when
			// validation fails.
			guids = new List<RelatedGuidPairs>();

			if (res.Error)
			{
				return res;
			}

			IStructure mStructure = master as IStructure;
			IStructure lStructure = local as IStructure;

			// Compares every relation type of the master with every relation type of the local
			// structure. A pair is recorded when Name and Description are both equal under
			// ordinal, case-sensitive comparison. For example, if the master has X and Y and the
			// local structure has two X entries with the same description, two pairs are produced,
			// both using the master's X guid.
			foreach (IRelationType rt1 in mStructure.RelationTypes)
			{
				foreach (IRelationType rt2 in lStructure.RelationTypes)
				{
					if (string.Equals(rt2.Name, rt1.Name) && string.Equals(rt2.Description, rt1.Description))
					{
						guids.Add(new RelatedGuidPairs(new Pair<Guid, Guid>(rt1.Id.GuidId, rt2.Id.GuidId), "Typ relacji"));
					}
				}
			}

			return res;
		}
		#endregion
	}
}
