using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using Xunit;

namespace Backend.Tests.Subjects
{
	/// <summary>
	/// The banking info check that person, contractor and company validation go through (FBankingInfos.ValidateBankingInfo):
	/// an account needs a number, a VAT account only in the national currency, and with the NRB check a domestic number
	/// must pass its checksum.
	/// </summary>
	public class BankingInfoValidationTests
	{
		[Fact]
		public void AVatAccountInAForeignCurrencyAndAnAccountWithoutANumberAreRefused()
		{
			CAccount vatInEuro = new CAccount("VAT", "Bank", "61109010140000071219812874");
			vatInEuro.Currency = "EUR";
			vatInEuro.VatAccount = true;
			CAccount noNumber = new CAccount("Bez numeru", "Bank", "");

			IResult result = FBankingInfos.ValidateBankingInfo(new CBankingInfo("Rachunki", vatInEuro, noNumber), false);

			Assert.True(result.Error);
			Assert.Equal(2, ((CResult)result).GetErrors(true, typeof(ObjectValidationException)).Length);
		}

		[Fact]
		public void ADomesticNumberMustPassTheNrbChecksumOnlyWhenAsked()
		{
			CAccount wrongDigit = new CAccount("Główny", "Bank", "61 1090 1014 0000 0712 1981 2875");
			CBankingInfo info = new CBankingInfo("Rachunki", wrongDigit);

			Assert.False(FBankingInfos.ValidateBankingInfo(info, false).Error);
			Assert.True(FBankingInfos.ValidateBankingInfo(info, true).Error);

			bool valid;
			FBankingInfos.ValidateBankingInfo(new CBankingInfo("Rachunki", new CAccount("Główny", "Bank", "61109010140000071219812874")), out valid);
			Assert.True(valid);
		}
	}
}
