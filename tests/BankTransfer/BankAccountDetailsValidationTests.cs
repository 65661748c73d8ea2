using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using PrilaDex.BankTransfer.UI.BankAccounts;
using Xunit;

namespace Backend.Tests.BankTransfer
{
	/// <summary>
	/// The bank-account detail control (PrilaDex.BankTransfer.UI) judges an account only for a user with the right to edit bank accounts:
	/// Validate first asks for the logged-on user (a logon is asked for through LoginRequiredInt) and, with nobody
	/// logged on, refuses before it looks at the name or the number. The NRB/IBAN checks behind that gate need a
	/// logged-on user in an opened firm (users, permissions and the company's bank accounts dictionary are read from
	/// the database), which cannot run here.
	/// </summary>
	[Collection("sessions")]
	public class BankAccountDetailsValidationTests : IDisposable
	{
		private readonly string sessionId = "bankaccount-" + Guid.NewGuid();
		private readonly string ownerTag;

		public BankAccountDetailsValidationTests()
		{
			Assert.True(FCommonServer.OpenSession(sessionId, false, out ownerTag).Success);
		}

		public void Dispose()
		{
			FCommonServer.CloseSession(sessionId, ownerTag);
		}

		[Fact]
		public void ValidatingAnAccountAsksForALogonAndWithoutOneIsRefused()
		{
			int asked = 0;
			EventHandler<EventArgs> handler = (s, e) => asked++;
			FLoginService.LoginRequiredInt += handler;
			BankAccountsDetailsControl details = new BankAccountsDetailsControl();
			try
			{
				BadResultException refused = Assert.Throws<BadResultException>(() => details.Validate());

				Assert.Equal(1, asked);
				Assert.True(((CResult)refused.Result).HasErrors(true, typeof(UsersNotLoggedInException)));
			}
			finally
			{
				FLoginService.LoginRequiredInt -= handler;
				details.Dispose();
			}
		}
	}
}
