using Lorvomex.Common.Subjects.Persons;
using Xunit;

namespace Backend.Tests.Subjects
{
	/// <summary>
	/// The NIP, PESEL and REGON checks that company and person validation go through (FCompany.ValidateCompany
	/// refuses a company whose NIP or PESEL fails them): control digits decide, separators and the PL prefix do not.
	/// </summary>
	public class PersonNumberTests
	{
		[Fact]
		public void ANipIsAcceptedWithSeparatorsAndPrefixAndRefusedWithAWrongControlDigit()
		{
			bool valid;
			Assert.True(FPersons.CheckNIP("PL 123-456-32-18", out valid).Success);
			Assert.True(valid);

			FPersons.CheckNIP("1234563217", out valid);
			Assert.False(valid);
			FPersons.CheckNIP("123456321", out valid);
			Assert.False(valid);
		}

		[Fact]
		public void APeselAndARegonAreCheckedByTheirControlDigits()
		{
			bool valid, wellFormed;
			FPersons.CheckPESEL("44051401359", out valid);
			Assert.True(valid);
			FPersons.CheckPESEL("44051401358", out valid);
			Assert.False(valid);

			FPersons.CheckREGON("123456785", out wellFormed, out valid);
			Assert.True(wellFormed);
			Assert.True(valid);
			FPersons.CheckREGON("12345678", out wellFormed, out valid);
			Assert.False(wellFormed);
		}
	}
}
