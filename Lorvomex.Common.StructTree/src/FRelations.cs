/*
 * Answers element-relation queries for the static partial class FRelations and describes which
 * fields those queries and conflict checks may use. GetElementRelationSimilarObjectsId calls
 * Initialize first. It then translates each criterion condition into a condition, and this
 * translation may add joins into an ElementRelationsDataTable. It runs one distinct DAL request
 * and reads relation-type ids and guids from the returned data reader. The field and column
 * helpers return fixed lists. Every public and conflict helper works under the application state
 * lock taken when a firm is logged on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Lorvomex.Common.Defs;

using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Conflicts;

namespace Lorvomex.Common.StructTree
{
	namespace Struct
	{
		public static partial class FRelations
		{
		  /// <summary>
		  /// Holds two BoolLock flags, both starting false, together with lists of handlers for
		  /// relation-type and relation change events.
		  /// </summary>
		  private class CSessionData
		  {
			public BoolLock Initialized = new BoolLock ( false );
			public BoolLock Initializing = new BoolLock ( false );
			public List<EventHandler<CancelRelationTypeChangingEventArgs>> TypeChangingHandlers = new List<EventHandler<CancelRelationTypeChangingEventArgs>>();
			public List<EventHandler<CancelRelationChangingEventArgs>> RelationChangingHandlers = new List<EventHandler<CancelRelationChangingEventArgs>>(); 

		  }

		  /// <summary>
		  /// Collects the relation-type table and the joins registered against it, keyed by string.
		  /// </summary>
		  public class RelationsDataTable
		  {
			/// <summary>
			/// Copies the join values into a new list, in the key order the SortedList keeps, so
			/// callers can change the list without touching Joins.
			/// </summary>
			public List<IJoinCriteria> GetJoins()
			{
				var result = new List<IJoinCriteria>();
				result.AddRange(Joins.Values);
				return result;
			}
			public DataSetStruct.RelationTypeDataTable RelationType = new DataSetStruct.RelationTypeDataTable();
			public SortedList<string, IJoinCriteria> Joins = new SortedList<string, IJoinCriteria>();
		  }

		  /// <summary>
		  /// Same idea as RelationsDataTable, with the element-relations table added as the main
		  /// table of a query.
		  /// </summary>
		  public class ElementRelationsDataTable
		  {
			public List<IJoinCriteria>	GetJoins()
			{
				var result = new List<IJoinCriteria>();
				result.AddRange(Joins.Values);
				return result;
			}
			public DataSetStruct.ElementRelationsDataTable ElementRelations = new DataSetStruct.ElementRelationsDataTable();
			public DataSetStruct.RelationTypeDataTable RelationType = new DataSetStruct.RelationTypeDataTable();
			public SortedList<string, IJoinCriteria> Joins = new SortedList<string, IJoinCriteria>();
		  }

		  /// <summary>
		  /// Returns the result of the Initialize check unchanged if it fails, and in that case
		  /// similarObjects stays null.
		  /// </summary>
		  public static IResult GetElementRelationSimilarObjectsId(IEnumerable<CriterionCondition> conditions, out IList<IIdentifier> similarObjects)
		  {
			similarObjects = null;
			CResult res = CResult.New(nameof(GetElementRelationSimilarObjectsId));
			if (!res.Check(Initialize()))
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					ElementRelationsDataTable dt = new ElementRelationsDataTable();
					var condList = new List<ICondition>();
					
					foreach (CriterionCondition c in conditions)
					{
						CCondition cond;
						// Translation fills dt.Joins as it goes, so the decision between a plain
						// query and a joined query can only be made after this loop ends.
						if (!res.Check(TranslateElementRelationCondition(c, out cond, dt, true)))
							return res;

						condList.Add(cond);
					}

					if (dt.ElementRelations == null)
						return res;

					var joins = dt.GetJoins();

					CDALRequest fRequest;
					// With no joins the element-relations table alone is the source. Otherwise the
					// join list supplies the tables, and the request selects relation type id plus
					// type guid with Distinct and a data reader.
					if (joins.Count == 0)
					{
						fRequest = new CDALRequest(dt.ElementRelations, CDALRequest.GetResCols(dt.ElementRelations.RelationTypeIdColumn, dt.RelationType.GuidColumn), condList, null, null, null, ResultSetModifiers.Distinct | ResultSetModifiers.DataReader);
					}
					else
					{
						fRequest = new CDALRequest(null, null, CDALRequest.GetResCols(dt.ElementRelations.RelationTypeIdColumn, dt.RelationType.GuidColumn), joins, condList, null, null, null, ResultSetModifiers.Distinct | ResultSetModifiers.DataReader);
					}

					var fRes = DALFExec.ExecuteCmd(fRequest);
					if (!res.Check(fRes))
						return res;

					// The list is created only after the command succeeds, so any failed step
					// leaves the caller with null.
					similarObjects = new List<IIdentifier>();
					using (DbDataReader fReader = fRes.DataReader)
					{
						while (fReader.Read())
						{
							// Columns are looked up by name on every row, as "Id" and "Guid".
							IIdentifier id = new CIdentifier(fReader.GetInt32(fReader.GetOrdinal("Id")), fReader.GetGuid(fReader.GetOrdinal("Guid")));
							similarObjects.Add(id);
						}	
					}
				}
			}
			catch (Exception e)
			{
				// Exceptions become part of the returned result instead of propagating, so
				// similarObjects may be null or only partly filled.
				res.Add(e);
			}

			return res;
		  }

		  /// <summary>
		  /// Produces a fixed array of seven fields, each with a name, a value type and a display
		  /// label.
		  /// </summary>
		  public static IResult GetElementRelationCriterionConditionFields(out ICollection<CriterionConditionField> fields)
		  {
			CResult res = CResult.New(nameof(GetElementRelationCriterionConditionFields));
			fields = null;
			
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					fields = new[]
					{
						new CriterionConditionField("Id.GuidId", typeof(Guid), "Identyfikator globalny"),
						new CriterionConditionField("ElementId1", typeof(Guid), "Identyfikator pierwszego elementu"),
						new CriterionConditionField("ElementId2", typeof(Guid), "Identyfikator drugiego elementu"),
						new CriterionConditionField("RelationTypeId", typeof(int), "Identyfikator typu relacji"),
						new CriterionConditionField("DataOd", typeof(DateTime), "Data od"),
						new CriterionConditionField("DataDo", typeof(DateTime), "Data do"),
						new CriterionConditionField("TagString", typeof(string), "Dodatkowa informacja")
					};
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}

			return res;
		  }

		  /// <summary>
		  /// joinCrit is never assigned beyond null; dt becomes the ElementRelations table of a
		  /// fresh DataSetStruct.
		  /// </summary>
		  private static IResult GetElementRelationTableAndJoinCriteria(out DataTable dt, out IJoinCriteria[] joinCrit)
		  {
			CResult res = CResult.New(nameof(GetElementRelationTableAndJoinCriteria));
			dt = null;
			joinCrit = null;

			try
			{
				DataSetStruct ds = new DataSetStruct();
				dt = ds.ElementRelations;
			}
			catch (Exception e)
			{
				res.Add(e);
			}

			return res;
		  }

		  /// <summary>
		  /// columns is created before the try block, so the caller gets a dictionary even when an
		  /// exception is recorded. Keys must stay unique because Add throws on a duplicate. This
		  /// list uses "Tag" where the criterion fields use "TagString".
		  /// </summary>
		  private static IResult GetElementRelationConflictColumns(out Dictionary<string, string> columns)
		  {
			CResult res = CResult.New(nameof(GetElementRelationConflictColumns));
			columns = new Dictionary<string, string>();
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					columns.Add("Id.GuidId", "Identyfikator globalny");
					columns.Add("ElementId1", "Identyfikator pierwszego elementu");
					columns.Add("ElementId2", "Identyfikator drugiego elementu");
					columns.Add("RelationTypeId", "Identyfikator typu relacji");
					columns.Add("DataOd", "Data od");
					columns.Add("DataDo", "Data do");
					columns.Add("Tag", "Tag");
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}

			return res;
		  }
		}

	}
}
