using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Conflicts
{
	[Collection("sessions")]
	public class FConflictsTests
	{
		[Fact]
		public void RegisteredObjectIsReadAndClonedThroughItsDelegates()
		{
			string tag;
			Assert.True(FCommonServer.OpenSession("conflicts-test", false, out tag).Success);
			try
			{
				CCriterion stored = new CCriterion(WriteAction.Reject) { Name = "Ten sam NIP" };
				Assert.True(FConflicts.RegisterObject("Kryterium", typeof(CCriterion),
					(IIdentifier id, out IIdentifiable obj) => { obj = stored; return new CResult("get"); },
					obj => new CResult("save"),
					id => new CResult("remove"),
					(out System.Data.DataTable dt, out IJoinCriteria[] joins) => { dt = null; joins = null; return new CResult("table"); },
					(out System.Collections.Generic.Dictionary<string, string> columns) => { columns = null; return new CResult("columns"); }).Success);

				object read;
				Assert.True(FConflicts.GetObject("Kryterium", new CIdentifier(System.Guid.NewGuid()), out read).Success);
				Assert.Same(stored, read);

				object cloned;
				Assert.True(FConflicts.CloneObject("Kryterium", stored, out cloned).Success);
				CCriterion copy = Assert.IsType<CCriterion>(cloned);
				Assert.NotSame(stored, copy);
				Assert.Equal("Ten sam NIP", copy.Name);
				Assert.Equal(WriteAction.Reject, copy.Action);

				// An object name nobody registered is an error in the result, not an exception.
				Assert.False(FConflicts.CloneObject("Nieznany", stored, out cloned).Success);
			}
			finally
			{
				FConflicts.Deinitialize();
				FCommonServer.CloseSession("conflicts-test", tag);
			}
		}
	}
}
