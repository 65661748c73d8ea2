using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Subjects.Subjects;
using Xunit;
using static Backend.Tests.StructTree.StructTreeDataTests;

namespace Backend.Tests.Subjects
{
	[Collection("sessions")]
	public class SubjectsReadTests
	{
		[Fact]
		public void ASubjectWithoutAPersonContractorOrContactIsStillRead()
		{
			WithRecordedReads(plugin =>
			{
				DREnumerable<CSubject> subjects;
				FSubjects.GetSubjects(out subjects, null);
				string select = plugin.MakeSelectStm(Assert.Single(plugin.Requests));
				// A subject is a person or a contractor, never both: the read must keep it when a reference is empty.
				Assert.Contains("LEFT OUTER JOIN SSCommon.[STPersons]", select);
				Assert.Contains("LEFT OUTER JOIN SSCommon.[STContractors]", select);
				Assert.Contains("LEFT OUTER JOIN SSCommon.[STContacts]", select);
			}, new DSSubjects());
		}
	}
}
