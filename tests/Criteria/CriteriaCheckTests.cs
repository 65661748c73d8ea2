using System.Collections.Generic;
using System.Linq;
using Backend.Tests.UI;
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Criteria
{
	/// <summary>
	/// A registered object's criteria as the write paths use them: saved through FCriteria, then checked against a new
	/// object before it is written (CheckCriteria with idOnly false, as every caller does). FCriteria works with a company
	/// open: the program's own scope for work without one stands in for it, and the configuration is kept in memory.
	/// </summary>
	[Collection("sessions")]
	public class CriteriaCheckTests
	{
		public class Contractor
		{
			public string NIP { get; set; }
		}

		[Fact]
		public void ACriterionTheNewObjectMeetsAloneCompliesAndASecondOneForTheActionIsRefused()
		{
			string tag;
			Ui.Ok(FCommonServer.OpenSession("criteria-check", false, out tag));
			try
			{
				Ui.Ok(FConfig.Initialize("criteria-check", null, false));
				using (new AllowUndefinedStateScope())
				{
					ICollection<CriterionConditionField> fields = new[] { new CriterionConditionField("NIP", typeof(string), "NIP") };
					Ui.Ok(FCriteria.RegisterObject("Test.Contractor", typeof(Contractor),
						(out ICollection<CriterionConditionField> f) => { f = fields; return new CResult("fields"); },
						(IEnumerable<CriterionCondition> c, out IList<IIdentifiable> similar) => { similar = null; return new CResult("similar"); }, null));
					// The criteria the database's configuration holds: a contractor with no NIP goes to verification.
					CCriterion emptyNip = new CCriterion(WriteAction.PendingDuplicate, typeof(Contractor));
					emptyNip.Conditions.Add(new CriterionCondition { NewObject = true, FieldName = "NIP", Operator = ConditionOperator.Equal, Value = "" });
					Ui.Ok(FConfig.DefineEntity("S.C.R.FCriteria", new CriteriaStoredData { { "Test.Contractor", new List<CCriterion> { emptyNip } } },
						ConfigEntryScope.User));

					CompliedCriteria complied;
					Ui.Ok(FCriteria.CheckCriteria(new Contractor { NIP = "" }, false, out complied));
					Assert.Equal(WriteAction.PendingDuplicate, Assert.Single(complied).Action);
					Ui.Ok(FCriteria.CheckCriteria(new Contractor { NIP = "5260250995" }, false, out complied));
					Assert.Empty(complied);

					// Only one criterion an action: a second one is refused before anything is saved.
					IResult again = FCriteria.SaveCriterion(new CCriterion(WriteAction.PendingDuplicate, typeof(Contractor)) { DataState = DataState.Added });
					Assert.Equal("\"Zapisz do weryfikacji\" jest już zarejestrowana dla obiektu \"Test.Contractor\"",
						again.GetErrors(true, typeof(CriteriaException)).Single().Message);
				}
			}
			finally
			{
				FConfig.Deinitialize();
				FCommonServer.CloseSession("criteria-check", tag);
			}
		}
	}
}
