/*
 * Plugs a login step into the module lifecycle: preparing subscribes to login-service and
 * application events, starting the module begins a login scenario, and stopping it resets any
 * authenticated user. When the service raises its login-required event, a login controller runs in
 * a loop that can retry, request application exit or give up. User and firm log-on and log-off
 * events all go to one menu routine, and the module exposes a menu built fresh on each read.
 * Module configuration is a single string kept in a field and round-tripped through save and load.
 */
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.UI.OGS;
using Lorvomex.Common.Users;
using Lorvomex.Common.Users.UI;
using System;
using System.Collections.Generic;

namespace Lorvomex.Modules.Login
{
    /// <summary>
    /// Besides the lifecycle overrides of CModule, implements IModuleMenuProvider through the Menu
    /// property.
    /// </summary>
    public sealed class LoginModule : CModule, IModuleMenuProvider
    {
        private const string MODULE_GUID = "{5545431A-3C65-47de-87CE-CF5E1DC43AE4}";
        /// <summary>
        /// Latched to true the first time the login-required handler ends with b set, and never
        /// reset in the shown code.
        /// </summary>
        private bool was = false;
        private const string MI_USER_LOG_IN = "UserLogIn";
        private const string MI_USER_LOG_OFF = "UserLogOff";

        /// <summary>
        /// Runs the login controller until no retry is requested. If Login returns true but no user
        /// is logged in, an Abort/Retry/Ignore prompt follows: Abort requests application exit,
        /// Retry loops again, and Ignore or any other answer ends the loop with b set. Login
        /// returning false also ends the loop with b set.
        /// </summary>
        private void FLoginService_LoginRequired(object sender, EventArgs e)
        {
            bool b = false;
            bool retry = true;
            while (retry == true)
            {
                // Cleared at the top of each pass so only a Retry answer keeps the loop going.
                retry = false;
                if (new LogInController().Login(false) == true)
                {
                    if (FLoginService.IsAnyUserLoggedIn() == false)
                    {
                        switch (UserInteraction.ShowMessage("Zalogowanie użytkownika nie powiodło się. Ponowić próbę logowania użytkownika?",
                            "Logowanie użytkownika", PossibleInteractions.AbortRetryIgnore))
                        {
                            case InteractionResult.Abort:
                                {
                                    // Abort leaves both retry and b false, so the loop ends
                                    // without latching was; the exit request's result is passed to
                                    // Verify.
                                    EVRIVIKUtility.Verify(FCore.RequestApplicationExit());
                                    break;
                                }
                            case InteractionResult.Retry:
                                {
                                    retry = true;
                                    break;
                                }
                            case InteractionResult.Ignore:
                            default:
                                {
                                    b = true;
                                    break;
                                }

                        }
                    }
                }
                else
                {
                    b = true;
                }
            }

            // Example: one Retry then Ignore runs Login twice and sets b, latching was on the
            // first such call; an Abort leaves was unchanged.
            if (b == true && was == false)
            {
                was = true;
            }
        }

        private void OnLogIn(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Reports the reset outcome to the user: a plain message on success, or the result details
        /// under an error title.
        /// </summary>
        private void OnLogOff(object sender, EventArgs args)
        {
            IResult result = FLoginService.ResetAuthenticatedUser();
            if (result.Success)
            {
                UserInteraction.ShowMessage("Wylogowano");
            }
            else
            {
                UserInteraction.ShowResult("Błąd wylogowania", result);
            }
        }



        /// <summary>
        /// Hands back the string field as the saved configuration; the returned result only names
        /// the operation and the module.
        /// </summary>
        protected override IResult Controller_SaveModuleConfiguration(IModuleController controller, out object configuration)
        {
            CResult res = CResult.New(PublicResources.ModuleSaveConfiguration, ((IModule)this).Name);

            configuration = m_Data;

            return res;
        }
        protected override IResult Controller_LoadModuleConfiguration(IModuleController controller, object configuration)
        {
            CResult res = CResult.New(PublicResources.ModuleLoadConfiguration, ((IModule)this).Name);

            // The as cast stores null when the loaded configuration is not a string, replacing the
            // previous value.
            m_Data = configuration as string;

            return res;
        }

        public override IResult InternalPrepare()
        {
            CResult res = CResult.New(PublicResources.ModuleInternalPrepare, ((IModule)this).Name);
            // Base preparation runs first; if it reports an error, no handlers are attached.
            res.Add(base.InternalPrepare());
            if (res.Error)
            {
                return res;
            }
            try
            {
                // An exception while subscribing is recorded in the result instead of propagating,
                // and handlers attached before it stay attached.
                FLoginService.LoginRequired += new EventHandler<EventArgs>(FLoginService_LoginRequired);
                FApplication.FirmLoggedOn += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOn);
                FApplication.FirmLoggedOff += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOff);
                FLoginService.UserLoggedOn += new ResultEventHandler<EventArgs>(FLoginService_UserLoggedOn);
                FLoginService.UserLoggedOff += new ResultEventHandler<EventArgs>(FLoginService_UserLoggedOff);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }


