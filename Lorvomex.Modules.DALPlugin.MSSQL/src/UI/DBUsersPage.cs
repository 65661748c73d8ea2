/*
 * Provides a wizard page that collects either the administrator or the ordinary database login, as
 * chosen by the admin flag, through a DBUsersCtrl. The constructor sets the captions and default
 * values. ReadFromPluginParams enables the new-user option only when the current rights allow
 * adding logins. SaveToPluginParams writes the login into PluginParameters. Moving to the next
 * page runs Validate. It first checks the control's own fields, then calls
 * FDatabase.ValidateDBUser for the server named in the parameters, and shows known validation
 * exceptions on the matching control through the page's ErrorProvider.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Lorvomex.Common.Defs;

using Lorvomex.Common.DAL;

using Lorvomex.Common.UI.Controls;


namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    public class DBUsersPage : IDaltedorWizardPage, ISummaryProviderControl, Lorvomex.Common.UI.DAL.Interfaces.IDBUserPluginParamsControl
    {
        /// <summary>
        /// admin chooses the captions, the default user name and which parameter keys are written;
        /// joinCompany is only passed on to ValidateDBUser.
        /// </summary>
        public DBUsersPage(bool admin, bool joinCompany)
        {
            this.joinCompany = joinCompany;
            this.admin = admin;
            errorProvider = new ErrorProvider();
            errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            dbUsersCtrl = new DBUsersCtrl(errorProvider);

            dbUsersCtrl.Title = admin ? "Proszę podać parametry logowania administratora bazy danych" : "Proszę podać parametry logowania użytkownika bazy danych";
            dbUsersCtrl.SubTitle = admin ? "Administrator bazy danych" : "Użytkownik bazy danych";
            SubTitle = admin ? "Parametry logowania administratora bazy danych" : "Parametry logowania użytkownika bazy danych";

            dbUsersCtrl.DBUserCtrl.Integrated = false;
            dbUsersCtrl.DBUserCtrl.User = admin ? "SSDBAdmin" : "SSDBUser";
            dbUsersCtrl.DBUserCtrl.Password = string.Empty;
            // Integrated login is offered only when the global setting allows it;
            // ServerNameChanged can later withdraw it for a particular server.
            dbUsersCtrl.CanEnableIntegrated = ControlsSettings.AllowDatabaseUsersWindowsAuthorization;
        }

        /// <summary>
        /// For a server whose event sets IsAzure, the inner control is switched to cloud mode and
        /// integrated login is withdrawn whatever the global setting says.
        /// </summary>
        public void ServerNameChanged(object sender, ServerNamePassEventArgs e)
        {
            dbUsersCtrl.SetIsCloudDb(e.IsAzure);

            dbUsersCtrl.SuspendLayout();
            dbUsersCtrl.CanEnableIntegrated = ControlsSettings.AllowDatabaseUsersWindowsAuthorization && !(e.IsAzure);
            dbUsersCtrl.ResumeLayout();
        }

        /// <summary>
        /// Builds three lines: a heading, whether the user is existing or new, and then either the
        /// integrated-login label or the user name. For example, an admin page with user SSDBAdmin
        /// and integrated login off ends with that name.
        /// </summary>
        public string Summary 
        { 
            get 
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(admin ? "Parametry logowania administratora bazy danych" : "Parametry logowania użytkownika bazy danych");
                sb.AppendLine(" - użytkownik: " + (dbUsersCtrl.ExistingUser ? "istniejący" : "nowy"));
                if (admin)
                    sb.AppendLine(" - administrator bazy danych: " + (dbUsersCtrl.DBUserCtrl.Integrated? Resource.DBSummary_Integrated : dbUsersCtrl.DBUserCtrl.User));
                else
                    sb.AppendLine(" - użytkownik bazy danych: " + (dbUsersCtrl.DBUserCtrl.Integrated ? Resource.DBSummary_Integrated : dbUsersCtrl.DBUserCtrl.User));
                            
                return sb.ToString();     
            }
            
        }

        private Guid pluginGuid = Guid.Empty;
        public Guid PluginGuid
        {
            set { pluginGuid = value; }
        }

        private DALPluginParameterHolderList pluginParams;
        public DALPluginParameterHolderList PluginParameters
        {
            get { return this.pluginParams; }
            set { pluginParams = value; }
        }

        /// <summary>
        /// No value is taken from pluginParams here; only the right to add logins is checked. If
        /// the check throws, the new-user option keeps its previous state and the exception is
        /// recorded in res.
        /// </summary>
        public IResult ReadFromPluginParams()
        {
            CResult res = new CResult(Resource.FRes_MSSQLPlugin_SaveConfig);
            try
            {
                bool testOK;
                Lorvomex.Common.DAL.FDatabase.HasUserRightsToAddLogins(out testOK);
                dbUsersCtrl.NewUserEnabled = testOK;          
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// pluginParams must be set before this call. The admin page writes SA-prefixed keys and
        /// the user page writes plain keys, so one page does not overwrite the other page's values.
        /// </summary>
        public IResult SaveToPluginParams()
        {
            CResult res = new CResult(Resource.FRes_MSSQLPlugin_SaveConfig);
            try
            {
                if (admin)
                {
                    pluginParams.HoldOnBoolValue("SAIntegrated", dbUsersCtrl.DBUserCtrl.Integrated);
                    pluginParams.HoldOnStringValue("SAUser", dbUsersCtrl.DBUserCtrl.User);
                    pluginParams.HoldOnStringValue("SAPwd", dbUsersCtrl.DBUserCtrl.Password);
                }
                else
                {
                    pluginParams.HoldOnBoolValue("Integrated", dbUsersCtrl.DBUserCtrl.Integrated);
                    pluginParams.HoldOnStringValue("UserName", dbUsersCtrl.DBUserCtrl.User);
                    pluginParams.HoldOnStringValue("Password", dbUsersCtrl.DBUserCtrl.Password);
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        public bool ExistingUser 
        { 
            get { return dbUsersCtrl.ExistingUser; } 
            set { dbUsersCtrl.ExistingUser = value; }
        }



        private bool fixAlien;
        public bool FixAlien
        {
            get { return fixAlien; }
        }
        
        private bool admin;
        public bool IsAdmin
        {
            get { return admin; }
        }

        private bool joinCompany;

        /// <summary>
        /// cancel starts true, so an error from Validate blocks the move; otherwise the page
        /// advances only when validation reported the data valid.
        /// </summary>
        public IResult ProceedToNextPage(out bool cancel)
        {
            CResult res = new CResult("ProceedToNextPage");
            
            cancel = true;
            bool bValid;
            res.Add(Validate(out bValid));
            if (res.Error)
                return res;

            cancel = !bValid;

            return res;
        }

        public IResult Validate(out bool valid)
        {
            CResult res = new CResult(Resource.FRes_MSSQLPlugin_Validate);
            
            // Marks from an earlier pass are cleared, so only the current problems are shown.
            errorProvider.Clear();            
            valid = true;

            if (dbUsersCtrl != null)
            {
                // If the control's own field checks fail, the method returns here before the
                // server is contacted.
                res.Add(dbUsersCtrl.Validate(out valid));
                if (!valid)
                    return res;
            }
            
            // The server comes from the SQLServer parameter, and a new user is requested when the
            // existing-user option is off.
            IResult valRes = res.Check(Lorvomex.Common.DAL.FDatabase.ValidateDBUser(
                                PluginParameters.GetHoldedStringValue("SQLServer"),
                                dbUsersCtrl.DBUserCtrl.User, dbUsersCtrl.DBUserCtrl.Password,
                                dbUsersCtrl.DBUserCtrl.Integrated,
                                !dbUsersCtrl.ExistingUser,
                                joinCompany));

            if (!valRes.Success)
            {
                // Known exceptions are handled in order. A validation error marks the user text
                // box and a missing user marks the Windows option. In both cases the error is
                // removed from res, valid becomes false and the method returns.
                Exception[] exs = res.GetErrors(true, typeof(DALUserValidationException));

                if (exs != null && exs.Length > 0)
                {
                    SetError(errorProvider, dbUsersCtrl.DBUserCtrl, "textBoxUser", exs[0].Message);
                    res.RemoveError(exs);
                    valid = false;
                    return res;
                }

                exs = res.GetErrors(true, typeof(DALUserNotExistsException));

                if (exs != null && exs.Length > 0)
                {
                    SetError(errorProvider, dbUsersCtrl.DBUserCtrl, "radioWindows", exs[0].Message);
                    res.RemoveError(exs);
                    valid = false;
                    return res;
                }

                // An alien-user error is removed from res without making valid false. The user is
                // asked whether to fix it, and answering Yes sets FixAlien.
                exs = res.GetErrors(true, typeof(DALAlienUserException));

                if(exs != null && exs.Length > 0)
                {
                    res.RemoveError(exs);

                    string singularNoun = admin ? "administrator" : "użytkownik";

                    string msg = string.Format("Podany {0} pochodzi z innego serwera baz danych.\r\nCzy chcesz go naprawić?", singularNoun);

                    if (InteractionResult.Yes == Lorvomex.Common.Defs.UserInteraction.ShowMessage(msg, "Sprawdzanie użytkownika", PossibleInteractions.YesNo, InteractionType.Warning))
                    {
                        fixAlien = true;
                    }
                }


            }

            return res;
        }

        private bool ValidateConnection(string connectionString, Control parentCtrl, string errorControl)
        {
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    conn.Close();
                }
                catch (System.Data.SqlClient.SqlException)
                {
                    SetError(errorProvider, parentCtrl, errorControl, "Login użytkownika i/lub hasło są nieprawidłowe");
                    return false;
                }
            }
            return true;
        }

        private DBUsersCtrl dbUsersCtrl;

        #region IDaltedorWizardPage Members


        public DaltedorUIControl Control
        {
            get { return dbUsersCtrl; }
        }

        public string SubTitle
        {
            get;
            private set;
        }
        #endregion

        private ErrorProvider errorProvider;

        public ErrorProvider ErrorProvider
        {
            get { return errorProvider; }
        }

        #region ErrorProvider support

        /// <summary>
        /// This overload replaces any error already shown on the target control.
        /// </summary>
        private int SetError(ErrorProvider prov, Control ctrl, string sControlName, string sError)
        {
            return SetError(prov, ctrl, sControlName, sError, true);
        }

        /// <summary>
        /// sControlName is a dot-separated path: each segment is searched below the control found
        /// for the previous one, starting at ctrl, and only the last segment receives the message.
        /// An existing message is kept only when overrideExistingError is false, and any exception
        /// during the search or the set is ignored.
        /// </summary>
        private int SetError(ErrorProvider prov, Control ctrl, string sControlName, string sError, bool overrideExistingError)
        {
            if (prov != null)
            {
                try
                {
                    Control parCtrl = ctrl;
                    Control thisCtrl = null;
                    string[] sControls = sControlName.Split('.');
                    for (int i = 0; i < sControls.Length; i++)
                    {
                        thisCtrl = FindControlByName(sControls[i], parCtrl);
                        if (i == sControls.Length - 1)
                        {
                            if (string.IsNullOrEmpty(prov.GetError(thisCtrl)) || (overrideExistingError && !string.IsNullOrEmpty(prov.GetError(thisCtrl))))
                            {
                                prov.SetError(thisCtrl, sError);
                            }
                        }
                        else
                        {
                            parCtrl = thisCtrl;
                            thisCtrl = null;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return 1;
        }

        /// <summary>
        /// Searches depth-first: the parent is checked by name, then its direct children through
        /// the Controls indexer, then each child's subtree in order. It returns null when parent is
        /// null or nothing matches.
        /// </summary>
        private Control FindControlByName(string name, Control parent)
        {
            if (parent != null)
            {
                if (parent.Name.Equals(name))
                    return parent;
                else
                {
                    if (!parent.HasChildren)
                        return null;

                    Control found = parent.Controls[name];
                    if (found != null)
                        return found;
                    else
                    {
                        foreach (Control c in parent.Controls)
                        {
                            Control t = FindControlByName(name, c);
                            if (t != null)
                                return t;
                        }
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
