/*
 * Keeps per-session UI state in an object stored in the current session under this class's type
 * name, created on first access. That state covers the automation and settings flags and a control
 * navigator. The public static members forward to that object. GetNavigation builds the navigation
 * bar groups anew on every call. PerformControlShow sends a control through the registered
 * navigator and warns when none has been registered. The splash methods choose between two splash
 * implementations based on the global product line.
 */
using System;
using System.Collections.Generic;

using Lorvomex.Common.Resources;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;
using PrilaDex.UI.Forms;
using PrilaDex.UI.Change.Location;
using PrilaDex.UI.Change.VatPayerStatus;
using System.Windows.Forms;
using PrilaDex.UI.Change.Name;
using PrilaDex.UI.Change.Address;
using PrilaDex.UI.Resources;
using PrilaDex.UI.Change.AccountData;
using Lorvomex.Common.Users;
using Lorvomex.Common.Users.UI;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Subjects.UI;
using PrilaDex.Tools;
using Lorvomex.Common.Subjects.UI.Company;
using PrilaDex.UI.Config;
using PrilaDex.Interfaces;
using PrilaDex.UI.Utilities;
using PrilaDex.SplashAndLogin.Controls;

namespace PrilaDex.UI
{
    /// <summary>
    /// Global ui controller object.
    /// This object main purpose is hold main ui parameters and obects used by user interface.\r\n
    /// It also controls current view modes, and possible navigation and location bounds.
    /// </summary>
    public static class UIController
    {
        private class UIController_SessionData
        {
            private bool _automation = false;
            private bool _settings = false;
            private ICustomControlNavigator _nav = null;

            internal bool UseAutomation { get { return _automation; } set { _automation = value; } }
            internal bool UseSettings { get { return _settings; } set { _settings = value; } }
            /// <summary>
            /// Once a non-null navigator is stored, any further set throws. Setting null while none
            /// is registered leaves the value unset.
            /// </summary>
            internal ICustomControlNavigator Navigator { get { return _nav; } set { if (_nav != null) throw new Exception("Nawigator kontrolek został już zarejestrowany!"); _nav = value; } }

            /// <summary>
            /// A new group is built on each get, holding two element subgroups keyed by the home
            /// location identifiers.
            /// </summary>
            private INavigationBarGroup HomeNav
            {
                get
                {
                    GroupedNavigationBarGroup group = new GroupedNavigationBarGroup(HomeNavigationBarElementLocationIdentifier, CoreImageResource.Home_24, "Strona domowa", CoreImageResource.Home_16);
                    group.AddElementGroup(new NavigationBarElementGroup(HomeQuickNavigationBarElementLocationIdentifier, "Pierwsze kroki"));
                    group.AddElementGroup(new NavigationBarElementGroup(HomeLinksNavigationBarElementLocationIdentifier, "Dowiedz się więcej"));

                    return group;
                }
            }

            private INavigationBarGroup SettingsNav
            {
                get
                {
                    ListNavigationBarGroup group = new ListNavigationBarGroup(SettingsNavigationBarElementLocationIdentifier, CoreImageResource.Settings_24, "Ustawienia", CoreImageResource.Settings_16);
                    // The settings group starts with a single element at index 0. It wraps a new
                    // company control, which is shown through PerformControlShow when selected.
                    group.InsertElement(0, new ControlNavigationBarElement(CoreImageResource.Company_16, "Dane firmy", new CompanyControlWraper()));
                    return group;
                }
            }

            private INavigationBarGroup AutomationNav
            {
                get
                {
                    // The automation group is returned without any elements here.
                    ListNavigationBarGroup group = new ListNavigationBarGroup(AutomationNavigationBarElementLocationIdentifier, CoreImageResource.Automation_24, "Zadania w tle", CoreImageResource.Automation_16);
                    return group;
                }
            }
            /// <summary>
            /// The order is fixed: home first, then the groups supplied for the application line,
            /// then settings and automation when their flags are set. For example, with settings
            /// on, automation off and two line groups, the method returns four groups.
            /// </summary>
            internal IEnumerable<INavigationBarGroup> GetNavigation()
            {
                List<INavigationBarGroup> groups = new List<INavigationBarGroup>();

                groups.Add(HomeNav);
                foreach(INavigationBarGroup gr in ApplicationLineResourcesManager.GetNavigationBarGroups()) groups.Add(gr);
                if (_settings) groups.Add(SettingsNav);
                if (_automation) groups.Add(AutomationNav);

                return groups;
            }
            internal bool PerformControlShow(ICustomShowControl controlToShow)
            {
                // With no navigator registered, the user sees a warning and the method returns
                // false instead of throwing.
                if (_nav == null)
                {
                    Messenger.ShowWarning("Brak rejestracji nawigatora kontrolek");
                    return false;
                }
                return _nav.PerformControlShow(controlToShow);
            }

            
        }

