/*
 * Wizard page that collects a SQL server name and login, either to create a new database or to
 * attach an existing one, as chosen by the joinCompany flag. The page wraps a server-and-user
 * control and shares one ErrorProvider with it, so errors from both appear on the same provider
 * and one Clear wipes them all. ProceedToNextPage runs Validate under a wait cursor and cancels
 * the step when validation fails. Validate checks the control's input and then runs a chain of
 * server checks that stops at the first failure. It then matches the failure by exception type to
 * show a specific message or mark a field, and removes the handled errors from the result.
 * SaveToPluginParams and Validate both use PluginParameters, so that list has to be assigned
 * first.
 */
using System;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using System.Windows.Forms;
using Lorvomex.Common.UI.DAL;
using Lorvomex.Common.UI.DAL.Interfaces;
using Lorvomex.Common.Resources;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    public class DBUserServerPage : IDaltedorWizardPage, IDBCreatorPluginParamsControl
    {
        /// <summary>
        /// Defaults to create-database mode with the account-creator flag off.
        /// </summary>
        public DBUserServerPage()
            : this(false, false)
        {
        }

        Guid pluginGuid = Guid.Empty;

        #region Constructors
        /// <summary>
        /// joinCompany picks the subtitle and the group-box texts shown to the user, and later
        /// decides which permission check Validate runs.
        /// </summary>
        public DBUserServerPage(bool joinCompany, bool isAccountCreator = false)
        {
            _isAccountCreator = isAccountCreator;
            errorProvider = new ErrorProvider();
            userForCreateDBCtrl = new DBUserServerCtrl(errorProvider);
            userForCreateDBCtrl.Dock = DockStyle.Fill;
            this.joinCompany = joinCompany;
            if (joinCompany)
            {
                SubTitle = "Wybór serwera i użytkownika dołączającego bazę danych";
                userForCreateDBCtrl.GroupBoxUserLabel =
                    "Proszę podać login i hasło użytkownika posiadającego uprawnienia na serwerze do\r\npobrania listy baz danych, dodania loginów serwera i użytkowników sql do bazy danych";
                userForCreateDBCtrl.GroupBoxServerLabel = "Proszę podać nazwę serwera, z którego ma zostać dołączona baza danych";
            }
            else
            {
                SubTitle = Resource.WizardStepUserForCreateDBSubtitle;
                userForCreateDBCtrl.GroupBoxUserLabel =
                    "Proszę podać login i hasło użytkownika posiadającego uprawnienia\r\nna serwerze do utworzenia bazy danych i loginów";
                userForCreateDBCtrl.GroupBoxServerLabel = "Proszę podać nazwę serwera, na którym ma zostać utworzona baza danych";
            }
            // Server-name changes in the inner control are forwarded through OnServerNameChange.
            userForCreateDBCtrl.OnServerNamePass += ServerNameChanged;
        }
        #endregion

        public EventHandler<ServerNamePassEventArgs> OnServerNameChange;
        private ErrorProvider errorProvider;
        private DBUserServerCtrl userForCreateDBCtrl;
        private DALPluginParameterHolderList pluginParams;
        private bool joinCompany;
        private bool _isAccountCreator;


        /// <summary>
        /// The handler field is null when nobody subscribed, so it is tested before being invoked;
        /// listeners receive this page as the sender, not the inner control.
        /// </summary>
        private void ServerNameChanged(object sender, ServerNamePassEventArgs e)
        {
            if (OnServerNameChange != null)
                OnServerNameChange(this, e);
        }

        /// <summary>
        /// Sets the flag directly on the inner control.
        /// </summary>
        public void SetIsAccountCreatorOnUserControl(bool isAccountCreator)
        {
            userForCreateDBCtrl.IsAccountCreator = isAccountCreator;
        }

        #region IDBCreatorPluginParamsControl Members

        public Guid PluginGuid
        {
            set { pluginGuid = value; }
        }

        public DALPluginParameterHolderList PluginParameters
        {
            get { return pluginParams; }
            set { pluginParams = value; }
        }

        /// <summary>
        /// Returns a new result and loads nothing back into the control.
        /// </summary>
        public IResult ReadFromPluginParams()
        {
            IResult result = new CResult(Resource.FRes_MSSQLPlugin_SaveConfig);

            return result;
        }

        /// <summary>
        /// The same login, password and integrated flag are stored twice: once under the SA keys
        /// and once as the user parameters. "Database" is set to null because no database is chosen
        /// on this page. Any exception, such as one from an unassigned list, is added to the result
        /// instead of propagating.
        /// </summary>
        public IResult SaveToPluginParams()
        {
            CResult result = new CResult(Resource.FRes_MSSQLPlugin_SaveConfig);

            try
            {
                //parametry dotyczące serwera
                pluginParams.HoldOnStringValue("SQLServer", userForCreateDBCtrl.ServerName);
                pluginParams.HoldOnStringValue("Database", null);
                pluginParams.HoldOnStringValue("SAUser", userForCreateDBCtrl.Username);
                pluginParams.HoldOnStringValue("SAPwd", userForCreateDBCtrl.Password);
                pluginParams.HoldOnBoolValue("SAIntegrated", userForCreateDBCtrl.Integrated);

                //parametry dotyczące użytkownika
                pluginParams.HoldOnStringValue("UserName", userForCreateDBCtrl.Username);
                pluginParams.HoldOnStringValue("Password", userForCreateDBCtrl.Password);
                pluginParams.HoldOnBoolValue("Integrated", userForCreateDBCtrl.Integrated);


            }
            catch (System.Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }

        /// <summary>
        /// valid starts true and may be set to false by the control's own check; if it is, the
        /// server checks are skipped.
        /// </summary>
        public IResult Validate(out bool valid)
        {
            var result = new CResult(Resource.FRes_MSSQLPlugin_Validate);
            valid = true;
            try
            {
                errorProvider.Clear();
                if (userForCreateDBCtrl != null)
                    result.Add(userForCreateDBCtrl.Validate(out valid));

                if (valid)
                {
                    //dodaj wszystkie aktualizowane pluginy
                    if (result)
                        result.Add(DALFInitialization.InitializeMainDALPlugins(pluginParams));

                    //sprawdź, czy dana wersja serwera SQL jest wspierana
                    if (result)
                        result.Add(FDatabase.CheckIfSqlServerIsSupported(null));
                    if (result)
                        result.Add(FDatabase.ValidateServerProperties());

                    if (result)
                    {
                        // Attach mode checks the rights needed to attach a database; create mode
                        // checks the rights needed to create one.
                        result.Add(joinCompany ? FDatabase.VerifyUserForAttachDB() : FDatabase.VerifyUserForCreateDB());
                    }
                }

                // Failures are matched in a fixed order: unsupported version, create permission,
                // attach permission, incorrect parameter, then any DAL error. Only the first
                // matching kind is handled before returning, and valid is forced to false.
                if (!result)
                {
                    valid = false;
                    DALNotSupportedServerVersionException[] exs = result.GetErrors<DALNotSupportedServerVersionException>(true);
                    if (exs != null && exs.Length > 0)
                    {
                        errorProvider.SetError(userForCreateDBCtrl.DBServerDropCtrl, exs[0].Message);
                        UserInteraction.ShowMessage(BuiltInConstants.Messages.SqlServerOutdatedBlocked, "Nieaktualna baza danych.", PossibleInteractions.None, InteractionType.Critical);
                        // Shown errors are removed, so the returned result no longer carries them.
                        result.RemoveError(exs);
                        return result;
                    }

                    DALNotEnoughtPermissionsToCreateDBException[] exs3 = result.GetErrors<DALNotEnoughtPermissionsToCreateDBException>(true);
                    if (exs3 != null && exs3.Length > 0)
                    {
                        UserInteraction.ShowMessage(exs3[0].Message + "\r\n" +
                                                    "Proszę wprowadzić dane użytkownika, który ma wystarczające prawa do założenia bazy.", "Sprawdzanie uprawnień użytkownika", PossibleInteractions.None, InteractionType.ExclamativeQuestion);
                        result.RemoveError(exs3);
                        return result;
                    }

                    DALNotEnoughtPermissionsToAttachDBException[] exs4 = result.GetErrors<DALNotEnoughtPermissionsToAttachDBException>(true);
                    if (exs4 != null && exs4.Length > 0)
                    {
                        UserInteraction.ShowMessage(exs4[0].Message + "\r\n" +
                                                    "Proszę wprowadzić dane użytkownika, który ma wystarczające prawa do pobrania listy baz.", "Sprawdzanie uprawnień użytkownika", PossibleInteractions.None, InteractionType.ExclamativeQuestion);
                        result.RemoveError(exs4);
                        return result;
                    }

                    // Caption used only by the generic DAL error branch below.
                    const string unableToConnectCaption = "Nawiązywanie połączenia z serwerem";

                    DALPluginParameterIncorrectException[] exs2 = result.GetErrors<DALPluginParameterIncorrectException>(true);
                    if (exs2 != null && exs2.Length > 0)
                    {
                        foreach (var ex in exs2)
                        {
                            //wyłap podany błędny parametr i czy serwer podano ręcznie
                            bool wasServerChecked;

                            // For each incorrect-parameter error, the control checks whether it
                            // concerns the server name and then the user name. As soon as
                            // wasServerChecked comes back false, that check's result is returned
                            // at once. If the loop finishes, all these errors are removed.
                            var verResult = userForCreateDBCtrl.CheckErrorRefersToServerName(ex, out wasServerChecked);
                            if (!wasServerChecked)
                                return verResult;

                            verResult = userForCreateDBCtrl.CheckErrorRefersToUserName(ex, out wasServerChecked);
                            if (!wasServerChecked)
                                return verResult;
                        }
                        result.RemoveError(exs2);
                        return result;
                    }

                    DALException[] exs1 = result.GetErrors<DALException>(true);
                    if (exs1 != null && exs1.Length > 0)
                    {
                        UserInteraction.ShowMessage(exs1[0].Message, unableToConnectCaption, PossibleInteractions.None, InteractionType.ExclamativeQuestion);
                        result.RemoveError(exs1);
                        return result;
                    }
                }
            }
            catch (System.Exception exc)
            {
                // Exceptions from any step are added to the result rather than thrown to the
                // wizard.
                result.Add(exc);
            }
            return result;
        }
        #endregion

        #region IDaltedorWizardPage Members
        /// <summary>
        /// Sets cancel from Validate's valid flag, so a failed validation keeps the wizard on this
        /// page; the returned result still holds any errors Validate did not remove.
        /// </summary>
        public IResult ProceedToNextPage(out bool cancel)
        {
            CResult toReturn = new CResult("ProceedToNextPage");
            cancel = false;
            bool isValid = true;
            // The using block disposes the cursor scope when Validate returns or throws.
            using (new CursorScope(Cursors.WaitCursor))
            {
                toReturn.Add(Validate(out isValid));
            }

            cancel = !isValid;

            return toReturn;
        }

        /// <summary>
        /// Kontrolka umieszczana na stronie wizarda; od implementujących wymagane jest by byli
        /// także <see cref="UserControl"/> oraz <see cref="IDaltedorUIControl"/>
        /// </summary>
        public DaltedorUIControl Control
        {
            // The host places the inner server-and-user control on the wizard page.
            get
            {
                return userForCreateDBCtrl;
            }
        }
        /// <summary>
        /// Podtytuł umieszczany na drugiej linii nagłówka stron wizarda
        /// </summary>
        public string SubTitle { get; private set; }
        #endregion

        /// <summary>
        /// Gives callers the same provider the inner control writes its errors to.
        /// </summary>
        public ErrorProvider ErrorProvider
        {
            get
            {
                return errorProvider;
            }
        }
    }
}
