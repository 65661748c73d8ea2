/*
 * Holds runtime flags for the application and works out whether the main window is visible.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Interfaces;
using Unity;

namespace PrilaDex.Common.Application
{
    public class RuntimeContext : IRuntimeContext
    {
        private IUnityContainer container;

        public bool IsOleAutomationMode { get; set; }

        /// <summary>
        /// An ISessionWithGUI registration in the container takes precedence and is resolved on
        /// every read. Only without one does visibility follow the OLE flag: OLE automation set to
        /// true gives false.
        /// </summary>
        public bool IsMainWindowVisible
        {
            get
            {
                var sessionWithGUI = container.IsRegistered<ISessionWithGUI>() ? container.Resolve<ISessionWithGUI>() : null;
                if (sessionWithGUI != null)
                {
                    return sessionWithGUI.WithGUI;
                }

                return !IsOleAutomationMode;
            }
        }

        public string ModuleLicenceCode { get; set; }

        public bool IsOleAutomationLightMode { get; set; }

        public RuntimeContext(IUnityContainer container, bool oleAutomation)
        {
            this.container = container;
            this.IsOleAutomationMode = oleAutomation;
            IsOleAutomationLightMode = false;
        }
    }
}
