/*
 * Carries the application, company, licence and user values handed to a telemetry service, and
 * tells bound listeners through PropertyChanged when they change. The constructor fills every
 * string value through its setter. Because the backing fields start null, those first assignments
 * raise no event. Later assignments raise the event before the field is updated. IsEnabled, which
 * starts true, raises the event on every set.
 */
using PrilaDex.Common.Interfaces;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace PrilaDex.Common.Application
{
    public class TelemetryServiceParameters : ITelemetryServiceParameters, INotifyPropertyChanged
    {
        private bool _IsEnabled = true;
        private string _ApplicationName;
        private string _ApplicationShortcut;
        private string _Version;
        private string _CompanyName;
        private string _CompanyNIP;
        private string _ClientNumber;
        private string[] _LicenceNumbers;
        private string _CurrentUser;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Arguments may be null; a null here leaves that field null, so the next assignment to
        /// that property raises no event either.
        /// </summary>
        public TelemetryServiceParameters(string applicationName, string applicationShortcut, string version, string companyName, string nip, string clientNumber, string[] licenceNumbers, string currentUser)
        {
            ApplicationName = applicationName;
            ApplicationShortcut = applicationShortcut;
            Version = version;
            CompanyName = companyName;
            CompanyNIP = nip;
            ClientNumber = clientNumber;
            LicenceNumbers = licenceNumbers;
            CurrentUser = currentUser;
        }

        public string ApplicationName
        {
            get { return _ApplicationName; }
            // The event fires only when the field already held a value, and it fires even if the
            // new value equals the old one. For example, after the constructor stores a non-null
            // name, assigning that same name again still raises the event.
            set
            {
                if (_ApplicationName != null)
                {
                    OnPropertyChanged(nameof(ApplicationName));
                }
                _ApplicationName = value;
            }
        }

        public string ApplicationShortcut
        {
            get { return _ApplicationShortcut; }
            set
            {
                if (_ApplicationShortcut != null)
                {
                    OnPropertyChanged(nameof(ApplicationShortcut));
                }
                _ApplicationShortcut = value;
            }
        }

        public string Version
        {
            get { return _Version; }
            set
            {
                if (_Version != null)
                {
                    OnPropertyChanged(nameof(Version));
                }
                _Version = value;
            }
        }

        public string CompanyName
        {
            get { return _CompanyName; }
            set
            {
                if (_CompanyName != null)
                {
                    OnPropertyChanged(nameof(CompanyName));
                }
                _CompanyName = value;
            }
        }

        public string CompanyNIP
        {
            get { return _CompanyNIP; }
            set
            {
                if (_CompanyNIP != null)
                {
                    OnPropertyChanged(nameof(CompanyNIP));
                }
                _CompanyNIP = value;
            }
        }

        public string ClientNumber
        {
            get { return _ClientNumber; }
            set
            {
                if (_ClientNumber != null)
                {
                    OnPropertyChanged(nameof(ClientNumber));
                }
                _ClientNumber = value;
            }
        }

        public string[] LicenceNumbers
        {
            get { return _LicenceNumbers; }
            // Only the array reference is checked against null and stored. An empty array still
            // counts as a value, so a later set raises the event.
            set
            {
                if (_LicenceNumbers != null)
                {
                    OnPropertyChanged(nameof(LicenceNumbers));
                }
                _LicenceNumbers = value;
            }
        }

        public string CurrentUser 
        {
            get { return _CurrentUser; }
            set
            {
                if (_CurrentUser != null)
                {
                    OnPropertyChanged(nameof(CurrentUser));
                }
                _CurrentUser = value;
            }
        }

        public bool IsEnabled
        {
            get { return _IsEnabled; }
            // Unlike the string values, this setter stores the value first and then always raises
            // the event, with no check on the old value.
            set
            {
                _IsEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        /// <summary>
        /// With no argument, CallerMemberName fills in the calling member's name, so a call from
        /// inside a property setter reports that property; nothing happens when no handler is
        /// attached.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void ReloadParameters()
        {
        }
    }
}
