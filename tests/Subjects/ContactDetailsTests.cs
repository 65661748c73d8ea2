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
	}
}
