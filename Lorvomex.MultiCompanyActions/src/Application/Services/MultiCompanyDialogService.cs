/*
 * Shows modal WPF windows on the application's dispatcher thread and hands the user's choice back
 * to the caller. Each method builds a fixed-size window sized to its content and blocks in
 * ShowDialog inside Dispatcher.Invoke. The outcome is written to a local captured by the lambda
 * and returned once Invoke comes back. Credentials are read from the UserCredentialsControl, admin
 * credentials reach the caller only through the handler it is given, and the policy question
 * becomes a bool.
 */
using Lorvomex.MultiCompanyActions.Application.Properties;
using Lorvomex.MultiCompanyActions.Business.Models.LoginDetails;
using Lorvomex.MultiCompanyActions.Interfaces.Interfaces;
using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using Lorvomex.MultiCompanyActions.View;
using System;
using System.Windows;

namespace Lorvomex.MultiCompanyActions.Application.Services
{
    public class MultiCompanyDialogService : IMultiCompanyDialogService
    {
        public MultiCompanyDialogService()
        {
        }

        /// <summary>
        /// Returns null unless the dialog closes with a result of true. Because Invoke is
        /// synchronous, loginDetailsResult is already set when the method returns.
        /// </summary>
        public ILoginDetails GetCredentials(string companyName, bool isDb)
        {

            ILoginDetails loginDetailsResult = null;

            // Invoke runs the lambda on the UI thread, where WPF windows must be created, and
            // blocks the calling thread until the dialog has closed.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                var window = new Window()
                {
                    Title = Resource.UserCredentialWindow_Title,
                    Content = new UserCredentialsControl(companyName, isDb, false, null),
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize
                };

                var result = window.ShowDialog();

                // ShowDialog returns a nullable bool, so false and null are both treated as a
                // cancel.
                if (result == true)
                {
                    // The cast holds because Content was set to a UserCredentialsControl a few
                    // lines above.
                    var userCredentialControl = (UserCredentialsControl)window.Content;
                    loginDetailsResult = userCredentialControl.LoginDetails;
                }
            });
            
            return loginDetailsResult;
        }


        public void GetAdminCredentials(EventHandler<EventArgsLoginChanged> companyLoginChangedHandler)
        {
            // The control is built on the UI thread, inside the dispatcher call, and the
            // handler receives the chosen credentials; nothing is returned.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                var window = new Window()
                {
                    Title = Resource.UserCredentialWindow_Title,
                    Content = new UserCredentialsControl("", false, true, companyLoginChangedHandler),
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize
                };

                window.ShowDialog();
            });
        }

        /// <summary>
        /// Returns true only when the ExistingUserDialogControl dialog closes with a result of
        /// true, and false for a cancel or a closed window. It is virtual, so a subclass can
        /// replace the dialog.
        /// </summary>
        public virtual bool DoCopyUserPolicy(string targetCompanyName)
        {
            bool shouldCopyOnlyPermissionsResult = false;

            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                var window = new Window()
                {
                    Title = Resource.UserCredentialWindow_Title,
                    Content = new ExistingUserDialogControl(targetCompanyName),
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize
                };

                var result = window.ShowDialog();

                if (result == true)
                {
                    shouldCopyOnlyPermissionsResult = true;
                }
            });


            return shouldCopyOnlyPermissionsResult;
        }
    }
}
