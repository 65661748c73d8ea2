using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Subjects.Employees;
using Xunit;

namespace Backend.Tests.Subjects
{
	public class EmployeesRelatedGuidsTests
	{
		[Fact]
		public void TwoEmployeesOfTheSamePersonArePaired()
		{
			// As the guid agreement pairs an employee of the model database with one of the current database.
			CEmployee master = new CEmployee();
			CEmployee local = new CEmployee();
			master.Person.Firstname = local.Person.Firstname = "Jan";
			master.Person.Surname = local.Person.Surname = "Kowalski";

			IList<RelatedGuidPairs> pairs;
			Assert.True(FEmployees.GetRelatedGuids(master, local, out pairs).Success);
			Assert.Contains(pairs, p => p.ObjectName == "Osoba");
		}
	}
}
