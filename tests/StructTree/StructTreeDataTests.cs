/*
 * Tests of structure and tree data access that run without a database. ReadRecordingPlugin
 * replaces the MSSQL data-access plugin. It records every read request and answers it from
 * in-memory tables, or fails it when there is no answer. WithRecordedReads opens a session and
 * registers the plugin and the structure, tree and extra entities. It then runs the test body,
 * which checks the recorded requests (SQL text, conditions, joins) or what the call returned. The
 * other tests need no plugin: they cover row-to-object reads, copies, condition analysis,
 * serialization, write scopes and relation-change events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.StructTree.Tree;
using Lorvomex.Modules.DALPlugin.MSSQL;
using Xunit;

namespace Backend.Tests.StructTree
{
	[Collection("sessions")]
	public class StructTreeDataTests
	{
		/// <summary>
		/// Read requests reach this plugin through GetDataAdapter; tests read Requests afterwards
		/// to see what the code asked for.
		/// </summary>
		internal class ReadRecordingPlugin : MSSQLServerDALPluginDefault
		{
			/// <summary>
			/// Kept in call order, so Requests[1] is the second read, and tests use Count to check
			/// how many reads a call made.
			/// </summary>
			public readonly List<IDALInternalRequest> Requests = new List<IDALInternalRequest>();
			// Rows that stand for the server's answer, by the table read ("LastJoinRead" for a join).
			public readonly Dictionary<string, DataTable> Answers = new Dictionary<string, DataTable>();

			public override IResult GetDataAdapter(IDALInternalRequest req, out DbDataAdapter adapter)
			{
				// There is no server here: the read is kept and answered from Answers, or else fails.
				Requests.Add(req);
				DataTable answer;
				// A request with an ActReference is answered by that table's name, and one without
				// it is answered by the "LastJoinRead" entry. A missing entry leaves adapter null.
				adapter = Answers.TryGetValue(req.ActReference != null ? req.ActReference.TableName : "LastJoinRead", out answer) ? new Answer(answer) : null;
				CResult result = new CResult("ReadRecordingPlugin");
				// With no answer, the result carries an error, so callers see a failed read rather
				// than an empty one.
				if (adapter == null)
					result.Add(new InvalidOperationException("Brak serwera"));
				return result;
			}

			private class Answer : DbDataAdapter
			{
				private readonly DataTable rows;

				public Answer(DataTable rows)
				{
					this.rows = rows;
					// The public Fill overloads of DbDataAdapter pass SelectCommand down and need
					// one. An empty command is enough, because the Fill override below never runs
					// it.
					SelectCommand = new System.Data.SqlClient.SqlCommand();
				}

				protected override int Fill(DataTable[] dataTables, int startRecord, int maxRecords, IDbCommand command, CommandBehavior behavior)
				{
					// As from a server, the rows read come unchanged.
					dataTables[0].Merge(rows, false, MissingSchemaAction.Ignore);
					// AcceptChanges marks the merged rows Unchanged, so a later save of the same
					// table does not treat them as new rows.
					dataTables[0].AcceptChanges();
					return rows.Rows.Count;
				}
			}
		}

		/// <summary>
		/// The extra data sets in more are registered together with the structure and tree ones.
		/// </summary>
		internal static void WithRecordedReads(Action<ReadRecordingPlugin> work, params DataSet[] more)
		{
			string tag, session = "reads-" + Guid.NewGuid();
			Assert.True(FCommonServer.OpenSession(session, false, out tag).Success);
			try
			{
				ReadRecordingPlugin plugin = new ReadRecordingPlugin();
				// The plugin is registered under the MSSQL name with ForceReplace, together with
				// the two reserved read names.
				CDALPluginRegistration registration = new CDALPluginRegistration(plugin, "MSSQL", "MSSQL", Guid.NewGuid(), DALPluginBehavior.ForceReplace,
					new[] { "EVRIVIKReservedCommandRead", "EVRIVIKReservedMultiEntityRead" });
				Assert.True(DALFRegistration.RegisterPlugin(registration).Success);
				DataSet anyEntity = new DataSet("AnyEntity");
				anyEntity.Tables.Add("EVRIVIKReservedAnyEntity");
				foreach (DataSet ds in new[] { new DataSetStruct(), new DSTree(), anyEntity }.Concat(more))
					Assert.True(DALFRegistration.RegisterEntities(ds, false, false, new IDALPluginRegistration[] { registration }, null).Success);
				// The test body runs inside AllowUndefinedStateScope, and the session is closed in
				// finally even when an assertion throws.
				using (new AllowUndefinedStateScope())
					work(plugin);
			}
			finally
			{
				FCommonServer.CloseSession(session, tag);
			}
		}

		[Fact]
		public void ElementsFoundByTextAreCountedOnceEachThoughTheyHaveSeveralAttributes()
		{
			WithRecordedReads(plugin =>
			{
				int count;
				// No answers are set, so the read itself fails; the test only looks at the SQL
				// built for that single request.
				FElements.GetElementsCount(out count, null, null, null, new FilterItems { new TextSearchItem { TextToSearch = "stal" } });
				// The SQL must start with a distinct count of element ids, so an element that
				// matches the text on several attributes still adds one to the count.
				Assert.StartsWith("SELECT count(DISTINCT Elements0.[ElementId])", plugin.MakeSelectStm(Assert.Single(plugin.Requests)));
			});
		}

		[Fact]
		public void AnElementWhoseReadFailsIsNotReportedAbsent()
		{
			WithRecordedReads(plugin =>
			{
				bool exists;
				// With no answer, the read fails. The failure shows up as Error while exists stays
				// false, so a caller must check Error before trusting exists.
				Assert.True(FElements.ElementExists(new CIdentifier(Guid.NewGuid()), out exists).Error);
				Assert.False(exists);
			});
		}

		[Fact]
		public void RelationsReadAtADateAreThoseInForceOnThatDate()
		{
			WithRecordedReads(plugin =>
			{
				List<IElementRelations> relations;
				// This identifier is built from an int id and a guid.
				IIdentifier type = new CIdentifier(3, Guid.NewGuid());
				FRelations.GetRelation(new CIdentifier(Guid.NewGuid()), type, DateTime.Today, RelationDirection.Both, out relations);
				FRelations.GetRelation(new CIdentifier(Guid.NewGuid()), new CIdentifier(Guid.NewGuid()), type, DateTime.Today, out relations);
				// The two GetRelation overloads each make one read, one through a direction and
				// one between two elements.
				Assert.Equal(2, plugin.Requests.Count);
				foreach (IDALInternalRequest request in plugin.Requests)
				{
					// A relation from the minimum to the maximum date starts before and ends after today.
					Assert.Contains(request.AddsCond, c => c.Column != null && c.Column.ColumnName == "DataOd" && c.Comparision == SSOperationType.LessOrEqual);
					Assert.Contains(request.AddsCond, c => c.Column != null && c.Column.ColumnName == "DataDo" && c.Comparision == SSOperationType.GreaterOrEqual);
				}
			});
		}

		[Fact]
		public void ChangingAStoredRelationAsksTheHandlersAboutAModification()
		{
			// This test opens its own session because it makes no reads and needs no plugin.
			string tag, session = "relations-" + Guid.NewGuid();
			Assert.True(FCommonServer.OpenSession(session, false, out tag).Success);
			try
			{
				List<DataChangeType> asked = new List<DataChangeType>();
				FRelations.ElementRelationChanging += (sender, args) => asked.Add(args.ChangeType);
				// The type handler cancels the change. The test still expects both handlers to be
				// asked, each with Modify.
				FRelations.TypeRelationChanging += (sender, args) => { asked.Add(args.ChangeType); args.CancelEvent("Bez zapisu"); };
				CElementRelations relation = new CElementRelations { Id = new CIdentifier(Guid.NewGuid()), RelationTypeId = new CIdentifier(3, Guid.NewGuid()) };
				MethodInfo modify = typeof(FRelations).GetMethod("_ModifyRelation", BindingFlags.Static | BindingFlags.NonPublic);
				using (new AllowUndefinedStateScope())
					modify.Invoke(null, new object[] { relation });
				Assert.Equal(new[] { DataChangeType.Modify, DataChangeType.Modify }, asked.ToArray());
			}
			finally
			{
				FCommonServer.CloseSession(session, tag);
			}
		}

		[Fact]
		public void ElementRelationReadFromItsRowKeepsIdsDatesAndTag()
		{
			DataSetStruct.ElementRelationsDataTable table = new DataSetStruct.ElementRelationsDataTable();
			DataSetStruct.ElementRelationsRow row = table.NewElementRelationsRow();
			Guid relationGuid = Guid.NewGuid(), element1 = Guid.NewGuid(), element2 = Guid.NewGuid();
			row.Guid = relationGuid;
			row.ElementGuid1 = element1;
			row.ElementGuid2 = element2;
			row.RelationTypeId = 7;
			row.DataOd = new DateTime(2020, 1, 1);
			row.DataDo = new DateTime(2030, 1, 1);
			string tagText, tagType;
			// The tag is stored as an encoded string plus the name of its CLR type. Reading the
			// row decodes the pair back to the int 42.
			Assert.True(_CoderUtil.ToStringEncode(42, out tagText, out tagType).Success);
			row.TagStringValue = tagText;
			row.TagOriginalCLRType = tagType;
			table.AddElementRelationsRow(row);

			CElementRelations relation = new CElementRelations(row);
			Assert.Equal(relationGuid, relation.Id.GuidId);
			Assert.Equal(element1, relation.ElementId1.GuidId);
			Assert.Equal(element2, relation.ElementId2.GuidId);
			Assert.Equal(7, relation.RelationTypeId.IntId);
			Assert.Equal(new DateTime(2030, 1, 1), relation.DataDo);
			Assert.Equal(42, relation.Tag);

			// A relation saved without a tag stores two empty strings and reads back no tag.
			row.TagStringValue = string.Empty;
			row.TagOriginalCLRType = string.Empty;
			Assert.Null(new CElementRelations(row).Tag);

			CElementRelations copy = new CElementRelations();
			// CopyFrom gives an equal Id but a separate instance, so changing the copy's
			// identifier leaves the original untouched.
			copy.CopyFrom(relation);
			Assert.Equal(relation.Id, copy.Id);
			Assert.NotSame(relation.Id, copy.Id);
		}

		[Fact]
		public void NodeAttributeRowTakesNodeAndTypeFromTheirRows()
		{
			DSTree ds = new DSTree();
			DSTree.NodesRow node = ds.Nodes.AddNodesRow("Korzeń", Guid.NewGuid());
			DSTree.FAttributeTypesRow type = ds.FAttributeTypes.AddFAttributeTypesRow("Kolor", typeof(string).FullName, Guid.NewGuid());
			// The typed add takes the parent rows and fills Node and Type from their Id columns;
			// the value 15 is stored as given.
			DSTree.FAttributesRow attribute = ds.FAttributes.AddFAttributesRow(node, type, 0, 15, Guid.NewGuid());
			Assert.Equal(node.Id, attribute.Node);
			Assert.Equal(type.Id, attribute.Type);
			Assert.Equal(15, attribute.Value);
			// Ids given by the data set before saving are negative and distinct.
			Assert.True(node.Id < 0);
		}

		[Fact]
		public void StructureCopyKeepsItsRelationTypes()
		{
			DataSetStruct ds = new DataSetStruct();
			DataSetStruct.StructuresRow row = ds.Structures.NewStructuresRow();
			Guid classId = Guid.NewGuid();
			row.Guid = Guid.NewGuid();
			row.Name = "Struktura";
			row.ClassId = classId;
			ds.Structures.AddStructuresRow(row);

			CStructure structure = new CStructure(row);
			Assert.Equal("Struktura", structure.Name);
			// Description was never set on the row, yet the structure reads it as an empty string
			// rather than null.
			Assert.Equal(string.Empty, structure.Description);
			Assert.Equal(classId, structure.ClassId);
			CRelationType relationType = new CRelationType("Nadrzędny", "", new CIdentifier(3, Guid.NewGuid()));
			structure.RelationTypes.Add(relationType);

			CStructure copy = new CStructure(structure);
			// A copy built from a structure has its own relation type list, so adding to one list
			// does not change the other.
			Assert.Equal(new List<Guid> { relationType.Id.GuidId }, copy.RelationTypesGuids);
			Assert.NotSame(structure.RelationTypes, copy.RelationTypes);
		}

		[Fact]
		public void OrGroupOnAnInMemoryColumnMatchesWhenOneBranchHolds()
		{
			DataTable attributes = new DataTable("ExAttributes");
			DataColumn value = attributes.Columns.Add("Value", typeof(int));
			ICondition outside = new CCondition(SSLogic.Or,
				new CCondition(SSLogic.Or, value, SSOperationType.Greater, 10),
				new CCondition(SSLogic.Or, value, SSOperationType.Less, 0));
			List<ICondition> execConds = new List<ICondition>(), byHandConds = new List<ICondition>();

			// Analyze puts nothing into execConds: the group on the in-memory table's column goes
			// whole into byHandConds, to be checked against attributes in code.
			Assert.True(_ConditionalsAnalyzer.Analyze(new[] { outside }, new[] { attributes }, new[] { value }, ref execConds, ref byHandConds));
			Assert.Empty(execConds);
			// 20 is above 10, so it lies outside the range although it is not below 0.
			Assert.True(_ConditionFilter.ConditionsOk(byHandConds, new IExAttribute[] { new CExAttribute("Value", 20) }));
		}

		[Fact]
		public void DeserializedElementStillHasItsDataSupplier()
		{
			CElement element = new CElement { Shortcut = "K1" };
			BinaryFormatter formatter = new BinaryFormatter();
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, element);
				// The stream is rewound before deserializing, because Serialize leaves the
				// position at the end.
				stream.Position = 0;
				CElement copy = (CElement)formatter.Deserialize(stream);
				// Save and read go through the supplier, so the copy must get one of its own.
				Assert.NotNull(copy.DataSupplier);
			}
		}

		[Fact]
		public void ImportantAttributeMayBeWrittenOnlyInsideItsScope()
		{
			string tag;
			// The session name is fixed, so only one test may use this name at a time.
			Assert.True(FCommonServer.OpenSession("important-attributes-test", false, out tag).Success);
			try
			{
				Guid attribute = Guid.NewGuid();
				Assert.False(BusinessImportantAttributesWriteScope.Contains(attribute));
				using (new BusinessImportantAttributesWriteScope(attribute))
				{
					Assert.True(BusinessImportantAttributesWriteScope.Contains(attribute));
					// An inner scope for the same attribute leaves it to the outer one.
					using (new BusinessImportantAttributesWriteScope(attribute)) { }
					Assert.True(BusinessImportantAttributesWriteScope.Contains(attribute));
				}
				// Once the outer scope is disposed, the attribute is no longer writable.
				Assert.False(BusinessImportantAttributesWriteScope.Contains(attribute));
			}
			finally
			{
				FCommonServer.CloseSession("important-attributes-test", tag);
			}
		}

		[Fact]
		public void DeletingTheRelationsOfAnElementAsksTheRelationHandlersFirst()
		{
			string tag, session = "relations-" + Guid.NewGuid();
			Assert.True(FCommonServer.OpenSession(session, false, out tag).Success);
			try
			{
				using (new AllowUndefinedStateScope())
				{
					// No recording plugin is registered here; the test asks only that the
					// handler's cancellation appears among the result's errors.
					FRelations.ElementRelationChanging += (sender, args) => args.CancelEvent("Relacje są zablokowane");
					IResult result = FRelations.DeleteRelationByElement(new CIdentifier(Guid.NewGuid()));
					Assert.NotEmpty(result.GetErrors<RelationsActionCancelledException>(true));
				}
			}
			finally
			{
				FCommonServer.CloseSession(session, tag);
			}
		}

		[Fact]
		public void RemovingTheRelationsOfOneTypeReadsOnlyRelationsOfThatType()
		{
			WithRecordedReads(plugin =>
			{
				IIdentifier structure = new CIdentifier(Guid.NewGuid()), type = new CIdentifier(Guid.NewGuid());
				IIdentifier element1 = new CIdentifier(Guid.NewGuid()), element2 = new CIdentifier(Guid.NewGuid());
				FStructures.RemoveAllRelationsByType(structure, type);
				FStructures.RemoveAllRelationsByElement(structure, element1, type);
				FStructures.RemoveAllRelationsByElements(structure, new[] { element1, element2 }, type);
				FStructures.RemoveAllRelationsBeetweenElements(structure, element1, element2, type);
				FStructures.RemoveAllRelationsBeetweenElements(structure, element1, new[] { element2 }, type);
				// Each read that picks the relations to delete joins the relation type on the one asked for.
				Assert.Equal(5, plugin.Requests.Count);
				foreach (IDALInternalRequest request in plugin.Requests)
					Assert.Contains(request.Fk, join => new List<ICondition>(join.Conditions).Exists(c => type.GuidId.Equals(c.Value)));
			});
		}

		[Fact]
		public void RelationsOfTwoNewTypesAddedAtOnceLinkBothTypesToTheStructure()
		{
			WithRecordedReads(plugin =>
			{
				// Sets the transaction helper that the call's transaction takes; the registrations that follow fail
				// with no server here.
				DALFInitialization.Initialize();
				// An empty answer means neither type is found among the structure's types, so each
				// type gets a new row.
				plugin.Answers.Add("StructureRelationTypes", new DataSetStruct.StructureRelationTypesDataTable());
				IIdentifier structure = new CIdentifier(Guid.NewGuid());
				Guid[] types = { Guid.NewGuid(), Guid.NewGuid() };
				FStructures.AddRelations(structure, types.Select(type => (IElementRelations)new CElementRelations
					{ Id = new CIdentifier(Guid.NewGuid()), RelationTypeId = new CIdentifier(3, type) }).ToArray());
				// Each type is looked up among this structure's types, into the table that is then saved; neither is
				// there, so each gets its row.
				Assert.Equal(2, plugin.Requests.Count);
				foreach (IDALInternalRequest request in plugin.Requests)
					Assert.Contains(request.AddsCond, c => c.Column != null && c.Column.ColumnName == "StructureGuid" && structure.GuidId.Equals(c.Value));
				// Requests[1].ActReference is the table the second lookup read into. After the
				// call it holds one row per type, in the order the relations were given.
				DataSetStruct.StructureRelationTypesDataTable linked = (DataSetStruct.StructureRelationTypesDataTable)plugin.Requests[1].ActReference;
				Assert.Equal(types, linked.Select(row => row.RelationTypeGuid).ToArray());
			});
		}

		[Fact]
		public void ASubtreeByElementsHoldsTheNodesTheElementsAreLinkedTo()
		{
			WithRecordedReads(plugin =>
			{
				// Tree 1: root node 1 with the children 2 and 3; elements 10 and 11 both sit in node 3, through the
				// link rows 2 and 3.
				DSTree ds = new DSTree();
				ds.NodesFull.AddNodesFullRow(1, 1, 0, "Korzeń", Guid.NewGuid());
				ds.NodesFull.AddNodesFullRow(2, 1, 1, "Lewy", Guid.NewGuid());
				ds.NodesFull.AddNodesFullRow(3, 1, 1, "Prawy", Guid.NewGuid());
				for (int element = 10; element <= 11; element++)
				{
					DSTree.ElementTreeRelationRow link = ds.ElementTreeRelation.NewElementTreeRelationRow();
					// Element 10 gets link row 2 and element 11 gets link row 3, matching the tree
					// described above.
					link.Id = element - 8;
					link.Tree = 1;
					link.Node = 3;
					link.Element = element;
					link.Guid = Guid.NewGuid();
					ds.ElementTreeRelation.AddElementTreeRelationRow(link);
				}
				// The node read is a join without an ActReference, so it is answered under
				// "LastJoinRead"; the link read is answered by its table name.
				plugin.Answers.Add("LastJoinRead", ds.NodesFull);
				plugin.Answers.Add("ElementTreeRelation", ds.ElementTreeRelation);

				DSTree.NodesFullDataTable subtree;
				Assert.True(FTree.GetSubtreeByElements(new CIdentifier(1, Guid.NewGuid()), new[] { 10, 11 }, out subtree).Success);
				// Both elements link only to node 3, so the subtree holds node 3 and its root 1.
				// Node 2 has no linked element and is left out.
				Assert.Equal(new[] { 1, 3 }, new List<DSTree.NodesFullRow>(subtree).ConvertAll(r => r.Id));
			});
		}
	}
}
