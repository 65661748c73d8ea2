using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using Xunit;

namespace Backend.Tests.Subjects
{
	/// <summary>
	/// Bank account numbers as the subjects part handles them: a number typed as an IBAN with spaces is
	/// matched against a stored NRB the way the bank transfer form does (undecorate, normalize to NRB,
	/// compare), and the company bank accounts dictionary refuses a number that is not a valid NRB.
	/// </summary>
	public class AccountNumberTests
	{
		private const string StoredNrb = "61109010140000071219812874";

		[Fact]
		public void ATypedIbanMatchesTheStoredNrbAndIsShownInGroups()
		{
			string typed = FBankingInfos.UndecorateAccountNo("PL61 1090 1014 0000 0712 1981 2874");
			string typedNrb, storedNrb;
			FBankingInfos.NormalizeToNRBAccount(typed, out typedNrb);
			FBankingInfos.NormalizeToNRBAccount(StoredNrb, out storedNrb);

			Assert.Equal(storedNrb, FBankingInfos.UndecorateAccountNo(typedNrb));
			Assert.True(FBankingInfos.ValidateAccountIsNRB(typed).Success);
			Assert.Equal("61 1090 1014 0000 0712 1981 2874", FBankingInfos.DecorateAccountNo(StoredNrb));
		}

		[Fact]
		public void ANumberWithAWrongDigitOrLengthIsNoNrb()
		{
			CResult wrongDigit = (CResult)FBankingInfos.ValidateAccountIsNRB("61109010140000071219812875");
			CResult tooShort = (CResult)FBankingInfos.ValidateAccountIsNRB("6110901014000007121981287");
			string nrb;
			FBankingInfos.NormalizeToNRBAccount("1234-5678", out nrb);

			Assert.True(wrongDigit.HasErrors(true, typeof(BankAccountValidationException)));
			Assert.True(tooShort.HasErrors(true, typeof(BankAccountValidationException)));
			Assert.Null(nrb);
		}
	}
}
