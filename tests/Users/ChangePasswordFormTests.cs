/*
 * Opens a session, hooks UserInteraction.ShowResultHandler to capture the result the form would
 * show, and runs FormChangePassword under an elevated password policy. A three-character new
 * password is entered and OK clicked; the captured result must carry a length error and no
 * old-password error, and the form must stay open. The finally block unhooks the handler, disposes
 * the form and closes the session in that order.
 */
using System.Linq;
using System.Windows.Forms;
using Backend.Tests.UI;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Common.Users.UI;
using Xunit;

namespace Backend.Tests.Users
{
	[Collection("sessions")]
	public class ChangePasswordFormTests
	{
		[Fact]
		public void TheChangePasswordFormRefusesAPasswordThatBreaksThePolicyAndStaysOpen()
		{
			string tag;
			Assert.True(FCommonServer.OpenSession("change-password-test", false, out tag).Success);
			FormChangePassword form = new FormChangePassword();
			IResult shown = null;
			// The handler records the shown result and answers OK, so no dialog blocks the test.
			UserInteractionResultHandler handler = (owner, message, title, interactions, type, def, result, subs, subCount, inner, innerCount) =>
			{
				shown = result;
				return InteractionResult.OK;
			};
			UserInteraction.ShowResultHandler += handler;
			try
			{
				// The scope sets the elevated policy only for the block, so the length rule
				// applies to this form alone.
				using (new PasswordPolicyScope(new ElevatedPasswordPolicy()))
				{
					form.ChangePasswdControl.UserIdentifier = new CIdentifier(7, System.Guid.NewGuid());
					form.Show();
					// Lets the shown form process its pending messages before its text boxes are
					// filled.
					Application.DoEvents();

					TextBox[] boxes = form.ChangePasswdControl.Controls.OfType<TextBox>().ToArray();
					boxes.Single(b => b.Name == "oldPasswordBox").Text = "Stare1234";
					boxes.Single(b => b.Name == "newPasswordBox").Text = "Ab1";
					boxes.Single(b => b.Name == "confirmPasswordBox").Text = "Ab1";

					Ui.All<Button>(form).First(b => b.Text == "OK").PerformClick();
					Application.DoEvents();

					// The short password is refused by the policy before any change is tried: the form shows why and stays open.
					Assert.NotNull(shown);
					Assert.True(shown.Error);
					Assert.True(shown.HasErrors(false, typeof(PasswordPolicyIncorrectLengthException)));
					// No old-password error means the policy refused the password before any
					// change was tried.
					Assert.False(shown.HasErrors(false, typeof(UsersOldPasswordIncorrectException)));
					Assert.True(form.Visible);
					Assert.NotEqual(DialogResult.OK, form.DialogResult);
				}
			}
			finally
			{
				UserInteraction.ShowResultHandler -= handler;
				form.Dispose();
				FCommonServer.CloseSession("change-password-test", tag);
			}
		}
	}
}
