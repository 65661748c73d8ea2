using System.ComponentModel;

using PrilaDex.App.Interfaces;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// Holds the application's state as to the user's session; setting another state announces it
    /// through PropertyChanged.
    /// </summary>
    public class AppStateManager : IAppStateManager
    {
        private AppStates appState;

        public event PropertyChangedEventHandler PropertyChanged;

        public AppStates AppState
        {
            get { return appState; }
            set
            {
                if (appState == value)
                    return;
                appState = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AppState)));
            }
        }
    }
}
