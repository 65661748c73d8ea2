/*
 * Offers two static entry points, one for switching user and one for changing password. Each
 * collects any exception into a CResult instead of throwing. ChangeUser acts only when the
 * application is loaded and the user confirms. It then closes the company under a wait cursor and
 * starts a login path chosen by product line. ChangePassword opens the password form only when
 * someone is logged in and their identifier can be read.
 */
using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Application;
using Lorvomex.Common.Users;
using Lorvomex.Common.Users.UI;
using Lorvomex.Common.Subjects.Company;
using PrilaDex.UI.Change.Name;
using Lorvomex.Common.Subjects.UI.Company;
using Lorvomex.Common.Subjects.UI;
using PrilaDex.Interfaces;
using PrilaDex.Tools;
using PrilaDex.UI.Forms;
using PrilaDex.UI.Utilities;
using Lorvomex.Common.Resources;

namespace PrilaDex.UI
{
    public class LoginUtilities
    {
        public static IResult ChangeUser()
        {
            CResult result = new CResult("Utilities.ChangeUser");

            try
            {
                // In any other application state nothing happens, and the newly created result is
                // returned as is.
                if (FApplication.State == ApplicationState.Loaded)
                {
                    if (MessengerResult.Yes == Messenger.AskYesNo("Zmiana użytkownika spowoduje wyjście z firmy.\r\nCzy chcesz ponownie otworzyć firmę?"))
                    {
                        // The wait cursor scope covers only the company close, so it is released
                        // before the login dialog appears.
                        using (WaitCursorScope scope = new WaitCursorScope(Form.ActiveForm)) EVRIVIKUtility.Verify(FCompany.CloseCompany());
                        // Product lines ranked below slMedium use the older login dialog, and
                        // every other line goes through LogInController.
                        if (FResources.ProductLine < ESageProductLine.slMedium)
                            EVRIVIKUtility.Verify(UserLogInControl_.ShowDialog(true));
                        else
                            new LogInController().Login(true);
                    }
                }
            }
            catch (Exception ex) { result.Add(ex); }

            return result;
        }

        public static IResult ChangePassword()
        {
            CResult result = new CResult("Utilities.ChangePassword");

            try
            {
                if (FLoginService.IsAnyUserLoggedIn())
                {
                    IIdentifier ID;
                    result.Add(FLoginService.GetCurrentUserId(out ID));
                    // If reading the current user id failed, the method returns early with that
                    // error, so the form is never opened without an identifier.
                    if (result.Error) return result;

                    FormChangePassword chp = new FormChangePassword();
                    chp.ChangePasswdControl.UserIdentifier = ID;
                    chp.ShowDialog();
                }
            }
            catch (Exception ex) { result.Add(ex); }

            return result;
        }

    }
}
