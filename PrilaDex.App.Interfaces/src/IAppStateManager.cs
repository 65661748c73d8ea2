using System.ComponentModel;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Holds the application's state; a change is announced through PropertyChanged.
    /// </summary>
    public interface IAppStateManager : INotifyPropertyChanged
    {
        AppStates AppState { get; set; }
    }
}
