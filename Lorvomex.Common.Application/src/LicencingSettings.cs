/*
 * Holds per-session licensing choices: whether licensing is online, which can be chosen only once,
 * and whether unavailable operations are hidden.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Application
{
    public class LicencingSettings
    {
        private bool? _online = null;

        public bool Online
        {
            // Until a value is set, Online reports FServiceLocator.IsSetLocal.
            get { return _online != null ? _online.Value : FServiceLocator.IsSetLocal; }
            set
            {
                // Setting the same value again is allowed; only changing a value that was already
                // chosen throws.
                if (_online != null && _online.Value != value)
                    throw new OnlineLicencingSettingsException("Zmiana raz wybranego modelu licencjonowania jest niedozwolona");
                // While a session is open and a firm is logged on, any value that differs from the
                // stored one (unset counts as false) is rejected. For example, setting true while
                // unset throws, and setting false passes.
                if (FCommonServer.CurrentSessionOpened && FApplication.State == ApplicationState.FirmLoggedOn && (_online ?? false) != value)
                    throw new OnlineLicencingSettingsException("Zmiana modelu licencjonowania na otwartej firmie jest niedozwolona");
                _online = value;
            }
        }

        private bool _hideUnavailableOperations = false;

        public bool HideUnavailableOperations
        {
            get { return _hideUnavailableOperations; }
            set { _hideUnavailableOperations = value; }
        }
    }
}