        /// <summary>
        /// Each of the four log-on and log-off handlers passes ManageMenu's result to Check on a
        /// result named after the handler, so the event source gets the menu routine's outcome.
        /// </summary>
        private IResult FLoginService_UserLoggedOff(object sender, EventArgs args)
        {
            return CResult.New("FLoginService_UserLoggedOff").Check(ManageMenu());
        }

        private IResult FLoginService_UserLoggedOn(object sender, EventArgs args)
        {
            return CResult.New("FLoginService_UserLoggedOn").Check(ManageMenu());
        }

        private IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            return CResult.New("FApplication_FirmLoggedOff").Check(ManageMenu());
        }

        private IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            return CResult.New("FApplication_FirmLoggedOn").Check(ManageMenu());
        }



        protected override IResult Controller_StartModule(IModuleController controller)
        {
                // The controller is validated before the base start runs; the login scenario
                // begins only when the combined result converts to true.
                CResult res = EVRIVIKParamsValidator.Validate("S.M.Login.Start", new IParamValidator[] { new CParamValidator("controller", controller, null) });
                res.Add(base.Controller_StartModule(controller));
                if ((bool)res)
                {
                    FLoginService.BeginLoginScenario(new LoginContext());
                }

                return res;
        }

        protected override IResult Controller_StopModule(IModuleController controller)
        {
            // If validation or the base stop fails, the user is left as is; otherwise any
            // logged-in user is reset and that outcome joins the result.
            CResult res = EVRIVIKParamsValidator.Validate("S.M.Login.Stop", new IParamValidator[] { new CParamValidator("controller", controller, null) });
            res.Add(base.Controller_StopModule(controller));
            if (!(bool)res)
            {
                return res;
            }
            if (FLoginService.IsAnyUserLoggedIn() == true)
            {
                res.Add(FLoginService.ResetAuthenticatedUser());
            }

            return res;
        }



        /// <summary>
        /// Detaches the four log-on and log-off handlers before base unpreparing; exceptions are
        /// recorded in the result rather than thrown.
        /// </summary>
        public override IResult InternalUnprepare()
        {
            CResult res = CResult.New(PublicResources.ModuleInternalUnprepare, ((IModule)this).Name);
            try
            {
                FApplication.FirmLoggedOn -= new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOn);
                FApplication.FirmLoggedOff -= new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOff);
                FLoginService.UserLoggedOn -= new ResultEventHandler<EventArgs>(FLoginService_UserLoggedOn);
                FLoginService.UserLoggedOff -= new ResultEventHandler<EventArgs>(FLoginService_UserLoggedOff);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            // Base unprepare runs even if detaching threw, so its outcome is always added.
            res.Add(base.InternalUnprepare());
            return res;
        }


        protected override string ModuleGuid()
        {
            return MODULE_GUID;
        }

        protected override string ModuleName()
        {
            return "Logowanie do systemu z użyciem UI";
        }

        protected override string ModuleDesc()
        {
            return "Zapewnia logowanie do systemu danych używając graficznych obiektów interacji z użytkownikiem";
        }


        protected override ICollection<ModuleDependency> GetDependentOnModules()
        {
            // Declares one optional dependency, identified only by its GUID string.
            ICollection<ModuleDependency> list = new ModuleDependency[] { new ModuleDependency(this, "{C845E853-89C8-4a61-A03C-EAC55310E2E9}", ModuleDependencyPresence.Optional) };
            return list;
        }

        /// <summary>
        /// Queries login and application state only when the OGS main form is in use, and returns a
        /// new result named after the method in either case.
        /// </summary>
        IResult ManageMenu()
        {
            CResult res = CResult.New("ManageMenu");

            if (FOGS.UsingOGSMainForm == true)
            {
                FLoginService.IsAnyUserLoggedIn();
                _ = FApplication.State;
            }

            return res;
        }

        /// <summary>
        /// Builds a new menu around an empty item list on every call.
        /// </summary>
        private CModuleMenu PrepareModuleMenu()
        {
            CModuleMenu config = new CModuleMenu(new List<IModuleMenuItem>());

            return config;
        }

        /// <summary>
        /// Each read yields a new instance, so callers holding an earlier one do not see later
        /// changes.
        /// </summary>
        public IModuleMenu Menu
        {
            get
            {
                return PrepareModuleMenu();
            }
        }

        /// <summary>
        /// Holds the module configuration string that save returns and load replaces.
        /// </summary>
        private string m_Data = "khe khe";
    }
}
