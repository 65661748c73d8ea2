/*
 * Carries the application state text and auction licence flag; PropertyChanged fires only when a
 * caller invokes OnPropertyChanded, never on field assignment.
 */
using System.ComponentModel;

namespace PrilaDex.App.Interfaces.ShowInformation
{
    public class AppStateAndLicenceInformation : INotifyPropertyChanged  
    {
        public string AppState;
        public bool IsAuctionLicenceActive;

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanded(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
