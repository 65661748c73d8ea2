using System.Collections.Generic;
using Lorvomex.Common.Subjects.Contacts;
using Xunit;

namespace Backend.Tests.Subjects
{
	/// <summary>
	/// Contacts and their details as the subjects part compares them: a blank contact counts as empty
	/// however often it is asked, and addresses and tele-IT contacts compare with null and hash by value.
	/// </summary>
	public class ContactDetailsTests
	{
		[Fact]
		public void ABlankContactIsEmptyEveryTimeItIsAsked()
		{
			CContact first = new CContact();
			CContact second = new CContact();

			Assert.True(CContact.IsNullOrEmpty(first));
			Assert.True(CContact.IsNullOrEmpty(second));
			Assert.True(CContact.IsNullOrEmpty(first));

			// A contact given an address, or a street in its default one, is not empty.
			CContact withAddress = new CContact();
			withAddress.AddPostOfficeAddress(new CPostOfficeAddress { AddressName = "Biuro", Place = "Kraków" });
			first.MainPostOfficeAddress.Street = "Długa";
			Assert.False(CContact.IsNullOrEmpty(withAddress));
			Assert.False(CContact.IsNullOrEmpty(withAddress));
			Assert.False(CContact.IsNullOrEmpty(first));
		}

		[Fact]
		public void AnAddressComparesWithNullAndHashesByItsFields()
		{
			CPostOfficeAddress none = null;
			CPostOfficeAddress a = new CPostOfficeAddress { AddressName = "Biuro", Place = "Kraków", Street = "Długa" };
			CPostOfficeAddress b = new CPostOfficeAddress(a) { Id = new Lorvomex.Common.Defs.CIdentifier(System.Guid.NewGuid()) };

			Assert.True(none == null);
			Assert.False(a == none);
			Assert.True(a != none);
			Assert.Equal(1, new HashSet<CPostOfficeAddress> { a, b }.Count);
		}

		[Fact]
		public void ATeleItContactComparesWithNullAndHashesByItsFields()
		{
			CTeleITContact none = null;
			CTeleITContact a = new CTeleITContact { Name = "Biuro", Telephone1 = "12 345 67 89", Email1 = "biuro@firma.pl" };
			CTeleITContact b = new CTeleITContact(a) { Id = new Lorvomex.Common.Defs.CIdentifier(System.Guid.NewGuid()) };

			Assert.True(none == null);
			Assert.False(a == none);
			Assert.Equal(1, new HashSet<CTeleITContact> { a, b }.Count);
		}
	}
}
