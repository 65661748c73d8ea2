/*
 * Builds a three-level chain of sets in the typed Sets table, with the self relation set to
 * cascade. Deleting the root must also mark the child and the grandchild as Deleted.
 */
using System;
using System.Data;
using Lorvomex.Common.Essets.DS;
using Xunit;

namespace Backend.Tests.Essets
{
	public class ESSetsTests
	{
		[Fact]
		public void DeletingASetWithCascadeAlsoDeletesItsSubsets()
		{
			// FEssets.RebuildESet turns the self relation to cascade before deleting the sets of a
			// definition.
			ESSets.SetsDataTable sets = new ESSets().Sets;
			sets.ParentRelations["FK_Sets_Sets"].ChildKeyConstraint.DeleteRule = Rule.Cascade;
			ESSets.SetsRow root = NewSet(sets, "Wszystkie", null);
			ESSets.SetsRow child = NewSet(sets, "Magazyn", root.Id);
			ESSets.SetsRow grandChild = NewSet(sets, "Regał", child.Id);
			// AcceptChanges makes the rows Unchanged, so Delete marks them Deleted instead of
			// detaching rows that were only Added.
			sets.AcceptChanges();

			Assert.Equal(new[] { child }, root.GetChildRows("FK_Sets_Sets"));
			root.Delete();
			Assert.Equal(DataRowState.Deleted, child.RowState);
			Assert.Equal(DataRowState.Deleted, grandChild.RowState);
		}

		/// <summary>
		/// Adds a set under DefId 1. A null parentId is stored through SetParentIdNull, which makes
		/// the row a root.
		/// </summary>
		private static ESSets.SetsRow NewSet(ESSets.SetsDataTable sets, string name, int? parentId)
		{
			ESSets.SetsRow row = sets.NewSetsRow();
			row.Guid = Guid.NewGuid();
			row.Name = name;
			row.DefId = 1;
			if (parentId.HasValue)
				row.ParentId = parentId.Value;
			else
				row.SetParentIdNull();
			sets.AddSetsRow(row);
			return row;
		}
	}
}
