/*
 * Checks three parts of the classification structure inside a session that each test opens and
 * closes. Reading a classification fails for an empty id and for a fresh id, and leaves the out
 * value null. The dimension binding list raises ListChanged on add and remove and reports Modified
 * data. Every criterion field that FDimensions offers translates into a condition.
 */
using System;
using System.Collections.Generic;
using Backend.Tests.UI;
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Xunit;

namespace Backend.Tests.StructTree
{
	[Collection("sessions")]
	public class ClasificationsTests : IDisposable
	{
		/// <summary>
		/// A fresh guid gives each instance its own session id, and xunit makes a new instance for
		/// every test, so no two tests share a session.
		/// </summary>
		private readonly string sessionId = "clas-" + Guid.NewGuid();
		private readonly string ownerTag;

		public ClasificationsTests()
		{
			// OpenSession hands back the owner tag that CloseSession needs in Dispose, and the
			// constructor fails the test when the session cannot open.
			Assert.True(FCommonServer.OpenSession(sessionId, false, out ownerTag).Success);
		}

		public void Dispose()
		{
			FCommonServer.CloseSession(sessionId, ownerTag);
		}

		[Fact]
		public void AClasificationIsReadOnlyByAGivenIdAndOnlyInALoggedOnFirm()
		{
			IClasification clasification;

			IResult noId = FClasifications.GetClasification(CIdentifier.Empty, out clasification);
			Assert.True(noId.Error);
			Assert.Null(clasification);

			// The id is not empty here, yet the read still fails and still leaves the out value
			// null.
			IResult noFirm = FClasifications.GetClasification(new CIdentifier(1, Guid.NewGuid()), out clasification);
			Assert.True(noFirm.Error);
			Assert.Null(clasification);
		}

		[Fact]
		public void AClasificationsDimensionListTellsBoundControlsOfItsChanges()
		{
			ClasificationDimensionsBindingList dims = new ClasificationDimensionsBindingList();
			int changes = 0;
			dims.ListChanged += (s, e) => changes++;

			dims.Add(new CClasificationDimensionUI());
			// The expected count of 2 is one ListChanged for the Add and one for the RemoveAt.
			// SaveOldList runs between them, so the removal counts as a change against the
			// one-item list.
			dims.SaveOldList();
			dims.RemoveAt(0);

			Assert.Equal(2, changes);
			Assert.True(dims.HasData(DataState.Modified));
		}

		[Fact]
		public void EveryDimensionFieldOfferedForSearchBecomesACondition()
		{
			// The scope stays open around both the field listing and every translation in the
			// loop.
			using (new AllowUndefinedStateScope())
			{
				ICollection<CriterionConditionField> fields;
				Ui.Ok(FDimensions.GetCriterionConditionFields(out fields));
				foreach (CriterionConditionField field in fields)
				{
					CCondition condition;
					// Equal with a random guid is enough, since the test only needs a non-null
					// condition for each field name. Each call gets a new DimensionsDataTable.
					Ui.Ok(FDimensions.TranslateCondition(new CriterionCondition { FieldName = field.Name, Operator = ConditionOperator.Equal, Value = Guid.NewGuid() },
						out condition, new FDimensions.DimensionsDataTable(), false));
					Assert.NotNull(condition);
				}
			}
		}
	}
}
