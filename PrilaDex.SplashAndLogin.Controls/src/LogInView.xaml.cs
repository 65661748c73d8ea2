/*
 * Login control that uses the given view model as its data context and, once loaded, fetches the
 * shared "SplashAndLogin.Line" resource into a property, raising PropertyChanged so bindings to it
 * refresh.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.SplashAndLogin.Controls
{
    public partial class LogInView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Chains to the view-model constructor with null, so DataContext starts out null.
        /// </summary>
        public LogInView() : this(null)
        {
        }
        public LogInView(LogInViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
        public SplashAndLoginLine SplashAndLoginLine { get; private set; }
        public event PropertyChangedEventHandler PropertyChanged;
        private void LogInView_Loaded(object sender, RoutedEventArgs e)
        {
            var res = TryFindResource("SplashAndLogin.Line");
            // A missing key makes TryFindResource return null, so the property stays null and no
            // change is announced.
            if (res == null) return;
            SplashAndLoginLine = (SplashAndLoginLine)res;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SplashAndLoginLine"));
        }
    }
}
