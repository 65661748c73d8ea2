/*
 * Splash window whose Progress value is bound through PropertyChanged, so changes should go
 * through SetSplashProgress for bindings to see them.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace PrilaDex.SplashAndLogin.Controls
{
    public partial class SplashDialogLite : Window, INotifyPropertyChanged
    {
        public int Progress { get; set; }

        public SplashDialogLite() : this(null)
        {
        }

        /// <summary>
        /// Progress is -1 when no value is passed.
        /// </summary>
        public SplashDialogLite(SplashViewModel viewModel, int progress = -1)
        {
            InitializeComponent();
            DataContext = viewModel;
            Progress = progress;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Assigning Progress directly raises no notification; this method sets it and then
        /// notifies.
        /// </summary>
        public void SetSplashProgress(int value)
        {
            Progress = value;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Progress"));
        }
    }
}