        /// <summary>
        /// Fixed location identifiers, used as the keys of the navigation groups built above.
        /// </summary>
        public static readonly Guid HomeNavigationBarElementLocationIdentifier = new Guid("31383c4b-2c02-4dea-8b6a-b6807353d18c");
        public static readonly Guid HomeLinksNavigationBarElementLocationIdentifier = new Guid("789cd143-39fd-4a6a-8997-79042d969197");
        public static readonly Guid HomeQuickNavigationBarElementLocationIdentifier = new Guid("3640d9a8-d725-4392-8e1d-18434ee633cd");
        public static readonly Guid SettingsNavigationBarElementLocationIdentifier = new Guid("5a474d31-e981-4de3-b022-10e3fee68f43");
        public static readonly Guid AutomationNavigationBarElementLocationIdentifier = new Guid("1b604675-be60-48df-95af-34885566ffdd");

        private static UIController_SessionData SessionData
        {
            get
            {
                string name = typeof(UIController).Name;
                // The key is the type name, so every access within one session resolves to the
                // same stored object.
                UIController_SessionData data = FCommonServer.CurrentSession.GetData<UIController_SessionData>(name);
                if (data == null)
                {
                    // On the first access in a session, default state is created and stored so
                    // that later reads see the same flags and navigator.
                    data = new UIController_SessionData();
                    FCommonServer.CurrentSession[name] = data;
                }
                return data;
            }
        }

        public static bool UseAutomation
        {
            get { return SessionData.UseAutomation; }
            set { SessionData.UseAutomation = value; }
        }

        public static bool UseSettings
        {
            get { return SessionData.UseSettings; }
            set {  SessionData.UseSettings = value; }
        }

        public static ICustomControlNavigator Navigator
        {
            get { return SessionData.Navigator; }
            set { SessionData.Navigator = value; }
        }

        /// <summary>
        /// Gets collection of default used navigation elements.
        /// </summary>
        /// <returns>Default navigation elements.</returns>
        public static IEnumerable<INavigationBarGroup> GetNavigation()
        {
            return SessionData.GetNavigation();
        }

        /// <summary>
        /// Shows Control defined by given interface.
        /// </summary>
        /// <param name="controlToShow">Interface defining Control to be shown</param>
        /// <returns>True if used navigator and custom show method returned true value. Otherwise False.</returns>
        public static bool PerformControlShow(ICustomShowControl controlToShow)
        {
            return SessionData.PerformControlShow(controlToShow);
        }

        /// <summary>
        /// Shows Synfonia sage Splash window.
        /// </summary>
        /// <param name="line">Type of line that is associated with splashed application.</param>
        /// <param name="productName">Product name to use on screen.</param>
        public static void ShowSplashScope(EConfigurationProductLine line, string productName)
        {
            // The product line and module name are written to global resources before the splash
            // is shown. CloseSplashScope reads the same ProductLine to choose which splash to
            // close.
            FResources.ProductLine = FConfig.GetSageProductLineFromConfigurationProductLine(line);
            FResources.ModuleName = productName;

            if (FResources.ProductLine < ESageProductLine.slMedium)
                Lorvomex.Common.Resources.Splash.ShowSplash_();
            else SplashManager.Show(new SplashViewModelParameters(), true);
        }

        /// <summary>
        /// Closes Synfonia sage Splash window if it has been openned already.
        /// </summary>
        public static void CloseSplashScope()
        {
            if (FResources.ProductLine < ESageProductLine.slMedium)
                Lorvomex.Common.Resources.Splash.CloseSplash_();
            else
            {
                // Hide is called only when the splash is visible, so calling close when no splash
                // is showing does nothing.
                if (SplashManager.IsVisible) SplashManager.Hide();
            }
        }
    }
}
